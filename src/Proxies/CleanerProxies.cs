using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using WordCleaner;

internal static class ContentTransformer
{
  public static string Transform (TextProcessor processor, string content) { return processor.StripPattern (content); }
}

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
  public static string Read (TextCleaner cleaner, string path, Encoding encoding) { return cleaner.ReadOrCreateFile (path, encoding); }
}

internal static class FooterTokenReplacer
{
  public static string Apply (TextCleaner cleaner, string html, string rule) { return cleaner.ApplyMarkupRule (html, rule); }
  public static string Replace (TextCleaner cleaner, string html, string rule) { return cleaner.ApplyMarkupRule (html, rule); }
}

internal static class InlineStyleFormatter
{
  public static string Format (TextProcessor processor, string content) { return processor.RemoveSelectorPatterns (content); }
}

internal static class ListFormatter
{
  public static string Format (Encoding encoding) { return DocumentValidator.GetEncodingLabel (encoding); }
}

internal static class NameNormalizer
{
  public static string Normalize (string name) { return HttpUtility.HtmlDecode (name); }
  public static string hed (string name) { return HttpUtility.HtmlDecode (name); }
}

internal static class OptionsApplier
{
  public static void Apply (TextProcessor processor, string selectors) { processor.LoadSelectors (selectors); }
}

internal static class PageTitleInserter
{
  public static string Apply (TextCleaner cleaner, string html, string rule) { return cleaner.ReplaceDirectiveValue (html, rule); }
  public static string Insert (TextCleaner cleaner, string html, string rule) { return cleaner.ReplaceDirectiveValue (html, rule); }
}

internal static class PatternMatcher
{
  public static bool IsMatch (TextCleaner cleaner, string content, string value) { return cleaner.ContainsLiteral (content, value); }
}

internal static class PrefixReader
{
  public static string hpr (CommentBlock block) { return block.StartLine; }
}

internal static class ReferenceResolver
{
  public static string hpn (StringTable store, CodeLevel level) { return store.Lookup (level); }
}

internal static class RegexOptionsProvider
{
  public static RegexOptions GetOptions (TextCleaner cleaner) { return cleaner.GetRegexOptions (); }
  public static RegexOptions hdf (TextCleaner cleaner) { return cleaner.GetRegexOptions (); }
}

internal static class RegexReplacer
{
  public static string Apply (TextCleaner cleaner, string html, string rule) { return cleaner.ApplyInsertRule (html, rule); }
  public static string Replace (TextCleaner cleaner, string html, string rule) { return cleaner.ApplyInsertRule (html, rule); }
}

internal static class ReplacementDecoder
{
  public static string Decode (string text) { return TextCleaner.CleanText (text); }
  public static string hgv (string text) { return TextCleaner.CleanText (text); }
}

internal static class ReplacementExecutor
{
  public static void Execute (CssClassReplacer replacer, string find, string replace) { replacer.Replace (find, replace); }
}

internal static class ReplacementFormatter
{
  public static string ChangeSizeMatches (TextCleaner cleaner, string value) { return (value ?? string.Empty).Replace ("$", "$$"); }
}

internal static class ReplacerPlainText
{
  public static string GetPlainText (CssClassReplacer replacer) { return replacer.Html; }
}

internal static class RuleSplitter
{
  public static string[] Split (TextCleaner cleaner, string rule, int expectedCount, int checkIndex) { return cleaner.ParseLine (rule, expectedCount, checkIndex); }
  public static string[] hhj (TextCleaner cleaner, string rule, int expectedCount, int checkIndex) { return cleaner.ParseLine (rule, expectedCount, checkIndex); }
}

internal static class RuleValueReader
{
  public static string Read (TextCleaner cleaner, string value) { return cleaner.TrimTrailingSuffix (value); }
  public static string hgt (TextCleaner cleaner, string value) { return cleaner.TrimTrailingSuffix (value); }
  public static string html_editor_title (TextCleaner cleaner, string value) { return cleaner.TrimTrailingSuffix (value); }
}

internal static class SearchReplacer
{
  public static string DoReplace (TextCleaner cleaner, string html, string title) { return cleaner.ApplyRegexRule (html, title); }
}

internal static class SegmentFinder
{
  public static string hpv (StringTable store, string content, string prefix, string suffix) { return store.ExtractBetween (content, prefix, suffix); }
}

internal static class StringResolver
{
  public static string Resolve (TextCleaner cleaner, string path) { return cleaner.ReadWithDefaultEncoding (path); }
}

internal static class SuffixReader
{
  public static string hpt (CommentBlock block) { return block.EndLine; }
}

internal static class TagRemover
{
  public static string Remove (TextCleaner cleaner, string html, string template) { return cleaner.ApplyDirectives (html, template); }
}

internal static class TextAccessor
{
  public static CommentBlock hpp (string label, string body) { return new CommentBlock (label, body); }
}

internal static class TextEncoder
{
  public static string Encode (TextProcessor processor, string content) { return processor.ProcessQuotedGroups (content); }
}

internal static class TokenReplacer
{
  public static string Apply (TextCleaner cleaner, string html, string rule) { return cleaner.ApplyStripRule (html, rule); }
  public static string Replace (TextCleaner cleaner, string html, string rule) { return cleaner.ApplyStripRule (html, rule); }
}

internal static class ValueFormatter
{
  public static string Format (bool value) { return SnippetFormatter.BoolText (value); }
}

internal static class WhitespaceNormalizer
{
  public static string Normalize (TextCleaner cleaner, string html) { return cleaner.ReplaceTokens (html); }
}
