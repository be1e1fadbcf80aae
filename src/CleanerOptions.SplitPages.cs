/*
 * Splits one HTML page into several output files at each occurrence of a heading marker built from
 * SplitMarker, and writes every piece with the same head and foot as the source. WritePages cuts
 * the page into sections, names each file from the section's title or a counter, and can recurse
 * on a deeper marker level. ResolveContent is an optional content transform, and each file goes
 * through HtmlAgilityPack before it is written. Once the sections are written, ProcessSourceFiles
 * and FinalizeFiles index every generated file into fileMap and rewrite links through
 * EvaluateLink. ComputeOutputPath and ApplyFileNameCase derive the output path for a source file.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using WordCleaner;

public partial class CleanerOptions : ICloneable
{
    /// <summary>
    /// Parse source string with HTML code and split it into separate HTML files.
    /// </summary>
    private void WritePages(string fileName, string pageHtml, ref CleanupOptions runState)
    {
        // strHead and strFoot stay empty when their markers are missing, so the pieces then carry
        // only their own section text.
        string strHead = "";
        string strFoot = "";
        string pageTitle = null;
        Match titleMatch = null;

        int bodyStart = pageHtml.IndexOf(StringResolver3.GetResourceString(97629), 0, StringComparison.CurrentCultureIgnoreCase);
        int pos = 0;
        // A match at index 0 counts as no match: bodyStart becomes 0, pos stays 0 and the whole
        // page is searched for sections.
        if (bodyStart > 0)
        {
            pos = pageHtml.IndexOf(StringResolver3.GetResourceString(97639), bodyStart);
            if (pos > bodyStart)
            {
                // Adding one keeps the matched closing character inside strHead, so each section
                // starts just after it.
                pos += 1;
                strHead = pageHtml.Substring(0, pos);
            }
        }
        else
        {
            bodyStart = 0;
        }

        // The footer search starts at bodyStart, so a footer marker inside the head is not taken;
        // the footer runs to the end of the page.
        int footerStart = pageHtml.IndexOf(StringResolver3.GetResourceString(97637), bodyStart, StringComparison.CurrentCultureIgnoreCase);
        if (footerStart > 0)
        {
            strFoot = pageHtml.Substring(footerStart, pageHtml.Length - footerStart);
        }

        // currentName is set only once while it is empty, so nested calls reuse the index name
        // derived from the first source file.
        if (currentName == string.Empty)
        {
            currentName = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar +
                          Path.GetFileNameWithoutExtension(fileName) + StringResolver3.GetResourceString(97645) + OutputSuffix;
        }

        object contentState = null;
        // pos is -1 only when the body marker was found but its closing character was not; the
        // page is then written unchanged.
        if (pos < 0)
        {
            WriteOutput(fileName, pageHtml);
            return;
        }

        int headingPos = pageHtml.IndexOf(StringResolver3.GetResourceString(97652) + SplitMarker, pos, StringComparison.CurrentCultureIgnoreCase);
        if (headingPos <= 0)
        {
            WriteOutput(fileName, pageHtml);
            return;
        }

        // The first pass handles the text between the body start and the first heading. Later
        // passes take one heading-to-heading section each, reusing nextHeadingPos as the search
        // start.
        int splitCounter = SplitStartNumber;
        int nextHeadingPos = pos;
        string strRest = pageHtml.Substring(pos, headingPos - pos).Trim();

        while (headingPos >= 0)
        {
            string strNext = strHead + strRest + strFoot;

            // Sections that are empty once the pattern is removed, such as a blank preamble, are
            // skipped and do not advance splitCounter.
            if (Regex.Replace(strRest, StringResolver3.GetResourceString(97650), "", (RegexOptions)EmbeddedTables.GetInt32(14)).Trim().Length > 0)
            {
                string fileTitle = "";
                pageTitle = "";
                titleMatch = Regex.Match(strRest,
                    StringResolver3.GetResourceString(97652) + SplitMarker + StringResolver3.GetResourceString(97659) + SplitMarker + StringResolver3.GetResourceString(97549),
                    (RegexOptions)EmbeddedTables.GetInt32(11));

                if (titleMatch.Success)
                {
                    //Remove unnecessary tags from title
                    pageTitle = Regex.Replace(titleMatch.Value, StringResolver3.GetResourceString(97552), "", (RegexOptions)EmbeddedTables.GetInt32(11)).Trim().Replace(StringResolver3.GetResourceString(97560), "");
                    fileTitle = pageTitle;
                    if (CsvFile.Length > 0)
                        CurrentDocument.Title = pageTitle;
                    // Only the file name is capped at 77 characters; pageTitle keeps the full text
                    // for the document title and keyword replacement.
                    if (pageTitle.Length > 77)
                        fileTitle = pageTitle.Substring(0, 77);
                }

                string newFileName;
                // A title-based name is used only if a title was found and ReuseExistingFiles is
                // off; a name that already exists goes to ResolveUniqueFilePath.
                if (fileTitle.Length > 0 && !ReuseExistingFiles)
                {
                    newFileName = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar +
                                  Path.GetFileNameWithoutExtension(fileName) + StringResolver3.GetResourceString(97571) +
                                  NormalizeOutputName(fileTitle) + OutputSuffix;

                    if (File.Exists(newFileName))
                    {
                        newFileName = ResolveUniqueFilePath("", newFileName, newFileName, runState);
                    }
                    if (CsvFile.Length > 0)
                    {
                        CurrentDocument.Title = pageTitle;
                        CurrentDocument.Content = Path.GetFileName(newFileName);
                        CurrentDocument.FilePath = newFileName;
                    }
                }
                else
                {
                    // Numbered names take splitCounter, which rises only after a page is written,
                    // so skipped sections leave no gaps; for example, with a start of 1, three
                    // written sections get 1, 2 and 3.
                    newFileName = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar +
                                  Path.GetFileNameWithoutExtension(fileName) + StringResolver3.GetResourceString(97571) +
                                  splitCounter + OutputSuffix;
                    if (CsvFile.Length > 0)
                    {
                        CurrentDocument.Content = Path.GetFileName(newFileName);
                        CurrentDocument.FilePath = newFileName;
                    }
                }

                // The Keywords value picks what fills the token: the page title, the new file's
                // base name, or CurrentDocument.Title. strHead is passed by ref, so a head changed
                // here carries into later sections and into the recursive call.
                if (Keywords.Length > 0)
                {
                    if (Keywords == StringResolver3.GetResourceString(97569))
                    {
                        ApplyReplacement(ref strHead, strFoot, strRest, ref strNext, pageTitle, StringResolver3.GetResourceString(97569));
                    }
                    else if (Keywords == StringResolver3.GetResourceString(97596))
                    {
                        ApplyReplacement(ref strHead, strFoot, strRest, ref strNext, Path.GetFileNameWithoutExtension(newFileName), StringResolver3.GetResourceString(97596));
                    }
                    else
                    {
                        ApplyReplacement(ref strHead, strFoot, strRest, ref strNext, CurrentDocument.Title, StringResolver3.GetResourceString(97731));
                    }
                }

                // Each written page appends one line to pendingName, which becomes the index file
                // body written at the end.
                if (SplitIndex)
                {
                    pendingName = pendingName + StringResolver3.GetResourceString(97739) + Path.GetFileName(newFileName) +
                                  StringResolver3.GetResourceString(97745) + Path.GetFileNameWithoutExtension(newFileName) +
                                  StringResolver3.GetResourceString(97756) + Environment.NewLine;
                }

                // Nested splitting applies only to a two-character marker whose first letter
                // matches the table value and whose second is a digit. currentIndex goes up here
                // and back down after the block, so each recursion level sees its own depth,
                // limited by pendingIndex.
                if (SplitMarker.Length == 2 && SplitMarker.ToLower()[0] == EmbeddedTables.GetInt32(90) && char.IsDigit(SplitMarker[1]))
                {
                    currentIndex += 1;
                    if (currentIndex <= pendingIndex)
                    {
                        string savedTag = SplitMarker;
                        SplitMarker = StringResolver3.GetResourceString(97762) + currentIndex.ToString();
                        // If the section holds a deeper-level heading, the text from that heading
                        // on is split recursively under this page's file name, and this page keeps
                        // only the part before it.
                        if (strNext.Contains(StringResolver3.GetResourceString(97652) + SplitMarker))
                        {
                            int splitPos = strRest.IndexOf(StringResolver3.GetResourceString(97652) + SplitMarker);
                            string strRemainder = strHead + strRest.Substring(splitPos) + strFoot;
                            WritePages(newFileName, strRemainder, ref runState);
                            strNext = strHead + strRest.Substring(0, splitPos) + strFoot;
                        }
                        // SplitMarker is restored before the loop goes on searching for same-level
                        // headings.
                        SplitMarker = savedTag;
                    }
                    currentIndex -= 1;
                }

                // contentState is local to this call, so an instance created by ResolveContent is
                // reused only for the pages of this call.
                ResolveContent(runState, ref contentState, ref strNext);

                // Parsing and re-serializing with HtmlAgilityPack normalizes the markup before it
                // is written.
                var doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(strNext);
                strNext = doc.DocumentNode.OuterHtml;

                WriteOutput(newFileName, strNext);
                splitCounter++;

                // Only pages that still contain the placeholder token are queued for the second
                // link pass in FinalizeFiles.
                if (HasPlaceholderToken(strNext))
                {
                    ProcessedFiles.Add(newFileName);
                }
                GeneratedFiles.Add(newFileName);
            }

            if (nextHeadingPos < 0) break;
            // On the first pass nextHeadingPos still equals pos, so this finds the first heading
            // again and the loop moves on to real sections.
            headingPos = pageHtml.IndexOf(StringResolver3.GetResourceString(97652) + SplitMarker, nextHeadingPos, StringComparison.CurrentCultureIgnoreCase);
            if (headingPos < 0) break;
            // Searching from headingPos + 3 skips the current marker itself so that the next
            // heading is found.
            nextHeadingPos = pageHtml.IndexOf(StringResolver3.GetResourceString(97652) + SplitMarker, headingPos + 3, StringComparison.CurrentCultureIgnoreCase);
            if (nextHeadingPos > headingPos)
            {
                strRest = pageHtml.Substring(headingPos, nextHeadingPos - headingPos);
            }
            else if (footerStart > headingPos)
            {
                strRest = pageHtml.Substring(headingPos, footerStart - headingPos);
            }
            else
            {
                strRest = pageHtml.Substring(headingPos, pageHtml.Length - headingPos);
            }
        }

        // The index file is written only when both SplitOutput and SplitIndex are set.
        if (SplitOutput && SplitIndex)
        {
            WriteOutput(currentName, pendingName);
        }

        ProcessSourceFiles();
        FinalizeFiles();
    }

    /// <summary>
    /// The transform runs only when Password is not blank and the registration is not PERSONAL. The
    /// instance is made from Password once and kept in state, unless DisableCache forces a new one
    /// for each page.
    /// </summary>
    private void ResolveContent(CleanupOptions options, ref object state, ref string content)
    {
        if (Password.Trim().Length <= 0)
            return;
        if (options.RegisteredApp == RegisteredAppType.PERSONAL)
            return;

        if (state == null || DisableCache)
        {
            state = ReflectionHelper.CreateCodeInstance(Password);
        }
        content = ReflectionHelper.InvokeMethod(state, content);
    }

    private bool HasPlaceholderToken(string text)
    {
        return text.Contains(StringResolver3.GetResourceString(97760));
    }

    /// <summary>
    /// The map must be complete before any file is rewritten, because a link may point to a page
    /// written later. So all generated files are indexed first, and only those matching the link
    /// pattern are rewritten afterwards.
    /// </summary>
    private void ProcessSourceFiles()
    {
        if (GeneratedFiles.Count > 0)
        {
            fileMap = new Hashtable();
            ArrayList matchedFiles = new ArrayList();

            foreach (string file in GeneratedFiles)
            {
                if (File.Exists(file))
                {
                    string text = File.ReadAllText(file);
                    IndexMatches(file, text, StringResolver3.GetResourceString(97780));
                    if (Regex.IsMatch(text, StringResolver3.GetResourceString(97676), (RegexOptions)EmbeddedTables.GetInt32(11)))
                    {
                        matchedFiles.Add(file);
                    }
                }
            }

            foreach (string file in matchedFiles)
            {
                ReplaceInFile(file, StringResolver3.GetResourceString(97676));
            }
        }
    }

    /// <summary>
    /// Group 2 of each match is the key and the file name is the value. Only the first file to hold
    /// a key is kept, and later duplicates are ignored.
    /// </summary>
    private void IndexMatches(string fileName, string text, string pattern)
    {
        foreach (Match match in Regex.Matches(text, pattern, (RegexOptions)EmbeddedTables.GetInt32(11)))
        {
            if (!fileMap.ContainsKey(match.Groups[2].Value))
            {
                fileMap.Add(match.Groups[2].Value, Path.GetFileName(fileName));
            }
        }
    }

    private void ReplaceInFile(string fileName, string pattern)
    {
        if (!File.Exists(fileName))
            return;

        string text = File.ReadAllText(fileName);
        // The evaluator's return value is inserted literally, so dollar signs in file names are
        // not treated as substitution syntax.
        string result = Regex.Replace(text, pattern, new MatchEvaluator(EvaluateLink), (RegexOptions)EmbeddedTables.GetInt32(11));
        // UTF-8 output is written through a new UTF8Encoding, so EmitBom decides whether a
        // byte-order mark is written; other code pages use OutputEncoding as given.
        File.WriteAllText(fileName, result, OutputEncoding.CodePage != Encoding.UTF8.CodePage ? OutputEncoding : new UTF8Encoding(EmitBom));
    }

    /// <summary>
    /// This second pass runs only if some page kept the placeholder token. It rebuilds fileMap with
    /// a different pattern and rewrites just those pages.
    /// </summary>
    private void FinalizeFiles()
    {
        if (ProcessedFiles.Count > 0)
        {
            if (GeneratedFiles.Count > 0)
            {
                fileMap = new Hashtable();

                foreach (string file in GeneratedFiles)
                {
                    if (File.Exists(file))
                    {
                        string text = File.ReadAllText(file);
                        IndexMatches(file, text, StringResolver3.GetResourceString(97688));
                    }
                }

                foreach (string file in ProcessedFiles)
                {
                    ReplaceInFile(file, StringResolver3.GetResourceString(97713));
                }
            }
        }
    }

    /// <summary>
    /// Group 1 is the lookup key. A key found in fileMap gives markup naming the target file, and
    /// an unknown key gives markup with the key alone.
    /// </summary>
    private string EvaluateLink(Match match)
    {
        string key = match.Groups[1].Value;
        string target = "";
        if (fileMap.ContainsKey(key))
        {
            target = fileMap[key].ToString();
            return StringResolver3.GetResourceString(97866) + target + StringResolver3.GetResourceString(97877) + key + StringResolver3.GetResourceString(97875);
        }
        return StringResolver3.GetResourceString(97873) + key + StringResolver3.GetResourceString(97875);
    }

    /// <summary>
    /// The token is checked against the upper-cased Keywords, so it must itself be given in upper
    /// case to match.
    /// </summary>
    private void ApplyReplacement(ref string head, string foot, string rest, ref string page, string value, string token)
    {
        if (!Keywords.ToUpper().Contains(token))
            return;

        // Every token in Keywords is replaced case-insensitively by the value, with its dollar
        // signs doubled so they stay literal. For example, a value "Intro $1" gives "Intro $1" in
        // the result.
        value = Regex.Replace(Keywords, Regex.Escape(token), value.Replace("$", "$$"), RegexOptions.IgnoreCase);
        // taken as it stands in the head's replacements below
        value = value.Replace("$", "$$");
        // If the head already has the target element, its content is replaced; otherwise a new
        // element is inserted before the anchor pattern, which is kept after it.
        if (head.ToUpper().Contains(StringResolver3.GetResourceString(97881)))
        {
            head = Regex.Replace(head, StringResolver3.GetResourceString(97889),
                StringResolver3.GetResourceString(97915) + value + StringResolver3.GetResourceString(97795),
                (RegexOptions)EmbeddedTables.GetInt32(11));
        }
        else
        {
            head = Regex.Replace(head, StringResolver3.GetResourceString(97800),
                StringResolver3.GetResourceString(97915) + value + StringResolver3.GetResourceString(97795) + Environment.NewLine + StringResolver3.GetResourceString(97800),
                (RegexOptions)EmbeddedTables.GetInt32(11));
        }
        // page is rebuilt from the updated head and the given section, so any earlier change to
        // page is discarded.
        page = head + rest + foot;
    }

    private string EscapeUrl(string url)
    {
        return Uri.EscapeUriString(NormalizePath(url));
    }

    /// <summary>
    /// Besides returning the path, this sets options.IsTempCopy, and for such copies it also sets
    /// options.ReplaceText to the original path.
    /// </summary>
    public string ComputeOutputPath(string fileName, CleanupOptions options, string baseFolder = "")
    {
        options.IsTempCopy = Regex.IsMatch(Path.GetFileNameWithoutExtension(fileName), StringResolver3.GetResourceString(97808));
        if (options.IsTempCopy)
        {
            options.ReplaceText = fileName;
            string name = Path.GetFileNameWithoutExtension(fileName);
            // A temp-copy name loses a fixed number of trailing characters from its base name, and
            // the extension is kept.
            fileName = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar +
                       name.Substring(0, name.Length - EmbeddedTables.GetInt32(36)) + Path.GetExtension(fileName);
        }

        string outputName = Path.GetFileNameWithoutExtension(fileName) + OutputSuffix;
        outputName = ApplyFileNameCase(outputName);

        string outputPath;
        // A non-null HeaderText is used as the output root folder; otherwise the output is placed
        // next to the source file.
        if (HeaderText != null)
        {
            outputPath = Path.GetFullPath(HeaderText) + Path.DirectorySeparatorChar;
            if (baseFolder != "")
            {
                string directory = Path.GetDirectoryName(fileName);
                // With baseFolder "C:\in" and a source folder "C:\in\a\b", the relative part
                // "\a\b" loses its leading separator, and the output goes to HeaderText\a\b\,
                // which is created if missing.
                if (directory.Contains(baseFolder) && baseFolder != directory)
                {
                    string relative = directory.Substring(baseFolder.Length);
                    if (relative[0] == Path.DirectorySeparatorChar)
                    {
                        relative = relative.Substring(1);
                    }
                    outputPath = outputPath + relative + Path.DirectorySeparatorChar;
                    if (!Directory.Exists(outputPath))
                    {
                        Directory.CreateDirectory(outputPath);
                    }
                }
            }
            outputPath += outputName;
        }
        else
        {
            outputPath = Path.Combine(Path.GetDirectoryName(fileName), outputName);
        }

        // When IsTransformEnabled is set, the computed path goes through ResolveUniqueFilePath
        // instead of being returned as is.
        if (IsTransformEnabled)
        {
            return ResolveUniqueFilePath(outputName, fileName, outputPath, options);
        }
        return outputPath;
    }

    private string ApplyFileNameCase(string name)
    {
        // Name normalization with CultureName runs before the case change, so the casing applies
        // to the normalized name.
        if (ApplyNameCase)
        {
            name = TextUtilities.NormalizeAndReplace(name, CultureName);
        }

        if (FileNameCasing != FileNameCase.DONT_CHANGE)
        {
            // ToLower and ToUpper use the current culture, and any other FileNameCase value leaves
            // the name unchanged.
            if (FileNameCasing == FileNameCase.LOWER_CASE)
            {
                name = name.ToLower();
            }
            else if (FileNameCasing == FileNameCase.UPPER_CASE)
            {
                name = name.ToUpper();
            }
        }
        return name;
    }
}
