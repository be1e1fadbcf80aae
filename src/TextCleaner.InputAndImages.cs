/*
 * Parses option strings into output types, encodings and on/off toggles, loads settings lines,
 * reads input text with optional charset detection, and rewrites image and link references inside
 * HTML strings. Each parser passes the value through ReadWithDefaultEncoding, tries
 * StringResolver3 patterns in a fixed order and falls back to a default when none match. ReadText
 * and ResolveEncoding work through the shared settings object: ReadText may reread the file under
 * a detected charset and copy it to the output encoding. Issues gather in Collected, which RunTidy
 * clears and refills and JoinCollected turns into one message. The Replace methods build regex
 * patterns from resource fragments plus Regex.Escape'd names.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using WordCleaner;


public partial class TextCleaner
{
    /// <summary>
    /// Patterns are tried top to bottom and the first match wins, so the order decides the result
    /// whenever one value could match more than one pattern.
    /// </summary>
    public OutputType ParseOutputType(string value)
    {
        string mode = ReadWithDefaultEncoding(value);

        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93336)))
            return OutputType.HTML;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93373)))
            return OutputType.HTML5;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93535)))
            return OutputType.TXT;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93562)))
            return OutputType.IMAGES;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93468)))
            return OutputType.PDF;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93488)))
            return OutputType.XHTML;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93651)))
            return OutputType.DOCX;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93687)))
            return OutputType.DOTX;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93576)))
            return OutputType.DOC;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93613)))
            return OutputType.ODT;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93761)))
            return OutputType.RTF;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93797)))
            return OutputType.HTML_FIXED;
        if (PatternMatcher.IsMatch(this, mode, StringResolver3.GetResourceString(93817)))
            return OutputType.EPUB;

        // Any value that none of the patterns match yields XHTML, so an unrecognized option never
        // raises an error here.
        return OutputType.XHTML;
    }

    /// <summary>
    /// Two separate patterns both map to UTF-8, and any unmatched name also gives UTF-8, so UTF-8
    /// is the fallback.
    /// </summary>
    public Encoding GetEncoding(string value)
    {
        string name = ReadWithDefaultEncoding(value);

        if (PatternMatcher.IsMatch(this, name, StringResolver3.GetResourceString(93722)))
            return Encoding.UTF8;
        if (PatternMatcher.IsMatch(this, name, StringResolver3.GetResourceString(93758)))
            return Encoding.UTF8;
        if (PatternMatcher.IsMatch(this, name, StringResolver3.GetResourceString(93906)))
            return Encoding.ASCII;
        if (PatternMatcher.IsMatch(this, name, StringResolver3.GetResourceString(93943)))
            return Encoding.Default;

        return Encoding.UTF8;
    }

    public void WriteDefaultTemplate(string path)
    {
        // File.WriteAllText replaces any existing file at the path, and Encoding.UTF8 writes a
        // byte order mark before the template text.
        File.WriteAllText(path, StringResolver3.GetResourceString(93835), Encoding.UTF8);
    }

    /// <summary>
    /// Only the single resource pattern turns the mode on; every other value, including
    /// unrecognized ones, gives Off.
    /// </summary>
    public ConversionMode ParseToggle(string value)
    {
        string toggle = ReadWithDefaultEncoding(value);

        if (PatternMatcher.IsMatch(this, toggle, StringResolver3.GetResourceString(90863)))
            return ConversionMode.On;

        return ConversionMode.Off;
    }

    /// <summary>
    /// A null content is accepted as success, and the method returns true in every path, so callers
    /// cannot detect a rejected line from the result.
    /// </summary>
    public bool LoadSettings(string content)
    {
        if (content == null)
            return true;

        string[] lines = content.Split(new char[] { (char)EmbeddedTables.GetInt32(19) });

        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i];
            string trimmed = line.Trim();
            // The lowercased copy is used only for prefix tests; ApplyOptionLine receives the
            // trimmed line with its original casing.
            string lower = line.Trim().ToLower();

            // Lines of five characters or fewer after trimming are skipped, e.g. "  abc  " trims
            // to 3 characters and is ignored.
            if (lower.Length <= 5)
                continue;

            if (lower.StartsWith(StringResolver3.GetResourceString(90765)))
                ApplyOptionLine(trimmed);
            else if (lower.StartsWith(StringResolver3.GetResourceString(90775)))
                settings.RemoveEmptyParagraphs = true;
            else if (lower.StartsWith(StringResolver3.GetResourceString(90789)))
                settings.RemoveEmptyParagraphs = false;
        }

        return true;
    }

    public void ReportIssues()
    {
        // Nothing is shown when Collected is empty.
        if (Collected.Count > 0)
        {
            MessageHelper.ShowMessage(JoinCollected(), StringResolver3.GetResourceString(90800), errorLog);
        }
    }

    public string JoinCollected()
    {
        if (Collected.Count > 0)
        {
            string joined = string.Empty;

            for (int i = 0; i < Collected.Count; i++)
            {
                // The separator resource follows every item, including the last, so a non-empty
                // result always ends with it.
                joined = joined + Collected[i].ToString() + StringResolver3.GetResourceString(90948);
            }

            return joined;
        }

        return string.Empty;
    }

    public string ReadText(string path)
    {
        // input encoding AUTO (kept as Unicode): read as the system encoding until the charset is found
        if (settings.DetectInputEncoding)
            settings.InputEncoding = Encoding.Default;
        // With detection off, the file is read once using whatever InputEncoding is already set.
        string content = File.ReadAllText(path, settings.InputEncoding);

        if (settings.DetectInputEncoding)
        {
            Encoding detected = EncodingResolver.Resolve(this, content);
            // The file is reread only when a charset was found and it differs from the encoding
            // used for the first read, so text decoded wrongly the first time is replaced.
            if (detected != null && settings.InputEncoding != detected)
            {
                settings.InputEncoding = detected;
                content = File.ReadAllText(path, settings.InputEncoding);
            }
        }

        // Without output detection the OutputEncoding setting is left unchanged.
        if (!settings.DetectOutputEncoding)
            return content;

        if (settings.DetectInputEncoding)
        {
            // With both detections on, output follows input; if no charset was found, input stays
            // at Encoding.Default and output becomes that too.
            settings.OutputEncoding = settings.InputEncoding;
            return content;
        }

        Encoding outputEncoding = EncodingResolver.Resolve(this, content);
        // A null result keeps the OutputEncoding already configured.
        if (outputEncoding != null)
            settings.OutputEncoding = outputEncoding;

        return content;
    }

    internal Encoding ResolveEncoding(string content)
    {
        // Resolution is two-stage: this pattern locates a span of the document, and the charset
        // pattern is then searched only inside that span.
        Match meta_match = Regex.Match(content, StringResolver3.GetResourceString(90947), (RegexOptions)EmbeddedTables.GetInt32(11));

        if (!meta_match.Success)
        {
            ReportMissingCharset();
            return null;
        }

        Match charset_match = Regex.Match(meta_match.Value, StringResolver3.GetResourceString(90889), RegexOptions.IgnoreCase);

        // Both a missing span and a span without a charset report a warning and return null, so
        // callers keep their current encoding.
        if (!charset_match.Success)
        {
            ReportMissingCharset();
            return null;
        }

        // Group 1 holds the charset name; if it did not participate its value is empty,
        // Encoding.GetEncoding throws ArgumentException, and the catch below reports it.
        if (charset_match.Groups.Count > 1)
        {
            string charset = charset_match.Groups[1].Value;
            try
            {
                return Encoding.GetEncoding(charset);
            }
            catch (ArgumentException e)
            {
                // An unknown charset name is reported with the name and the exception text, and
                // null is returned instead of rethrowing.
                MessageHelper.ShowMessage(StringResolver3.GetResourceString(90927) + charset + StringResolver3.GetResourceString(91087) + e.Message, TextUtilities.ErrorTitle, errorLog);
                return null;
            }
        }

        ReportMissingCharset();
        return null;
    }

    private void ReportMissingCharset()
    {
        // The warning appears only when errorLog.LogChanges is set; otherwise a missing charset is
        // silent.
        if (errorLog.LogChanges)
        {
            MessageHelper.ShowMessage(StringResolver3.GetResourceString(91083), TextUtilities.WarningTitle, errorLog);
        }
    }

    /// <summary>
    /// Static, so it uses no instance state; it returns capture group 1 of the first match with
    /// every match of a second pattern removed, or the input unchanged when nothing matches.
    /// </summary>
    public static string ExtractContent(string html)
    {
        Match first_match = Regex.Match(html, StringResolver3.GetResourceString(91229), (RegexOptions)EmbeddedTables.GetInt32(11));

        if (first_match.Success && first_match.Groups.Count > 1)
        {
            return Regex.Replace(first_match.Groups[1].Value, StringResolver3.GetResourceString(91249), "", (RegexOptions)EmbeddedTables.GetInt32(14));
        }

        return html;
    }

    public string RunTidy(string path, OutputType outputType)
    {
        string found = "";
        string result;

        // HTML5 output forces the HTML5 doctype mode; every other output type lets the validator
        // choose automatically.
        if (outputType == OutputType.HTML5)
            result = DocumentValidator.ValidateWithExternalTool(path, settings, DocumentValidator.DocTypeMode.Html5, ref found);
        else
            result = DocumentValidator.ValidateWithExternalTool(path, settings, DocumentValidator.DocTypeMode.Auto, ref found);

        // Collected is cleared after every validation, so issues from earlier runs are discarded
        // before the new findings are added.
        Collected.Clear();

        // Output that is only whitespace is treated as no findings, and the validator result is
        // returned either way.
        if (found.Trim().Length > 0)
        {
            Collected.Add(found);
            MessageHelper.ShowMessage(JoinCollected(), TextUtilities.ErrorTitle, errorLog);
        }

        return result;
    }

    public string ReplaceHtmlImages(string html_str, string folder, ImageType imageType)
    {
        // The folder is URL-path-encoded and then each "$" is doubled so Regex.Replace inserts it
        // literally instead of reading it as a group reference.
        string encoded_folder = HttpUtility.UrlPathEncode(folder).Replace("$", "$$");

        if (imageType == ImageType.AUTO)
        {
            html_str = Regex.Replace(html_str, StringResolver3.GetResourceString(91138), StringResolver3.GetResourceString(91169) + encoded_folder + StringResolver3.GetResourceString(91179), RegexOptionsProvider.GetOptions(this));
            return html_str;
        }

        // Non-AUTO types use a different pattern and append the lowercased enum name of the image
        // type to the replacement.
        html_str = Regex.Replace(html_str, StringResolver3.GetResourceString(91191), StringResolver3.GetResourceString(91169) + encoded_folder + StringResolver3.GetResourceString(91179) + imageType.ToString().ToLower(), RegexOptionsProvider.GetOptions(this));
        return html_str;
    }

    public string ReplaceDocumentImages(string html_str, string path, string folder, ImageType imageType, string imageName, OutputType outputType)
    {
        string file_name = TextUtilities.EscapeUriSpaces(path);
        // The search form of the path depends on output type: HTML5 documents are matched with the
        // URI-escaped form, others with EscapeSpaces, while the replacement always uses the
        // URI-escaped form.
        string search_name = TextUtilities.EscapeSpaces(path);

        if (outputType == OutputType.HTML5)
            search_name = TextUtilities.EscapeUriSpaces(path);

        if (imageType == ImageType.AUTO)
        {
            // Regex.Escape makes the path and image name match literally, so characters like dots
            // or parentheses in file names are not treated as regex syntax.
            string pattern = string.Concat(new string[]
            {
                StringResolver3.GetResourceString(91367),
                Regex.Escape(search_name),
                StringResolver3.GetResourceString(91270),
                Regex.Escape(imageName),
                StringResolver3.GetResourceString(91274)
            });
            string replacement = string.Concat(new string[]
            {
                StringResolver3.GetResourceString(91284),
                folder.Replace("$", "$$"),
                StringResolver3.GetResourceString(91293),
                file_name.Replace("$", "$$"),
                StringResolver3.GetResourceString(91291)
            });
            html_str = Regex.Replace(html_str, pattern, replacement, RegexOptionsProvider.GetOptions(this));
            return html_str;
        }

        // Same construction as the AUTO branch but with a different closing fragment, and the
        // lowercased image type is appended to the replacement.
        string typed_pattern = string.Concat(new string[]
        {
            StringResolver3.GetResourceString(91367),
            Regex.Escape(search_name),
            StringResolver3.GetResourceString(91270),
            Regex.Escape(imageName),
            StringResolver3.GetResourceString(91298)
        });
        string typed_replacement = string.Concat(new string[]
        {
            StringResolver3.GetResourceString(91284),
            folder.Replace("$", "$$"),
            StringResolver3.GetResourceString(91293),
            file_name.Replace("$", "$$"),
            StringResolver3.GetResourceString(91291),
            imageType.ToString().ToLower()
        });
        html_str = Regex.Replace(html_str, typed_pattern, typed_replacement, RegexOptionsProvider.GetOptions(this));
        return html_str;
    }

    public string ReplaceFileReferences(string html_str, string fileName, string folder, ImageType imageType, string imageName)
    {
        // Unlike ReplaceHtmlImages, the folder here is inserted without URL encoding; only "$" is
        // doubled.
        if (imageType == ImageType.AUTO)
        {
            string pattern = string.Concat(new string[]
            {
                StringResolver3.GetResourceString(91313),
                Regex.Escape(fileName),
                StringResolver3.GetResourceString(91472),
                Regex.Escape(imageName),
                StringResolver3.GetResourceString(91492)
            });
            html_str = Regex.Replace(html_str, pattern, StringResolver3.GetResourceString(91502) + folder.Replace("$", "$$") + StringResolver3.GetResourceString(91511), RegexOptionsProvider.GetOptions(this));
            return html_str;
        }

        string typed_pattern = string.Concat(new string[]
        {
            StringResolver3.GetResourceString(91313),
            Regex.Escape(fileName),
            StringResolver3.GetResourceString(91472),
            Regex.Escape(imageName),
            StringResolver3.GetResourceString(91518)
        });
        html_str = Regex.Replace(html_str, typed_pattern, StringResolver3.GetResourceString(91502) + folder.Replace("$", "$$") + StringResolver3.GetResourceString(91511) + imageType.ToString().ToLower(), RegexOptionsProvider.GetOptions(this));
        return html_str;
    }

    public string MakeLinksRelative(string html_str, string marker)
    {
        // First rewrites every occurrence of the resource prefix followed by the literal marker,
        // then a second pass normalizes separators inside matched spans.
        html_str = Regex.Replace(html_str, StringResolver3.GetResourceString(91405) + Regex.Escape(marker), StringResolver3.GetResourceString(91426), RegexOptionsProvider.GetOptions(this));

        MatchEvaluator evaluator = new MatchEvaluator(ToForwardSlashes);
        html_str = Regex.Replace(html_str, StringResolver3.GetResourceString(91432), evaluator, RegexOptionsProvider.GetOptions(this));

        return html_str;
    }

    private string ToForwardSlashes(Match match)
    {
        // Swaps one character for another only within the matched text, leaving the rest of the
        // document untouched.
        return match.Value.Replace((char)EmbeddedTables.GetInt32(281), (char)EmbeddedTables.GetInt32(249));
    }

    public string ReplaceImageData(string html_str, string fileName, string name, ImageType imageType, string imageName)
    {
        // The name is HTML-decoded before insertion, e.g. "&amp;" becomes "&", so entity-encoded
        // names are written as plain characters.
        string normalized_name = HttpUtility.HtmlDecode(name);

        if (imageType == ImageType.AUTO)
        {
            string pattern = string.Concat(new string[]
            {
                StringResolver3.GetResourceString(91593),
                Regex.Escape(fileName),
                StringResolver3.GetResourceString(91624),
                Regex.Escape(imageName),
                StringResolver3.GetResourceString(91644)
            });
            html_str = Regex.Replace(html_str, pattern, StringResolver3.GetResourceString(91527) + normalized_name + StringResolver3.GetResourceString(91532), RegexOptionsProvider.GetOptions(this));
            return html_str;
        }

        string typed_pattern = string.Concat(new string[]
        {
            StringResolver3.GetResourceString(91593),
            Regex.Escape(fileName),
            StringResolver3.GetResourceString(91624),
            Regex.Escape(imageName),
            StringResolver3.GetResourceString(91543)
        });
        html_str = Regex.Replace(html_str, typed_pattern, StringResolver3.GetResourceString(91527) + normalized_name + StringResolver3.GetResourceString(91532) + imageType.ToString().ToLower(), RegexOptionsProvider.GetOptions(this));
        return html_str;
    }

    /// <summary>
    /// When the directory does not exist the HTML is returned unchanged and nothing is deleted.
    /// </summary>
    public string EmbedDirectoryImages(string html_str, string directory, string folder)
    {
        if (!Directory.Exists(directory))
            return html_str;

        string[] files = Directory.GetFiles(directory, StringResolver3.GetResourceString(91555));

        for (int i = 0; i < files.Length; i++)
        {
            string file = files[i];

            // Files whose extension FileHelper rejects are skipped but are still removed with the
            // directory at the end.
            if (!FileHelper.IsImageFile(Path.GetExtension(file)))
                continue;

            string extension = Path.GetExtension(file);
            // Drops the leading dot and lowercases, e.g. ".PNG" becomes "png", which goes into the
            // replacement before the Base64 data.
            extension = extension.Substring(1, extension.Length - 1).ToLower();
            string base64_data = Convert.ToBase64String(File.ReadAllBytes(file));

            // Each image's file name is escaped and matched literally, and every reference to it
            // is replaced by its extension and Base64-encoded bytes, so the HTML no longer depends
            // on the directory.
            html_str = Regex.Replace(
                html_str,
                string.Concat(StringResolver3.GetResourceString(91560), Regex.Escape(Path.GetFileName(file))),
                string.Concat(StringResolver3.GetResourceString(91578), extension, StringResolver3.GetResourceString(91723), base64_data),
                RegexOptionsProvider.GetOptions(this));
        }

        // The directory and all its contents are deleted recursively once every file is processed;
        // an exception inside the loop leaves it in place.
        Directory.Delete(directory, true);

        return html_str;
    }
}
