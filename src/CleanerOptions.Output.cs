/*
 * Turns cleaned document text into its final output files and their side products. ProcessFile
 * drives the flow: it runs ApplyReplacements, which may rewrite the text and adds a header, then
 * it may rewrite sibling page files and link a stylesheet. It records the document's metadata and
 * copies referenced pictures beside the output. Finally it either sends the text to the clipboard,
 * hands it to WritePages for splitting, or writes it with WriteOutput. Instance state such as
 * OutputFormat, SplitMarker, CurrentDocument and the split bookkeeping fields is read and reset
 * along the way, and static helpers derive a report header and a platform label from the current
 * process name.
 */
using System;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class CleanerOptions : ICloneable
{
    /// <summary>
    /// Used as a match evaluator. It returns the match unchanged unless the captured group splits
    /// into enough words and a random draw hits one value. Otherwise it rebuilds the text,
    /// replacing at most one long word with a marker whose casing follows that word.
    /// </summary>
    private string FormatMatchedPath(Match m)
    {
        char[] separators = new char[EmbeddedTables.GetInt32(1)];
        separators[EmbeddedTables.GetInt32(0)] = (char)EmbeddedTables.GetInt32(47);
        string[] a_words = m.Groups[EmbeddedTables.GetInt32(1)].Value.Split(separators);

        // Random.Next excludes its upper bound, so a larger ChunkSize makes the rewrite rarer.
        int chance = random.Next(EmbeddedTables.GetInt32(1), ChunkSize);

        // Short groups are returned untouched before the random draw is even compared.
        if (a_words.Length <= EmbeddedTables.GetInt32(3))
            return m.Value;
        if (chance != EmbeddedTables.GetInt32(1))
            return m.Value;

        string newAW = "";
        bool bc = false;
        // num is how many qualifying long words to pass over before one is replaced. It counts
        // down in the else branch below.
        int num = random.Next(EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(3));
        int index = EmbeddedTables.GetInt32(0);
        while (index < a_words.Length)
        {
            string word = a_words[index];

            // Once bc is set, every later word is copied as it is, so a single match never gets
            // more than one marker.
            if ((word.Length >= EmbeddedTables.GetInt32(39)) && !bc)
            {
                if (num == 0)
                {
                    string upper = StringResolver3.GetResourceString(96334);

                    // The fully uppercase test runs first, so a word like "ABC" takes that variant
                    // even though its first letter is also uppercase. A capitalised word takes the
                    // second variant, and anything else keeps the default.
                    if (word == word.ToUpper())
                        upper = StringResolver3.GetResourceString(96328);
                    else if (word[EmbeddedTables.GetInt32(0)].ToString() == word[EmbeddedTables.GetInt32(0)].ToString().ToUpper())
                        upper = StringResolver3.GetResourceString(96338);
                    // In this output format the marker is appended as plain text with the
                    // separator; in the others gsz produces the marker.
                    if ((int)OutputFormat == EmbeddedTables.GetInt32(3))
                        newAW = newAW + upper + StringResolver3.GetResourceString(96348);
                    else
                        newAW += SingletonHolder542.gsz(this, upper);
                    bc = true;
                }
                else
                {
                    // A long word that is passed over is kept and brings the replacement one word
                    // closer.
                    newAW = newAW + word + StringResolver3.GetResourceString(96348);
                    num -= EmbeddedTables.GetInt32(1);
                }
            }
            else
            {
                // Every copied word is followed by the separator resource, so the rebuilt text
                // ends with a trailing separator.
                newAW = newAW + word + StringResolver3.GetResourceString(96348);
            }
            index += EmbeddedTables.GetInt32(1);
        }

        // The same format test as above decides whether the rebuilt text is wrapped between the
        // two resource strings.
        if ((int)OutputFormat == EmbeddedTables.GetInt32(3))
            return newAW;
        return StringResolver3.GetResourceString(96346) + newAW + StringResolver3.GetResourceString(96344);
    }

    /// <summary>
    /// Wraps the word between two resource strings and adds the same separator that
    /// FormatMatchedPath appends after each word.
    /// </summary>
    internal string MarkTrialWord(string word)
    {
        return StringResolver3.GetResourceString(67486) + word + StringResolver3.GetResourceString(67480) + StringResolver3.GetResourceString(96348);
    }

    public void ProcessFile(string pstrWords, string FileName, string outputfilepath, ref CleanupOptions ParseResults)
    {
        // Empty input stops here, before anything is written or recorded. A null string is not
        // equal to string.Empty, so it continues.
        if (pstrWords == string.Empty)
            return;

        pstrWords = this.ApplyReplacements(pstrWords, ParseResults);

        // Sibling pages are rewritten only when frg is false, both ConvertAllPages and Antialias
        // are set, and the lowercased input extension equals the resource value.
        if (!SingletonHolder182.frg(ParseResults))
        {
            if (ConvertAllPages)
            {
                if (Antialias)
                {
                    if (Path.GetExtension(FileName).ToLower() == StringResolver3.GetResourceString(96358))
                    {
                        // Collects the files in the output folder whose names start with the
                        // output's base name followed by a resource pattern. Each one is read with
                        // InputEncoding, passed through gsx and rewritten in place.
                        string[] files = Directory.GetFiles(Path.GetDirectoryName(outputfilepath), (Path.GetFileNameWithoutExtension(outputfilepath) + StringResolver3.GetResourceString(96355)));
                        for (int i = EmbeddedTables.GetInt32(0); i < files.Length; i += EmbeddedTables.GetInt32(1))
                        {
                            string p = files[i];
                            string stringData = File.ReadAllText(p, InputEncoding);
                            stringData = SingletonHolder541.gsx(this, stringData);
                            File.WriteAllText(p, stringData);
                        }
                    }
                }
            }
        }

        if ((int)OutputFormat != EmbeddedTables.GetInt32(3))
        {
            // The stylesheet link is inserted only when OptimizeOutput is off and CssFile holds
            // more than whitespace.
            if ((!OptimizeOutput) && (CssFile.Trim().Length > EmbeddedTables.GetInt32(0)))
                pstrWords = Regex.Replace(pstrWords, StringResolver3.GetResourceString(96362), StringResolver3.GetResourceString(96271) + CssFile + StringResolver3.GetResourceString(96266), (RegexOptions)EmbeddedTables.GetInt32(11));
        }

        // Capture creation and modification dates.
        if (IsFullDocument)
        {
            this.CurrentDocument.CreatedAt = System.IO.File.GetCreationTime(FileName).ToString();
            this.CurrentDocument.ModifiedAt = System.IO.File.GetLastWriteTime(FileName).ToString();
            this.CurrentDocument.Content = System.IO.Path.GetFileNameWithoutExtension(FileName);
            this.CurrentDocument.FilePath = FileName;
            this.CurrentDocument.OutputFileName = System.IO.Path.GetFileNameWithoutExtension(outputfilepath);
            this.CurrentDocument.OutputFilePath = outputfilepath;
            // the input's pictures go beside the output under the links the page keeps, as long as a link stays inside
            // the input's folder and the output's folder
            string inputFolder = Path.GetDirectoryName(Path.GetFullPath(FileName)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Both folders end with exactly one separator, so the prefix checks below can't
            // mistake a sibling folder for the folder itself. For example, C:\docs2\a.png does not
            // start with C:\docs\.
            string outputFolder = Path.GetDirectoryName(Path.GetFullPath(outputfilepath)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The capture excludes quotes and colons, so sources with a scheme such as http: or a
            // drive letter are never copied.
            foreach (Match picture in Regex.Matches(pstrWords, "<img[^>]*?\\ssrc=\"([^\":]+)\"", (RegexOptions)EmbeddedTables.GetInt32(11)))
            {
                // Percent escapes are decoded, so a link such as my%20pic.png resolves to the file
                // "my pic.png".
                string link = Uri.UnescapeDataString(picture.Groups[1].Value);
                string picturePath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(FileName), link));
                string copyPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(outputfilepath), link));
                // The copy is skipped when the picture is missing or when input and output share a
                // folder and the paths coincide. It is also skipped when ".." steps would leave
                // either folder. The ordinal comparison is case-sensitive.
                if (File.Exists(picturePath) && picturePath != copyPath
                    && picturePath.StartsWith(inputFolder, StringComparison.Ordinal) && copyPath.StartsWith(outputFolder, StringComparison.Ordinal))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(copyPath));
                    // An existing copy at the destination is overwritten.
                    File.Copy(picturePath, copyPath, true);
                }
            }
        }

        // An index entry is written only for unsplit output with SplitIndex set.
        if (SplitIndex)
            if (!(SplitOutput))
                this.AppendIndexEntry(outputfilepath);

        // Two Mode values send the cleaned text to the clipboard. One of them also records the
        // output path in Patterns.
        if (((int)ParseResults.Mode == EmbeddedTables.GetInt32(1)) || ((int)ParseResults.Mode == EmbeddedTables.GetInt32(2)))
            this.CopyResultToClipboard(pstrWords);
        if ((int)ParseResults.Mode == EmbeddedTables.GetInt32(1))
            ParseResults.Patterns.Add(outputfilepath);

        // Only Off and one of the clipboard modes go on to write files. Every other mode stops
        // here, after any clipboard copy.
        if ((ParseResults.Mode != CleanupOptions.CleanupMode.Off) && ((int)ParseResults.Mode != EmbeddedTables.GetInt32(2)))
            return;

        // Splitting starts from a fresh set of bookkeeping collections and counters for this file.
        // The return skips WriteOutput and the Patterns entry added below.
        if ((SplitMarker != StringResolver3.GetResourceString(96265)) && SplitOutput && ((int)OutputFormat != EmbeddedTables.GetInt32(3)))
        {
            ProcessedFiles = new ArrayList();
            fileMap = new Hashtable();
            GeneratedFiles = new ArrayList();
            currentName = string.Empty;
            pendingName = string.Empty;
            currentIndex = EmbeddedTables.GetInt32(1);

            // A two-character marker whose lowercased first character equals a table code and
            // whose second character is a digit is treated as shorthand. The digit goes to
            // pendingIndex and the marker is replaced with a resource string.
            if ((SplitMarker.Length == EmbeddedTables.GetInt32(2))
                && (SplitMarker.ToLower()[EmbeddedTables.GetInt32(0)] == EmbeddedTables.GetInt32(90))
                && char.IsDigit(SplitMarker[EmbeddedTables.GetInt32(1)]))
            {
                pendingIndex = Convert.ToInt16(SplitMarker[EmbeddedTables.GetInt32(1)].ToString());
                SplitMarker = StringResolver3.GetResourceString(96285);
            }

            this.WritePages(outputfilepath, pstrWords, ref ParseResults);
            return;
        }

        this.WriteOutput(outputfilepath, pstrWords);

        // The output path is recorded only when no CSV file is configured.
        if (CsvFile.Length == 0)
            ParseResults.Patterns.Add(outputfilepath);
    }

    /// <summary>
    /// Builds one line from resource strings and the output file name, used twice. It appends the
    /// line to a log file in the output folder using OutputEncoding; File.AppendAllText creates the
    /// file if it is missing.
    /// </summary>
    private void AppendIndexEntry(string FileName)
    {
        string logPath = string.Concat(Path.GetDirectoryName(FileName), Path.DirectorySeparatorChar.ToString(), StringResolver3.GetResourceString(96280));

        string[] temp = new string[EmbeddedTables.GetInt32(4)];
        temp[EmbeddedTables.GetInt32(0)] = StringResolver3.GetResourceString(96303);
        temp[EmbeddedTables.GetInt32(1)] = Path.GetFileName(FileName);
        temp[EmbeddedTables.GetInt32(2)] = StringResolver3.GetResourceString(96309);
        temp[EmbeddedTables.GetInt32(3)] = Path.GetFileName(FileName);
        temp[EmbeddedTables.GetInt32(39)] = StringResolver3.GetResourceString(96304);
        temp[EmbeddedTables.GetInt32(5)] = System.Environment.NewLine;
        string entry = string.Concat(temp);

        File.AppendAllText(logPath, entry, OutputEncoding);
    }

    /// <summary>
    /// Builds a name from resource pieces, a random number in a table-given range and FileName.
    /// When the process name contains either resource substring, a different middle piece is used.
    /// </summary>
    private string CreateUniqueName(string FileName)
    {
        Random rnd = new Random();

        string[] temp = new string[EmbeddedTables.GetInt32(5)];
        temp[EmbeddedTables.GetInt32(0)] = StringResolver3.GetResourceString(96454);
        temp[EmbeddedTables.GetInt32(1)] = rnd.Next(EmbeddedTables.GetInt32(460), EmbeddedTables.GetInt32(461)).ToString();
        temp[EmbeddedTables.GetInt32(2)] = StringResolver3.GetResourceString(96459);
        temp[EmbeddedTables.GetInt32(3)] = FileName;
        temp[EmbeddedTables.GetInt32(39)] = StringResolver3.GetResourceString(96419);
        string tempstr = string.Concat(temp);

        string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
        if (processName.ToLower().Contains(StringResolver3.GetResourceString(96429)) || processName.ToLower().Contains(StringResolver3.GetResourceString(96438)))
        {
            temp = new string[EmbeddedTables.GetInt32(5)];
            temp[EmbeddedTables.GetInt32(0)] = StringResolver3.GetResourceString(96454);
            temp[EmbeddedTables.GetInt32(1)] = rnd.Next(EmbeddedTables.GetInt32(460), EmbeddedTables.GetInt32(461)).ToString();
            temp[EmbeddedTables.GetInt32(2)] = StringResolver3.GetResourceString(96444);
            temp[EmbeddedTables.GetInt32(3)] = FileName;
            temp[EmbeddedTables.GetInt32(39)] = StringResolver3.GetResourceString(96419);
            tempstr = string.Concat(temp);
        }

        return tempstr;
    }

    /// <summary>
    /// The header always ends with a newline. DeletePrevious adds one resource piece, and AoeB
    /// appends another piece followed by the platform label.
    /// </summary>
    public static string BuildReportHeader(bool DeletePrevious = true, bool AoeB = true)
    {
        String temp = StringResolver3.GetResourceString(96530) + ((DeletePrevious) ? StringResolver3.GetResourceString(96716) : "") + StringResolver3.GetResourceString(96757);

        if (AoeB)
            temp = temp + StringResolver3.GetResourceString(96755) + GetPlatformLabel();
        temp += System.Environment.NewLine;

        return temp;
    }

    /// <summary>
    /// The label depends only on the process name check below.
    /// </summary>
    public static string GetPlatformLabel()
    {
        if (IsSpecialProcess())
            return StringResolver3.GetResourceString(96677);
        else
            return StringResolver3.GetResourceString(96847);
    }

    /// <summary>
    /// Compares the lowercased process name against two fixed substrings. The non-short-circuit |
    /// evaluates both checks, which does not change the result.
    /// </summary>
    public static bool IsSpecialProcess()
    {
        string PName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
        if ((PName.ToLower().Contains(@"wordclea")) | (PName.ToLower().Contains(@"docconvert")))
            return true;
        return false;
    }

    /// <summary>
    /// Builds a header whose closing piece depends on the process name and which is replaced by the
    /// report header in one output format. Content may then be rewritten, and the header is
    /// prepended or inserted by pattern, unless frg holds.
    /// </summary>
    public string ApplyReplacements(string pstrWords, CleanupOptions ParseResults)
    {
        string platform = GetPlatformLabel();
        string label = StringResolver3.GetResourceString(97142);

        string[] temp = new string[EmbeddedTables.GetInt32(5)];
        temp[EmbeddedTables.GetInt32(0)] = StringResolver3.GetResourceString(96893);
        temp[EmbeddedTables.GetInt32(1)] = platform;
        temp[EmbeddedTables.GetInt32(2)] = StringResolver3.GetResourceString(96780);
        temp[EmbeddedTables.GetInt32(3)] = label;
        temp[EmbeddedTables.GetInt32(39)] = StringResolver3.GetResourceString(96786);
        string header = string.Concat(temp);

        if (IsSpecialProcess())
        {
            temp = new string[EmbeddedTables.GetInt32(5)];
            temp[EmbeddedTables.GetInt32(0)] = StringResolver3.GetResourceString(96893);
            temp[EmbeddedTables.GetInt32(1)] = platform;
            temp[EmbeddedTables.GetInt32(2)] = StringResolver3.GetResourceString(96780);
            temp[EmbeddedTables.GetInt32(3)] = label;
            temp[EmbeddedTables.GetInt32(39)] = StringResolver3.GetResourceString(97180);
            header = string.Concat(temp);
        }

        if ((int)OutputFormat == EmbeddedTables.GetInt32(3))
            header = BuildReportHeader(EmbeddedTables.GetInt32(1) != 0, EmbeddedTables.GetInt32(1) != 0);

        // For these RegisteredApp values, text matching the resource pattern goes through
        // FormatLinkMatch match by match, and other text goes through gsx as a whole.
        if (((int)ParseResults.RegisteredApp == 0) || ((int)ParseResults.RegisteredApp == EmbeddedTables.GetInt32(39)))
        {
            if (Regex.IsMatch(pstrWords, StringResolver3.GetResourceString(97507), (RegexOptions)EmbeddedTables.GetInt32(1)))
                pstrWords = Regex.Replace(pstrWords, StringResolver3.GetResourceString(97517), new MatchEvaluator(FormatLinkMatch), (RegexOptions)EmbeddedTables.GetInt32(11));
            else
                pstrWords = SingletonHolder541.gsx(this, pstrWords);
        }

        if (SingletonHolder182.frg(ParseResults))
            return pstrWords;

        // Text without the pattern gets the header at its very start. Otherwise the header is
        // inserted after a resource prefix, using a format-specific pattern when the second test
        // matches.
        if (!Regex.IsMatch(pstrWords, StringResolver3.GetResourceString(97507), (RegexOptions)EmbeddedTables.GetInt32(1)))
            return string.Concat(header, pstrWords);

        if (((int)OutputFormat == EmbeddedTables.GetInt32(87)) && Regex.IsMatch(pstrWords, StringResolver3.GetResourceString(97411), (RegexOptions)EmbeddedTables.GetInt32(1)))
            return Regex.Replace(pstrWords, StringResolver3.GetResourceString(97433), string.Concat(StringResolver3.GetResourceString(97607), header), (RegexOptions)EmbeddedTables.GetInt32(11));

        return Regex.Replace(pstrWords, StringResolver3.GetResourceString(97602), string.Concat(StringResolver3.GetResourceString(97607), header), (RegexOptions)EmbeddedTables.GetInt32(11));
    }

    /// <summary>
    /// Copies the input to its own folder under the base name plus a resource suffix and the
    /// original extension. This happens only when overwriting is allowed and the input and output
    /// paths are equal under the table-selected comparison, and the copy is taken from the file as
    /// it stands when called.
    /// </summary>
    public void BackupFile(string FileName, string outputfilepath)
    {
        if (!AllowOverwrite)
            return;
        if (!FileName.Equals(outputfilepath, (StringComparison)EmbeddedTables.GetInt32(5)))
            return;

        string[] temp = new string[EmbeddedTables.GetInt32(5)];
        temp[EmbeddedTables.GetInt32(0)] = Path.GetDirectoryName(FileName);
        temp[EmbeddedTables.GetInt32(1)] = Path.DirectorySeparatorChar.ToString();
        temp[EmbeddedTables.GetInt32(2)] = Path.GetFileNameWithoutExtension(FileName);
        temp[EmbeddedTables.GetInt32(3)] = StringResolver3.GetResourceString(97621);
        temp[EmbeddedTables.GetInt32(39)] = Path.GetExtension(FileName);
        string backupPath = string.Concat(temp);

        File.Copy(FileName, backupPath, EmbeddedTables.GetInt32(1) != 0);
    }

    /// <summary>
    /// Cleans the markup using both encodings and formats it into lines when a CSV file is set.
    /// Clipboard.SetText needs a single-threaded apartment thread and non-empty text.
    /// </summary>
    private void CopyResultToClipboard(string pstrWords)
    {
        string text = this.CleanMarkup(pstrWords, InputEncoding, OutputEncoding);

        if ((CsvFile != null) && (CsvFile.Length > EmbeddedTables.GetInt32(0)))
            text = this.FormatLines(text);

        Clipboard.SetText(text);
    }
}
