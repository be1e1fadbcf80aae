using System.Windows.Forms;
using WordCleaner;
using WordCleaner.Properties;

// Helpers of the dialogs: the registered edition, the error report's e-mail address, the support links.

internal static class SingletonHolder006
{
    public static RegisteredAppType fdr() { return RegistrationForm.AppType; }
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
