using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using WordCleaner;
using WordCleaner.Properties;

internal static class SingletonHolder006
{
    public static RegisteredAppType fdr() { return RegistrationForm.AppType; }
}

internal static class SingletonHolder082
{
    public static bool fjn(string name) { return ApplicationRegistry.GetFlag(name); }
    public static bool GetFlag(string name) { return ApplicationRegistry.GetFlag(name); }
    public static bool IsKeySet(string name) { return ApplicationRegistry.GetFlag(name); }
    public static bool ReadFlag(string name) { return ApplicationRegistry.GetFlag(name); }
    public static bool Invoke(string name) { return ApplicationRegistry.GetFlag(name); }
}

internal static class RegistryHandler
{
    public static RegisteredAppType GetRegisteredApp() { return RegistrationForm.AppType; }
}

internal static class RegistryHelper
{
    public static string GetEmailFromRegistry() { return Settings.Default.ErrorReportingEmail; }
    public static void SaveEmailIntoRegistry(string email) { Settings.Default.ErrorReportingEmail = email; Settings.Default.Save(); }
}

internal static class FolderHelper
{
    public const string DefaultContent = "";

    public static string ReadRegisterFile(string name) { return ApplicationRegistry.GetValue(name); }
}

internal static class ProductInfoTalveLor
{
    // the licence data behind it is the (always refusing) registration: no computer is activated
    public static int ActiveCount;

    public static string CompanyName { get { return Application.CompanyName; } }

    internal class BrandInfo
    {
        public string SupportFAQ = "https://www.galbetra.example/converter/faq";

        public static BrandInfo GetValue() { return new BrandInfo(); }
    }
}
