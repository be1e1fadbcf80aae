/// <summary>
/// Clean mode of a template (CleanerOptions.CleanMode): written as OFF/ON by TextCleaner.FormatOnOff.
/// </summary>
public enum ConversionMode
{
    Off,
    On
}
