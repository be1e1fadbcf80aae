// Stand-in for Aspose.Words (paid library, not used here): the RTF writer, also used for .doc/.dot
// (Word opens RTF content under those names; the binary Word format is not written). Sections with page
// setup, headers/footers, paragraphs with formatting and list labels, fields and hyperlinks, bookmarks,
// tables, pictures (PNG/JPEG), document properties and read-only protection.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal class RtfWriter
    {
        private readonly Document document;
        private readonly List<string> fontNames = new List<string>();
        private readonly List<Color> colors = new List<Color>();
        private readonly Dictionary<Paragraph, string> labels;
        private readonly Stack<bool> fieldHasResult = new Stack<bool>();

        private RtfWriter(Document document)
        {
            this.document = document;
            this.labels = ListLabels.Compute(document);
            this.fontNames.Add(document.defaultFontName);
        }

        public static void Save(Document document, string fileName)
        {
            new RtfWriter(document).Write(fileName);
        }

        internal static string Twips(double points)
        {
            return ((int)Math.Round(points * 20)).ToString(CultureInfo.InvariantCulture);
        }

        private static string Escape(string text)
        {
            var result = new StringBuilder();
            foreach (var c in text)
            {
                switch (c)
                {
                    case '\\': result.Append("\\\\"); break;
                    case '{': result.Append("\\{"); break;
                    case '}': result.Append("\\}"); break;
                    case '\t': result.Append("\\tab "); break;
                    case ControlChar.LineBreakChar: result.Append("\\line "); break;
                    case ControlChar.PageBreakChar: result.Append("\\page "); break;
                    case '\u00A0': result.Append("\\~"); break;
                    default:
                        if (c < ' ')
                        {
                            break;
                        }
                        if (c > 127)
                        {
                            result.Append("\\u" + (short)c + "?");
                        }
                        else
                        {
                            result.Append(c);
                        }
                        break;
                }
            }
            return result.ToString();
        }

        private int FontIndex(string name)
        {
            var index = this.fontNames.IndexOf(name ?? this.document.defaultFontName);
            if (index < 0)
            {
                this.fontNames.Add(name);
                index = this.fontNames.Count - 1;
            }
            return index;
        }

        private int ColorIndex(Color color)
        {
            var index = this.colors.FindIndex(c => c.R == color.R && c.G == color.G && c.B == color.B);
            if (index < 0)
            {
                this.colors.Add(color);
                index = this.colors.Count - 1;
            }
            return index + 1;
        }

        private void Write(string fileName)
        {
            var body = new StringBuilder();
            var first = true;
            foreach (Section section in this.document.GetChildNodes(NodeType.Section, false))
            {
                var setup = section.PageSetup;
                body.Append(first ? "\\sectd" : "\\sect\\sectd");
                body.Append(setup.SectionStart == SectionStart.Continuous ? "\\sbknone" : "\\sbkpage");
                body.Append("\\pgwsxn" + Twips(setup.PageWidth) + "\\pghsxn" + Twips(setup.PageHeight) + (setup.Orientation == Orientation.Landscape ? "\\lndscpsxn" : ""));
                body.Append("\\marglsxn" + Twips(setup.LeftMargin) + "\\margrsxn" + Twips(setup.RightMargin) + "\\margtsxn" + Twips(setup.TopMargin) + "\\margbsxn" + Twips(setup.BottomMargin));
                body.Append("\\headery" + Twips(setup.HeaderDistance) + "\\footery" + Twips(setup.FooterDistance) + (setup.DifferentFirstPageHeaderFooter ? "\\titlepg" : "") + "\r\n");
                foreach (HeaderFooter story in section.HeadersFooters)
                {
                    var destination = story.HeaderFooterType == HeaderFooterType.HeaderPrimary ? "header" : story.HeaderFooterType == HeaderFooterType.FooterPrimary ? "footer"
                        : story.HeaderFooterType == HeaderFooterType.HeaderFirst ? "headerf" : story.HeaderFooterType == HeaderFooterType.FooterFirst ? "footerf"
                        : story.HeaderFooterType == HeaderFooterType.HeaderEven ? "headerl" : "footerl";
                    body.Append("{\\" + destination + " ");
                    this.Blocks(story, body, false);
                    body.Append("}\r\n");
                }
                if (section.Body != null)
                {
                    this.Blocks(section.Body, body, false);
                }
                first = false;
            }
            var rtf = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0\\uc1\r\n{\\fonttbl");
            for (var i = 0; i < this.fontNames.Count; i++)
            {
                rtf.Append("{\\f" + i + "\\fnil " + Escape(this.fontNames[i]) + ";}");
            }
            rtf.Append("}\r\n{\\colortbl;");
            foreach (var color in this.colors)
            {
                rtf.Append("\\red" + color.R + "\\green" + color.G + "\\blue" + color.B + ";");
            }
            rtf.Append("}\r\n");
            var properties = this.document.BuiltInDocumentProperties;
            rtf.Append("{\\info{\\title " + Escape(properties.Title ?? "") + "}{\\subject " + Escape(properties.Subject ?? "") + "}{\\author " + Escape(properties.Author ?? "")
                + "}{\\keywords " + Escape(properties.Keywords ?? "") + "}{\\doccomm " + Escape(properties.Comments ?? "") + "}{\\manager " + Escape(properties.Manager ?? "")
                + "}{\\company " + Escape(properties.Company ?? "") + "}{\\category " + Escape(properties.Category ?? "") + "}}\r\n");
            if (this.document.ProtectionType == ProtectionType.ReadOnly)
            {
                rtf.Append("\\enforceprot1\\protlevel3\r\n");
            }
            rtf.Append("\\fs" + (int)Math.Round(this.document.defaultFontSize * 2) + "\r\n");
            rtf.Append(body).Append("}");
            File.WriteAllText(fileName, rtf.ToString(), Encoding.ASCII);
        }

        private void Blocks(CompositeNode story, StringBuilder rtf, bool inTable)
        {
            for (var node = story.FirstChild; node != null; node = node.NextSibling)
            {
                if (node is Paragraph)
                {
                    this.Paragraph((Paragraph)node, rtf, inTable, inTable && node.NextSibling == null);
                }
                else if (node is Table)
                {
                    this.Table((Table)node, rtf);
                }
            }
        }

        private void Paragraph(Paragraph paragraph, StringBuilder rtf, bool inTable, bool lastInCell)
        {
            var format = paragraph.ParagraphFormat;
            rtf.Append("\\pard\\plain" + (inTable ? "\\intbl" : ""));
            rtf.Append(format.Alignment == ParagraphAlignment.Center ? "\\qc" : format.Alignment == ParagraphAlignment.Right ? "\\qr" : format.Alignment == ParagraphAlignment.Justify ? "\\qj" : "\\ql");
            rtf.Append("\\li" + Twips(format.LeftIndent) + "\\fi" + Twips(format.FirstLineIndent) + "\\sb" + Twips(format.SpaceBefore) + "\\sa" + Twips(format.SpaceAfter));
            if (format.PageBreakBefore)
            {
                rtf.Append("\\pagebb");
            }
            if (format.IsHeading)
            {
                rtf.Append("\\outlinelevel" + format.OutlineLevel);
            }
            rtf.Append("\\fs" + (int)Math.Round(this.document.defaultFontSize * 2) + " ");
            string label;
            if (this.labels.TryGetValue(paragraph, out label) && label.Length > 0)
            {
                rtf.Append("{\\listtext " + Escape(label) + "\\tab }");
            }
            this.Inline(paragraph, rtf);
            rtf.Append(lastInCell ? "\\cell\r\n" : "\\par\r\n");
        }

        private void Inline(CompositeNode paragraph, StringBuilder rtf)
        {
            for (var node = paragraph.FirstChild; node != null; node = node.NextSibling)
            {
                if (node is FieldStart)
                {
                    this.fieldHasResult.Push(false);
                    rtf.Append("{\\field{\\*\\fldinst ");
                }
                else if (node is FieldSeparator && this.fieldHasResult.Count > 0)
                {
                    this.fieldHasResult.Pop();
                    this.fieldHasResult.Push(true);
                    rtf.Append("}{\\fldrslt ");
                }
                else if (node is FieldEnd && this.fieldHasResult.Count > 0)
                {
                    rtf.Append(this.fieldHasResult.Pop() ? "}}" : "}{\\fldrslt }}");
                }
                else if (node is Run)
                {
                    this.Run((Run)node, rtf);
                }
                else if (node is BookmarkStart)
                {
                    rtf.Append("{\\*\\bkmkstart " + Escape(((BookmarkStart)node).Name) + "}");
                }
                else if (node is BookmarkEnd)
                {
                    rtf.Append("{\\*\\bkmkend " + Escape(((BookmarkEnd)node).Name) + "}");
                }
                else if (node is Shape)
                {
                    this.Shape((Shape)node, rtf);
                }
                else if (node is GroupShape)
                {
                    foreach (Shape shape in ((GroupShape)node).GetChildNodes(NodeType.Shape, true))
                    {
                        this.Shape(shape, rtf);
                    }
                }
            }
        }

        private void Run(Run run, StringBuilder rtf)
        {
            var font = run.Font;
            if (font.Hidden && !(this.fieldHasResult.Count > 0 && !this.fieldHasResult.Peek()))
            {
                rtf.Append("{\\v " + Escape(run.Text ?? "") + "}");
                return;
            }
            rtf.Append("{");
            var start = rtf.Length;
            if (run.IsDeleteRevision) rtf.Append("\\deleted");
            if (font.Bold) rtf.Append("\\b");
            if (font.Italic) rtf.Append("\\i");
            if (font.Underline) rtf.Append("\\ul");
            if (font.StrikeThrough) rtf.Append("\\strike");
            if (font.Superscript) rtf.Append("\\super");
            if (font.Subscript) rtf.Append("\\sub");
            if (!string.IsNullOrEmpty(font.Name)) rtf.Append("\\f" + this.FontIndex(font.Name));
            if (font.Size > 0) rtf.Append("\\fs" + (int)Math.Round(font.Size * 2));
            if (!font.Color.IsEmpty) rtf.Append("\\cf" + this.ColorIndex(font.Color));
            if (!font.HighlightColor.IsEmpty) rtf.Append("\\chcbpat" + this.ColorIndex(font.HighlightColor));
            rtf.Append(rtf.Length > start ? " " : "").Append(Escape(run.Text ?? "")).Append("}");
        }

        private void Shape(Shape shape, StringBuilder rtf)
        {
            if (shape.ImageData.HasImage)
            {
                var bytes = shape.ImageData.ImageBytes;
                var extension = shape.ImageData.Extension;
                int width, height;
                try
                {
                    using (var image = shape.ImageData.ToImage())
                    {
                        width = image.Width;
                        height = image.Height;
                        if (extension != ".png" && extension != ".jpeg")
                        {
                            using (var stream = new MemoryStream())
                            {
                                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                                bytes = stream.ToArray();
                                extension = ".png";
                            }
                        }
                    }
                }
                catch (ArgumentException)
                {
                    return;
                }
                rtf.Append("{\\pict" + (extension == ".jpeg" ? "\\jpegblip" : "\\pngblip") + "\\picw" + width + "\\pich" + height
                    + "\\picwgoal" + Twips(shape.Width) + "\\pichgoal" + Twips(shape.Height) + "\r\n");
                for (var i = 0; i < bytes.Length; i++)
                {
                    rtf.Append(bytes[i].ToString("x2"));
                    if (i % 64 == 63)
                    {
                        rtf.Append("\r\n");
                    }
                }
                rtf.Append("}");
            }
            else if (shape.TextEffect != null)
            {
                rtf.Append("{\\cf" + this.ColorIndex(shape.FillColor.IsEmpty ? Color.Silver : shape.FillColor) + "\\fs" + (int)Math.Round(Math.Max(24, shape.TextEffectSize * 2)) + " " + Escape(shape.TextEffect) + "}");
            }
            else if (shape.HasChildNodes)
            {
                foreach (Paragraph paragraph in shape.GetChildNodes(NodeType.Paragraph, true))
                {
                    rtf.Append("\\line ");
                    this.Inline(paragraph, rtf);
                }
            }
        }

        private void Table(Table table, StringBuilder rtf)
        {
            var width = 9000.0;
            foreach (Row row in table.GetChildNodes(NodeType.Row, false))
            {
                var cells = row.GetChildNodes(NodeType.Cell, false);
                var columns = row.ColumnCount;
                rtf.Append("\\trowd\\trgaph108");
                var right = 0.0;
                foreach (Cell cell in cells)
                {
                    if (cell.VerticalMerge == CellMerge.First) rtf.Append("\\clvmgf");
                    if (cell.VerticalMerge == CellMerge.Previous) rtf.Append("\\clvmrg");
                    if (table.Bordered)
                    {
                        rtf.Append("\\clbrdrt\\brdrs\\brdrw10\\clbrdrl\\brdrs\\brdrw10\\clbrdrb\\brdrs\\brdrw10\\clbrdrr\\brdrs\\brdrw10");
                    }
                    if (!cell.Shading.IsEmpty)
                    {
                        rtf.Append("\\clcbpat" + this.ColorIndex(cell.Shading));
                    }
                    right += cell.Width > 0 ? cell.Width * 20 : width / Math.Max(1, columns) * Math.Max(1, cell.ColumnSpan);
                    rtf.Append("\\cellx" + (int)Math.Round(right));
                }
                rtf.Append("\r\n");
                foreach (Cell cell in cells)
                {
                    this.Blocks(cell, rtf, true);
                    if (!(cell.LastChild is Paragraph))
                    {
                        rtf.Append("\\pard\\intbl\\cell\r\n");
                    }
                }
                rtf.Append("\\row\r\n");
            }
            rtf.Append("\\pard\r\n");
        }
    }
}
