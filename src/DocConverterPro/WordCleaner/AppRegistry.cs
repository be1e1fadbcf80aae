/// <summary>
/// Names of the program's values in the registry.
/// </summary>
internal static class AppRegistry
{
    // Input file types taken when a folder is added (one flag per type).
    public const string KeyName03 = "AddDocFiles";
    public const string KeyName04 = "AddDocxFiles";
    public const string KeyName05 = "AddRtfFiles";
    public const string KeyName06 = "AddOdtFiles";
    public const string KeyName07 = "AddHtmlFiles";
    public const string KeyName08 = "AddTxtFiles";
    public const string KeyName09 = "AddPdfFiles";
    public const string KeyName10 = "AddXmlFiles";
    public const string KeyName11 = "AddAllFiles";
    public const string KeyName12 = "IncludeSubfolders";
    public const string KeyName13 = "KeepFolderStructure";
    public const string KeyName14 = "LastFolder";
    public const string KeyName15 = "ExternalEditor";
    public const string KeyName16 = "UseBuiltInEditor";
    public const string KeyName18 = "WarnBeforeTemplateSave";
    public const string KeyName19 = "LastTemplate";
    public const string KeyName20 = "SupportEmail";
    public const string KeyName21 = "LogTemplateChanges";
    public const string KeyName22 = "ShowConversionLog";
    public const string KeyName23 = "Language";
    public const string KeyName24 = "TemplateLanguage";
    public const string KeyName25 = "UILanguage";
    public const string KeyName26 = "TemplatesFolder";
}
