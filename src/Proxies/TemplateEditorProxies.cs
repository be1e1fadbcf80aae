using System.Windows.Forms;
using WordCleaner;

// The option lines and escaped text of a template (OptionLine, TemplateText), and the one-call proxies on the
// edition-check lines of the template editor.

internal static class TemplateText
{
  public static string EscapeText (string text) { return TextUtilities.EscapeArgument (text); }
}

internal static class OptionLine
{
  public static string Build (FieldCode code, string value) { return TextCleaner.BuildOptionLabel (code, value); }
  public static string Flag (bool value) { return SnippetFormatter.BoolText (value); }
}

internal static class SingletonHolder428
{
  public static MessageBoxDialog gkf () { return new MessageBoxDialog (); }
}

internal static class SingletonHolder429
{
  public static DialogResult gkh (MessageBoxDialog dialog, string text, string caption) { return dialog.ShowMessage (text, caption); }
}
