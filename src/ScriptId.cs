/// <summary>
/// Option names of the old template format (TextCleaner.KnownScripts, in this order); any other name is a FieldCode option.
/// </summary>
public enum ScriptId
{
    OutputFormat,
    HeaderFolder,
    CleanMode,
    EntityKind,
    Unknown,
    FieldCode = Unknown
}
