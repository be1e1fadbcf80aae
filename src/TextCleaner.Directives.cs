/*
 * Transforms a text string, typically HTML, in several passes. One pass inlines image files from a
 * folder as base64 text and then deletes those files. Another writes image heights and widths into
 * the markup, and another points image tags at a given URL. A further pass fills document-metadata
 * tokens. ApplyDirectives sets the page title and takes a text block out of the directive string
 * into settings.Password. It then splits the rest into entries and runs each one, in order,
 * through the handler chosen by its prefix. Finally, it applies a cached object built from that
 * block. Each method takes the current text and returns the changed copy, so callers must chain
 * the results.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using WordCleaner;

public partial class TextCleaner
{

    /// <summary>
    /// For each image file in dirPath that matches the pattern, every reference to the file's name
    /// is replaced with its extension and its base64 bytes. The file is then deleted. If dirPath
    /// does not exist, c is returned unchanged and nothing is deleted.
    /// </summary>
    public string EmbedMatchingImages(string c, string dirPath, string dataType, string fileSearchPattern, WordCleaner.OutputType outType)
    {

        string base64 = null, fileDSpat = null, chngStr = null;

        if (Directory.Exists(dirPath))
        {

            // The caller's pattern gets a resource suffix appended. GetFiles searches only the top
            // folder, not subfolders.
            foreach (string FileSearchPath in Directory.GetFiles(dirPath, fileSearchPattern + StringResolver3.GetResourceString(91728)))
            {
                // Files that are not images are neither embedded nor deleted.
                if (FileHelper.IsImageFile(Path.GetExtension(FileSearchPath)))
                {
                    string fileExtension = Path.GetExtension(FileSearchPath);
                    // Drops the leading dot and lowercases the extension, so ".PNG" becomes "png".
                    fileExtension = fileExtension.Substring(1, fileExtension.Length - 1).ToLower();  // remove the dot at beginning
                    // The whole file is read into memory at once before encoding, so large images
                    // cost memory in proportion to their size.
                    base64 = Convert.ToBase64String(File.ReadAllBytes(FileSearchPath));
                    // The name that gets searched for is the one after EscapeUriSpaces has run.
                    // Regex.Escape then makes characters such as '.' in it match literally.
                    fileDSpat = TextUtilities.EscapeUriSpaces(Path.GetFileName(FileSearchPath));
                    chngStr = StringResolver3.GetResourceString(91760) + Regex.Escape(fileDSpat) + StringResolver3.GetResourceString(91762);
                    // Replaces every match in c, not just the first. The same closing fragment
                    // ends both the search pattern and the replacement.
                    c = Regex.Replace(c, chngStr, StringResolver3.GetResourceString(91740) + fileExtension + StringResolver3.GetResourceString(91757) + base64 + StringResolver3.GetResourceString(91762), RegexOptionsProvider.GetOptions(this));
                    // The file is deleted whether or not any reference matched. A second run will
                    // not find it again.
                    File.Delete(FileSearchPath);
                }
            }

            // The folder is removed only when it has no files and no subfolders left. Any file
            // that was not an image keeps it in place.
            if (Directory.GetFiles(dirPath).Length == 0 && Directory.GetDirectories(dirPath).Length == 0)
                Directory.Delete(dirPath);

        }        // Directory.Exists

        return c;
    }

    /// <summary>
    /// For each image file in dirPath that matches the pattern, reads the pixel size and writes it
    /// into the markup that references the file's name.
    /// </summary>
    public string ReplaceImageDimensions(string c, string dirPath, string fileSearchPattern)
    {


        if (Directory.Exists(dirPath))
        {

            foreach (var FileSearchPath in Directory.GetFiles(dirPath, fileSearchPattern + StringResolver3.GetResourceString(91650)))
            {
                if (!FileHelper.IsImageFile(Path.GetExtension(FileSearchPath)))
                    continue;

                // The using block disposes the Image, which releases the lock that Image.FromFile
                // holds on the file.
                using (Image img = Image.FromFile(FileSearchPath))
                {
                    // Both replacements use the same search pattern, and the height pass runs
                    // first. The width pass only sees whatever matches are left in the text after
                    // the height replacement.
                    c = Regex.Replace(c, StringResolver3.GetResourceString(91662) + Regex.Escape(Path.GetFileName(FileSearchPath)) + StringResolver3.GetResourceString(91682), StringResolver3.GetResourceString(91681) + img.Height + StringResolver3.GetResourceString(91701), RegexOptionsProvider.GetOptions(this));
                    c = Regex.Replace(c, StringResolver3.GetResourceString(91662) + Regex.Escape(Path.GetFileName(FileSearchPath)) + StringResolver3.GetResourceString(91682), StringResolver3.GetResourceString(91699) + img.Width + StringResolver3.GetResourceString(91701), RegexOptionsProvider.GetOptions(this));
                }

            }
        }        // Directory.Exists

        return c;
    }



    /// <summary>
    /// Rewrites image tags so they point at imageURLorPath, after encoding that path for use in a
    /// URL.
    /// </summary>
    public string ReplaceImageTags(string c, string tagName, string imageURLorPath, ImageType imageType)
    {

        // IMG urls are usually encoded and not decoded in the HTML, so we encode the replacement to match
        string ie_CompatibleUrl = HttpUtility.UrlPathEncode(imageURLorPath);

        switch (imageType)
        {
            // AUTO uses one search pattern and inserts only the URL. Every other ImageType uses a
            // different pattern and appends the lowercased enum member name after the URL.
            case ImageType.AUTO:
                c = Regex.Replace(c, StringResolver3.GetResourceString(91846), StringResolver3.GetResourceString(91878) + ie_CompatibleUrl + StringResolver3.GetResourceString(91872), RegexOptionsProvider.GetOptions(this));
                break;

            default:
                c = Regex.Replace(c, StringResolver3.GetResourceString(91887), StringResolver3.GetResourceString(91878) + ie_CompatibleUrl + StringResolver3.GetResourceString(91872) + imageType.ToString().ToLower(), RegexOptionsProvider.GetOptions(this));
                break;
        }


        return c;
    }


    /// <summary>
    /// Replaces fixed token patterns with the document's metadata, one field after another, and
    /// then replaces custom-property tokens.
    /// </summary>
    private string ReplaceTokens(string c)
    {

        // Each value goes through EscapeDollars before it is used as a Regex.Replace replacement,
        // where a bare '$' would otherwise begin a group substitution.
        c = Regex.Replace(c, StringResolver3.GetResourceString(92025), ReplacementFormatter.EscapeDollars(this, document.Title), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(92012), ReplacementFormatter.EscapeDollars(this, document.Subject), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(92007), ReplacementFormatter.EscapeDollars(this, document.Author), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(91905), ReplacementFormatter.EscapeDollars(this, document.Keywords), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(92018), ReplacementFormatter.EscapeDollars(this, document.Content), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(91924), ReplacementFormatter.EscapeDollars(this, document.Revision), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(91828), ReplacementFormatter.EscapeDollars(this, document.CreatedAt), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(91813), ReplacementFormatter.EscapeDollars(this, document.ModifiedAt), RegexOptionsProvider.GetOptions(this));
        // PageNumber is converted with ToString using the current culture's formatting.
        c = Regex.Replace(c, StringResolver3.GetResourceString(91941), ReplacementFormatter.EscapeDollars(this, document.PageNumber.ToString()), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(91978), ReplacementFormatter.EscapeDollars(this, document.CategoryName), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(91975), ReplacementFormatter.EscapeDollars(this, document.Path), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(91807), ReplacementFormatter.EscapeDollars(this, document.Language), RegexOptionsProvider.GetOptions(this));
        c = Regex.Replace(c, StringResolver3.GetResourceString(91985), ReplacementFormatter.EscapeDollars(this, document.ManagerName), RegexOptionsProvider.GetOptions(this));

        // Custom keys are wrapped on both sides in the same delimiter. Keys are not passed through
        // Regex.Escape, so a regex metacharacter in a key acts as pattern syntax. These run after
        // the built-in tokens.
        foreach (DictionaryEntry regexValue in document.CustomProperties)
            c = Regex.Replace(c, StringResolver3.GetResourceString(91949) + regexValue.Key.ToString() + StringResolver3.GetResourceString(91949), ReplacementFormatter.EscapeDollars(this, regexValue.Value.ToString()), RegexOptionsProvider.GetOptions(this));

        return c;
    }




    /// <summary>
    /// A plain ordinal String.Replace of every occurrence, with no regex involved.
    /// </summary>
    private string RemoveCarriageReturns(string c)
    {
        return c.Replace(StringResolver3.GetResourceString(91947), StringResolver3.GetResourceString(91945));
    }



    /// <summary>
    /// Runs the directive string htmlType against c, one entry at a time, so each entry sees the
    /// text as left by the entries before it.
    /// </summary>
    private string ApplyDirectives(string c, string htmlType)
    {
        string[] tagsBad;
        // The directive text passes through ReplaceSpacing before anything else reads it.
        htmlType = ReplaceSpacing(htmlType);

        // An empty Keywords leaves the title alone. Only the first placeholder found, content
        // before title, is substituted; a value holding both placeholders keeps the second one
        // literally.
        if (settings.Keywords.Length > 0)
        {
            if (settings.Keywords.Contains(StringResolver3.GetResourceString(91956)))
                c = SetPageTitle(c, settings.Keywords.Replace(StringResolver3.GetResourceString(91956), document.Content));
            else if (settings.Keywords.Contains(StringResolver3.GetResourceString(91963)))
                c = SetPageTitle(c, settings.Keywords.Replace(StringResolver3.GetResourceString(91963), document.Title));
            else
                c = SetPageTitle(c, settings.Keywords);
        }

        // Overwrites settings.Password on every call. The block is then removed from htmlType, so
        // its lines are not split and run as directives below.
        settings.Password = SnippetFormatter.ReadBlockText(htmlType, (CodeLevel)EmbeddedTables.GetInt32(82));
        htmlType = new StringTable().RemoveSection(htmlType, (CodeLevel)EmbeddedTables.GetInt32(82));

        // Each piece between separator characters is treated as one directive entry.
        tagsBad = htmlType.Split((char)EmbeddedTables.GetInt32(19));
        foreach (var tagFull in tagsBad)
        {
            var tag = tagFull.Trim();
            var tagTrim = tagFull.Trim().ToLower();
            // Entries of five characters or fewer after trimming are skipped silently, so "abc"
            // does nothing.
            if (tagTrim.Length > 5)
            {
                // Entries that start with either of these two prefixes are skipped without an
                // error.
                if (tagTrim.StartsWith(StringResolver3.GetResourceString(92099)) || tagTrim.StartsWith(StringResolver3.GetResourceString(92110)))
                    continue;

                // Prefixes are matched in lowercase, but handlers receive the trimmed entry with
                // its original case. The first matching prefix wins, so the order of the checks
                // decides which handler gets an entry that matches more than one prefix.
                if (tagTrim.StartsWith(StringResolver3.GetResourceString(92104)))
                    c = ApplyPatternReplaceWithCount(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(92123)))
                    c = ApplyPatternReplace(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(92148)))
                    c = ApplyEvaluatorReplaceWithLimit(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(92045)))
                    c = ApplyEvaluatorReplace(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(92056)))
                    c = RemoveEmptyTag(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(92077)))
                    c = RemoveTagWithContent(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88131)))
                    c = ReplaceLiteralTextWithCount(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88156)))
                    c = ReplaceLiteralText(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88177)))
                    c = RemoveText(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88075)))
                    c = RemoveAttribute(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88111)))
                    c = RemoveAllEmptyTags(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88270)))
                    c = RemoveTagAttribute(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88299)))
                    c = RemoveAllTagAttributes(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88317)))
                    c = InsertHtmlBeforeOpeningTag(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88201)))
                    c = InsertHtmlAfterOpeningTag(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88226)))
                    c = InsertHtmlAfterClosingTag(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88390)))
                    c = RenameTag(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88414)))
                    c = SetAttributeValue(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88444)))
                    regexOptions |= RegexOptions.IgnoreCase;
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88330)))
                    regexOptions = (RegexOptions)EmbeddedTables.GetInt32(14);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88345)))
                    c = ReplaceCssClass(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88379)))
                    c = RemoveCssStylesExcept(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88547)))
                    c = RemoveMatches(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88575)))
                    c = RemoveCssProperty(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88470)))
                    c = RenameAttribute(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88490)))
                    c = InsertHtmlBeforeClosingTag(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88655)))
                    c = ApplyWholeWordReplace(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88672)))
                    c = ApplyWordPrefixReplace(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88578)))
                    c = ApplyWordReplaceWithAlternates(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88612)))
                    c = RemoveTag(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88627)))
                    c = ApplyEscapedReplace(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88782)))
                    c = ApplyEscapedGroupReplace(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88812)))
                    c = InsertHtmlAfterOpeningTag(c, tag);
                else if (tagTrim.StartsWith(StringResolver3.GetResourceString(88824)))
                    c = InsertHtmlBeforeClosingTag(c, tag);
                else
                    MessageHelper.ShowMessage(StringResolver3.GetResourceString(88724) + tag, TextUtilities.ErrorTitle, errorLog);
            }
        }

        // Runs only when the extracted block is not blank and errorLog.RegisteredApp differs from
        // 2.
        if (settings.Password.Trim().Length > 0 && (int)errorLog.RegisteredApp != 2)
        {
            // When output is split, this step runs only if SplitMarker equals the resource value.
            if (!settings.SplitOutput || settings.SplitMarker == StringResolver3.GetResourceString(88759))
            {
                // The object built from settings.Password is cached on the instance. Later calls
                // reuse it even if Password has changed, unless DisableCache is set.
                if (compiledCode == null || settings.DisableCache)
                    compiledCode = SingletonHolder480.Create(settings.Password);

                // Applied last, after every directive entry has run.
                c = SingletonHolder481.Apply(compiledCode, c);
            }
        }

        return c;
    }
}
