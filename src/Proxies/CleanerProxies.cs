using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using WordCleaner;

internal static class AttributeAdder
{
  public static bool Add (TextProcessor processor, string cssPath, string selectors) { return processor.ProcessFileWithOptions (cssPath, selectors); }
}

internal static class AttributeRemover
{
  public static string Remove (TextProcessor processor, string content, string selectors) { return processor.ReplaceCaptures (content, selectors); }
}

internal static class BodySetter
{
  public static void SetBody (CommentBlock block, string body) { block.Body = body; }
}

internal static class ClosingTagAdder
{
  public static bool Add (TextProcessor processor, string cssPath, string properties) { return processor.ProcessFileWithTransform (cssPath, properties); }
}

internal static class ColorParser
{
  public static CSSType hhx (string value) { return TextProcessor.ParseCssType (value); }
}

internal static class ContentTransformer
{
  public static string Transform (TextProcessor processor, string content) { return processor.StripPattern (content); }
}

internal static class CssStripper
{
  public static string Strip (CssClassReplacer replacer, string html) { return replacer.RemoveUnusedStyleRules (html); }
}

internal static class CustomFooterWriter
{
  public static string Write (string html, string css) { return TextProcessor.InsertLineBeforeMarker (html, css); }
}

internal static class CustomHeaderWriter
{
  public static bool Write (string cssPath, string css) { return TextProcessor.AppendToFile (cssPath, css); }
}

internal static class DirectiveDecoder
{
  public static string Decode (StringTable store, string content, CodeLevel level) { return store.RemoveWrapper (content, level); }
}

internal static class DocumentChecker
{
  public static bool Check (TextCleaner cleaner, string content) { return cleaner.LoadSettings (content); }
}

internal static class DocumentFinalizer
{
  public static void Finish (TextCleaner cleaner) { cleaner.ClearTempFiles (); }
}

internal static class DocumentLoader
{
  public static Encoding DetectEncoding (TextCleaner cleaner, string path) { return cleaner.GetEncoding (path); }
}

internal static class DocumentPreprocessor
{
  public static string Process (TextCleaner cleaner, string html) { return cleaner.CleanDocumentMarkup (html); }
}

internal static class DocumentReader
{
  public static string Read (string html, CleanerOptions options, DocumentValidator.DocTypeMode docType, ref string messages) { return DocumentValidator.ValidateWithExternalTool (html, options, docType, ref messages); }
}

internal static class DocumentSaver
{
  public static string Save (CssClassReplacer replacer, string css, string html) { return replacer.RemoveUnusedRules (css, html); }
}

internal static class EmptyTagRemover
{
  public static string Remove (TextProcessor processor, string html, string properties) { return processor.ReplaceWithLinkFormatter (html, properties); }
}

internal static class EncodingNamer
{
  public static string GetName (Encoding encoding) { return DocumentValidator.GetEncodingLabel (encoding); }
}

internal static class EncodingResolver
{
  public static Encoding Resolve (TextCleaner cleaner, string content) { return cleaner.ResolveEncoding (content); }
}

internal static class EntryValidator
{
  public static bool IsValid (TextCleaner cleaner, string name) { return cleaner.IsFullMatch (name); }
  public static bool hhh (TextCleaner cleaner, string name) { return cleaner.IsFullMatch (name); }
}

internal static class EntryWriter
{
  public static void hpx (CommentBlock block, string body) { block.Body = body; }
}

internal static class FailureHandler
{
  public static void Handle (TextCleaner cleaner) { cleaner.VerifyAccess (); }
}

internal static class FieldCodeApplier
{
  public static bool Apply (TextCleaner cleaner, FieldCode code, string value) { return cleaner.TryApplyOption (code, value); }
}

internal static class FieldCodeNames
{
  public static string GetName (FieldCode code) { return TextCleaner.GetOptionName (code); }
}

internal static class FieldCodeParser
{
  public static FieldCode Parse (TextCleaner cleaner, string name) { return cleaner.FindLanguage (name); }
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

internal static class HtmlDocumentFactory
{
  public static CssClassReplacer Create () { return new CssClassReplacer (string.Empty, string.Empty); }
}

internal static class InlineStyleFormatter
{
  public static string Format (TextProcessor processor, string content) { return processor.RemoveSelectorPatterns (content); }
}

internal static class ListCleaner
{
  public static string Clean (TextCleaner cleaner, string html) { return cleaner.AddHeaderIfMissing (html); }
}

internal static class ListFormatter
{
  public static string Format (Encoding encoding) { return DocumentValidator.GetEncodingLabel (encoding); }
}

internal static class ListParser
{
  public static string hhz (TextCleaner cleaner, string value) { return cleaner.ValidateName (value); }
}

internal static class MatchChecker
{
  public static bool hpz (StringTable store, string content, CodeLevel level) { return store.IsMissing (content, level); }
}

internal static class MessageProvider
{
  public static string GetMessage (TextCleaner cleaner) { return cleaner.JoinCollected (); }
}

internal static class NameNormalizer
{
  public static string Normalize (string name) { return HttpUtility.HtmlDecode (name); }
  public static string hed (string name) { return HttpUtility.HtmlDecode (name); }
}

internal static class NameSetter
{
  public static void SetLabel (CommentBlock block, string label) { block.Label = label; }
}

internal static class NumericWarner
{
  public static void hid (TextCleaner cleaner, string value) { cleaner.ReportDocumentError (value); }
}

internal static class OpeningTagAdder
{
  public static string Add (TextProcessor processor, string html, string properties) { return processor.ReplaceWithMatchFormatter (html, properties); }
}

internal static class OptionsApplier
{
  public static void Apply (TextProcessor processor, string selectors) { processor.LoadSelectors (selectors); }
}

internal static class PageRangeParser
{
  public static ConversionMode hhv (string value) { return TextCleaner.ParseOnOff (value); }
}

internal static class PageTitleInserter
{
  public static string Apply (TextCleaner cleaner, string html, string rule) { return cleaner.ReplaceDirectiveValue (html, rule); }
  public static string Insert (TextCleaner cleaner, string html, string rule) { return cleaner.ReplaceDirectiveValue (html, rule); }
}

internal static class ParagraphCleaner
{
  public static string Clean (TextCleaner cleaner, string html) { return cleaner.ApplyStyleRules (html); }
}

internal static class PathNormalizer
{
  public static string Normalize (TextCleaner cleaner, string rule) { return cleaner.ReplaceSeparators (rule); }
  public static string hgr (TextCleaner cleaner, string rule) { return cleaner.ReplaceSeparators (rule); }
  public static string removing_whitespace (TextCleaner cleaner, string rule) { return cleaner.ReplaceSeparators (rule); }
}

internal static class PathResolver
{
  public static string hib (TextCleaner cleaner, string path) { return cleaner.ValidatePath (path); }
}

internal static class PatternMatcher
{
  public static bool IsMatch (TextCleaner cleaner, string content, string value) { return cleaner.ContainsLiteral (content, value); }
}

internal static class PrefixReader
{
  public static string hpr (CommentBlock block) { return block.StartLine; }
}

internal static class QuoteConverter
{
  public static string Convert (TextCleaner cleaner, string html, OutputType outputType) { return cleaner.CollectParagraphs (html, outputType); }
}

internal static class QuoteFormatter
{
  public static string Format (TextProcessor processor, string content) { return processor.FilterSelectors (content); }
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

internal static class RegexReplacer2
{
  public static string Replace (TextCleaner cleaner, string html, string tag, string text) { return cleaner.ReplaceEscaped (html, tag, text); }
  public static string hhf (TextCleaner cleaner, string html, string tag, string text) { return cleaner.ReplaceEscaped (html, tag, text); }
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

internal static class ReplacementListParser
{
  public static Hashtable GetDictArraysFromStringList (PageDocument document) { return document.CustomProperties; }
}

internal static class ReplacerFactory
{
  public static CssClassReplacer Create (string css, string html) { return new CssClassReplacer (css, html); }
}

internal static class ReplacerMarkup
{
  public static string GetMarkup (CssClassReplacer replacer) { return replacer.Css; }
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

internal static class ScriptIdParser
{
  public static ScriptId Parse (TextCleaner cleaner, string name) { return cleaner.FindScript (name); }
}

internal static class SearchReplacer
{
  public static string DoReplace (TextCleaner cleaner, string html, string title) { return cleaner.ApplyRegexRule (html, title); }
}

internal static class SegmentFinder
{
  public static string hpv (StringTable store, string content, string prefix, string suffix) { return store.ExtractBetween (content, prefix, suffix); }
}

internal static class SettingLineHandler
{
  public static void Apply (TextCleaner cleaner, string line) { cleaner.ProcessCommand (line); }
}

internal static class SettingsApplier
{
  public static void Apply (TextCleaner cleaner, ScriptId id, string value) { cleaner.ApplySettings (id, value); }
}

internal static class SettingsUpdater
{
  public static string Update (string content, CleanerOptions options) { return SnippetFormatter.FormatSettingsReport (content, options); }
}

internal static class StringResolver
{
  public static string Resolve (TextCleaner cleaner, string path) { return cleaner.ReadWithDefaultEncoding (path); }
}

internal static class StyleCleaner
{
  public static string Clean (TextCleaner cleaner, string html) { return cleaner.RunCleanupSteps (html); }
}

internal static class SuffixReader
{
  public static string hpt (CommentBlock block) { return block.EndLine; }
}

internal static class TagCleaner
{
  public static string Clean (TextProcessor processor, string html, string selectors) { return processor.ReplaceRegexGroups (html, selectors); }
}

internal static class TagInspector
{
  public static string BadTagExists (TextCleaner cleaner, string template) { return cleaner.ReplaceSpacing (template); }
}

internal static class TagRemover
{
  public static string Remove (TextCleaner cleaner, string html, string template) { return cleaner.ApplyDirectives (html, template); }
}

internal static class TempFileFactory
{
  public static TextProcessor Create () { return new TextProcessor (); }
}

internal static class TextAccessor
{
  public static CommentBlock hpp (string label, string body) { return new CommentBlock (label, body); }
}

internal static class TextEncoder
{
  public static string Encode (TextProcessor processor, string content) { return processor.ProcessQuotedGroups (content); }
}

internal static class TextFinalizer
{
  public static string Finish (TextCleaner cleaner, string html, string templatePath) { return cleaner.CleanInput (html, templatePath); }
}

internal static class TextPreparer
{
  public static string Prepare (TextCleaner cleaner, string path) { return cleaner.ReadText (path); }
}

internal static class TextTrimmer
{
  public static string Trim (TextCleaner cleaner, string html, bool applyStyles) { return cleaner.CleanHtml (html, applyStyles); }
}

internal static class TitleFixer
{
  public static string Fix (TextCleaner cleaner, string html) { return cleaner.ExportPageSection (html); }
}

internal static class TokenReplacer
{
  public static string Apply (TextCleaner cleaner, string html, string rule) { return cleaner.ApplyStripRule (html, rule); }
  public static string Replace (TextCleaner cleaner, string html, string rule) { return cleaner.ApplyStripRule (html, rule); }
}

internal static class ValueAssigner
{
  public static void hht (TextCleaner cleaner, string value, ref bool flag) { cleaner.ParseBoolFlag (value, ref flag); }
}

internal static class ValueFormatter
{
  public static string Format (bool value) { return SnippetFormatter.BoolText (value); }
}

internal static class WhitespaceNormalizer
{
  public static string Normalize (TextCleaner cleaner, string html) { return cleaner.ReplaceTokens (html); }
}
