/*
 * Builds delimited output rows from the current document's properties and post-processes markup
 * text according to the option flags. FormatLines splits CsvColumns into blocks and makes two
 * passes over them: a quoted header row of column titles, then a value row. Each value comes from
 * the caller's value, from a document property looked up by ParseEntityType, or from unescaped
 * literal text, and each goes through ReplaceWithCache, which can run a pattern object kept in
 * ValueCache and then quotes the result. CleanMarkup applies a fixed sequence of regex edits,
 * entity conversion, line-ending rewriting, charset rewriting, re-encoding and NUglify output.
 * TruncateToRatio, WrapGroup, FormatLinkMatch and ApplyRegexReplacements serve as regex match
 * helpers, and ApplyRegexReplacements also sets ChunkSize.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using NUglify;
using NUglify.Html;

public partial class CleanerOptions : ICloneable
{
    /// <summary>
    /// Формирует заголовок и содержимое по описанию блоков
    /// </summary>
    /// <param name="value">значение для блоков без названия свойства</param>
    /// <returns></returns>
    private string FormatLines(string value)
    {
        // Both rows start empty, so the "Length > 0" separator check adds no separator before the
        // first column.
        string
            sHeader = "",
            sFooter = "";
        // Blocks are split on a pattern built around an escaped resource delimiter. Both passes
        // skip whitespace-only blocks in the same way, so the header row and the value row keep
        // the same column count and order.
        string[] aDivs = Regex.Split(CsvColumns,
                                     StringResolver3.GetResourceString(67001) + Regex.Escape(StringResolver3.GetResourceString(67136)) + StringResolver3.GetResourceString(67150),
                                     (RegexOptions)EmbeddedTables.GetInt32(14));
        for (int ii = 0; ii < aDivs.Length; ii++)
        {
            string divDefinition = aDivs[ii];
            if (divDefinition.Trim().Length == 0) continue;
            if (sHeader.Length > 0) sHeader += CsvSeparator;
            // The first piece of this split on a table-defined character becomes the column title.
            // It is wrapped in CsvQuote as it stands, without escaping.
            string[] divElements = divDefinition.Split((char)EmbeddedTables.GetInt32(284));
            if (divElements.Length == 0)
                throw new CacheException(StringResolver3.GetResourceString(67146) + divDefinition);
            sHeader = sHeader + CsvQuote + divElements[0] + CsvQuote;
        }
        sHeader += Environment.NewLine;

        // The second pass walks the same blocks in the same order and builds the value row.
        for (int ii = 0; ii < aDivs.Length; ii++)
        {
            string divDefinition = aDivs[ii];
            if (divDefinition.Trim().Length == 0) continue;
            if (sFooter.Length > 0) sFooter += CsvSeparator;
            // Blank pieces are removed after this split, so index 1 is the value and index 2 is a
            // percent-escaped pattern. For example, pieces [title, value, pattern] give sValue =
            // value and sDivType = the unescaped pattern, while [title] alone gives an empty value
            // and no pattern.
            string[] divElements = Regex.Split(divDefinition,
                                               StringResolver3.GetResourceString(67001) + Regex.Escape(StringResolver3.GetResourceString(67136)) + StringResolver3.GetResourceString(67175),
                                               (RegexOptions)EmbeddedTables.GetInt32(14));
            divElements = RemoveBlankLines(divElements);
            if (divElements.Length < 1)
                throw new CacheException(StringResolver3.GetResourceString(67146) + divDefinition);
            string sValue = "";
            if (divElements.Length >= 2)
                sValue = divElements[1];
            string sDivType = "";
            if (divElements.Length >= 3)
                sDivType = Uri.UnescapeDataString(divElements[2]);
            // When the trimmed, upper-cased value equals a resource keyword, the method's own
            // argument is used for this column.
            if (sValue.Trim().ToUpper() == StringResolver3.GetResourceString(67171))
            {
                sFooter += ReplaceWithCache(value, sDivType);
            }
            else
            {
                // Otherwise the value is tried as a document property name. A null result means no
                // property matched, so the percent-unescaped literal text is used instead.
                string sCurValue = ParseEntityType(sValue);
                if (sCurValue != null)
                {
                    sFooter += ReplaceWithCache(sCurValue, sDivType);
                }
                else
                {
                    sFooter += ReplaceWithCache(Uri.UnescapeDataString(sValue), sDivType);
                }
            }
        }
        sFooter += Environment.NewLine;

        // The header row is prepended only when CsvHeader is set and the escaped output path does
        // not exist yet. When the file already exists, only the value row is returned.
        if (!File.Exists(TemplateText.EscapeText(CsvFile)) && CsvHeader)
        {
            sFooter = sHeader + sFooter;
        }
        return sFooter;
    }

    /// <summary>
    /// Удаляет пустые строки из массива
    /// </summary>
    /// <param name="lines">строки</param>
    /// <returns></returns>
    private string[] RemoveBlankLines(string[] lines)
    {
        // Copies items whose trimmed length is positive into an exact-size array, in their
        // original order. Kept items retain their own surrounding whitespace, and an empty input
        // gives an empty array.
        int index = 0;
        string[] result = null;
        ArrayList nonEmpty = new ArrayList();
        for (int i = 0; i < lines.Length; i++)
        {
            string item = lines[i];
            if (item.Trim().Length > 0) nonEmpty.Add(item);
        }
        result = new string[nonEmpty.Count];
        foreach (string line in nonEmpty)
        {
            result[index] = line;
            index++;
        }
        return result;
    }

    /// <summary>
    /// Возвращает значение свойства текущего документа по его названию
    /// </summary>
    /// <param name="sValue">название свойства</param>
    /// <returns>значение свойства или null, если такого свойства нет</returns>
    private string ParseEntityType(string sValue)
    {
        // The name is upper-cased and compared with each resource key in turn, and the first match
        // wins. Names that match no key return null, which FormatLines treats as literal text.
        // PageNumber is the one property converted with ToString.
        string key = sValue.ToUpper();
        if (key == StringResolver3.GetResourceString(67179))
            return CurrentDocument.Title;
        if (key == StringResolver3.GetResourceString(67199))
            return CurrentDocument.Subject;
        if (key == StringResolver3.GetResourceString(67095))
            return CurrentDocument.Author;
        if (key == StringResolver3.GetResourceString(67102))
            return CurrentDocument.Keywords;
        if (key == StringResolver3.GetResourceString(67130))
            return CurrentDocument.Revision;
        if (key == StringResolver3.GetResourceString(67292))
            return CurrentDocument.CreatedAt;
        if (key == StringResolver3.GetResourceString(67297))
            return CurrentDocument.ModifiedAt;
        if (key == StringResolver3.GetResourceString(67111))
            return CurrentDocument.Content;
        if (key == StringResolver3.GetResourceString(67314))
            return CurrentDocument.FilePath;
        if (key == StringResolver3.GetResourceString(67277))
            return CurrentDocument.OutputFileName;
        if (key == StringResolver3.GetResourceString(67207))
            return CurrentDocument.OutputFilePath;
        if (key == StringResolver3.GetResourceString(67189))
            return CurrentDocument.PageNumber.ToString();
        if (key == StringResolver3.GetResourceString(67116))
            return CurrentDocument.CategoryName;
        if (key == StringResolver3.GetResourceString(67125))
            return CurrentDocument.Path;
        if (key == StringResolver3.GetResourceString(67079))
            return CurrentDocument.Language;
        if (key == StringResolver3.GetResourceString(67087))
            return CurrentDocument.ManagerName;
        return null;
    }

    /// <summary>
    /// Применяет шаблон (с кешированием) и обрамляет результат
    /// </summary>
    /// <param name="sText">текст</param>
    /// <param name="sPattern">шаблон</param>
    /// <returns></returns>
    private string ReplaceWithCache(string sText, string sPattern)
    {
        // A blank pattern skips the transformation entirely, and the text is only quoted.
        if (sPattern.Trim().Length > 0)
        {
            // A cached pattern object is reused only when caching is enabled. With DisableCache
            // set, a new instance is created on every call and nothing is stored.
            if (ValueCache.Contains(sPattern) && !DisableCache)
            {
                sText = ReflectionHelper.InvokeMethod(ValueCache[sPattern], sText);
            }
            else
            {
                object pattern = ReflectionHelper.CreateCodeInstance(sPattern);
                if (!DisableCache) ValueCache.Add(sPattern, pattern);
                sText = ReflectionHelper.InvokeMethod(pattern, sText);
            }
        }
        // After any transformation, occurrences of the escaped Footnote + CsvQuote sequence,
        // framed by two resource pattern parts, are replaced with Footnote plus a resource string.
        // The result is then wrapped in CsvQuote.
        string result = Regex.Replace(sText,
                                      StringResolver3.GetResourceString(67218) + Regex.Escape(Footnote + CsvQuote) + StringResolver3.GetResourceString(67217),
                                      Footnote + StringResolver3.GetResourceString(67228),
                                      (RegexOptions)EmbeddedTables.GetInt32(11));
        result = CsvQuote + result + CsvQuote;
        return result;
    }

    /// <summary>
    /// Отвечает за минимизацию и сжатие кода
    /// </summary>
    /// <param name="sText">разметка</param>
    /// <param name="original_code">входная кодировка</param>
    /// <param name="code">выходная кодировка</param>
    private string CleanMarkup(string sText, Encoding original_code, Encoding code)
    {
        // Embedded output that is not TXT is reduced to its content by TextCleaner. Before that,
        // and only when both CleanMode and CssMode are 0, the first capture of one resource
        // pattern is appended to the replacement for another pattern.
        if (IsEmbedded && OutputFormat != WordCleaner.OutputType.TXT)
        {
            if (CleanMode == 0 && CssMode == 0)
            {
                Match m = Regex.Match(sText, StringResolver3.GetResourceString(67227),
                                      (RegexOptions)EmbeddedTables.GetInt32(11));
                if (m.Success)
                {
                    string sMatch = m.Groups[1].Value;
                    sText = Regex.Replace(sText, StringResolver3.GetResourceString(67262),
                                          StringResolver3.GetResourceString(67395) + sMatch,
                                          (RegexOptions)EmbeddedTables.GetInt32(11));
                }
            }
            sText = TextCleaner.ExtractContent(sText);
        }

        if (Dithering)
        {
            // These removals run only with Dithering set and only for HTML, format value 0, a
            // table-defined format value, or XHTML.
            if (OutputFormat == WordCleaner.OutputType.HTML || OutputFormat == 0 ||
                (int)OutputFormat == EmbeddedTables.GetInt32(87) || OutputFormat == WordCleaner.OutputType.XHTML)
            {
                sText = Regex.Replace(sText, StringResolver3.GetResourceString(67402), "", (RegexOptions)EmbeddedTables.GetInt32(11));
                sText = Regex.Replace(sText, StringResolver3.GetResourceString(67343), "", (RegexOptions)EmbeddedTables.GetInt32(11));
            }
        }

        // The replacement defaults to one resource string and is overridden for UNIX or MAC
        // endings. This block runs only when ConvertEndlines is set.
        if (ConvertEndlines)
        {
            string repl = StringResolver3.GetResourceString(67371);
            if (LineEnding == WordCleaner.EndlineType.UNIX) repl = StringResolver3.GetResourceString(67382);
            else if (LineEnding == WordCleaner.EndlineType.MAC) repl = StringResolver3.GetResourceString(67380);
            sText = Regex.Replace(sText, StringResolver3.GetResourceString(67378), repl, (RegexOptions)EmbeddedTables.GetInt32(14));
        }

        // An EntityKind that is neither NUMERIC nor NAMED still creates a converter, but leaves
        // the text unchanged.
        if (EntityKind != 0)
        {
            EntityConverter entities = new EntityConverter();
            if (EntityKind == EntityConverter.ENTITY_TYPE.NUMERIC)
            {
                sText = entities.Convert(sText, EntityConverter.ENTITY_TYPE.NUMERIC);
            }
            if (EntityKind == EntityConverter.ENTITY_TYPE.NAMED)
            {
                sText = entities.Convert(sText, EntityConverter.ENTITY_TYPE.NAMED);
            }
        }

        // This rewrite depends only on LineEnding, not on ConvertEndlines. It runs after entity
        // conversion, so it also applies to any text that conversion produced.
        if (LineEnding == WordCleaner.EndlineType.UNIX)
        {
            sText = Regex.Replace(sText, StringResolver3.GetResourceString(67371),
                                  StringResolver3.GetResourceString(67382), (RegexOptions)EmbeddedTables.GetInt32(14));
        }
        else if (LineEnding == WordCleaner.EndlineType.MAC)
        {
            sText = Regex.Replace(sText, StringResolver3.GetResourceString(67371),
                                  StringResolver3.GetResourceString(67380), (RegexOptions)EmbeddedTables.GetInt32(14));
        }

        // The charset declaration is rewritten when the target is not UTF-8 or the source and
        // target code pages differ. The new value comes from OutputEncoding.WebName. Which of two
        // patterns is replaced depends on a case-insensitive test of whether an existing
        // declaration matches.
        if (code.CodePage != Encoding.UTF8.CodePage || original_code.CodePage != code.CodePage)
        {
            if (Regex.IsMatch(sText, StringResolver3.GetResourceString(67524), RegexOptions.IgnoreCase))
            {
                sText = Regex.Replace(sText, StringResolver3.GetResourceString(67543),
                                      StringResolver3.GetResourceString(67562) + OutputEncoding.WebName + StringResolver3.GetResourceString(67561),
                                      (RegexOptions)EmbeddedTables.GetInt32(11));
            }
            else
            {
                sText = Regex.Replace(sText, StringResolver3.GetResourceString(67575),
                                      StringResolver3.GetResourceString(67562) + OutputEncoding.WebName + StringResolver3.GetResourceString(67475),
                                      (RegexOptions)EmbeddedTables.GetInt32(11));
            }
        }

        if (original_code != code)
        {
            // The text is encoded with the source encoding, converted to the target bytes, and
            // decoded with the target encoding. Characters the target cannot represent follow that
            // encoding's fallback behaviour.
            byte[] bytes = original_code.GetBytes(sText);
            byte[] converted = Encoding.Convert(original_code, code, bytes);
            sText = code.GetString(converted);
        }

        // PrettyPrint takes precedence over CleanHtml, so at most one NUglify pass runs. In both
        // branches IsFragmentOnly is forced true for embedded or full-document output and
        // otherwise keeps the default from HtmlSettings.Pretty(). DecodeEntityCharacters is off so
        // entities produced earlier are kept.
        if (PrettyPrint)
        {
            HtmlSettings settings = HtmlSettings.Pretty();
            settings.Indent = Indentation;
            settings.OutputTextNodesOnNewLine = false;
            settings.PrettyPrint = true;
            if (IsEmbedded)
                settings.IsFragmentOnly = true;
            else if (IsFullDocument)
                settings.IsFragmentOnly = true;
            settings.MinifyCss = true;
            settings.MinifyJs = true;
            settings.DecodeEntityCharacters = false;
            // Only the Code of the result is used.
            UglifyResult res = Uglify.Html(sText, settings);
            sText = res.Code;
        }
        else if (CleanHtml)
        {
            HtmlSettings settings2 = HtmlSettings.Pretty();
            settings2.PrettyPrint = false;
            settings2.RemoveAttributeQuotes = true;
            settings2.MinifyJs = true;
            settings2.JsSettings.OutputMode = OutputMode.SingleLine;
            settings2.MinifyCss = true;
            settings2.CssSettings.OutputMode = OutputMode.SingleLine;
            settings2.DecodeEntityCharacters = false;
            if (IsEmbedded)
                settings2.IsFragmentOnly = true;
            else if (IsFullDocument)
                settings2.IsFragmentOnly = true;
            UglifyResult res2 = Uglify.Html(sText, settings2);
            sText = res2.Code;
        }

        return sText;
    }

    /// <summary>
    /// Обрезает текст до заданной доли его длины
    /// </summary>
    /// <param name="sText">текст</param>
    /// <param name="ratio">доля длины</param>
    /// <returns></returns>
    internal string TruncateToRatio(string sText, double ratio)
    {
        // The ratio is raised to a table minimum, and text is returned whole when the ratio
        // reaches a table maximum.
        if (ratio < EmbeddedTables.GetDouble(7))
            ratio = EmbeddedTables.GetDouble(7);
        if (ratio >= EmbeddedTables.GetDouble(5))
            return sText;
        // The cut starts at length × ratio, rounded by Convert.ToInt32. It then moves forward to
        // the first table-defined stop character, and that character is kept. Example with a ratio
        // inside the limits: length 10 and ratio 0.5 start at 5; a stop character at index 7 ends
        // the loop there, i becomes 8, and 8 characters are returned. With no stop character, the
        // loop halts at index 9 and the whole text is returned. Empty text returns "".
        int i = Convert.ToInt32(sText.Length * ratio);
        while (i < sText.Length && sText[i] != EmbeddedTables.GetInt32(143))
        {
            if (i >= sText.Length - 1) break;
            i++;
        }
        if (i < sText.Length) i++;
        return sText.Substring(0, i);
    }

    /// <summary>
    /// Match evaluator that returns capture group 1, truncated by a table-defined ratio, between
    /// two resource strings.
    /// </summary>
    private string WrapGroup(Match m)
    {
        string tmp = m.Groups[1].Value;
        return StringResolver3.GetResourceString(67486)
               + TruncateToRatio(tmp, EmbeddedTables.GetDouble(11))
               + StringResolver3.GetResourceString(67480);
    }

    /// <summary>
    /// Match evaluator that keeps group 1 and runs ApplyRegexReplacements again on group 2. Matches
    /// nested inside group 2 are therefore processed too before the resource suffix is appended.
    /// </summary>
    private string FormatLinkMatch(Match m)
    {
        string tmp = m.Groups[2].Value;
        return m.Groups[1].Value + ApplyRegexReplacements(tmp) + StringResolver3.GetResourceString(67488);
    }

    /// <summary>
    /// The pattern depends on whether the output is TXT. The number of matches selects ChunkSize
    /// from four table-bounded ranges, and a count of zero or one beyond the last bound leaves
    /// ChunkSize as it was. Every match is then rewritten by FormatMatchedPath.
    /// </summary>
    internal string ApplyRegexReplacements(string sText)
    {
        string pattern = StringResolver3.GetResourceString(67496);
        if (OutputFormat == WordCleaner.OutputType.TXT)
            pattern = StringResolver3.GetResourceString(67519);
        MatchCollection matches = Regex.Matches(sText, pattern);
        if (matches.Count > 0 && matches.Count < EmbeddedTables.GetInt32(71))
        {
            ChunkSize = 2;
        }
        else if (matches.Count >= EmbeddedTables.GetInt32(71) && matches.Count < EmbeddedTables.GetInt32(86))
        {
            ChunkSize = 3;
        }
        else if (matches.Count >= EmbeddedTables.GetInt32(86) && matches.Count < EmbeddedTables.GetInt32(95))
        {
            ChunkSize = EmbeddedTables.GetInt32(39);
        }
        else if (matches.Count >= EmbeddedTables.GetInt32(95) && matches.Count < EmbeddedTables.GetInt32(85))
        {
            ChunkSize = EmbeddedTables.GetInt32(5);
        }
        MatchEvaluator evaluator = new MatchEvaluator(FormatMatchedPath);
        return Regex.Replace(sText, pattern, evaluator, (RegexOptions)EmbeddedTables.GetInt32(11));
    }
}
