using System.IO;
using Microsoft.Win32;

/// <summary>
/// The program's values in the registry of the current user.
/// </summary>
internal static class ApplicationRegistry
{
    private const string KeyPath = @"Software\DocConverterPro";

    /// <summary>
    /// Writes the values of a first start: input file types, editor, templates folder and its default template.
    /// </summary>
    public static void Initialize()
    {
        string[] fileTypes = { AppRegistry.AddDocFiles, AppRegistry.AddDocxFiles, AppRegistry.AddRtfFiles, AppRegistry.AddOdtFiles,
            AppRegistry.AddHtmlFiles, AppRegistry.AddTxtFiles, AppRegistry.AddPdfFiles, AppRegistry.AddXmlFiles };
        foreach (string name in fileTypes)
        {
            if (GetValue(name).Length == 0)
                SetFlag(name, true);
        }
        if (GetValue(AppRegistry.ExternalEditor).Length == 0)
            SetValue(AppRegistry.ExternalEditor, StringResolver3.GetResourceString(20035));
        if (GetValue(AppRegistry.TemplatesFolder).Length == 0)
        {
            string template = new FileWorkspace().BuildFilePath(StringResolver3.GetResourceString(5381));
            if (!File.Exists(template))
                new TextCleaner().WriteDefaultTemplate(template);
        }
        if (GetValue(AppRegistry.LastTemplate).Length == 0)
            SetValue(AppRegistry.LastTemplate, StringResolver3.GetResourceString(5381));
    }

    public static string GetValue(string name)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
        {
            object value = key.GetValue(name);
            return value == null ? "" : value.ToString();
        }
    }

    public static void SetValue(string name, string value)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
        {
            key.SetValue(name, value);
        }
    }

    public static bool GetFlag(string name)
    {
        return GetValue(name) == bool.TrueString;
    }

    public static void SetFlag(string name, bool value)
    {
        SetValue(name, value.ToString());
    }
}
