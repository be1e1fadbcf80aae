/*
 * Applies single rule lines to a text and returns the result. Each rule method takes the current
 * content and one rule line, splits the line into fields on a separator character from
 * EmbeddedTables, and checks the field count. On a bad line it reports a warning through
 * MessageHelper and errorLog and returns the content unchanged. Otherwise it decodes the needed
 * fields with DecodeQuotes then DecodeEscapes and runs Regex.Replace with options from
 * RegexOptionsProvider for this instance. A static MatchGroup helper extracts one match or group,
 * and two methods delete files from folders named by settings.
 */
using System;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar;
using log4net;
using System.IO;

public partial class TextCleaner
{
    #region rules
    /// <summary>
    /// Expects exactly three fields and uses only the middle one, at index 1, as the name. The name
    /// is regex-escaped and placed between a resource prefix and suffix, so the name itself matches
    /// literally.
    /// </summary>
    private string RemoveCssProperty(string content, string item)
    {
        string[] code_itemarray;
        string defauleditortitle;
        // Cleaning runs before the split, so the field count is checked on the cleaned line.
        item = RemoveCarriageReturns(item);

        code_itemarray = item.Split((char)EmbeddedTables.GetInt32(262));
        if (code_itemarray.Length != 3)
        {
            // The warning quotes settings.Title and the raw line, so the faulty rule can be found.
            MessageHelper.ShowMessage(StringResolver3.GetResourceString(88020) + settings.Title + StringResolver3.GetResourceString(88027) + item, TextUtilities.WarningTitle, errorLog);
            return content;
        }

        defauleditortitle = DecodeQuotes(code_itemarray[1]);
        defauleditortitle = DecodeEscapes(defauleditortitle);
        content = Regex.Replace(content, StringResolver3.GetResourceString(87857) + Regex.Escape(defauleditortitle) + StringResolver3.GetResourceString(88004), StringResolver3.GetResourceString(88011), RegexOptionsProvider.GetOptions(this));

        return content;
    }

    /// <summary>
    /// Expects five fields: the old name at index 1 and the new one at index 3. The new name is put
    /// between two resource strings and is not escaped, so any substitution tokens in it keep their
    /// Regex.Replace meaning.
    /// </summary>
    private string RenameAttribute(string content, string item)
    {
        string[] code_itemarray;
        string defauleditortitle, changedtext;
        item = RemoveCarriageReturns(item);

        code_itemarray = item.Split((char)EmbeddedTables.GetInt32(262));
        if (code_itemarray.Length != 5)
        {
            MessageHelper.ShowMessage(StringResolver3.GetResourceString(87948) + settings.Title + StringResolver3.GetResourceString(87955) + item, TextUtilities.WarningTitle, errorLog);
            return content;
        }

        defauleditortitle = DecodeQuotes(code_itemarray[1]);
        defauleditortitle = DecodeEscapes(defauleditortitle);
        changedtext = DecodeQuotes(code_itemarray[3]);
        changedtext = DecodeEscapes(changedtext);
        content = Regex.Replace(content, StringResolver3.GetResourceString(88040) + Regex.Escape(defauleditortitle) + StringResolver3.GetResourceString(88063), StringResolver3.GetResourceString(87938) + changedtext + StringResolver3.GetResourceString(87937), RegexOptionsProvider.GetOptions(this));

        return content;
    }

    /// <summary>
    /// Deletes every literal occurrence of the decoded field at index 1. If that field decodes to
    /// an empty string, the empty pattern matches only zero-width positions, and replacing them
    /// with nothing leaves content as it was.
    /// </summary>
    private string RemoveText(string content, string item)
    {
        string[] code_itemarray;
        string changedtext;
        item = RemoveCarriageReturns(item);

        code_itemarray = item.Split((char)EmbeddedTables.GetInt32(262));
        if (code_itemarray.Length != 3)
        {
            MessageHelper.ShowMessage(StringResolver3.GetResourceString(87968) + settings.Title + StringResolver3.GetResourceString(87991) + item, TextUtilities.WarningTitle, errorLog);
            return content;
        }

        changedtext = DecodeQuotes(code_itemarray[1]);
        changedtext = DecodeEscapes(changedtext);
        content = Regex.Replace(content, Regex.Escape(changedtext), "", RegexOptionsProvider.GetOptions(this));

        return content;
    }

    /// <summary>
    /// Runs three replacements that share the prefix, escaped name and replacement but differ in
    /// their suffix. Each pass works on the output of the one before.
    /// </summary>
    private string RemoveAttribute(string content, string item)
    {
        string[] code_itemarray;
        string defauleditortitle;
        item = RemoveCarriageReturns(item);

        code_itemarray = item.Split((char)EmbeddedTables.GetInt32(262));
        if (code_itemarray.Length != 3)
        {
            MessageHelper.ShowMessage(StringResolver3.GetResourceString(84094) + settings.Title + StringResolver3.GetResourceString(83973) + item, TextUtilities.WarningTitle, errorLog);
            return content;
        }

        defauleditortitle = DecodeQuotes(code_itemarray[1]);
        defauleditortitle = DecodeEscapes(defauleditortitle);
        content = Regex.Replace(content, StringResolver3.GetResourceString(84036) + Regex.Escape(defauleditortitle) + StringResolver3.GetResourceString(84070), StringResolver3.GetResourceString(84059), RegexOptionsProvider.GetOptions(this));
        content = Regex.Replace(content, StringResolver3.GetResourceString(84036) + Regex.Escape(defauleditortitle) + StringResolver3.GetResourceString(84055), StringResolver3.GetResourceString(84059), RegexOptionsProvider.GetOptions(this));
        content = Regex.Replace(content, StringResolver3.GetResourceString(84036) + Regex.Escape(defauleditortitle) + StringResolver3.GetResourceString(84074), StringResolver3.GetResourceString(84059), RegexOptionsProvider.GetOptions(this));

        return content;
    }

    /// <summary>
    /// Both sides are literal: the search text is escaped, and every "$" in the new text is doubled
    /// so Regex.Replace does not read it as a group reference. For example, new text "$1" is passed
    /// as "$$1" and is inserted as "$1".
    /// </summary>
    private string ReplaceLiteralText(string content, string item)
    {
        string[] code_itemarray;
        string defauleditortitle, changedtext;
        item = RemoveCarriageReturns(item);

        code_itemarray = item.Split((char)EmbeddedTables.GetInt32(262));
        if (code_itemarray.Length != 5)
        {
            MessageHelper.ShowMessage(StringResolver3.GetResourceString(83986) + settings.Title + StringResolver3.GetResourceString(83993) + item, TextUtilities.WarningTitle, errorLog);
            return content;
        }

        defauleditortitle = DecodeQuotes(code_itemarray[1]);
        defauleditortitle = DecodeEscapes(defauleditortitle);
        changedtext = DecodeQuotes(code_itemarray[3]);
        changedtext = DecodeEscapes(changedtext);
        content = Regex.Replace(content, Regex.Escape(defauleditortitle), changedtext.Replace("$", "$$"), RegexOptionsProvider.GetOptions(this));

        return content;
    }

    /// <summary>
    /// Expects seven fields: search text at index 1, new text at index 3 and a replacement count at
    /// index 5.
    /// </summary>
    private string ReplaceLiteralTextWithCount(string content, string item)
    {
        string[] code_itemarray;
        string defauleditortitle, changedtext;
        item = RemoveCarriageReturns(item);

        code_itemarray = item.Split((char)EmbeddedTables.GetInt32(262));
        if (code_itemarray.Length != 7)
        {
            MessageHelper.ShowMessage(StringResolver3.GetResourceString(84184) + settings.Title + StringResolver3.GetResourceString(84207) + item, TextUtilities.WarningTitle, errorLog);
            return content;
        }

        defauleditortitle = DecodeQuotes(code_itemarray[1]);
        defauleditortitle = DecodeEscapes(defauleditortitle);
        changedtext = DecodeQuotes(code_itemarray[3]);
        changedtext = DecodeEscapes(changedtext);

        try
        {
            // Convert.ToInt32 throws on a non-numeric count. The catch then reports the problem,
            // and content keeps its value from before the try, because it is only assigned after
            // the replace succeeds.
            int count = Convert.ToInt32(code_itemarray[5]);
            Regex regex = new Regex(Regex.Escape(defauleditortitle), RegexOptionsProvider.GetOptions(this));
            // Only the first count matches from the start are replaced; a negative count replaces
            // all of them. For example, with count 2 and three matches, the third stays unchanged.
            content = regex.Replace(content, changedtext.Replace("$", "$$"), count);
        }
        catch (Exception ex)
        {
            MessageHelper.ShowMessage(StringResolver3.GetResourceString(84022) + ex.Message, StringResolver3.GetResourceString(84173), errorLog);
        }

        return content;
    }

    /// <summary>
    /// ParseLine returns null for an unusable line, and the content then goes back untouched. The
    /// tag from index 1 gets no quote or escape decoding and goes into the pattern as given.
    /// </summary>
    private string RemoveTagWithContent(string content, string item)
    {
        string[] code_itemarray = ParseLine(item, 3, 1);
        if (code_itemarray == null)
        {
            return content;
        }

        string tag = code_itemarray[1];
        string openingPattern = StringResolver3.GetResourceString(84217) + tag + StringResolver3.GetResourceString(84103);
        string closingPattern = StringResolver3.GetResourceString(84220) + tag + StringResolver3.GetResourceString(84219);
        // Opening pattern, a resource middle part and the closing pattern are joined into one
        // expression, so each match spans from an opening tag to a closing tag and is deleted
        // together with what lies between them.
        content = Regex.Replace(content, openingPattern + StringResolver3.GetResourceString(84104) + closingPattern, "", RegexOptionsProvider.GetOptions(this));

        return content;
    }

    private string RemoveTag(string content, string item)
    {
        string[] code_itemarray = ParseLine(item, 3, 1);
        if (code_itemarray == null)
        {
            return content;
        }

        string tag = code_itemarray[1];
        string openingPattern = StringResolver3.GetResourceString(84114) + tag + StringResolver3.GetResourceString(84112);
        string closingPattern = StringResolver3.GetResourceString(84130) + tag + StringResolver3.GetResourceString(84129);
        // Opening and closing tags are deleted in two separate passes, so the text between them
        // remains.
        content = Regex.Replace(content, openingPattern, "", RegexOptionsProvider.GetOptions(this));
        content = Regex.Replace(content, closingPattern, "", RegexOptionsProvider.GetOptions(this));

        return content;
    }

    /// <summary>
    /// This rule line needs only one field and carries no tag name.
    /// </summary>
    private string RemoveAllEmptyTags(string content, string item)
    {
        string[] code_itemarray = ParseLine(item, 1, 0);
        if (code_itemarray == null)
        {
            return content;
        }

        content = Regex.Replace(content, StringResolver3.GetResourceString(84143), StringResolver3.GetResourceString(84152), RegexOptionsProvider.GetOptions(this));

        // Removing one match can produce a new match, for example when an outer element becomes
        // empty after its inner one is gone. The loop therefore repeats until a pass no longer
        // shortens the content. It ends because each pass either removes text or changes nothing.
        int previousLength = 0;
        while (previousLength != content.Length)
        {
            previousLength = content.Length;
            content = Regex.Replace(content, StringResolver3.GetResourceString(84298), "", RegexOptionsProvider.GetOptions(this));
        }

        // This clean-up pass runs only after the loop has settled.
        content = Regex.Replace(content, StringResolver3.GetResourceString(84328), StringResolver3.GetResourceString(84337), RegexOptionsProvider.GetOptions(this));

        return content;
    }

    private string RemoveEmptyTag(string content, string item)
    {
        string[] code_itemarray = ParseLine(item, 3, 1);
        if (code_itemarray == null)
        {
            return content;
        }

        string tag = code_itemarray[1];
        string openingPattern = StringResolver3.GetResourceString(84229) + tag + StringResolver3.GetResourceString(84227);
        string closingPattern = StringResolver3.GetResourceString(84348) + tag + StringResolver3.GetResourceString(84347);
        content = Regex.Replace(content, openingPattern + StringResolver3.GetResourceString(84345) + closingPattern, "", RegexOptionsProvider.GetOptions(this));
        // A second fixed pattern from resources runs after the tag-specific removal, whatever tag
        // was given.
        content = Regex.Replace(content, StringResolver3.GetResourceString(84235), StringResolver3.GetResourceString(84240), RegexOptionsProvider.GetOptions(this));

        return content;
    }
    #endregion

    /// <summary>
    /// Returns an empty string when nothing matches and the whole match when groupIndex is null.
    /// For example, a pattern with one capture group has Groups.Count 2, so indices 0 and 1 return
    /// values and index 2 throws CacheException.
    /// </summary>
    public static string MatchGroup(string content, string pattern, int? groupIndex)
    {
        Match match = Regex.Match(content, pattern, (RegexOptions)EmbeddedTables.GetInt32(14));
        if (!match.Success)
        {
            return string.Empty;
        }
        if (!groupIndex.HasValue)
        {
            return match.Value;
        }

        int groupCount = match.Groups.Count;
        if (groupIndex.Value < groupCount)
        {
            return match.Groups[groupIndex.Value].Value;
        }
        throw new CacheException(StringResolver3.GetResourceString(84255));
    }

    #region Additional
    /// <summary>
    /// Does nothing when ImagesFolder is null, relative or missing. Otherwise it deletes the files
    /// matching each of six resource search patterns in turn.
    /// </summary>
    public void ClearTempFiles()
    {
        string folder = settings.ImagesFolder;
        if (folder == null || !Path.IsPathRooted(folder) || !Directory.Exists(folder))
        {
            return;
        }

        int[] patternKeys = { 84266, 84276, 84287, 84281, 84419, 84429 };
        foreach (int key in patternKeys)
        {
            // The folder is listed again for each pattern, so files deleted under an earlier
            // pattern are not returned a second time. Any exception from File.Delete is not caught
            // here.
            string[] files = Directory.GetFiles(settings.ImagesFolder, StringResolver3.GetResourceString(key));
            for (int i = 0; i < files.Length; i++)
            {
                File.Delete(files[i]);
            }
        }
    }

    /// <summary>
    /// Acts only when SplitIndex is set and SplitOutput is not. The file name from resources is
    /// appended after a directory separator, so a folder ending in a separator gives a doubled one.
    /// </summary>
    public void DeleteIndexFile(string folder)
    {
        if (!settings.SplitIndex || settings.SplitOutput)
        {
            return;
        }

        string lockFile = folder + Path.DirectorySeparatorChar + StringResolver3.GetResourceString(84439);
        if (File.Exists(lockFile))
        {
            File.Delete(lockFile);
        }
    }
    #endregion
}
