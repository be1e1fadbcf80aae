/*
 * Runs an external program named tidy over HTML text and then rewrites its output with regular
 * expressions. ValidateWithExternalTool writes the input to a temporary file and passes the input,
 * output and error paths on a command line built from the options. It then waits for the program,
 * reads the results back and deletes the files. When clean mode is on or the document type is
 * Html5, regex passes whose match evaluators are the other public static methods rewrite the
 * output. GetEncodingLabel and ParseEncodingLabel convert between encodings and their option
 * labels.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using WordCleaner;

internal class DocumentValidator
{
    // Execute HtmlTidy
    public static string ValidateWithExternalTool(string input, CleanerOptions options, DocumentValidator.DocTypeMode docType, ref string stdoutResult)
    {
        // write temporary file out
        string fileIn = Path.GetTempFileName();
        string fileOut = Path.GetTempFileName();
        string fileErr = Path.GetTempFileName();
        // The file is written in the configured input encoding, and that same encoding's name is
        // passed to the tool; output is always requested as UTF-8, which is how the result is read
        // back.
        File.WriteAllText(fileIn, input, options.InputEncoding);
        string inputEncoding = EncodingNamer.GetName(options.InputEncoding);
        string outputEncoding = EncodingNamer.GetName(Encoding.UTF8);

        // Argument order: a format switch chosen by XHTML or not, the input encoding name twice,
        // the output encoding name, the doctype, a switch only in clean mode, then the error,
        // output and input paths. docType.ToString() passes the member name, e.g. Strict rather
        // than 3.
        string arguments = StringResolver3.GetResourceString(104575)
            + (options.OutputFormat == OutputType.XHTML ? StringResolver3.GetResourceString(104467) : StringResolver3.GetResourceString(104470))
            + StringResolver3.GetResourceString(104477) + inputEncoding
            + StringResolver3.GetResourceString(104500) + inputEncoding
            + StringResolver3.GetResourceString(104643) + outputEncoding
            + StringResolver3.GetResourceString(104671) + docType.ToString()
            + (options.CleanMode == ConversionMode.On ? StringResolver3.GetResourceString(104596) : "")
            + StringResolver3.GetResourceString(104611) + fileErr
            + StringResolver3.GetResourceString(104918) + fileOut
            + StringResolver3.GetResourceString(104913) + fileIn
            + StringResolver3.GetResourceString(104925);

        // Lookup order: a file named exactly tidy beside the executable, then one in
        // HttpRuntime.BinDirectory, then the bare name, left for the operating system to resolve
        // on its search path.
        string toolPath = Application.StartupPath + Path.DirectorySeparatorChar + "tidy";
        if (!File.Exists(toolPath))
        {
            try
            {
                toolPath = HttpRuntime.BinDirectory + Path.DirectorySeparatorChar + "tidy";
            }
            catch (Exception ex)
            {
                // If reading BinDirectory throws, the error is logged and toolPath keeps the
                // startup-folder path, which the next check then replaces with the bare name.
                AppSettings.LogError(ex.Message + StringResolver3.GetResourceString(104929) + toolPath);
            }
            // neither beside the program nor in the web bin folder: the tidy on the search path
            if (!File.Exists(toolPath))
                toolPath = "tidy";
        }

        string resultHtml;
        try
        {
            // call process
            using (Process tool = Process.Start(new ProcessStartInfo(toolPath, arguments) { CreateNoWindow = true, WindowStyle = ProcessWindowStyle.Hidden }))
            {
                tool.WaitForExit();
            }

            // stdoutResult gets the error file's content, not the process's standard output.
            stdoutResult = File.ReadAllText(fileErr);

            // Read the output into a string
            resultHtml = File.ReadAllText(fileOut, Encoding.UTF8);
            // An empty output file falls back to the unchanged input, which still goes through the
            // regex passes below.
            if (resultHtml == null || resultHtml.Length == 0)
            {
                resultHtml = input;
            }
        }
        finally
        {
            // cleanup temporary input and output file, also when the tool fails
            File.Delete(fileIn);
            File.Delete(fileOut);
            File.Delete(fileErr);
        }

        if (options.CleanMode == ConversionMode.On)
        {
            resultHtml = Regex.Replace(resultHtml, StringResolver3.GetResourceString(104850), new MatchEvaluator(CleanAttributeMatch), RegexOptions.IgnoreCase);
            resultHtml = Regex.Replace(resultHtml, StringResolver3.GetResourceString(104835), new MatchEvaluator(ImageAttributesToStyle), RegexOptions.IgnoreCase);
            resultHtml = Regex.Replace(resultHtml, StringResolver3.GetResourceString(104941), new MatchEvaluator(ConvertTagMatch), RegexOptions.IgnoreCase);
            resultHtml = Regex.Replace(resultHtml, StringResolver3.GetResourceString(104887), StringResolver3.GetResourceString(105045), RegexOptions.IgnoreCase);
        }
        if (options.CleanMode == ConversionMode.On)
        {
            // Html5 skips this extra clean-mode pass but gets the two passes below even when clean
            // mode is off.
            if (docType != DocTypeMode.Html5)
            {
                resultHtml = Regex.Replace(resultHtml, StringResolver3.GetResourceString(105055), StringResolver3.GetResourceString(105063), RegexOptions.IgnoreCase);
            }
        }
        if (docType == DocTypeMode.Html5)
        {
            resultHtml = Regex.Replace(resultHtml, StringResolver3.GetResourceString(105087), new MatchEvaluator(RebuildTagWithGroups), RegexOptions.IgnoreCase);
            resultHtml = Regex.Replace(resultHtml, StringResolver3.GetResourceString(105005), new MatchEvaluator(RebuildAttributeTag), RegexOptions.IgnoreCase);
        }

        return resultHtml;
    }

    public static string ConvertTagMatch(Match match)
    {
        // Only if group 1 contains the marker and the inner pattern matches the whole matched text
        // is the inner group 1 kept, wrapped in fixed text; otherwise the entire match becomes one
        // fixed string and its content is dropped.
        if (match.Groups[1].Value.Contains(StringResolver3.GetResourceString(105166)))
        {
            Match inner = Regex.Match(match.Value, StringResolver3.GetResourceString(105161), RegexOptions.IgnoreCase);
            if (inner.Success)
            {
                return StringResolver3.GetResourceString(105191) + inner.Groups[1].Value + StringResolver3.GetResourceString(105215);
            }
        }
        return StringResolver3.GetResourceString(105208);
    }

    public static string ImageAttributesToStyle(Match match)
    {
        string tagText = match.Groups[1].Value.TrimEnd();
        string closing = StringResolver3.GetResourceString(105119);
        // A trailing marker is cut off as one character and the default closing is kept; without
        // it, the alternative closing is used.
        if (tagText.EndsWith(StringResolver3.GetResourceString(105114)))
        {
            tagText = tagText.Substring(0, tagText.Length - 1);
        }
        else
        {
            closing = StringResolver3.GetResourceString(105112);
        }
        if (!tagText.ToLower().Contains(StringResolver3.GetResourceString(105126)))
        {
            tagText += StringResolver3.GetResourceString(105123);
        }
        string style = "";
        if (tagText.Contains(StringResolver3.GetResourceString(105140)))
        {
            if (Regex.Match(tagText, StringResolver3.GetResourceString(105148)).Success)
            {
                style += StringResolver3.GetResourceString(105283);
            }
        }
        if (tagText.Contains(StringResolver3.GetResourceString(105301)))
        {
            Match valueMatch = Regex.Match(tagText, StringResolver3.GetResourceString(105308));
            if (valueMatch.Success)
            {
                style = style + StringResolver3.GetResourceString(105325) + valueMatch.Groups[1].Value + StringResolver3.GetResourceString(105333);
            }
        }
        if (tagText.Contains(StringResolver3.GetResourceString(105331)))
        {
            // Both sizes start from the same default, so a tag with only a width still yields a
            // full size fragment, with the default as its height.
            string width = StringResolver3.GetResourceString(105339);
            string height = StringResolver3.GetResourceString(105339);
            Match widthMatch = Regex.Match(tagText, StringResolver3.GetResourceString(105337));
            if (widthMatch.Success)
            {
                width = widthMatch.Groups[1].Value;
            }
            Match heightMatch = Regex.Match(tagText, StringResolver3.GetResourceString(105239));
            if (heightMatch.Success)
            {
                height = heightMatch.Groups[1].Value;
            }
            style = style + StringResolver3.GetResourceString(105253) + height + StringResolver3.GetResourceString(105258) + width + StringResolver3.GetResourceString(105270);
        }
        // Only a non-empty style changes attributes: matching ones are removed case-insensitively,
        // a fixed string is appended if the text does not already end with it, and the style is
        // appended once.
        if (style.Length > 0)
        {
            tagText = Regex.Replace(tagText, StringResolver3.GetResourceString(105266), "", RegexOptions.IgnoreCase);
            if (!tagText.EndsWith(StringResolver3.GetResourceString(105447)))
            {
                tagText += StringResolver3.GetResourceString(105447);
            }
            tagText = tagText + StringResolver3.GetResourceString(105445) + style + StringResolver3.GetResourceString(105453);
        }
        return tagText + closing;
    }

    public static string CleanAttributeMatch(Match match)
    {
        // Keeps group 1, deletes every occurrence of a fixed string from group 2 and ends with
        // fixed text; anything else in the match is replaced.
        return match.Groups[1].Value + match.Groups[2].Value.Replace(StringResolver3.GetResourceString(105451), "") + StringResolver3.GetResourceString(105449);
    }

    public static string RebuildTagWithGroups(Match match)
    {
        // Reassembles the match from its three groups in order, with fixed text between them;
        // RebuildAttributeTag does the same with two groups.
        return StringResolver3.GetResourceString(105463)
            + match.Groups[1].Value
            + StringResolver3.GetResourceString(105461)
            + match.Groups[2].Value
            + StringResolver3.GetResourceString(105345)
            + match.Groups[3].Value
            + StringResolver3.GetResourceString(105359);
    }

    public static string RebuildAttributeTag(Match match)
    {
        return StringResolver3.GetResourceString(105354)
            + match.Groups[1].Value
            + StringResolver3.GetResourceString(105352)
            + match.Groups[2].Value
            + StringResolver3.GetResourceString(105380);
    }

    public static string GetEncodingLabel(Encoding encoding)
    {
        string label = StringResolver3.GetResourceString(105379);
        // Code page 1252, and the system default when it is not UTF-8, share one label; ASCII has
        // its own; every other encoding, UTF-8 included, gets the first label.
        if (encoding.CodePage == 1252 || (encoding == Encoding.Default && encoding.CodePage != Encoding.UTF8.CodePage))
        {
            label = StringResolver3.GetResourceString(105388);
        }
        else if (encoding == Encoding.ASCII)
        {
            label = StringResolver3.GetResourceString(105399);
        }
        return label;
    }

    // reads back an encoding option value: a label of GetEncodingLabel, or AUTO (detect, kept as Unicode); null if unknown
    public static Encoding ParseEncodingLabel(string label)
    {
        if (label.Trim().ToUpper() == "AUTO")
        {
            return Encoding.Unicode;
        }
        // Candidates are tried in order and the first label match wins, compared trimmed and
        // case-insensitively; results are limited to these three, Unicode for AUTO, or null for an
        // unknown label.
        foreach (Encoding encoding in new Encoding[] { Encoding.UTF8, Encoding.GetEncoding(1252), Encoding.ASCII })
        {
            if (string.Compare(label.Trim(), GetEncodingLabel(encoding), true) == 0)
            {
                return encoding;
            }
        }
        return null;
    }

    /// <summary>
    /// Members reach the tool by name through ToString, so renaming one changes the argument
    /// passed.
    /// </summary>
    public enum DocTypeMode : int
    {
        Html5 = 0,
        Omit = 1,
        Auto = 2,
        Strict = 3,
        Loose = 4,
        User = 5,
    }
}
