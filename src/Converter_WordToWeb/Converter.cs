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
    private void WritePages(string fileName, string stringFS, ref CleanupOptions pr)
    {
        string strHead = "";
        string strFoot = "";
        string strTTL = null;
        Match m1 = null;

        int iBody = stringFS.IndexOf(StringResolver3.GetResourceString(97629), 0, StringComparison.CurrentCultureIgnoreCase);
        int pos = 0;
        if (iBody > 0)
        {
            pos = stringFS.IndexOf(StringResolver3.GetResourceString(97639), iBody);
            if (pos > iBody)
            {
                pos += 1;
                strHead = stringFS.Substring(0, pos);
            }
        }
        else
        {
            iBody = 0;
        }

        int pos1 = stringFS.IndexOf(StringResolver3.GetResourceString(97637), iBody, StringComparison.CurrentCultureIgnoreCase);
        if (pos1 > 0)
        {
            strFoot = stringFS.Substring(pos1, stringFS.Length - pos1);
        }

        if (currentName == string.Empty)
        {
            currentName = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar +
                          Path.GetFileNameWithoutExtension(fileName) + StringResolver3.GetResourceString(97645) + OutputSuffix;
        }

        object contentState = null;
        if (pos < 0)
        {
            WriteOutput(fileName, stringFS);
            return;
        }

        int headingPos = stringFS.IndexOf(StringResolver3.GetResourceString(97652) + DateCode, pos, StringComparison.CurrentCultureIgnoreCase);
        if (headingPos <= 0)
        {
            WriteOutput(fileName, stringFS);
            return;
        }

        int splitCounter = Dpi;
        int nextHeadingPos = pos;
        string strRest = stringFS.Substring(pos, headingPos - pos).Trim();

        while (headingPos >= 0)
        {
            string strNext = strHead + strRest + strFoot;

            if (Regex.Replace(strRest, StringResolver3.GetResourceString(97650), "", (RegexOptions)EmbeddedTables.GetInt32(14)).Trim().Length > 0)
            {
                string fNameTitle = "";
                strTTL = "";
                m1 = Regex.Match(strRest,
                    StringResolver3.GetResourceString(97652) + DateCode + StringResolver3.GetResourceString(97659) + DateCode + StringResolver3.GetResourceString(97549),
                    (RegexOptions)EmbeddedTables.GetInt32(11));

                if (m1.Success)
                {
                    //Remove unnecessary tags from title
                    strTTL = Regex.Replace(m1.Value, StringResolver3.GetResourceString(97552), "", (RegexOptions)EmbeddedTables.GetInt32(11)).Trim().Replace(StringResolver3.GetResourceString(97560), "");
                    fNameTitle = strTTL;
                    if (InputFilePath.Length > 0)
                        CurrentDocument.Title = strTTL;
                    if (strTTL.Length > 77)
                        fNameTitle = strTTL.Substring(0, 77);
                }

                string newFileName;
                if (fNameTitle.Length > 0 && !ReuseExistingFiles)
                {
                    newFileName = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar +
                                  Path.GetFileNameWithoutExtension(fileName) + StringResolver3.GetResourceString(97571) +
                                  NormalizeOutputName(fNameTitle) + OutputSuffix;

                    if (File.Exists(newFileName))
                    {
                        newFileName = ResolveUniqueFilePath("", newFileName, newFileName, pr);
                    }
                    if (InputFilePath.Length > 0)
                    {
                        CurrentDocument.Title = strTTL;
                        CurrentDocument.Content = Path.GetFileName(newFileName);
                        CurrentDocument.Header = newFileName;
                    }
                }
                else
                {
                    newFileName = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar +
                                  Path.GetFileNameWithoutExtension(fileName) + StringResolver3.GetResourceString(97571) +
                                  splitCounter + OutputSuffix;
                    if (InputFilePath.Length > 0)
                    {
                        CurrentDocument.Content = Path.GetFileName(newFileName);
                        CurrentDocument.Header = newFileName;
                    }
                }

                if (Keywords.Length > 0)
                {
                    if (Keywords == StringResolver3.GetResourceString(97569))
                    {
                        ApplyReplacement(ref strHead, strFoot, strRest, ref strNext, strTTL, StringResolver3.GetResourceString(97569));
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

                if (LogEnabled)
                {
                    pendingName = pendingName + StringResolver3.GetResourceString(97739) + Path.GetFileName(newFileName) +
                                  StringResolver3.GetResourceString(97745) + Path.GetFileNameWithoutExtension(newFileName) +
                                  StringResolver3.GetResourceString(97756) + Environment.NewLine;
                }

                if (DateCode.Length == 2 && DateCode.ToLower()[0] == EmbeddedTables.GetInt32(90) && char.IsDigit(DateCode[1]))
                {
                    currentIndex += 1;
                    if (currentIndex <= pendingIndex)
                    {
                        string savedTag = DateCode;
                        DateCode = StringResolver3.GetResourceString(97762) + currentIndex.ToString();
                        if (strNext.Contains(StringResolver3.GetResourceString(97652) + DateCode))
                        {
                            int splitPos = strRest.IndexOf(StringResolver3.GetResourceString(97652) + DateCode);
                            string strRemainder = strHead + strRest.Substring(splitPos) + strFoot;
                            WritePages(newFileName, strRemainder, ref pr);
                            strNext = strHead + strRest.Substring(0, splitPos) + strFoot;
                        }
                        DateCode = savedTag;
                    }
                    currentIndex -= 1;
                }

                ResolveContent(pr, ref contentState, ref strNext);

                var doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(strNext);
                strNext = doc.DocumentNode.OuterHtml;

                WriteOutput(newFileName, strNext);
                splitCounter++;

                if (HasPlaceholderToken(strNext))
                {
                    ProcessedFiles.Add(newFileName);
                }
                GeneratedFiles.Add(newFileName);
            }

            if (nextHeadingPos < 0) break;
            headingPos = stringFS.IndexOf(StringResolver3.GetResourceString(97652) + DateCode, nextHeadingPos, StringComparison.CurrentCultureIgnoreCase);
            if (headingPos < 0) break;
            nextHeadingPos = stringFS.IndexOf(StringResolver3.GetResourceString(97652) + DateCode, headingPos + 3, StringComparison.CurrentCultureIgnoreCase);
            if (nextHeadingPos > headingPos)
            {
                strRest = stringFS.Substring(headingPos, nextHeadingPos - headingPos);
            }
            else if (pos1 > headingPos)
            {
                strRest = stringFS.Substring(headingPos, pos1 - headingPos);
            }
            else
            {
                strRest = stringFS.Substring(headingPos, stringFS.Length - headingPos);
            }
        }

        if (IsSilent && LogEnabled)
        {
            WriteOutput(currentName, pendingName);
        }

        ProcessSourceFiles();
        FinalizeFiles();
    }

    private void ResolveContent(CleanupOptions options, ref object state, ref string content)
    {
        if (Password.Trim().Length <= 0)
            return;
        if (options.RegisteredApp == RegisteredAppType.PERSONAL)
            return;

        if (state == null || DisableCache)
        {
            state = ReflectionHelper.CreateInstance2(Password);
        }
        content = ReflectionHelper.InvokeMethod(state, content);
    }

    private bool HasPlaceholderToken(string text)
    {
        return text.Contains(StringResolver3.GetResourceString(97760));
    }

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
        string result = Regex.Replace(text, pattern, new MatchEvaluator(EvaluateLink), (RegexOptions)EmbeddedTables.GetInt32(11));
        File.WriteAllText(fileName, result, OutputEncoding.CodePage != Encoding.UTF8.CodePage ? OutputEncoding : new UTF8Encoding(EmitBom));
    }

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

    private void ApplyReplacement(ref string head, string foot, string rest, ref string page, string value, string token)
    {
        if (!Keywords.ToUpper().Contains(token))
            return;

        value = Regex.Replace(Keywords, Regex.Escape(token), value.Replace("$", "$$"), RegexOptions.IgnoreCase);
        // taken as it stands in the head's replacements below
        value = value.Replace("$", "$$");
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
        page = head + rest + foot;
    }

    private string EscapeUrl(string url)
    {
        return Uri.EscapeUriString(NormalizePath(url));
    }

    public string ComputeOutputPath(string fileName, CleanupOptions options, string baseFolder = "")
    {
        options.TrimWhitespace = Regex.IsMatch(Path.GetFileNameWithoutExtension(fileName), StringResolver3.GetResourceString(97808));
        if (options.TrimWhitespace)
        {
            options.ReplaceText = fileName;
            string name = Path.GetFileNameWithoutExtension(fileName);
            fileName = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar +
                       name.Substring(0, name.Length - EmbeddedTables.GetInt32(36)) + Path.GetExtension(fileName);
        }

        string outputName = Path.GetFileNameWithoutExtension(fileName) + OutputSuffix;
        outputName = ApplyFileNameCase(outputName);

        string outputPath;
        if (HeaderText != null)
        {
            outputPath = Path.GetFullPath(HeaderText) + Path.DirectorySeparatorChar;
            if (baseFolder != "")
            {
                string directory = Path.GetDirectoryName(fileName);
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

        if (IsTransformEnabled)
        {
            return ResolveUniqueFilePath(outputName, fileName, outputPath, options);
        }
        return outputPath;
    }

    private string ApplyFileNameCase(string name)
    {
        if (ApplyNameCase)
        {
            name = TextUtilities.NormalizeAndReplace(name, CultureName);
        }

        if (FileNameCasing != FileNameCase.DONT_CHANGE)
        {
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
