using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ScintillaNET;
using WordCleaner;

// One-call proxies of the template editor (TemplateManagement), each forwarding to the member its call sites show.

internal static class SingletonHolder002
{
  public static string fdj () { return AboutDialog.AssemblyTitle; }
  public static string GetDefault () { return AboutDialog.AssemblyTitle; }
}

internal static class SingletonHolder015
{
  public static SnippetStore Create () { return new SnippetStore (); }
  public static SnippetStore CreateSnippetStore () { return new SnippetStore (); }
}

internal static class SingletonHolder040
{
  public static CleanupOptions fgh () { return new CleanupOptions (); }
  public static CleanupOptions Create () { return new CleanupOptions (); }
  public static CleanupOptions CreateCleanupOptions () { return new CleanupOptions (); }
}

internal static class SingletonHolder091
{
  public static object Clone (CleanerOptions options) { return options.Clone (); }
  public static object fkf (CleanerOptions options) { return options.Clone (); }
}

internal static class SingletonHolder092
{
  public static TextCleaner CreateCleaner (ref CleanerOptions settings, ref CleanupOptions cleanupOptions) { return new TextCleaner (ref settings, ref cleanupOptions); }
  public static TextCleaner CreateTextCleaner (ref CleanerOptions settings, ref CleanupOptions cleanupOptions) { return new TextCleaner (ref settings, ref cleanupOptions); }
  public static TextCleaner fkh (ref CleanerOptions settings, ref CleanupOptions cleanupOptions) { return new TextCleaner (ref settings, ref cleanupOptions); }
}

internal static class SingletonHolder150
{
  public static DialogResult fou (string text, string caption, MessageBoxButtons buttons) { return MessageBoxEx.Show (text, caption, buttons); }
  public static DialogResult ShowQuestion (string text, string caption, MessageBoxButtons buttons) { return MessageBoxEx.Show (text, caption, buttons); }
}

internal static class SingletonHolder168
{
  public static void fqe (string message) { log4net.LogManager.GetLogger (typeof (TemplateManagement)).Warn (message); }
  public static void Log (string message) { log4net.LogManager.GetLogger (typeof (TemplateManagement)).Warn (message); }
}

internal static class SingletonHolder191
{
  public static ImageType ParseFormat (string value) { return ImageFileUtils.ParseImageType (value); }
  public static ImageType fry (string value) { return ImageFileUtils.ParseImageType (value); }
  public static ImageType ParseImageFormat (string value) { return ImageFileUtils.ParseImageType (value); }
}

internal static class SingletonHolder307
{
  public static SaveTemplateWarningForm CreateWarningForm () { return new SaveTemplateWarningForm (); }
}

internal static class SingletonHolder308
{
  public static void InitializeForm (TemplateManagement form) { form.InitializeComponent (); }
}

internal static class SingletonHolder309
{
  public static void PrepareEditors (TemplateManagement form) { form.PopulateCategories (); }
  public static void gba (TemplateManagement form) { form.PopulateCategories (); }
}

internal static class SingletonHolder310
{
  public static void PrepareLists (TemplateManagement form) { form.PopulateFileTypes (); }
}

internal static class SingletonHolder311
{
  public static void PrepareOptions (TemplateManagement form) { form.PopulateSources (); }
}

internal static class SingletonHolder312
{
  public static string[] GetMeasures () { return Enum.GetNames (typeof (Aspose.Words.PaperSize)); }
}

internal static class SingletonHolder313
{
  public static Encoding DetectEncoding (TextCleaner cleaner, string path) { return cleaner.GetEncoding (path); }
}

internal static class SingletonHolder314
{
  public static string ConvertText (string text, Encoding from, Encoding to) { return TemplateManagement.ConvertEncoding (text, from, to); }
  public static string Invoke (string text, Encoding from, Encoding to) { return TemplateManagement.ConvertEncoding (text, from, to); }
}

internal static class SingletonHolder315
{
  public static void ShowText (TemplateManagement form, string content) { form.SaveTemplate (content); }
  public static void gbm (TemplateManagement form, string content) { form.SaveTemplate (content); }
}

internal static class SingletonHolder316
{
  public static void RefreshState (TemplateManagement form) { form.ApplyModifiedFlags (); }
  public static void RefreshForm (TemplateManagement form) { form.ApplyModifiedFlags (); }
  public static void Invoke (TemplateManagement form) { form.ApplyModifiedFlags (); }
}

internal static class SingletonHolder317
{
  public static string ExtractPrefix (string content) { return TemplateManagement.ExtractGeneratedSection (content); }
}

internal static class SingletonHolder318
{
  public static string FormatText (string content, string title) { return TemplateManagement.RemoveGeneratedSection (content, title); }
}

internal static class SingletonHolder319
{
  public static bool IsValid (string prefix) { return TemplateManagement.IsGeneratedSection (prefix); }
}

internal static class SingletonHolder320
{
  public static string BuildPrefix (TemplateManagement form, CleanerOptions options) { return form.BuildTemplateText (options); }
}

internal static class SingletonHolder321
{
  public static void RefreshPreview (TemplateManagement form) { form.UpdateEditorText (); }
  public static void ResetTemplate (TemplateManagement form) { form.UpdateEditorText (); }
}

internal static class SingletonHolder322
{
  public static void ApplySettings (TemplateManagement form, CleanerOptions options) { form.ApplySettings (options); }
}

internal static class SingletonHolder323
{
  public static bool ApplyPrefix (TextCleaner cleaner, string content) { return cleaner.LoadSettings (content); }
  public static bool gcc (TextCleaner cleaner, string content) { return cleaner.LoadSettings (content); }
}

internal static class SingletonHolder324
{
  public static void ShowPrefix (TemplateManagement form, string content) { form.LoadSettings (content); }
}

internal static class SingletonHolder325
{
  public static void RefreshControls (TemplateManagement form) { form.UpdateControlStates (); }
  public static void Invoke (TemplateManagement form) { form.UpdateControlStates (); }
}

internal static class SingletonHolder326
{
  public static string ReadPrefix (TemplateManagement form) { return form.BuildSettingsText (); }
}

internal static class SingletonHolder327
{
  public static void LoadCheckBox (TemplateManagement form, string content, CodeLevel level, ref DevComponents.DotNetBar.Controls.CheckBoxX checkBox) { form.LoadCheckBoxState (content, level, ref checkBox); }
}

internal static class SingletonHolder328
{
  public static void LoadGeneral (TemplateManagement form, string content) { form.ImportTemplate (content); }
}

internal static class SingletonHolder329
{
  public static void LoadRules (TemplateManagement form, string content) { form.LoadTemplateLists (content); }
}

internal static class SingletonHolder330
{
  public static void LoadFormats (TemplateManagement form, string content) { form.ApplyTemplateValues (content); }
}

internal static class SingletonHolder331
{
  public static void LoadFilters (TemplateManagement form, string content) { form.PopulateComponentList (content); }
}

internal static class SingletonHolder333
{
  public static void LoadStyles (TemplateManagement form, string content) { form.ParseTemplateText (content); }
}

internal static class SingletonHolder335
{
  public static void LoadMappings (TemplateManagement form, string content) { form.LoadTemplateEntries (content); }
}

internal static class SingletonHolder336
{
  public static void LoadEditor (TemplateManagement form, string content, CodeLevel level, ref Scintilla editor) { form.ApplyTemplateToEditor (content, level, ref editor); }
}

internal static class SingletonHolder337
{
  public static void LoadExclusions (TemplateManagement form, string content) { form.ParseTemplateLines (content); }
}

internal static class SingletonHolder338
{
  public static CommentBlock FindBlock (StringTable store, string content, CodeLevel level) { return store.Find (content, level); }
  public static CommentBlock gdg (StringTable store, string content, CodeLevel level) { return store.Find (content, level); }
  public static CommentBlock getSparePart (StringTable store, string content, CodeLevel level) { return store.Find (content, level); }
}

internal static class SingletonHolder339
{
  public static string GetText (CommentBlock block) { return block.Body; }
  public static string gdi (CommentBlock block) { return block.Body; }
  public static string GetSparePart (CommentBlock block) { return block.Body; }
}

internal static class SingletonHolder340
{
  public static void AddEntry (TemplateManagement form, string line, ImportMode mode) { form.PopulateTemplateList (line, mode); }
}

internal static class SingletonHolder341
{
  public static string gdm (string text) { return TextUtilities.SanitizeText (text); }
}

internal static class SingletonHolder342
{
  public static DocumentSetting gdo (string name, string description, ImportMode mode) { return new DocumentSetting (name, description, mode); }
}

internal static class SingletonHolder343
{
  public static string gdq (DocumentSetting setting) { return setting.Describe (); }
}

internal static class SingletonHolder344
{
  public static void gds (TemplateManagement form, string line, ref Scintilla editor, int expectedParts) { form.SetControlTextFromLine (line, ref editor, expectedParts); }
}

internal static class SingletonHolder345
{
  public static string gdu (string text) { return TextUtilities.SanitizeText (text); }
}

internal static class SingletonHolder346
{
  public static void gdw (TemplateManagement form, string line, bool isChecked) { form.AddTemplateListItem (line, isChecked); }
}

internal static class SingletonHolder347
{
  public static TextReplacer gdy (string keyword, string replacement, bool enabled) { return new TextReplacer (keyword, replacement, enabled); }
}

internal static class SingletonHolder348
{
  public static string gea (string text) { return TextUtilities.SanitizeText (text); }
}

internal static class SingletonHolder349
{
  public static void gec (TemplateManagement form, string line) { form.ApplyPathReplacements (line); }
}

internal static class SingletonHolder350
{
  public static string gee (string content, string pattern, int? groupIndex) { return TextCleaner.MatchGroup (content, pattern, groupIndex); }
}

internal static class SingletonHolder351
{
  public static string geg (TemplateManagement form) { return form.GetDefaultName (); }
}

internal static class SingletonHolder352
{
  public static string gei (StringTable store, CodeLevel level, string text) { return store.LookupUnwrapped (level, text); }
  public static string BuildPreview (StringTable store, CodeLevel level, string text) { return store.LookupUnwrapped (level, text); }
  public static string ApplySection (StringTable store, CodeLevel level, string text) { return store.LookupUnwrapped (level, text); }
}

internal static class SingletonHolder353
{
  public static NameValuePair gek (string key, string value) { return new NameValuePair (key, value); }
}

internal static class SingletonHolder354
{
  public static string gem (string line) { return TemplateManagement.GetQuotedValue (line); }
}

internal static class SingletonHolder355
{
  public static TextFlagPair geo (string text, bool enabled) { return new TextFlagPair (text, enabled); }
  public static TextFlagPair Invoke (string text, bool enabled) { return new TextFlagPair (text, enabled); }
}

internal static class SingletonHolder356
{
  public static void geq (TemplateManagement form, string line, ref string name, ref string value) { form.ReplaceTemplateTokens (line, ref name, ref value); }
}

internal static class SingletonHolder357
{
  public static void ges (TemplateManagement form, string line, bool isChecked, bool hasIndex) { form.AddSettingRow (line, isChecked, hasIndex); }
}

internal static class SingletonHolder359
{
  public static ListItem Invoke (string key, string title, string description, bool isPinned, int? position) { return new ListItem (key, title, description, isPinned, position); }
}

internal static class SingletonHolder360
{
  public static string gez (ImageType type) { return ImageFileUtils.GetImageExtension (type); }
}

internal static class SingletonHolder361
{
  public static string gfb (string text) { return TextUtilities.NormalizeQuotes (text); }
  public static string EncodeText (string text) { return TextUtilities.NormalizeQuotes (text); }
  public static string Escape (string text) { return TextUtilities.NormalizeQuotes (text); }
  public static string Encode (string text) { return TextUtilities.NormalizeQuotes (text); }
  public static string Invoke (string text) { return TextUtilities.NormalizeQuotes (text); }
}

internal static class SingletonHolder362
{
  public static string gfd (string text) { return Uri.UnescapeDataString (text); }
}

internal static class SingletonHolder363
{
  public static string GetModeText (ConversionMode mode) { return TextCleaner.FormatOnOff (mode); }
  public static string gff (ConversionMode mode) { return TextCleaner.FormatOnOff (mode); }
  public static string GetModeName (ConversionMode mode) { return TextCleaner.FormatOnOff (mode); }
}

internal static class SingletonHolder364
{
  public static string FormatField (FieldCode code, string value) { return TextCleaner.BuildOptionLabel (code, value); }
  public static string gfh (FieldCode code, string value) { return TextCleaner.BuildOptionLabel (code, value); }
}

internal static class SingletonHolder365
{
  public static string gfj (CSSType type) { return TextProcessor.CssTypeToString (type); }
}

internal static class SingletonHolder366
{
  public static string gfl (Encoding encoding, bool automatic) { return TemplateManagement.GetEncodingName (encoding, automatic); }
}

internal static class SingletonHolder367
{
  public static string FormatFlag (bool value) { return SnippetFormatter.BoolText (value); }
}

internal static class SingletonHolder368
{
  public static string EncodeValue (string text) { return Uri.EscapeDataString (text); }
}

internal static class SingletonHolder369
{
  public static string BuildSection (TemplateManagement form, CodeLevel level) { return form.FindRuleText (level); }
}

internal static class SingletonHolder370
{
  public static string BuildTemplateItems (TemplateManagement form) { return form.BuildPhrasesText (); }
}

internal static class SingletonHolder371
{
  public static string BuildEntryCache (TemplateManagement form) { return form.BuildExcludesText (); }
}

internal static class SingletonHolder372
{
  public static string BuildApplyAll (TemplateManagement form) { return form.BuildTemplateString (); }
}

internal static class SingletonHolder373
{
  public static string BuildHistoryFilter (TemplateManagement form) { return form.BuildTemplateSummary (); }
}

internal static class SingletonHolder374
{
  public static string BuildItemRecords (TemplateManagement form) { return form.BuildPatternsText (); }
}

internal static class SingletonHolder375
{
  public static string BuildHeader (TemplateManagement form) { return form.BuildHeaderText (); }
}

internal static class SingletonHolder376
{
  public static string BuildFooter (TemplateManagement form) { return form.BuildFooterText (); }
}

internal static class SingletonHolder377
{
  public static string BuildLines (TemplateManagement form) { return form.BuildSectionsText (); }
}

internal static class SingletonHolder378
{
  public static string BuildReportList (TemplateManagement form) { return form.BuildReplacementsText (); }
}

internal static class SingletonHolder379
{
  public static string BuildBackupPrefix (TemplateManagement form) { return form.BuildDescriptionText (); }
}

internal static class SingletonHolder380
{
  public static ImportMode ggn (DocumentSetting setting) { return setting.Source; }
  public static ImportMode GetKind (DocumentSetting setting) { return setting.Source; }
}

internal static class SingletonHolder381
{
  public static string ggp (DocumentSetting setting) { return setting.Description; }
  public static string GetName (DocumentSetting setting) { return setting.Description; }
}

internal static class SingletonHolder382
{
  public static string ggr (DocumentSetting setting) { return setting.Name; }
  public static string GetValue (DocumentSetting setting) { return setting.Name; }
}

internal static class SingletonHolder383
{
  public static string GetLevel (CommentBlock block) { return block.Label; }
}

internal static class SingletonHolder384
{
  public static string ResolveLevel (StringTable store, CodeLevel level) { return store.Lookup (level); }
}

internal static class SingletonHolder386
{
  public static string GetDefaultText (StringTable store, CodeLevel level) { return store.Get (level); }
}

internal static class SingletonHolder387
{
  public static void PrepareTemplate (TemplateManagement form, string fileName) { form.SetTitleFromFile (fileName); }
}

internal static class SingletonHolder388
{
  public static void LoadAdvancedTemplate (TemplateManagement form, string fileName) { form.LoadTemplate (fileName); }
}

internal static class SingletonHolder389
{
  public static void LoadEasyTemplate (TemplateManagement form, string fileName) { form.OpenFile (fileName); }
}

internal static class SingletonHolder390
{
  public static string GetAboutText (WordCleaner.Properties.Settings settings) { return settings.TemplatePreviewFileName; }
}

internal static class SingletonHolder391
{
  public static bool GetIsMaximized (WordCleaner.Properties.Settings settings) { return settings.TemplateManagementMaximized; }
}

internal static class SingletonHolder392
{
  public static Size GetFormSize (WordCleaner.Properties.Settings settings) { return settings.TemplateManagementSize; }
}

internal static class SingletonHolder393
{
  public static Point GetFormLocation (WordCleaner.Properties.Settings settings) { return settings.TemplateManagementPosition; }
}

internal static class SingletonHolder394
{
  public static StringCollection GetRecentList (WordCleaner.Properties.Settings settings) { return settings.FindCSSRules; }
  public static StringCollection ghp (WordCleaner.Properties.Settings settings) { return settings.FindCSSRules; }
}

internal static class SingletonHolder395
{
  public static StringCollection GetOptionNames (WordCleaner.Properties.Settings settings) { return settings.ReplaceCSSRules; }
  public static StringCollection ghr (WordCleaner.Properties.Settings settings) { return settings.ReplaceCSSRules; }
}

internal static class SingletonHolder396
{
  public static StringCollection GetOptionValues (WordCleaner.Properties.Settings settings) { return settings.ReplaceCSSRulesWithCode; }
  public static StringCollection ght (WordCleaner.Properties.Settings settings) { return settings.ReplaceCSSRulesWithCode; }
}

internal static class SingletonHolder397
{
  public static void ghv (WordCleaner.Properties.Settings settings, string value) { settings.TemplatePreviewFileName = value; }
}

internal static class SingletonHolder398
{
  public static void ghx (WordCleaner.Properties.Settings settings, bool value) { settings.TemplateManagementMaximized = value; }
}

internal static class SingletonHolder399
{
  public static void ghz (WordCleaner.Properties.Settings settings, Size value) { settings.TemplateManagementSize = value; }
}

internal static class SingletonHolder400
{
  public static void gib (WordCleaner.Properties.Settings settings, Point value) { settings.TemplateManagementPosition = value; }
}

internal static class SingletonHolder401
{
  public static void gid (TemplateManagement form) { form.SaveWindowState (); }
}

internal static class SingletonHolder402
{
  public static void gif (TemplateManagement form) { form.PopulateStyles (); }
}

internal static class SingletonHolder403
{
  public static void gih (TemplateManagement form) { form.Close (); }
  public static void Invoke (TemplateManagement form) { form.Close (); }
}

internal static class SingletonHolder404
{
  public static void gij (TemplateManagement form) { form.UpdateTemplateText (); }
}

internal static class SingletonHolder405
{
  public static string gil (string text, Encoding encoding) { return TemplateManagement.ConvertEncoding (text, Encoding.UTF8, encoding); }
}

internal static class SingletonHolder406
{
  public static string gin (TemplateManagement form, string fileName, string templateSourceCode) { return form.GetConvertedFilePathForTemplateCode (fileName, templateSourceCode); }
}

internal static class SingletonHolder408
{
  public static void gir (MainEasyForm form, string fileName, string outFileName, string templateName, TextCleaner template) { form.ConvertFile (fileName, outFileName, templateName, template); }
}

internal static class SingletonHolder410
{
  public static void Invoke (MainEasyForm form) { form.FillTemplates (); }
}

internal static class SingletonHolder411
{
  public static void Invoke (MainEasyForm form, string templateName) { form.SetTemplateInTemplatesDropDownList (templateName); }
}

internal static class SingletonHolder412
{
  public static void Invoke (MainEasyForm form) { form.AfterSaveTemplate (); }
}

internal static class SingletonHolder414
{
  public static string gjd (string text) { return TextUtilities.SanitizeText (text); }
  public static string Invoke (string text) { return TextUtilities.SanitizeText (text); }
}

internal static class SingletonHolder415
{
  public static void Invoke (TemplateManagement form) { form.LoadFieldsFromEditor (); }
}

internal static class SingletonHolder421
{
  public static void gjr (TemplateManagement form) { form.ValidateSettingsInput (); }
}

internal static class SingletonHolder422
{
  public static void gjt (TemplateManagement form) { form.UpdateFormatOptionVisibility (); }
}

internal static class SingletonHolder423
{
  public static void gjv (MainEasyForm form, string sourceInput, string findRegExp, string replaceRegExp) { form.ShowRegExpModalForm (sourceInput, findRegExp, replaceRegExp); }
}

internal static class SingletonHolder424
{
  public static void gjx (TemplateManagement form, object sender, EventArgs e) { form.LoadSelectedItemDetails (sender, e); }
}

internal static class SingletonHolder425
{
  public static CodeEditorForm gjz () { return new CodeEditorForm (); }
}

internal static class SingletonHolder426
{
  public static DialogResult gkb (CodeEditorForm form, string code) { return form.ShowCodeEditorForm (code); }
}

internal static class SingletonHolder427
{
  public static string gkd (CodeEditorForm form) { return form.GetCode (); }
}

internal static class SingletonHolder428
{
  public static MessageBoxDialog gkf () { return new MessageBoxDialog (); }
}

internal static class SingletonHolder429
{
  public static DialogResult gkh (MessageBoxDialog dialog, string text, string caption) { return dialog.ShowMessage (text, caption); }
}

internal static class SingletonHolder430
{
  public static void gkj (TemplateManagement form, object sender, EventArgs e) { form.ShowSelectedTemplate2 (sender, e); }
}

internal static class SingletonHolder431
{
  public static void gkl (TemplateManagement form, string fileName) { form.ImportNames (fileName); }
}

internal static class SingletonHolder432
{
  public static void gkn (WordCleaner.Properties.Settings settings, StringCollection value) { settings.FindCSSRules = value; }
}

internal static class SingletonHolder433
{
  public static void gkp (TemplateManagement form, string fileName) { form.ApplyRegexReplace (fileName); }
}

internal static class SingletonHolder434
{
  public static void gkr (WordCleaner.Properties.Settings settings, StringCollection value) { settings.ReplaceCSSRules = value; }
}

internal static class SingletonHolder435
{
  public static void gkt (WordCleaner.Properties.Settings settings, StringCollection value) { settings.ReplaceCSSRulesWithCode = value; }
}

internal static class SingletonHolder436
{
  public static DocumentSetting gkv (string name, string description) { return new DocumentSetting (name, description); }
}

internal static class SingletonHolder437
{
  public static void gkx (DocumentSetting setting, ImportMode mode) { setting.Source = mode; }
}

internal static class SingletonHolder438
{
  public static void gkz (TemplateManagement form, object sender, EventArgs e) { form.LoadSelectedEntry (sender, e); }
}

internal static class SingletonHolder439
{
  public static void glb (TemplateManagement form, object sender, EventArgs e) { form.AddEntry (sender, e); }
}

internal static class SingletonHolder440
{
  public static void gld (TemplateManagement form, bool documentOutput) { form.ShowDocumentOutputTabs (documentOutput); }
}
