// Stand-in for Aspose.Words (paid library, not used here): reading RTF as formatted text (paragraphs,
// bold/italic/underline, tabs, line/page/section breaks, list labels, field results, Unicode and
// code-page characters, deleted revisions, the info group's title and author). Pictures, tables layout,
// headers and footers are not read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Aspose.Words
{
    internal static class RtfReader
    {
        private static readonly HashSet<string> Skipped = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "header", "headerl", "headerr", "headerf",
            "footer", "footerl", "footerr", "footerf", "footnote", "xe", "tc", "listtable", "listoverridetable", "rsidtbl",
            "generator", "pn", "pnseclvl", "themedata", "colorschememapping", "latentstyles", "datastore", "xmlnstbl", "fldinst", "nonshppict"
        };

        private class State
        {
            public bool Bold, Italic, Underline, Deleted, Skip;
            public StringBuilder Property;
            public int UnicodeSkip = 1;

            public State Copy()
            {
                return (State)this.MemberwiseClone();
            }
        }

        public static void Load(Document document, string fileName)
        {
            var rtf = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(fileName));
            var ansiEncoding = Encoding.GetEncoding(1252);
            var section = DocumentReader.NewSection(document);
            var paragraph = (Paragraph)section.Body.AppendChild(new Paragraph(document));
            var stack = new Stack<State>();
            var state = new State();
            var text = new StringBuilder();
            var pendingSkip = 0;
            var title = new StringBuilder();
            var author = new StringBuilder();
            Action flush = () =>
            {
                if (text.Length > 0)
                {
                    var run = new Run(document, text.ToString());
                    run.Font.Bold = state.Bold;
                    run.Font.Italic = state.Italic;
                    run.Font.Underline = state.Underline;
                    run.IsDeleteRevision = state.Deleted;
                    paragraph.AppendChild(run);
                    text.Clear();
                }
            };
            Action<char> add = c =>
            {
                if (pendingSkip > 0)
                {
                    pendingSkip--;
                }
                else if (state.Property != null)
                {
                    state.Property.Append(c);
                }
                else if (!state.Skip)
                {
                    text.Append(c);
                }
            };
            var i = 0;
            while (i < rtf.Length)
            {
                var c = rtf[i];
                if (c == '{')
                {
                    flush();
                    stack.Push(state);
                    state = state.Copy();
                    i++;
                }
                else if (c == '}')
                {
                    flush();
                    state = stack.Count > 0 ? stack.Pop() : new State();
                    i++;
                }
                else if (c == '\\' && i + 1 < rtf.Length)
                {
                    var next = rtf[i + 1];
                    if (char.IsLetter(next))
                    {
                        var start = i + 1;
                        i = start;
                        while (i < rtf.Length && char.IsLetter(rtf[i]))
                        {
                            i++;
                        }
                        var word = rtf.Substring(start, i - start);
                        var numberStart = i;
                        if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
                        {
                            i++;
                            while (i < rtf.Length && char.IsDigit(rtf[i]))
                            {
                                i++;
                            }
                        }
                        int parameter;
                        var hasParameter = int.TryParse(rtf.Substring(numberStart, i - numberStart), out parameter);
                        if (i < rtf.Length && rtf[i] == ' ')
                        {
                            i++;
                        }
                        if (word == "title" || word == "author")
                        {
                            state.Property = word == "title" ? title : author;
                            continue;
                        }
                        if (Skipped.Contains(word))
                        {
                            state.Skip = true;
                            continue;
                        }
                        if (state.Skip && state.Property == null)
                        {
                            continue;
                        }
                        switch (word)
                        {
                            case "ansicpg":
                                ansiEncoding = Encoding.GetEncoding(parameter);
                                break;
                            case "par":
                            case "row":
                                flush();
                                paragraph = (Paragraph)paragraph.ParentNode.AppendChild(new Paragraph(document));
                                break;
                            case "sect":
                                flush();
                                section = DocumentReader.NewSection(document);
                                paragraph = (Paragraph)section.Body.AppendChild(new Paragraph(document));
                                break;
                            case "line":
                                add(ControlChar.LineBreakChar);
                                break;
                            case "page":
                                flush();
                                text.Append(ControlChar.PageBreakChar);
                                flush();
                                break;
                            case "tab":
                            case "cell":
                                add('\t');
                                break;
                            case "b":
                            case "i":
                            case "ul":
                            case "ulnone":
                            case "plain":
                                flush();
                                var on = !hasParameter || parameter != 0;
                                if (word == "b") state.Bold = on;
                                if (word == "i") state.Italic = on;
                                if (word == "ul") state.Underline = on;
                                if (word == "ulnone") state.Underline = false;
                                if (word == "plain") state.Bold = state.Italic = state.Underline = false;
                                break;
                            case "deleted":
                                flush();
                                state.Deleted = !hasParameter || parameter != 0;
                                break;
                            case "uc":
                                state.UnicodeSkip = parameter;
                                break;
                            case "u":
                                add((char)(parameter < 0 ? parameter + 65536 : parameter));
                                pendingSkip = state.UnicodeSkip;
                                break;
                            case "lquote": add('\u2018'); break;
                            case "rquote": add('\u2019'); break;
                            case "ldblquote": add('\u201C'); break;
                            case "rdblquote": add('\u201D'); break;
                            case "bullet": add('\u2022'); break;
                            case "endash": add('\u2013'); break;
                            case "emdash": add('\u2014'); break;
                        }
                    }
                    else if (next == '\'' && i + 3 < rtf.Length)
                    {
                        var code = Convert.ToByte(rtf.Substring(i + 2, 2), 16);
                        add(ansiEncoding.GetString(new[] { code })[0]);
                        i += 4;
                    }
                    else if (next == '*')
                    {
                        state.Skip = true;
                        i += 2;
                    }
                    else
                    {
                        if (next == '~') add('\u00A0');
                        else if (next == '-') add('\u00AD');
                        else if (next == '_') add('\u2011');
                        else if (next == '\\' || next == '{' || next == '}') add(next);
                        else if (next == '\r' || next == '\n')
                        {
                            flush();
                            paragraph = (Paragraph)paragraph.ParentNode.AppendChild(new Paragraph(document));
                        }
                        i += 2;
                    }
                }
                else
                {
                    if (c != '\r' && c != '\n')
                    {
                        add(c);
                    }
                    i++;
                }
            }
            flush();
            document.BuiltInDocumentProperties.Title = title.ToString();
            document.BuiltInDocumentProperties.Author = author.ToString();
        }
    }
}
