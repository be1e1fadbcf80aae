/// <summary>
/// Names of the program's values in the registry.
/// </summary>
internal static class AppRegistry
{
    // Input file types taken when a folder is added (one flag per type).
    public const string AddDocFiles = "AddDocFiles";
    public const string AddDocxFiles = "AddDocxFiles";
    public const string AddRtfFiles = "AddRtfFiles";
    public const string AddOdtFiles = "AddOdtFiles";
    public const string AddHtmlFiles = "AddHtmlFiles";
    public const string AddTxtFiles = "AddTxtFiles";
    public const string AddPdfFiles = "AddPdfFiles";
    public const string AddXmlFiles = "AddXmlFiles";
    public const string AddAllFiles = "AddAllFiles";
    public const string IncludeSubfolders = "IncludeSubfolders";
    public const string KeepFolderStructure = "KeepFolderStructure";
    public const string LastFolder = "LastFolder";
    public const string ExternalEditor = "ExternalEditor";
    public const string UseBuiltInEditor = "UseBuiltInEditor";
    public const string WarnBeforeTemplateSave = "WarnBeforeTemplateSave";
    public const string LastTemplate = "LastTemplate";
    public const string SupportEmail = "SupportEmail";
    public const string LogTemplateChanges = "LogTemplateChanges";
    public const string ShowLogDuringConversion = "ShowConversionLog";
    public const string FirstDefaultTemplate = "Language";
    public const string SecondDefaultTemplate = "TemplateLanguage";
    public const string ThirdDefaultTemplate = "UILanguage";
    public const string TemplatesFolder = "TemplatesFolder";
}
