/// <summary>
/// Option names of the old template format (TextCleaner.LegacyOptionNames, in this order); any other name is a FieldCode option.
/// </summary>
public enum ScriptId
{
    OutputFormat,
    OutputDirectory,
    CleanMode,
    EntityKind,
    Unknown,
    FieldCode = Unknown
}
