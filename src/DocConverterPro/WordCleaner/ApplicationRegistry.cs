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
        string[] fileTypes = { AppRegistry.KeyName03, AppRegistry.KeyName04, AppRegistry.KeyName05, AppRegistry.KeyName06,
            AppRegistry.KeyName07, AppRegistry.KeyName08, AppRegistry.KeyName09, AppRegistry.KeyName10 };
        foreach (string name in fileTypes)
        {
            if (GetValue(name).Length == 0)
                SetFlag(name, true);
        }
        if (GetValue(AppRegistry.KeyName15).Length == 0)
            SetValue(AppRegistry.KeyName15, StringResolver3.GetResourceString(20035));
        if (GetValue(AppRegistry.KeyName26).Length == 0)
        {
            string template = new FileWorkspace().BuildFilePath(StringResolver3.GetResourceString(5381));
            if (!File.Exists(template))
                new TextCleaner().WriteDefaultTemplate(template);
        }
        if (GetValue(AppRegistry.KeyName19).Length == 0)
            SetValue(AppRegistry.KeyName19, StringResolver3.GetResourceString(5381));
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
