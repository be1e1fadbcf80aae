using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using WordCleaner;

public partial class TextCleaner
{
    #region Fields
    public bool preserveMarkup;

    public static string[] KnownLanguages;

    public static string[] KnownScripts;

    public const string OnSetting = "ON";
    public const string OffSetting = "OFF";
    public const string TxtFormat = "TXT";
    public const string PageSplitToken = "WCPAGESPLIT";

    #region Commands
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

    private CleanerOptions settings;
    private CleanupOptions errorLog;
    private object formatter;
    #endregion //Fields

    #region Option values

    /// <summary>
    /// Output an option string based on the value
    /// </summary>
    /// <param name="value">value set in the form</param>
    /// <returns>option string</returns>
    public static string FormatOnOff(ConversionMode value)
    {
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
        if (value.ToLower() == TextCleaner.FormatOnOff(ConversionMode.On).ToLower())
            return ConversionMode.On;
        else
            return ConversionMode.Off;
    }

    public static string GetOptionName(FieldCode value)
    {
        return KnownLanguages[(int) value];
    }

    public static string BuildOptionLabel(FieldCode code, string value)
    {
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
    public CleanerOptions Settings
    {
        get { return settings; }
        set { settings = value; }
    }

    public CleanupOptions Context
    {
        get { return errorLog; }
        set { errorLog = value; }
    }
    #endregion //Properties

    #region Fields
    private RegexOptions regexOptions = (RegexOptions)EmbeddedTables.GetInt32(14);

    public ArrayList Collected = new ArrayList();

    private PageDocument document = new PageDocument();

    private Hashtable excludedWords = new Hashtable();

    private string currentText = "";

    private string previousText = "";

    private int replaceLimit = 1;
    #endregion //Fields

    #region Constructors
    static TextCleaner()
    {
        // option names by FieldCode value (the names a template's option lines use); unused values stay empty
        KnownLanguages = new string[(int)FieldCode.Antialias + 1];
        for (int i = 0; i < KnownLanguages.Length; i++)
            KnownLanguages[i] = string.Empty;
        KnownLanguages[(int)FieldCode.OutputFormat] = "OUTPUT_TYPE";
        KnownLanguages[(int)FieldCode.HeaderText] = "OUTPUT_FOLDER";
        KnownLanguages[(int)FieldCode.ImagesFolder] = "IMAGES_FOLDER";
        KnownLanguages[(int)FieldCode.CleanMode] = "CLEAN_MODE";
        KnownLanguages[(int)FieldCode.OutputSuffix] = "OUTPUT_EXTENSION";
        KnownLanguages[(int)FieldCode.ImageFormat] = "IMAGE_FORMAT";
        KnownLanguages[(int)FieldCode.ImageDpi] = "JPEG_QUALITY";
        KnownLanguages[(int)FieldCode.EmbedImages] = "EMBED_IMAGES";
        KnownLanguages[(int)FieldCode.ImageScale] = "IMAGE_RESOLUTION";
        KnownLanguages[(int)FieldCode.KeepIntermediateFiles] = "KEEP_INTERMEDIATE_FILES";
        KnownLanguages[(int)FieldCode.CssMode] = "CSS_MODE";
        KnownLanguages[(int)FieldCode.InputEncoding] = "INPUT_ENCODING";
        KnownLanguages[(int)FieldCode.OutputEncoding] = "OUTPUT_ENCODING";
        KnownLanguages[(int)FieldCode.IsSilent] = "SPLIT_OUTPUT";
        KnownLanguages[(int)FieldCode.LogEnabled] = "SPLIT_INDEX";
        KnownLanguages[(int)FieldCode.DateCode] = "SPLIT_MARKER";
        KnownLanguages[(int)FieldCode.ApplyStyles] = "APPLY_STYLES";
        KnownLanguages[(int)FieldCode.Keywords] = "PAGE_TITLE";
        KnownLanguages[(int)FieldCode.OptimizeOutput] = "OPTIMIZE_OUTPUT";
        KnownLanguages[(int)FieldCode.BaseName] = "CSS_FILE_NAME";
        KnownLanguages[(int)FieldCode.AddBookmarks] = "ADD_BOOKMARKS";
        KnownLanguages[(int)FieldCode.IsEmbedded] = "IS_EMBEDDED";
        KnownLanguages[(int)FieldCode.ShowHiddenText] = "SHOW_HIDDEN_TEXT";
        KnownLanguages[(int)FieldCode.ReuseExistingFiles] = "REUSE_EXISTING_FILES";
        KnownLanguages[(int)FieldCode.EntityKind] = "ENTITY_KIND";
        KnownLanguages[(int)FieldCode.InputFilePath] = "CSV_FILE";
        KnownLanguages[(int)FieldCode.Footnote] = "CSV_ESCAPE";
        KnownLanguages[(int)FieldCode.LineSeparator] = "CSV_SEPARATOR";
        KnownLanguages[(int)FieldCode.AllowOverwrite] = "ALLOW_OVERWRITE";
        KnownLanguages[(int)FieldCode.LineEnding] = "LINE_ENDING";
        KnownLanguages[(int)FieldCode.Caption] = "CSV_QUOTE";
        KnownLanguages[(int)FieldCode.AllowOverwrite2] = "CSV_HEADER";
        KnownLanguages[(int)FieldCode.LogPath] = "CSV_COLUMNS";
        KnownLanguages[(int)FieldCode.IsTransformEnabled] = "IS_TRANSFORM_ENABLED";
        KnownLanguages[(int)FieldCode.Dithering] = "DITHERING";
        KnownLanguages[(int)FieldCode.ShowDocTitle] = "SHOW_DOC_TITLE";
        KnownLanguages[(int)FieldCode.FontEmbedding] = "FONT_EMBEDDING";
        KnownLanguages[(int)FieldCode.Compressed] = "COMPRESSED";
        KnownLanguages[(int)FieldCode.ColumnCount] = "COLUMN_COUNT";
        KnownLanguages[(int)FieldCode.PrettyPrint] = "PRETTY_PRINT";
        KnownLanguages[(int)FieldCode.CreateBackup] = "CREATE_BACKUP";
        KnownLanguages[(int)FieldCode.DisableCache] = "DISABLE_CACHE";
        KnownLanguages[(int)FieldCode.ImageSaveMode] = "IMAGE_SAVE_MODE";
        KnownLanguages[(int)FieldCode.ImagePrefix] = "CSS_ADD";
        KnownLanguages[(int)FieldCode.ConvertEndlines] = "CONVERT_ENDLINES";
        KnownLanguages[(int)FieldCode.HeaderFooterMode] = "HEADER_FOOTER_MODE";
        KnownLanguages[(int)FieldCode.EmitBom] = "EMIT_BOM";
        KnownLanguages[(int)FieldCode.ReplaceFonts] = "REPLACE_FONTS";
        KnownLanguages[(int)FieldCode.FlattenLists] = "FLATTEN_LISTS";
        KnownLanguages[(int)FieldCode.ConvertFootnotes] = "CONVERT_FOOTNOTES";
        KnownLanguages[(int)FieldCode.HideMarkup] = "HIDE_MARKUP";
        KnownLanguages[(int)FieldCode.Verbose] = "VERBOSE";
        KnownLanguages[(int)FieldCode.ExpandFields] = "EXPAND_FIELDS";
        KnownLanguages[(int)FieldCode.ApplyNameCase] = "APPLY_NAME_CASE";
        KnownLanguages[(int)FieldCode.ListStyle] = "LIST_STYLE";
        KnownLanguages[(int)FieldCode.UseBreaks] = "USE_BREAKS";
        KnownLanguages[(int)FieldCode.CenterPage] = "CENTER_PAGE";
        KnownLanguages[(int)FieldCode.NamePattern] = "CSS_REMOVE_RULES";
        KnownLanguages[(int)FieldCode.Dpi] = "SPLIT_START_NUMBER";
        KnownLanguages[(int)FieldCode.EmbedAllFonts] = "EMBED_ALL_FONTS";
        KnownLanguages[(int)FieldCode.CollapseSpaces] = "COLLAPSE_SPACES";
        KnownLanguages[(int)FieldCode.PrintBackground] = "PRINT_BACKGROUND";
        KnownLanguages[(int)FieldCode.KeepFooters] = "KEEP_FOOTERS";
        KnownLanguages[(int)FieldCode.ReplaceNames] = "CSS_REMOVE_UNUSED_CLASSES";
        KnownLanguages[(int)FieldCode.MathMode] = "MATH_MODE";
        KnownLanguages[(int)FieldCode.ConversionState] = "CONVERSION_STATE";
        KnownLanguages[(int)FieldCode.FileNameCasing] = "FILE_NAME_CASING";
        KnownLanguages[(int)FieldCode.CultureName] = "CULTURE_NAME";
        KnownLanguages[(int)FieldCode.IncludeHidden] = "INCLUDE_HIDDEN";
        KnownLanguages[(int)FieldCode.ShowBorders] = "SHOW_BORDERS";
        KnownLanguages[(int)FieldCode.FooterText] = "IMAGES_NAME";
        KnownLanguages[(int)FieldCode.Compliance] = "COMPLIANCE";
        KnownLanguages[(int)FieldCode.ImageSuffix] = "CSS_REMOVE_PROPERTIES";
        KnownLanguages[(int)FieldCode.ConvertAllPages] = "CONVERT_ALL_PAGES";
        KnownLanguages[(int)FieldCode.AutoLink] = "AUTO_LINK";
        KnownLanguages[(int)FieldCode.BorderWidth] = "BORDER_WIDTH";
        KnownLanguages[(int)FieldCode.PdfMode] = "PDF_MODE";
        KnownLanguages[(int)FieldCode.SmartQuotes] = "SMART_QUOTES";
        KnownLanguages[(int)FieldCode.LeftMarginMm] = "LEFT_MARGIN_MM";
        KnownLanguages[(int)FieldCode.ScaleToFit] = "SCALE_TO_FIT";
        KnownLanguages[(int)FieldCode.MergeTables] = "MERGE_TABLES";
        KnownLanguages[(int)FieldCode.BottomMarginMm] = "BOTTOM_MARGIN_MM";
        KnownLanguages[(int)FieldCode.PageAlignment] = "PAGE_ALIGNMENT";
        KnownLanguages[(int)FieldCode.Scale] = "SCALE";
        KnownLanguages[(int)FieldCode.KeepAspect] = "KEEP_ASPECT";
        KnownLanguages[(int)FieldCode.MarginBottom] = "MARGIN_BOTTOM";
        KnownLanguages[(int)FieldCode.CssFile] = "CSS_LINK_FILE";
        KnownLanguages[(int)FieldCode.ShowProgress] = "SHOW_PROGRESS";
        KnownLanguages[(int)FieldCode.MarginRight] = "MARGIN_RIGHT";
        KnownLanguages[(int)FieldCode.CleanHtml] = "CLEAN_HTML";
        KnownLanguages[(int)FieldCode.Orientation] = "ORIENTATION";
        KnownLanguages[(int)FieldCode.IndentLists] = "INDENT_LISTS";
        KnownLanguages[(int)FieldCode.Indentation] = "INDENTATION";
        KnownLanguages[(int)FieldCode.WrapText] = "WRAP_TEXT";
        KnownLanguages[(int)FieldCode.Antialias] = "ANTIALIAS";
        // option names of the old template format, in ScriptId order
        KnownScripts = new string[] { "TEXT_OUTPUT", "OUTPUT_DIRECTORY", "FULL_CLEAN", "NUMERIC_ENTITIES" };
    }

    public TextCleaner()
    {
        settings = new CleanerOptions();
        errorLog = new CleanupOptions();
    }

    public TextCleaner(ref CleanerOptions settings, ref CleanupOptions errorLog)
    {
        this.settings = settings;
        this.errorLog = errorLog;
    }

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
        return this.MemberwiseClone();
    }

    public string ProcessText(string source, string bodyProperties, bool isFileType)
    {
        // the input's own name for the %FILENAME% title and its <title> for %TITLE% (the Word routes pass their document's properties instead)
        document = new PageDocument();
        document.Content = Path.GetFileNameWithoutExtension(source);
        string result = this.ReadText(source);
        document.Title = Regex.Match(result, "<title[^>]*>(.*?)</title>", (RegexOptions)EmbeddedTables.GetInt32(11)).Groups[1].Value.Trim();
        result = this.CleanHtml(result, isFileType);
        return this.CleanInput(result, bodyProperties);
    }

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
        return FileReader.Read(this, path, Encoding.Default);
    }

    /// <summary>
    /// Read the file by using the encoding of the settings.
    /// </summary>
    /// <param name="source">the file path</param>
    /// <returns>the file in string</returns>
    public string ReadOrCreateFile(string source, Encoding encoding)
    {
        // nonexistent file, do not perform conversion => return empty
        if (!File.Exists(source))
        {
            MessageHelper.ShowMessage(source + ".ErrorLog.txt", TextUtilities.FallbackValue, errorLog);
            return string.Empty;
        }
        return File.ReadAllText(source, encoding);
    }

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
        source = Regex.Replace(source, StringResolver3.GetResourceString(93241), StringResolver3.GetResourceString(93401), (RegexOptions)EmbeddedTables.GetInt32(11));
        source = Regex.Replace(source, StringResolver3.GetResourceString(93412), StringResolver3.GetResourceString(93401), (RegexOptions)EmbeddedTables.GetInt32(11));
        return source;
    }

    public static string CollapseBlankLines(string source)
    {
        source = Regex.Replace(source, StringResolver3.GetResourceString(93317), StringResolver3.GetResourceString(93321), (RegexOptions)EmbeddedTables.GetInt32(11));
        source = Regex.Replace(source, StringResolver3.GetResourceString(93332), StringResolver3.GetResourceString(93321), (RegexOptions)EmbeddedTables.GetInt32(11));
        return source;
    }

    public bool TryConvert(string path)
    {
        settings.Title = path;
        Encoding encoding = this.GetEncoding(path);
        string content = FileReader.Read(this, path, encoding);
        bool result = this.LoadSettings(content);
        settings.Author = SnippetFormatter.FormatSettingsReport(content, settings);
        return result;
    }
    #endregion //Public methods

    #region Private Methods

    private string ApplyStyleRules(string source)
    {
        if (settings.CssMode == CSSType.NormalCSS && !settings.IsFullDocument)
        {
            return source;
        }

        if (settings.NamePattern.Trim().Length > 0)
        {
            TextProcessor processor = new TextProcessor();
            if (settings.CssMode == CSSType.CSSInSeparateFile || settings.CssMode == CSSType.CSSInSeparateCustomFile)
            {
                processor.ProcessFileWithOptions(settings.OutputPath, settings.NamePattern);
            }
            else
            {
                source = processor.ReplaceCaptures(source, settings.NamePattern);
            }
            source = processor.ReplaceRegexGroups(source, settings.NamePattern);
        }
        else if (settings.ImageSuffix.Trim().Length > 0)
        {
            TextProcessor processor = new TextProcessor();
            if (settings.CssMode == CSSType.CSSInSeparateFile || settings.CssMode == CSSType.CSSInSeparateCustomFile)
            {
                processor.ProcessFileWithTransform(settings.OutputPath, settings.ImageSuffix);
            }
            else
            {
                source = processor.ReplaceWithMatchFormatter(source, settings.ImageSuffix);
            }
            source = processor.ReplaceWithLinkFormatter(source, settings.ImageSuffix);
        }

        if (settings.ImagePrefix.Trim().Length > 0)
        {
            if (settings.CssMode == CSSType.CSSInSeparateFile || settings.CssMode == CSSType.CSSInSeparateCustomFile)
            {
                TextProcessor.AppendToFile(settings.OutputPath, settings.ImagePrefix);
            }
            else
            {
                source = TextProcessor.InsertLineBeforeMarker(source, settings.ImagePrefix);
            }
        }

        if (!settings.ReplaceNames)
        {
            return source;
        }

        CssClassReplacer replacer = new CssClassReplacer(string.Empty, string.Empty);
        if (settings.CssMode == CSSType.CSSInSeparateFile || settings.CssMode == CSSType.CSSInSeparateCustomFile)
        {
            string original = File.ReadAllText(settings.OutputPath);
            string updated = replacer.RemoveUnusedRules(original, source);
            if (original.Length != updated.Length)
            {
                File.WriteAllText(settings.OutputPath, updated);
            }
        }
        else
        {
            source = replacer.RemoveUnusedStyleRules(source);
        }
        return source;
    }

    private string CleanHtml(string source, bool convertQuotes)
    {
        if (!settings.IsFullDocument || settings.ShowHiddenText)
        {
            source = this.CleanDocumentMarkup(source);
        }

        if (convertQuotes)
        {
            source = this.CollectParagraphs(source, settings.OutputFormat);
            this.ClearTempFiles();
        }

        if (settings.IsFullDocument && !settings.ShowHiddenText)
        {
            return source;
        }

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

    private string InsertFileName(string source)
    {
        string name = settings.BaseName;
        if (Path.GetFileName(name) == "")
        {
            name += Path.GetFileName(settings.OutputPath);
        }
        source = Regex.Replace(source, StringResolver3.GetResourceString(95624), StringResolver3.GetResourceString(95830) + name + StringResolver3.GetResourceString(95835), RegexOptions.IgnoreCase);
        return source;
    }

    private string ExportPageSection(string source)
    {
        Match match = Regex.Match(source, StringResolver3.GetResourceString(95749), (RegexOptions)EmbeddedTables.GetInt32(11));
        if (match.Success && match.Groups.Count > 1)
        {
            File.WriteAllText(settings.OutputPath, match.Groups[1].Value);
        }

        source = this.ApplyInsertRule(source, StringResolver3.GetResourceString(95768));
        string name = settings.BaseName;
        if (Path.GetFileName(name) == "")
        {
            name += Path.GetFileName(settings.OutputPath);
        }
        name = TemplateText.EscapeText(Uri.EscapeUriString(name));
        source = this.ReplaceDirectiveValue(source, StringResolver3.GetResourceString(95786) + name + StringResolver3.GetResourceString(95982));
        return source;
    }

    private string RunCleanupSteps(string source)
    {
        source = this.ApplyStripRule(source, StringResolver3.GetResourceString(95976));
        source = this.ApplyStripRule(source, StringResolver3.GetResourceString(95994));
        source = this.ApplyInsertRule(source, StringResolver3.GetResourceString(95976));
        source = this.ApplyMarkupRule(source, StringResolver3.GetResourceString(95884));
        return source;
    }

    private string CleanMatchContent(Match match)
    {
        string content = Regex.Replace(match.Value, StringResolver3.GetResourceString(95889), "", (RegexOptions)EmbeddedTables.GetInt32(11));
        return match.Groups[1].Value + content + StringResolver3.GetResourceString(95918);
    }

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
                    source = Regex.Replace(source, StringResolver3.GetResourceString(96207), evaluator, RegexOptionsProvider.GetOptions(this));
                }
            }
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
                source = this.AddHeaderIfMissing(source);
            }
            source = Regex.Replace(source, StringResolver3.GetResourceString(96143), StringResolver3.GetResourceString(92261), options);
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
            try
            {
                GC.Collect();
                if (outputFormat == 0)
                {
                    source = Regex.Replace(source, StringResolver3.GetResourceString(92928), StringResolver3.GetResourceString(92952), RegexOptions.IgnoreCase);
                }
                if ((int)settings.EntityKind == 1)
                {
                    source = Regex.Replace(source, StringResolver3.GetResourceString(92960), StringResolver3.GetResourceString(92971), RegexOptions.IgnoreCase);
                }
                source = Regex.Replace(source, StringResolver3.GetResourceString(92978), StringResolver3.GetResourceString(92365), options);
            }
            catch (OutOfMemoryException)
            {
            }
        }

        if (settings.CleanMode == ConversionMode.On)
        {
            source = Regex.Replace(source, StringResolver3.GetResourceString(93139), StringResolver3.GetResourceString(93177), options);
            source = Regex.Replace(source, StringResolver3.GetResourceString(93070), StringResolver3.GetResourceString(93106), options);
        }
        return source;
    }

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
        if (!result.ToUpper().Contains(StringResolver3.GetResourceString(93115)))
        {
            result = StringResolver3.GetResourceString(93249) + Environment.NewLine + result;
        }
        result = Regex.Replace(result, StringResolver3.GetResourceString(93224), StringResolver3.GetResourceString(93244), RegexOptions.IgnoreCase);
        return result;
    }

    internal bool ContainsLiteral(string source, string value)
    {
        return Regex.IsMatch(source, Regex.Escape(value), (RegexOptions)EmbeddedTables.GetInt32(11));
    }

    #endregion //Private Methods
}
