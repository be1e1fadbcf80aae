/*
 * Cleans converted HTML text according to a CleanerOptions object and records problems through a
 * CleanupOptions object. ProcessText and ProcessDocument read the source through ReadText and pass
 * it through CleanHtml. CleanHtml runs CleanDocumentMarkup and an optional tidy pass, then picks a
 * style step from CleanMode and CssMode. The caller's directives are then applied with
 * ApplyDirectives, and ReplaceTokens runs last. The instance fields are shared state across calls:
 * settings, errorLog, the preserveMarkup flag and the current PageDocument, which each processing
 * call replaces before cleaning. A static table maps each FieldCode to the option name that
 * GetOptionName, BuildOptionLabel and template loading use.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using WordCleaner;

public partial class TextCleaner
{
    #region Fields
    /// <summary>
    /// Read by CleanDocumentMarkup only when CleanMode is Off. When true, the style-attribute and
    /// CSS-rule branch runs. When false, the long chain of regex rewrites runs instead.
    /// </summary>
    public bool preserveMarkup;

    /// <summary>
    /// Indexed by (int)FieldCode and filled once by the static constructor. Any code without an
    /// explicit name maps to an empty string, never to null.
    /// </summary>
    public static string[] OptionNames;

    /// <summary>
    /// Holds four names. The static constructor sets the array and no shown method changes it.
    /// </summary>
    public static string[] LegacyOptionNames;

    public const string OnSetting = "ON";
    public const string OffSetting = "OFF";
    public const string TxtFormat = "TXT";
    public const string PageSplitToken = "WCPAGESPLIT";

    #region Commands
    /// <summary>
    /// Command keywords are all lowercase with underscores. Each "_count" keyword is a separate
    /// keyword from its base command, so matching must compare whole names rather than prefixes.
    /// </summary>
    public const string ReplaceRegexpText = "replace_regexp_text";
    public const string ReplaceRegexpTextCount = "replace_regexp_text_count";
    public const string ReplaceText = "replace_text";
    public const string ReplaceTextCount = "replace_text_count";
    public const string AddHtmlAfterOpeningTag = "add_html_after_opening_tag";
    public const string AddHtmlBeforeOpeningTag = "add_html_before_opening_tag";
    public const string AddTagAttribute = "add_tag_attribute";
    public const string DeleteAttribute = "delete_attribute";
    public const string DeleteAllTagAttributes = "delete_all_tag_attributes";
    public const string DeleteTag = "delete_tag";
    public const string DeleteTagWithContent = "delete_tag_with_content";
    public const string FindAndReplaceRegexpText = "find_and_replace_regexp_text";
    public const string FindAndReplaceRegexpTextCount = "find_and_replace_regexp_text_count";
    public const string AddHtmlAfterClosingTag = "add_html_after_closing_tag";
    public const string AddHtmlBeforeClosingTag = "add_html_before_closing_tag";
    public const string DeleteAllEmptyTags = "delete_all_empty_tags";
    public const string DeleteEmptyTag = "delete_empty_tag";
    public const string ReplaceCssRule = "replace_css_rule";
    public const string DeleteAllCssStylesExcluding = "delete_all_css_styles_excluding";
    public const string SetCustomHeader = "set_custom_header";
    public const string SetCustomFooter = "set_custom_footer";
    #endregion //Commands

    /// <summary>
    /// Read by nearly every cleaning step. Replacing it through Settings changes how all later
    /// calls behave.
    /// </summary>
    private CleanerOptions settings;
    /// <summary>
    /// Passed to MessageHelper.ShowMessage when an input file is missing. It is exposed under the
    /// name Context.
    /// </summary>
    private CleanupOptions errorLog;
    private object compiledCode;
    #endregion //Fields

    #region Option values

    /// <summary>
    /// Output an option string based on the value
    /// </summary>
    /// <param name="value">value set in the form</param>
    /// <returns>option string</returns>
    public static string FormatOnOff(ConversionMode value)
    {
        // Any value other than ConversionMode.On, including values added to the enum later, is
        // written as "OFF".
        if (value == ConversionMode.On)
            return "ON";
        else
            return "OFF";
    }

    /// <summary>
    /// Output an option value based on the string
    /// </summary>
    /// <param name="value">an option string</param>
    /// <returns>value set in the form</returns>
    public static ConversionMode ParseOnOff(string value)
    {
        // Compares lowercased text, so "On", "on" and "ON" all give On. Any other text, including
        // "" or "yes", gives Off. A null value throws NullReferenceException at ToLower.
        if (value.ToLower() == TextCleaner.FormatOnOff(ConversionMode.On).ToLower())
            return ConversionMode.On;
        else
            return ConversionMode.Off;
    }

    public static string GetOptionName(FieldCode value)
    {
        // Codes with no explicit name return an empty string. A negative code, or one past
        // Antialias, throws IndexOutOfRangeException.
        return OptionNames[(int) value];
    }

    public static string BuildOptionLabel(FieldCode code, string value)
    {
        // Joins five pieces in order: a resource prefix, the option name for the code, a resource
        // separator, the caller's value and a resource suffix. The value is inserted as given,
        // without escaping.
        string[] parts = new string[5];
        parts[0] = StringResolver3.GetResourceString(95727);
        parts[1] = GetOptionName(code);
        parts[2] = StringResolver3.GetResourceString(95721);
        parts[3] = value;
        parts[4] = StringResolver3.GetResourceString(95733);
        return string.Concat(parts);
    }

    #endregion

    #region Properties
    /// <summary>
    /// The setter swaps the whole options object, so later cleaning calls read the new one.
    /// </summary>
    public CleanerOptions Settings
    {
        get { return settings; }
        set { settings = value; }
    }

    /// <summary>
    /// Gives outside access to the errorLog field under another name.
    /// </summary>
    public CleanupOptions Context
    {
        get { return errorLog; }
        set { errorLog = value; }
    }
    #endregion //Properties

    #region Fields
    /// <summary>
    /// The value is read from an embedded table when the instance is created. No method shown here
    /// reads it.
    /// </summary>
    private RegexOptions regexOptions = (RegexOptions)EmbeddedTables.GetInt32(14);

    public ArrayList Collected = new ArrayList();

    /// <summary>
    /// Replaced on every call: ProcessText creates a fresh PageDocument, while ProcessDocument
    /// adopts the caller's page.
    /// </summary>
    private PageDocument document = new PageDocument();

    private Hashtable keptProperties = new Hashtable();

    private string innerFind = "";

    private string innerReplacement = "";

    /// <summary>
    /// Starts at 1 for every new instance.
    /// </summary>
    private int replaceLimit = 1;
    #endregion //Fields

    #region Constructors
    /// <summary>
    /// The array length is (int)FieldCode.Antialias + 1. Every code assigned below must therefore
    /// be no greater than Antialias, or type initialization throws and the first use of TextCleaner
    /// fails with TypeInitializationException.
    /// </summary>
    static TextCleaner()
    {
        // option names by FieldCode value (the names a template's option lines use); unused values stay empty
        OptionNames = new string[(int)FieldCode.Antialias + 1];
        for (int i = 0; i < OptionNames.Length; i++)
            OptionNames[i] = string.Empty;
        OptionNames[(int)FieldCode.OutputFormat] = "OUTPUT_TYPE";
        OptionNames[(int)FieldCode.OutputFolder] = "OUTPUT_FOLDER";
        OptionNames[(int)FieldCode.ImagesFolder] = "IMAGES_FOLDER";
        OptionNames[(int)FieldCode.CleanMode] = "CLEAN_MODE";
        OptionNames[(int)FieldCode.OutputSuffix] = "OUTPUT_EXTENSION";
        OptionNames[(int)FieldCode.ImageFormat] = "IMAGE_FORMAT";
        OptionNames[(int)FieldCode.JpegQuality] = "JPEG_QUALITY";
        OptionNames[(int)FieldCode.EmbedImages] = "EMBED_IMAGES";
        OptionNames[(int)FieldCode.ImageResolution] = "IMAGE_RESOLUTION";
        OptionNames[(int)FieldCode.KeepIntermediateFiles] = "KEEP_INTERMEDIATE_FILES";
        OptionNames[(int)FieldCode.CssMode] = "CSS_MODE";
        OptionNames[(int)FieldCode.InputEncoding] = "INPUT_ENCODING";
        OptionNames[(int)FieldCode.OutputEncoding] = "OUTPUT_ENCODING";
        OptionNames[(int)FieldCode.SplitOutput] = "SPLIT_OUTPUT";
        OptionNames[(int)FieldCode.SplitIndex] = "SPLIT_INDEX";
        OptionNames[(int)FieldCode.SplitMarker] = "SPLIT_MARKER";
        OptionNames[(int)FieldCode.ApplyStyles] = "APPLY_STYLES";
        OptionNames[(int)FieldCode.PageTitle] = "PAGE_TITLE";
        OptionNames[(int)FieldCode.OptimizeOutput] = "OPTIMIZE_OUTPUT";
        OptionNames[(int)FieldCode.CssFileName] = "CSS_FILE_NAME";
        OptionNames[(int)FieldCode.AddBookmarks] = "ADD_BOOKMARKS";
        OptionNames[(int)FieldCode.IsEmbedded] = "IS_EMBEDDED";
        OptionNames[(int)FieldCode.ShowHiddenText] = "SHOW_HIDDEN_TEXT";
        OptionNames[(int)FieldCode.ReuseExistingFiles] = "REUSE_EXISTING_FILES";
        OptionNames[(int)FieldCode.EntityKind] = "ENTITY_KIND";
        OptionNames[(int)FieldCode.CsvFile] = "CSV_FILE";
        OptionNames[(int)FieldCode.CsvEscape] = "CSV_ESCAPE";
        OptionNames[(int)FieldCode.CsvSeparator] = "CSV_SEPARATOR";
        OptionNames[(int)FieldCode.AllowOverwrite] = "ALLOW_OVERWRITE";
        OptionNames[(int)FieldCode.LineEnding] = "LINE_ENDING";
        OptionNames[(int)FieldCode.CsvQuote] = "CSV_QUOTE";
        OptionNames[(int)FieldCode.CsvHeader] = "CSV_HEADER";
        OptionNames[(int)FieldCode.CsvColumns] = "CSV_COLUMNS";
        OptionNames[(int)FieldCode.IsTransformEnabled] = "IS_TRANSFORM_ENABLED";
        OptionNames[(int)FieldCode.Dithering] = "DITHERING";
        OptionNames[(int)FieldCode.ShowDocTitle] = "SHOW_DOC_TITLE";
        OptionNames[(int)FieldCode.FontEmbedding] = "FONT_EMBEDDING";
        OptionNames[(int)FieldCode.Compressed] = "COMPRESSED";
        OptionNames[(int)FieldCode.PaperSizeIndex] = "COLUMN_COUNT";
        OptionNames[(int)FieldCode.PrettyPrint] = "PRETTY_PRINT";
        OptionNames[(int)FieldCode.CreateBackup] = "CREATE_BACKUP";
        OptionNames[(int)FieldCode.DisableCache] = "DISABLE_CACHE";
        OptionNames[(int)FieldCode.ImageSaveMode] = "IMAGE_SAVE_MODE";
        OptionNames[(int)FieldCode.CssToAdd] = "CSS_ADD";
        OptionNames[(int)FieldCode.ConvertEndlines] = "CONVERT_ENDLINES";
        OptionNames[(int)FieldCode.HeaderFooterMode] = "HEADER_FOOTER_MODE";
        OptionNames[(int)FieldCode.EmitBom] = "EMIT_BOM";
        OptionNames[(int)FieldCode.ReplaceFonts] = "REPLACE_FONTS";
        OptionNames[(int)FieldCode.FlattenLists] = "FLATTEN_LISTS";
        OptionNames[(int)FieldCode.ConvertFootnotes] = "CONVERT_FOOTNOTES";
        OptionNames[(int)FieldCode.HideMarkup] = "HIDE_MARKUP";
        OptionNames[(int)FieldCode.Verbose] = "VERBOSE";
        OptionNames[(int)FieldCode.ExpandFields] = "EXPAND_FIELDS";
        OptionNames[(int)FieldCode.ApplyNameCase] = "APPLY_NAME_CASE";
        OptionNames[(int)FieldCode.ListStyle] = "LIST_STYLE";
        OptionNames[(int)FieldCode.ScaleImagesToShapes] = "USE_BREAKS";
        OptionNames[(int)FieldCode.CenterPage] = "CENTER_PAGE";
        OptionNames[(int)FieldCode.CssRemoveRules] = "CSS_REMOVE_RULES";
        OptionNames[(int)FieldCode.SplitStartNumber] = "SPLIT_START_NUMBER";
        OptionNames[(int)FieldCode.EmbedAllFonts] = "EMBED_ALL_FONTS";
        OptionNames[(int)FieldCode.ExportStructure] = "COLLAPSE_SPACES";
        OptionNames[(int)FieldCode.PrintBackground] = "PRINT_BACKGROUND";
        OptionNames[(int)FieldCode.KeepFormFields] = "KEEP_FOOTERS";
        OptionNames[(int)FieldCode.CssRemoveUnusedClasses] = "CSS_REMOVE_UNUSED_CLASSES";
        OptionNames[(int)FieldCode.MathMode] = "MATH_MODE";
        OptionNames[(int)FieldCode.ConversionState] = "CONVERSION_STATE";
        OptionNames[(int)FieldCode.FileNameCasing] = "FILE_NAME_CASING";
        OptionNames[(int)FieldCode.NameSeparator] = "CULTURE_NAME";
        OptionNames[(int)FieldCode.IncludeHidden] = "INCLUDE_HIDDEN";
        OptionNames[(int)FieldCode.ShowBorders] = "SHOW_BORDERS";
        OptionNames[(int)FieldCode.ImagesName] = "IMAGES_NAME";
        OptionNames[(int)FieldCode.Compliance] = "COMPLIANCE";
        OptionNames[(int)FieldCode.CssRemoveProperties] = "CSS_REMOVE_PROPERTIES";
        OptionNames[(int)FieldCode.ConvertAllPages] = "CONVERT_ALL_PAGES";
        OptionNames[(int)FieldCode.UseCustomMargins] = "AUTO_LINK";
        OptionNames[(int)FieldCode.BorderWidth] = "BORDER_WIDTH";
        OptionNames[(int)FieldCode.PdfMode] = "PDF_MODE";
        OptionNames[(int)FieldCode.SmartQuotes] = "SMART_QUOTES";
        OptionNames[(int)FieldCode.LeftMarginMm] = "LEFT_MARGIN_MM";
        OptionNames[(int)FieldCode.ScaleToFit] = "SCALE_TO_FIT";
        OptionNames[(int)FieldCode.MergeTables] = "MERGE_TABLES";
        OptionNames[(int)FieldCode.BottomMarginMm] = "BOTTOM_MARGIN_MM";
        OptionNames[(int)FieldCode.PageAlignment] = "PAGE_ALIGNMENT";
        OptionNames[(int)FieldCode.Scale] = "SCALE";
        OptionNames[(int)FieldCode.KeepAspect] = "KEEP_ASPECT";
        OptionNames[(int)FieldCode.TopMarginMm] = "MARGIN_BOTTOM";
        OptionNames[(int)FieldCode.CssLinkFile] = "CSS_LINK_FILE";
        OptionNames[(int)FieldCode.ShowProgress] = "SHOW_PROGRESS";
        OptionNames[(int)FieldCode.MarginRight] = "MARGIN_RIGHT";
        OptionNames[(int)FieldCode.CleanHtml] = "CLEAN_HTML";
        OptionNames[(int)FieldCode.Orientation] = "ORIENTATION";
        OptionNames[(int)FieldCode.IndentLists] = "INDENT_LISTS";
        OptionNames[(int)FieldCode.Indentation] = "INDENTATION";
        OptionNames[(int)FieldCode.WrapText] = "WRAP_TEXT";
        OptionNames[(int)FieldCode.Antialias] = "ANTIALIAS";
        // option names of the old template format, in ScriptId order
        LegacyOptionNames = new string[] { "TEXT_OUTPUT", "OUTPUT_DIRECTORY", "FULL_CLEAN", "NUMERIC_ENTITIES" };
    }

    /// <summary>
    /// Starts with fresh, default option and context objects, so the instance depends on no caller
    /// state.
    /// </summary>
    public TextCleaner()
    {
        settings = new CleanerOptions();
        errorLog = new CleanupOptions();
    }

    /// <summary>
    /// Keeps the objects the caller passes in as this instance's settings and context.
    /// </summary>
    public TextCleaner(ref CleanerOptions settings, ref CleanupOptions errorLog)
    {
        this.settings = settings;
        this.errorLog = errorLog;
    }

    /// <summary>
    /// Uses the caller's context with fresh default settings, for instances that only need to
    /// report errors.
    /// </summary>
    public TextCleaner(ref CleanupOptions errorLog)
    {
        settings = new CleanerOptions();
        this.errorLog = errorLog;
    }
    #endregion //Constructors

    #region Public methods
    /// <summary>
    /// make a copy of the object
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
        // The copy is shallow. The Collected ArrayList and the keptProperties Hashtable are the
        // same objects in the copy and the original, so changes to either are seen through both.
        return this.MemberwiseClone();
    }

    /// <summary>
    /// Resets the per-call document, then reads and cleans the input. CleanInput then applies the
    /// directives and tokens, treating bodyProperties as a path to read directives from.
    /// </summary>
    public string ProcessText(string source, string bodyProperties, bool isFileType)
    {
        // the input's own name for the %FILENAME% title and its <title> for %TITLE% (the Word routes pass their document's properties instead)
        document = new PageDocument();
        // The file name without folder or extension: for example, "C:\in\report.htm" becomes
        // "report".
        document.Content = Path.GetFileNameWithoutExtension(source);
        string result = this.ReadText(source);
        // Takes the text inside the first <title> element, trimmed. If the input has no title
        // element, Groups[1].Value is empty, so Title becomes "" rather than null.
        document.Title = Regex.Match(result, "<title[^>]*>(.*?)</title>", (RegexOptions)EmbeddedTables.GetInt32(11)).Groups[1].Value.Trim();
        // Titles are read before CleanHtml runs, because the cleaning passes may remove or rewrite
        // the head.
        result = this.CleanHtml(result, isFileType);
        return this.CleanInput(result, bodyProperties);
    }

    /// <summary>
    /// Reads the directives file at path using the input encoding from the settings. When the read
    /// gives null, the directive step is skipped but ReplaceTokens still runs, so tokens are always
    /// replaced.
    /// </summary>
    public string CleanInput(string source, string path)
    {
        string content = FileReader.Read(this, path, settings.InputEncoding);
        if (content != null)
        {
            source = this.ApplyDirectives(source, content);
        }
        source = this.ReplaceTokens(source);
        return source;
    }

    public string ReadWithDefaultEncoding(string path)
    {
        // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET Core
        // and later, so results can differ by runtime.
        return FileReader.Read(this, path, Encoding.Default);
    }

    /// <summary>
    /// Read the file by using the encoding of the settings.
    /// </summary>
    /// <param name="source">the file path</param>
    /// <returns>the file in string</returns>
    public string ReadFileOrEmpty(string source, Encoding encoding)
    {
        // nonexistent file, do not perform conversion => return empty
        if (!File.Exists(source))
        {
            // Reports the missing path, with a suffix added, under the error title through
            // errorLog. It then returns an empty string, so callers get "" instead of an exception
            // for a file that does not exist.
            MessageHelper.ShowMessage(source + ".ErrorLog.txt", TextUtilities.ErrorTitle, errorLog);
            return string.Empty;
        }
        return File.ReadAllText(source, encoding);
    }

    /// <summary>
    /// Works like ProcessText, with two differences. It keeps the caller's page without setting its
    /// Content or Title. The header is directive text used directly, not a path to read, and is
    /// skipped when null.
    /// </summary>
    public string ProcessDocument(string source, string header, bool isFileType, PageDocument page)
    {
        document = page;
        string result = this.ReadText(source);
        result = this.CleanHtml(result, isFileType);
        if (header != null)
        {
            result = this.ApplyDirectives(result, header);
        }
        result = this.ReplaceTokens(result);
        return result;
    }

    public string TrimSpacesAroundTags(string source)
    {
        // Two patterns are replaced with the same resource text. The second pass runs on the
        // output of the first.
        source = Regex.Replace(source, StringResolver3.GetResourceString(93241), StringResolver3.GetResourceString(93401), (RegexOptions)EmbeddedTables.GetInt32(11));
        source = Regex.Replace(source, StringResolver3.GetResourceString(93412), StringResolver3.GetResourceString(93401), (RegexOptions)EmbeddedTables.GetInt32(11));
        return source;
    }

    public static string CollapseBlankLines(string source)
    {
        // Static, so it needs no settings. Like TrimSpacesAroundTags, it runs two passes with a
        // shared replacement, each on the previous result.
        source = Regex.Replace(source, StringResolver3.GetResourceString(93317), StringResolver3.GetResourceString(93321), (RegexOptions)EmbeddedTables.GetInt32(11));
        source = Regex.Replace(source, StringResolver3.GetResourceString(93332), StringResolver3.GetResourceString(93321), (RegexOptions)EmbeddedTables.GetInt32(11));
        return source;
    }

    /// <summary>
    /// Records the template path in settings.Title before reading. The encoding is detected from
    /// the file itself rather than taken from the settings.
    /// </summary>
    public bool ReadTemplate(string path)
    {
        settings.Title = path;
        Encoding encoding = this.GetEncoding(path);
        string content = FileReader.Read(this, path, encoding);
        // The success flag comes only from LoadSettings. The settings report on the next line is
        // written into settings.Author even when loading fails.
        bool result = this.LoadSettings(content);
        settings.Author = SnippetFormatter.FormatSettingsReport(content, settings);
        return result;
    }
    #endregion //Public methods

    #region Private Methods

    /// <summary>
    /// Applies the CSS rule, property and class edits from the settings. With a separate-file CSS
    /// mode it edits the file at CssFilePath; otherwise it edits the style blocks inside the
    /// source. Style attributes in the source are edited in both cases. Every Css* string setting
    /// is trimmed, so none may be null.
    /// </summary>
    private string ApplyStyleRules(string source)
    {
        // Returns early, with no changes, for normal CSS on a fragment rather than a full
        // document.
        if (settings.CssMode == CSSType.NormalCSS && !settings.IsFullDocument)
        {
            return source;
        }

        // Rule removal and property removal are exclusive. If CssRemoveRules is non-blank,
        // CssRemoveProperties is ignored. For example, CssRemoveRules " " with CssRemoveProperties
        // "color" takes the property branch.
        if (settings.CssRemoveRules.Trim().Length > 0)
        {
            TextProcessor processor = new TextProcessor();
            if (settings.CssMode == CSSType.CSSInSeparateFile || settings.CssMode == CSSType.CSSInSeparateCustomFile)
            {
                processor.RemoveRulesFromFile(settings.CssFilePath, settings.CssRemoveRules);
            }
            else
            {
                source = processor.RemoveRulesInStyleBlocks(source, settings.CssRemoveRules);
            }
            source = processor.RemoveRulesInStyleAttributes(source, settings.CssRemoveRules);
        }
        else if (settings.CssRemoveProperties.Trim().Length > 0)
        {
            TextProcessor processor = new TextProcessor();
            if (settings.CssMode == CSSType.CSSInSeparateFile || settings.CssMode == CSSType.CSSInSeparateCustomFile)
            {
                processor.RemovePropertiesFromFile(settings.CssFilePath, settings.CssRemoveProperties);
            }
            else
            {
                source = processor.RemovePropertiesInStyleBlocks(source, settings.CssRemoveProperties);
            }
            source = processor.RemovePropertiesInStyleAttributes(source, settings.CssRemoveProperties);
        }

        // Added CSS goes to the end of the external file in separate-file modes. In other modes it
        // is inserted into the source through InsertLineBeforeMarker.
        if (settings.CssToAdd.Trim().Length > 0)
        {
            if (settings.CssMode == CSSType.CSSInSeparateFile || settings.CssMode == CSSType.CSSInSeparateCustomFile)
            {
                TextProcessor.AppendToFile(settings.CssFilePath, settings.CssToAdd);
            }
            else
            {
                source = TextProcessor.InsertLineBeforeMarker(source, settings.CssToAdd);
            }
        }

        if (!settings.CssRemoveUnusedClasses)
        {
            return source;
        }

        // Both constructor arguments are empty strings. Only the unused-rule removal methods of
        // the replacer are used.
        CssClassReplacer replacer = new CssClassReplacer(string.Empty, string.Empty);
        if (settings.CssMode == CSSType.CSSInSeparateFile || settings.CssMode == CSSType.CSSInSeparateCustomFile)
        {
            string original = File.ReadAllText(settings.CssFilePath);
            string updated = replacer.RemoveUnusedRules(original, source);
            // The file is rewritten only when the filtered text differs in length from what was
            // read.
            if (original.Length != updated.Length)
            {
                File.WriteAllText(settings.CssFilePath, updated);
            }
        }
        else
        {
            source = replacer.RemoveUnusedStyleRules(source);
        }
        return source;
    }

    /// <summary>
    /// The second argument decides whether RunTidy runs and the temporary files are cleared.
    /// ProcessText and ProcessDocument pass their isFileType argument here.
    /// </summary>
    private string CleanHtml(string source, bool convertQuotes)
    {
        // A full document with ShowHiddenText off skips CleanDocumentMarkup and returns right
        // after the optional tidy pass. Only fragments, or documents showing hidden text, reach
        // the CSS steps below.
        if (!settings.IsFullDocument || settings.ShowHiddenText)
        {
            source = this.CleanDocumentMarkup(source);
        }

        if (convertQuotes)
        {
            source = this.RunTidy(source, settings.OutputFormat);
            this.ClearTempFiles();
        }

        if (settings.IsFullDocument && !settings.ShowHiddenText)
        {
            return source;
        }

        // With CleanMode On, separate-file modes export the style section and normal CSS runs the
        // cleanup steps. Any other CSS mode is left as it is. With CleanMode Off and
        // preserveMarkup set, separate-file CSS can reach ApplyStyleRules twice: once inside
        // CleanDocumentMarkup and again below.
        if (settings.CleanMode == ConversionMode.On)
        {
            if (settings.CssMode == CSSType.CSSInSeparateFile || settings.CssMode == CSSType.CSSInSeparateCustomFile)
            {
                source = this.ExportPageSection(source);
            }
            else if (settings.CssMode == CSSType.NormalCSS)
            {
                source = this.RunCleanupSteps(source);
            }
        }
        else if (settings.CssMode == CSSType.CSSInSeparateFile || settings.CssMode == CSSType.CSSInSeparateCustomFile)
        {
            source = this.ApplyStyleRules(source);
        }
        else if (settings.CssMode == CSSType.NormalCSS)
        {
            source = this.RunCleanupSteps(source);
        }
        return source;
    }

    /// <summary>
    /// If CssFileName has no file-name part, for example "" or "css/", the file name from
    /// CssFilePath is appended: "css/" with "C:\out\style.css" gives "css/style.css". The name is
    /// then wrapped in two resource strings and replaces a pattern match, ignoring case.
    /// </summary>
    private string InsertFileName(string source)
    {
        string name = settings.CssFileName;
        if (Path.GetFileName(name) == "")
        {
            name += Path.GetFileName(settings.CssFilePath);
        }
        source = Regex.Replace(source, StringResolver3.GetResourceString(95624), StringResolver3.GetResourceString(95830) + name + StringResolver3.GetResourceString(95835), RegexOptions.IgnoreCase);
        return source;
    }

    /// <summary>
    /// Writes the first capture group of the style-section match over the file at CssFilePath, only
    /// when the pattern matches. It then removes that section from the source and inserts a
    /// reference to the file before a closing tag.
    /// </summary>
    private string ExportPageSection(string source)
    {
        Match match = Regex.Match(source, StringResolver3.GetResourceString(95749), (RegexOptions)EmbeddedTables.GetInt32(11));
        if (match.Success && match.Groups.Count > 1)
        {
            File.WriteAllText(settings.CssFilePath, match.Groups[1].Value);
        }

        source = this.RemoveTagWithContent(source, StringResolver3.GetResourceString(95768));
        string name = settings.CssFileName;
        if (Path.GetFileName(name) == "")
        {
            name += Path.GetFileName(settings.CssFilePath);
        }
        // The name is URI-escaped first and then escaped for the template. For example, "my
        // styles.css" becomes "my%20styles.css" before TemplateText.EscapeText runs.
        name = TemplateText.EscapeText(Uri.EscapeUriString(name));
        source = this.InsertHtmlBeforeClosingTag(source, StringResolver3.GetResourceString(95786) + name + StringResolver3.GetResourceString(95982));
        return source;
    }

    /// <summary>
    /// Runs four removals in a fixed order, each on the previous result. The same resource tag name
    /// is used by the first step, which removes the tag only, and by the third, which removes the
    /// tag with its content.
    /// </summary>
    private string RunCleanupSteps(string source)
    {
        source = this.RemoveTag(source, StringResolver3.GetResourceString(95976));
        source = this.RemoveTag(source, StringResolver3.GetResourceString(95994));
        source = this.RemoveTagWithContent(source, StringResolver3.GetResourceString(95976));
        source = this.RemoveEmptyTag(source, StringResolver3.GetResourceString(95884));
        return source;
    }

    /// <summary>
    /// A match evaluator. It strips a pattern from the whole matched text, then returns capture
    /// group 1, followed by that stripped text, followed by a resource suffix.
    /// </summary>
    private string CleanMatchContent(Match match)
    {
        string content = Regex.Replace(match.Value, StringResolver3.GetResourceString(95889), "", (RegexOptions)EmbeddedTables.GetInt32(11));
        return match.Groups[1].Value + content + StringResolver3.GetResourceString(95918);
    }

    /// <summary>
    /// A match evaluator. Matches that fail the resource test are returned unchanged. Matches that
    /// pass are rewritten once, then passed through a nested replace that calls CleanMatchContent
    /// for each inner match.
    /// </summary>
    private string CleanTagMatch(Match match)
    {
        if (Regex.Match(match.Value, StringResolver3.GetResourceString(95926)).Success)
        {
            string content = Regex.Replace(match.Value, StringResolver3.GetResourceString(95929), StringResolver3.GetResourceString(96094), (RegexOptions)EmbeddedTables.GetInt32(11));
            MatchEvaluator evaluator = new MatchEvaluator(this.CleanMatchContent);
            return Regex.Replace(content, StringResolver3.GetResourceString(96093), evaluator, (RegexOptions)EmbeddedTables.GetInt32(11));
        }
        return match.Value;
    }

    /// <summary>
    /// The first removal always runs. The rest depends on CleanMode and preserveMarkup. With Off
    /// and preserveMarkup set, only the style work runs. With Off and preserveMarkup clear, the
    /// long regex chain runs. With On, only the final two passes run. The output format is compared
    /// as a plain integer.
    /// </summary>
    private string CleanDocumentMarkup(string source)
    {
        RegexOptions options = (RegexOptions)EmbeddedTables.GetInt32(11);
        source = Regex.Replace(source, StringResolver3.GetResourceString(96016), "", RegexOptions.IgnoreCase);

        int outputFormat = (int)settings.OutputFormat;
        if (settings.CleanMode == ConversionMode.Off && preserveMarkup)
        {
            if (outputFormat == 0 || outputFormat == 1 || outputFormat == 2)
            {
                if (settings.CssMode == CSSType.InlineCSSClassAttribute)
                {
                    MatchEvaluator evaluator = new MatchEvaluator(this.CleanTagMatch);
                    // The regex options come from RegexOptionsProvider for this instance, not from
                    // the shared table value used elsewhere in this method.
                    source = Regex.Replace(source, StringResolver3.GetResourceString(96207), evaluator, RegexOptionsProvider.GetOptions(this));
                }
            }
            // The style-rule step accepts one more output format than the class-attribute step:
            // the value read from the embedded table.
            if (outputFormat == 0 || outputFormat == 1 || outputFormat == 2 || outputFormat == EmbeddedTables.GetInt32(87))
            {
                if (settings.CssMode == CSSType.CSSInSeparateCustomFile || settings.CssMode == CSSType.CSSInSeparateFile)
                {
                    source = this.ApplyStyleRules(source);
                }
            }
        }

        if (settings.CleanMode == ConversionMode.Off && !preserveMarkup)
        {
            if (outputFormat == 2 || outputFormat == 0)
            {
                source = Regex.Replace(source, StringResolver3.GetResourceString(96239), "", RegexOptions.IgnoreCase);
            }
            source = Regex.Replace(source, StringResolver3.GetResourceString(96252), "", RegexOptions.IgnoreCase);
            if (outputFormat == 1)
            {
                // Only output format 1 gets a header added when the source lacks one.
                source = this.AddHeaderIfMissing(source);
            }
            source = Regex.Replace(source, StringResolver3.GetResourceString(96143), StringResolver3.GetResourceString(92261), options);
            // The follow-up replacement runs only when the pattern occurs exactly once. Zero
            // matches or two or more leave the source as it is.
            if (Regex.Matches(source, StringResolver3.GetResourceString(92283)).Count == 1)
            {
                source = Regex.Replace(source, StringResolver3.GetResourceString(92164), StringResolver3.GetResourceString(92211), options);
            }
            GC.Collect();

            source = Regex.Replace(source, StringResolver3.GetResourceString(92222), StringResolver3.GetResourceString(92365), options);
            source = Regex.Replace(source, StringResolver3.GetResourceString(92529), StringResolver3.GetResourceString(92463), options);
            source = Regex.Replace(source, StringResolver3.GetResourceString(92573), StringResolver3.GetResourceString(92744), options);
            source = Regex.Replace(source, StringResolver3.GetResourceString(92340), StringResolver3.GetResourceString(92523), options);
            source = Regex.Replace(source, StringResolver3.GetResourceString(92730), StringResolver3.GetResourceString(92805), options);
            source = Regex.Replace(source, StringResolver3.GetResourceString(92475), StringResolver3.GetResourceString(92546), options);
            source = Regex.Replace(source, StringResolver3.GetResourceString(92360), StringResolver3.GetResourceString(92315), options);
            source = Regex.Replace(source, StringResolver3.GetResourceString(92764), StringResolver3.GetResourceString(92709), options);
            source = Regex.Replace(source, StringResolver3.GetResourceString(92836), StringResolver3.GetResourceString(93035), options);
            // Each pass assigns source only after Regex.Replace returns. If a pass throws
            // OutOfMemoryException, source keeps the last completed result and the remaining
            // passes in this block are skipped, without raising an error.
            try
            {
                GC.Collect();
                if (outputFormat == 0)
                {
                    source = Regex.Replace(source, StringResolver3.GetResourceString(92928), StringResolver3.GetResourceString(92952), RegexOptions.IgnoreCase);
                }
                // Extra entity rewriting runs only when numeric entities are selected in the
                // settings.
                if (settings.EntityKind == EntityConverter.ENTITY_TYPE.NUMERIC)
                {
                    source = Regex.Replace(source, StringResolver3.GetResourceString(92960), StringResolver3.GetResourceString(92971), RegexOptions.IgnoreCase);
                }
                source = Regex.Replace(source, StringResolver3.GetResourceString(92978), StringResolver3.GetResourceString(92365), options);
            }
            catch (OutOfMemoryException)
            {
            }
        }

        // CleanMode On never enters either Off block above, so these two passes are the only
        // rewriting after the first removal.
        if (settings.CleanMode == ConversionMode.On)
        {
            source = Regex.Replace(source, StringResolver3.GetResourceString(93139), StringResolver3.GetResourceString(93177), options);
            source = Regex.Replace(source, StringResolver3.GetResourceString(93070), StringResolver3.GetResourceString(93106), options);
        }
        return source;
    }

    /// <summary>
    /// A match evaluator that keeps capture group 1 unless its trimmed text is exactly
    /// "text-decoration: none;". For example, " text-decoration: none; " gives "", while
    /// "text-decoration:none;" is kept, because the comparison is case-sensitive and spacing inside
    /// must match.
    /// </summary>
    private string KeepNonBlankGroup(Match match)
    {
        string textDecoration = "";
        if (match.Groups[1].Value.Trim() != "text-decoration: none;")
            textDecoration = match.Groups[1].Value;

        return textDecoration;
    }

    private string AddHeaderIfMissing(string source)
    {
        string result = source;
        // The source is uppercased before Contains, so the check finds the marker only if the
        // resource text is itself uppercase. When the marker is absent, the header resource and a
        // newline are added at the start.
        if (!result.ToUpper().Contains(StringResolver3.GetResourceString(93115)))
        {
            result = StringResolver3.GetResourceString(93249) + Environment.NewLine + result;
        }
        // This replacement runs whether or not a header was added.
        result = Regex.Replace(result, StringResolver3.GetResourceString(93224), StringResolver3.GetResourceString(93244), RegexOptions.IgnoreCase);
        return result;
    }

    internal bool ContainsLiteral(string source, string value)
    {
        // Regex.Escape makes the value match literally. For example, "a.b" matches "a.b" but not
        // "axb".
        return Regex.IsMatch(source, Regex.Escape(value), (RegexOptions)EmbeddedTables.GetInt32(11));
    }

    #endregion //Private Methods
}
