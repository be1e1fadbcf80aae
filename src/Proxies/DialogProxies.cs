using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using WordCleaner;
using WordCleaner.Properties;

// One-call proxies of the dialogs part, each forwarding to the member its call sites show.

internal static class SingletonHolder003
{
    public static string fdl() { return AboutDialog.Product; }
}

internal static class SingletonHolder004
{
    public static string fdn() { return AboutDialog.Version; }
}

internal static class SingletonHolder005
{
    public static string fdp() { return AboutDialog.Copyright; }
}

internal static class SingletonHolder006
{
    public static RegisteredAppType fdr() { return RegistrationForm.AppType; }
}

internal static class SingletonHolder011
{
    public static FileWorkspace feb() { return new FileWorkspace(); }
    public static FileWorkspace LoadWorkspace() { return new FileWorkspace(); }
}

internal static class SingletonHolder018
{
    public static Settings fep() { return Settings.Default; }
    public static Settings GetSettings() { return Settings.Default; }
    public static Settings GetInstance() { return Settings.Default; }
}

internal static class SingletonHolder019
{
    public static void SetMaximized(Settings settings, bool value) { settings.EditorFormMaximized = value; }
}

internal static class SingletonHolder020
{
    public static void SetSize(Settings settings, Size value) { settings.EditorFormSize = value; }
}

internal static class SingletonHolder021
{
    public static void SetLocation(Settings settings, Point value) { settings.EditorFormPositon = value; }
}

internal static class SingletonHolder022
{
    public static bool GetMaximized(Settings settings) { return settings.EditorFormMaximized; }
}

internal static class SingletonHolder023
{
    public static Size GetSize(Settings settings) { return settings.EditorFormSize; }
}

internal static class SingletonHolder024
{
    public static Point GetLocation(Settings settings) { return settings.EditorFormPositon; }
}

internal static class SingletonHolder062
{
    public static ArrayList fhz(FileWorkspace workspace, OutputType[] excludedTypes, CleanupOptions options) { return workspace.CollectTemplates(excludedTypes, options); }
}

internal static class SingletonHolder082
{
    public static bool fjn(string name) { return ApplicationRegistry.GetFlag(name); }
    public static bool GetFlag(string name) { return ApplicationRegistry.GetFlag(name); }
    public static bool IsKeySet(string name) { return ApplicationRegistry.GetFlag(name); }
    public static bool ReadFlag(string name) { return ApplicationRegistry.GetFlag(name); }
    public static bool Invoke(string name) { return ApplicationRegistry.GetFlag(name); }
}

internal static class SingletonHolder084
{
    public static void fjr(string name, string value) { ApplicationRegistry.SetValue(name, value); }
    public static void SetValue(string name, string value) { ApplicationRegistry.SetValue(name, value); }
}

internal static class SingletonHolder130
{
    public static bool fnf(Settings settings) { return settings.RememberFileList; }
}

internal static class SingletonHolder170
{
    public static PdfCompliance fqi(Settings settings) { return settings.MergePDFCompliance; }
}

internal static class SingletonHolder171
{
    public static bool fqk(Settings settings) { return settings.MergePDFIsJpg; }
}

internal static class SingletonHolder172
{
    public static int fqm(Settings settings) { return settings.MergePDFJpgQuality; }
}

internal static class SingletonHolder234
{
    public static OutputType fvg(MergeOptionsForm form) { return form.GetOutputFormat(); }
}

internal static class SingletonHolder235
{
    public static void fvi(Settings settings, OutputType value) { settings.MergeOutputFormat = value; }
}

internal static class SingletonHolder236
{
    public static string fvk(MergeOptionsForm form) { return form.GetOutputFileName(); }
}

internal static class SingletonHolder237
{
    public static void fvm(Settings settings, string value) { settings.MergeOutputFileName = value; }
}

internal static class SingletonHolder238
{
    public static PdfCompliance fvo(MergeOptionsForm form) { return form.GetPdfCompliance(); }
}

internal static class SingletonHolder239
{
    public static void fvq(Settings settings, PdfCompliance value) { settings.MergePDFCompliance = value; }
}

internal static class SingletonHolder240
{
    public static bool fvs(MergeOptionsForm form) { return form.GetIsImageFormatJpg(); }
}

internal static class SingletonHolder241
{
    public static void fvu(Settings settings, bool value) { settings.MergePDFIsJpg = value; }
}

internal static class SingletonHolder242
{
    public static int fvw(MergeOptionsForm form) { return form.GetJpgImageQuality(); }
}

internal static class SingletonHolder243
{
    public static void fvy(Settings settings, int value) { settings.MergePDFJpgQuality = value; }
}

internal static class SingletonHolder244
{
    public static OutputType fwa(Settings settings) { return settings.MergeOutputFormat; }
}

internal static class SingletonHolder245
{
    public static string fwc(Settings settings) { return settings.MergeOutputFileName; }
}

internal static class SingletonHolder282
{
    public static void fyy(string name, bool value) { ApplicationRegistry.SetFlag(name, value); }
}

internal static class SingletonHolder287
{
    public static bool fzi(Settings settings) { return settings.IsShellExMenuEnabled; }
}

internal static class SingletonHolder290
{
    public static void fzo(string path) { ApplicationRegistry.SetValue(AppRegistry.KeyName15, path); }
}

internal static class SingletonHolder291
{
    public static void fzq(Settings settings, bool value) { settings.RememberFileList = value; }
}

internal static class SingletonHolder292
{
    public static void fzs(Settings settings, bool value) { settings.DisplayErrors = value; }
}

internal static class SingletonHolder293
{
    public static void fzu(Settings settings, bool value) { settings.SingleThreadedConversion = value; }
}

internal static class SingletonHolder294
{
    public static bool fzw() { return SettingsForm.IsAdministrator(); }
}

internal static class SingletonHolder295
{
    public static bool fzy() { return Environment.Is64BitOperatingSystem; }
}

internal static class SingletonHolder296
{
    public static void gaa(Settings settings, bool value) { settings.IsShellExMenuEnabled = value; }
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

internal static class Get
{
    public static ListItem NewGridRow(string title, string description, bool isPinned, int? position) { return new ListItem(title, description, isPinned, position); }
    public static ListItem NewSearchGridRow(string key, string title, string description, bool isPinned, int? position) { return new ListItem(key, title, description, isPinned, position); }
}
