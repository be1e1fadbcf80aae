using System;
using System.Windows.Forms;
using WordCleaner;

// One-call proxies of the main window part that stand on the licence, trial and registration lines, and ClipboardHelper.

internal static class SingletonHolder034
{
    public static void ShowMessage(string message, string title) { MainEasyForm.ShowMessage(message, title); }
}

internal static class SingletonHolder088
{
    public static void ShowRegistration(MainEasyForm form) { form.ShowRegistration2(form, EventArgs.Empty); }
}

internal static class SingletonHolder101
{
    public static void ShowError(MainEasyForm form, string message, string title) { form.ShowMessageMainForm(message, title); }
    public static void fkz(MainEasyForm form, string message, string title) { form.ShowMessageMainForm(message, title); }
}

internal static class SingletonHolder104
{
    public static bool flf() { return MainEasyForm.HasBeenTampered; }
}

internal static class SingletonHolder182
{
    public static bool frg(CleanupOptions settings) { return settings.Enabled; }
    public static bool CheckIsFileLocked(CleanupOptions settings) { return settings.Enabled; }
    public static bool GetPdfOptions(CleanupOptions settings) { return settings.Enabled; }
    public static bool IsEnabled(CleanupOptions settings) { return settings.Enabled; }
}

internal static class UtilityHelper
{
    public static void ShowDxMessageBox(string message) { MainEasyForm.ShowMessage(message); }
    public static T GetClass<T>() where T : new() { return new T(); }
}

internal static class ClipboardHelper
{
    // Mono's X11 clipboard reads no HTML format (an HTML page copied in another program arrives as text): the text stands in for it
    public static string GetHtml(IntPtr handle) { string html = Clipboard.GetText(TextDataFormat.Html); return html.Length > 0 ? html : Clipboard.GetText(); }
}
