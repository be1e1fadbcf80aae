using System.Text;
using System.Text.RegularExpressions;

// Helpers of the cleaning engine (TextCleaner, TextProcessor, CssClassReplacer), each forwarding to the member it names.

internal static class EncodingNamer
{
  public static string GetName (Encoding encoding) { return DocumentValidator.GetEncodingLabel (encoding); }
}

internal static class EncodingResolver
{
  public static Encoding Resolve (TextCleaner cleaner, string content) { return cleaner.ResolveEncoding (content); }
}

internal static class FileReader
{
  public static string Read (TextCleaner cleaner, string path, Encoding encoding) { return cleaner.ReadFileOrEmpty (path, encoding); }
}

internal static class OptionsApplier
{
  public static void Apply (TextProcessor processor, string selectors) { processor.LoadNameList (selectors); }
}

internal static class PatternMatcher
{
  public static bool IsMatch (TextCleaner cleaner, string content, string value) { return cleaner.ContainsLiteral (content, value); }
}

internal static class RegexOptionsProvider
{
  public static RegexOptions GetOptions (TextCleaner cleaner) { return cleaner.GetRegexOptions (); }
}

internal static class ReplacementExecutor
{
  public static void Execute (CssClassReplacer replacer, string find, string replace) { replacer.Replace (find, replace); }
}

internal static class ReplacementFormatter
{
  public static string EscapeDollars (TextCleaner cleaner, string value) { return (value ?? string.Empty).Replace ("$", "$$"); }
}

internal static class ReplacerPlainText
{
  public static string GetPlainText (CssClassReplacer replacer) { return replacer.Html; }
}

