/*
 * Extracts text from labelled blocks and builds a plain-text settings report. UncommentLines and
 * ReadBlockText each ask a new StringTable to find a CommentBlock at a CodeLevel and return an
 * empty string when none is found; UncommentLines also strips the comment prefix from each line.
 * FormatSettingsReport starts from the uncommented title and appends one labelled line per option,
 * with some lines depending on other options.
 */
using System;

internal class SnippetFormatter
{
    public static string UncommentLines(string content)
    {
        string descriptionText = string.Empty;
        CommentBlock commentBlock = new StringTable().Find(content, CodeLevel.Comment);
        if (commentBlock == null)
        {
            return descriptionText.Trim();
        }
        // parse one line at a time
        string[] sb = commentBlock.Body.Trim().Split('\n');
        int j = 0;
        while (j < sb.Length)
        {
            string line = sb[j];
            // Only lines starting with this exact prefix at column zero are kept, so an indented
            // comment line after the first line is skipped.
            if (line.StartsWith("// "))
            {
                // Substring(2) drops only two characters, so rest keeps the space, which Trim
                // removes; a bare "// " line becomes a single space, passes the length test and
                // adds an empty line.
                string rest = line.Substring(2, line.Length - 2);
                if (rest.Length > 0)
                {
                    descriptionText = descriptionText + rest.Trim() + Environment.NewLine;
                }
            }
            j += 1;
        }
        // The final Trim removes the last newline and blank lines at the ends, but blank lines in
        // between stay.
        return descriptionText.Trim();
    }

    public static string ReadBlockText(string content, CodeLevel level)
    {
        CommentBlock sectionBlock = new StringTable().Find(content, level);
        // Unlike UncommentLines, a found body comes back with its prefixes intact and one newline
        // added.
        if (sectionBlock == null)
        {
            // no spareparts -> return empty
            return string.Empty;
        }
        else
        {
            // found spareparts -> return specific spare text
            return sectionBlock.Body.Trim() + Environment.NewLine;
        }
    }

    public static string FormatSettingsReport(string title, CleanerOptions options)
    {
        // With no block in the title, the report begins with a newline, since UncommentLines then
        // returns an empty string.
        string report = UncommentLines(title);
        report = report + Environment.NewLine + StringResolver3.GetResourceString(108178) + Environment.NewLine + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108193) + TextCleaner.FormatOnOff(options.CleanMode) + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108247) + options.OutputFormat.ToString() + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108276) + OptionLine.Flag(options.ApplyStyles) + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108263) + OptionLine.Flag(options.IsEmbedded) + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108231) + OptionLine.Flag(options.SplitOutput) + Environment.NewLine;
        // The split marker and index lines appear only when splitting is on, just as the image
        // scale line needs EmbedImages and the CSV line needs a non-empty CsvFile.
        if (options.SplitOutput)
        {
            report = report + StringResolver3.GetResourceString(108221) + options.SplitMarker + Environment.NewLine;
            report = report + StringResolver3.GetResourceString(108362) + OptionLine.Flag(options.SplitIndex) + Environment.NewLine;
        }
        report = report + StringResolver3.GetResourceString(108384) + options.ImageFormat.ToString() + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108348) + options.ImageDpi.ToString() + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108401) + OptionLine.Flag(options.OptimizeOutput) + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108322) + OptionLine.Flag(options.KeepIntermediateFiles) + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108296) + OptionLine.Flag(options.EmbedImages) + Environment.NewLine;
        if (options.EmbedImages)
        {
            report = report + StringResolver3.GetResourceString(108495) + options.ImageScale.ToString() + Environment.NewLine;
        }
        report = report + StringResolver3.GetResourceString(108496) + options.CssMode.ToString() + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108444) + options.OutputSuffix + Environment.NewLine;
        // Both encodings print through GetEncodingLabel, so UTF-8 and any unrecognised encoding
        // show the same label.
        report = report + StringResolver3.GetResourceString(108522) + DocumentValidator.GetEncodingLabel(options.InputEncoding) + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108506) + DocumentValidator.GetEncodingLabel(options.OutputEncoding) + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108461) + options.EntityKind.ToString() + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108428) + options.LineEnding.ToString() + Environment.NewLine;
        report = report + StringResolver3.GetResourceString(108538) + OptionLine.Flag(options.AllowOverwrite) + Environment.NewLine;
        if (options.CsvFile != null && options.CsvFile.Length > 0)
        {
            report = report + StringResolver3.GetResourceString(108477) + options.CsvFile + Environment.NewLine;
        }
        // A null Template is not equal to string.Empty and still adds a line; the template line
        // comes last, after a blank line, and has no trailing newline.
        if (options.Template != string.Empty)
        {
            report = report + Environment.NewLine + StringResolver3.GetResourceString(104523) + options.Template;
        }
        return report;
    }

    public static string BoolText(bool value)
    {
        if (value)
        {
            return StringResolver3.GetResourceString(104537);
        }
        return StringResolver3.GetResourceString(104549);
    }
}
