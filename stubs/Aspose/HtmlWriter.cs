// Stand-in for Aspose.Words (paid library, not used here): the HTML writer (HtmlSaveOptions): HTML5, XHTML
// (transitional or not) or plain HTML; CSS on the elements, in a style block or in an external style sheet;
// headings, paragraphs, lists as list tags or as label text, tables, hyperlinks, bookmarks, form fields,
// headers and footers as the mode says; pictures written into the images folder under the names that
// IImageSavingCallback sets.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Saving;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal class HtmlWriter
    {
        private readonly Document document;
        private readonly HtmlSaveOptions options;
        private readonly Dictionary<string, string> classes = new Dictionary<string, string>();
        private readonly List<string> classOrder = new List<string>();
        private readonly Stack<FieldFrame> fields = new Stack<FieldFrame>();
        private readonly StringBuilder html = new StringBuilder();
        private readonly List<int> openLists = new List<int>();
        private Dictionary<Paragraph, string> labels;
        private string htmlPath;
        private string imagesFolder;
        private int imageCount;
        private int openLinks;

        private class FieldFrame
        {
            public FieldStart Start;
            public bool InCode = true;
            public bool IsLink;
            public bool Suppress;
            public bool IsInput;
        }

        public HtmlWriter(Document document, HtmlSaveOptions options)
        {
            this.document = document;
            this.options = options;
        }

        private bool Xhtml
        {
            get { return this.options.HtmlVersion == HtmlVersion.Xhtml; }
        }

        private string NewLine
        {
            get { return this.options.PrettyFormat ? "\r\n" : ""; }
        }

        public void Save(string fileName)
        {
            this.htmlPath = Path.GetFullPath(fileName);
            var folder = Path.GetDirectoryName(this.htmlPath);
            this.imagesFolder = string.IsNullOrEmpty(this.options.ImagesFolder) ? folder : Path.GetFullPath(this.options.ImagesFolder);
            this.labels = ListLabels.Compute(this.document);
            this.WriteBody();
            var bodyHtml = this.html.ToString();
            var baseCss = "font-family:'" + this.document.defaultFontName + "'; font-size:" + Pt(this.document.defaultFontSize);
            var page = new StringBuilder();
            var nl = this.NewLine;
            if (this.options.HtmlVersion == HtmlVersion.Html5)
            {
                page.Append("<!DOCTYPE html>" + nl + "<html>" + nl);
            }
            else if (this.options.ExportXhtmlTransitional)
            {
                page.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">" + nl);
                page.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">" + nl);
            }
            else
            {
                page.Append("<html>" + nl);
            }
            var encoding = this.options.Encoding ?? new UTF8Encoding(false);
            page.Append("<head>" + nl);
            page.Append("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + encoding.WebName + "\"" + this.EmptyTagEnd() + nl);
            page.Append("<title>" + this.Escape(this.document.BuiltInDocumentProperties.Title ?? "") + "</title>" + nl);
            var css = new StringBuilder();
            css.Append("body { " + baseCss + " }" + nl);
            foreach (var style in this.classOrder)
            {
                css.Append("." + this.classes[style] + " { " + style + " }" + nl);
            }
            if (this.options.CssStyleSheetType == CssStyleSheetType.Embedded)
            {
                page.Append("<style type=\"text/css\">" + nl + css + "</style>" + nl);
            }
            else if (this.options.CssStyleSheetType == CssStyleSheetType.External)
            {
                var cssPath = string.IsNullOrEmpty(this.options.CssStyleSheetFileName)
                    ? Path.Combine(folder, Path.GetFileNameWithoutExtension(this.htmlPath) + ".css")
                    : Path.Combine(folder, this.options.CssStyleSheetFileName);
                Directory.CreateDirectory(Path.GetDirectoryName(cssPath));
                File.WriteAllText(cssPath, css.ToString(), encoding);
                page.Append("<link href=\"" + this.Escape(this.Relative(cssPath)) + "\" type=\"text/css\" rel=\"stylesheet\"" + this.EmptyTagEnd() + nl);
            }
            page.Append("</head>" + nl);
            page.Append(this.options.CssStyleSheetType == CssStyleSheetType.Inline ? "<body style=\"" + baseCss + "\">" + nl : "<body>" + nl);
            page.Append(bodyHtml);
            page.Append("</body>" + nl + "</html>");
            File.WriteAllText(this.htmlPath, page.ToString(), encoding);
        }

        private string EmptyTagEnd()
        {
            return this.Xhtml ? " />" : ">";
        }

        private void WriteBody()
        {
            var sections = this.document.GetChildNodes(NodeType.Section, false);
            var mode = this.options.ExportHeadersFootersMode;
            for (var i = 0; i < sections.Count; i++)
            {
                var section = (Section)sections[i];
                this.html.Append("<div>" + this.NewLine);
                if (mode == ExportHeadersFootersMode.PerSection || mode == ExportHeadersFootersMode.FirstPageHeaderFooterPerSection
                    || (mode == ExportHeadersFootersMode.FirstSectionHeaderLastSectionFooter && i == 0))
                {
                    this.WriteHeaderFooter(section, true);
                }
                if (section.Body != null)
                {
                    this.WriteBlocks(section.Body);
                }
                if (mode == ExportHeadersFootersMode.PerSection || mode == ExportHeadersFootersMode.FirstPageHeaderFooterPerSection
                    || (mode == ExportHeadersFootersMode.FirstSectionHeaderLastSectionFooter && i == sections.Count - 1))
                {
                    this.WriteHeaderFooter(section, false);
                }
                this.html.Append("</div>" + this.NewLine);
            }
        }

        private void WriteHeaderFooter(Section section, bool header)
        {
            HeaderFooter story = null;
            if (this.options.ExportHeadersFootersMode == ExportHeadersFootersMode.FirstPageHeaderFooterPerSection && section.PageSetup.DifferentFirstPageHeaderFooter)
            {
                story = section.HeadersFooters[header ? HeaderFooterType.HeaderFirst : HeaderFooterType.FooterFirst];
            }
            story = story ?? section.HeadersFooters[header ? HeaderFooterType.HeaderPrimary : HeaderFooterType.FooterPrimary];
            if (story == null || story.GetText().Trim().Length == 0 && story.GetChildNodes(NodeType.Shape, true).Count == 0)
            {
                return;
            }
            this.html.Append("<div" + this.StyleAttribute(header ? "margin-bottom:12pt" : "margin-top:12pt") + ">" + this.NewLine);
            this.WriteBlocks(story);
            this.html.Append("</div>" + this.NewLine);
        }

        private void WriteBlocks(CompositeNode story)
        {
            for (var node = story.FirstChild; node != null; node = node.NextSibling)
            {
                var paragraph = node as Paragraph;
                if (paragraph != null)
                {
                    this.WriteParagraph(paragraph);
                }
                else
                {
                    this.CloseLists(-1);
                    if (node is Table)
                    {
                        this.WriteTable((Table)node);
                    }
                }
            }
            this.CloseLists(-1);
        }

        private void CloseLists(int level)
        {
            while (this.openLists.Count > 0 && this.openLists.Count - 1 > level)
            {
                var ordered = this.openLists[this.openLists.Count - 1] % 2 == 1;
                this.openLists.RemoveAt(this.openLists.Count - 1);
                this.html.Append("</li>" + (ordered ? "</ol>" : "</ul>") + this.NewLine);
            }
        }

        private void WriteParagraph(Paragraph paragraph)
        {
            var format = paragraph.ParagraphFormat;
            var css = new List<string>();
            string label;
            var isItem = this.labels.TryGetValue(paragraph, out label);
            var asTags = isItem && this.options.ExportListLabels != ExportListLabels.AsInlineText;
            if (format.Alignment != ParagraphAlignment.Left)
            {
                css.Add("text-align:" + format.Alignment.ToString().ToLowerInvariant());
            }
            css.Add("margin-top:" + Pt(format.SpaceBefore));
            css.Add("margin-bottom:" + Pt(format.SpaceAfter));
            if (format.LeftIndent != 0 && !asTags)
            {
                css.Add("margin-left:" + Pt(format.LeftIndent));
            }
            if (format.FirstLineIndent != 0 && !isItem)
            {
                css.Add("text-indent:" + Pt(format.FirstLineIndent));
            }
            if (format.PageBreakBefore)
            {
                css.Add("page-break-before:always");
            }
            var content = this.Inline(paragraph);
            if (content.Length == 0)
            {
                content = "&#xa0;";
            }
            if (asTags)
            {
                var level = Math.Max(0, Math.Min(8, paragraph.ListLevel));
                var ordered = !ListLabels.IsBullet(this.document, paragraph);
                var key = paragraph.ListId * 2 + (ordered ? 1 : 0);
                if (this.openLists.Count > level && this.openLists[level] != key)
                {
                    this.CloseLists(level - 1);
                }
                if (this.openLists.Count - 1 > level)
                {
                    this.CloseLists(level);
                }
                if (this.openLists.Count - 1 == level)
                {
                    this.html.Append("</li>" + this.NewLine);
                }
                while (this.openLists.Count - 1 < level)
                {
                    this.openLists.Add(key);
                    this.html.Append((ordered ? "<ol" : "<ul") + this.StyleAttribute("margin-top:0pt; margin-bottom:0pt") + ">" + this.NewLine);
                }
                this.html.Append("<li" + this.StyleAttribute(string.Join("; ", css.ToArray())) + ">" + content);
                return;
            }
            this.CloseLists(-1);
            if (isItem && label.Length > 0)
            {
                content = "<span>" + this.Escape(label) + "</span><span>&#xa0;&#xa0;</span>" + content;
            }
            var outline = format.OutlineLevel;
            var tag = outline >= 0 && outline < 6 ? "h" + (outline + 1) : "p";
            this.html.Append("<" + tag + this.StyleAttribute(string.Join("; ", css.ToArray())) + ">" + content + "</" + tag + ">" + this.NewLine);
        }

        private void WriteTable(Table table)
        {
            this.html.Append("<table" + this.StyleAttribute("border-collapse:collapse") + " cellspacing=\"0\" cellpadding=\"0\">" + this.NewLine);
            var rows = table.GetChildNodes(NodeType.Row, false);
            for (var r = 0; r < rows.Count; r++)
            {
                this.html.Append("<tr>" + this.NewLine);
                var column = 0;
                foreach (Cell cell in ((Row)rows[r]).GetChildNodes(NodeType.Cell, false))
                {
                    var span = Math.Max(1, cell.ColumnSpan);
                    if (cell.VerticalMerge == CellMerge.Previous)
                    {
                        column += span;
                        continue;
                    }
                    var rowSpan = cell.VerticalMerge == CellMerge.First ? table.RowSpan(r, column) : 1;
                    var css = "padding-left:5.4pt; padding-right:5.4pt; vertical-align:top";
                    if (table.Bordered)
                    {
                        css = "border:0.75pt solid #000000; " + css;
                    }
                    if (cell.Width > 0)
                    {
                        css += "; width:" + Pt(cell.Width);
                    }
                    if (!cell.Shading.IsEmpty)
                    {
                        css += "; background-color:" + Hex(cell.Shading);
                    }
                    this.html.Append("<td" + (span > 1 ? " colspan=\"" + span + "\"" : "") + (rowSpan > 1 ? " rowspan=\"" + rowSpan + "\"" : "") + this.StyleAttribute(css) + ">" + this.NewLine);
                    this.WriteBlocks(cell);
                    this.html.Append("</td>" + this.NewLine);
                    column += span;
                }
                this.html.Append("</tr>" + this.NewLine);
            }
            this.html.Append("</table>" + this.NewLine);
        }

        // The inline content of a paragraph (runs, fields, pictures, text boxes).
        private string Inline(CompositeNode container)
        {
            var text = new StringBuilder();
            for (var node = container.FirstChild; node != null; node = node.NextSibling)
            {
                var frame = this.fields.Count > 0 ? this.fields.Peek() : null;
                if (node is FieldStart)
                {
                    this.fields.Push(new FieldFrame { Start = (FieldStart)node });
                    continue;
                }
                if (node is FieldSeparator)
                {
                    if (frame != null)
                    {
                        frame.InCode = false;
                        this.OpenField(frame, text);
                    }
                    continue;
                }
                if (node is FieldEnd)
                {
                    if (frame != null)
                    {
                        this.fields.Pop();
                        if (frame.IsLink && this.openLinks > 0)
                        {
                            text.Append("</a>");
                            this.openLinks--;
                        }
                        if (frame.IsInput)
                        {
                            text.Append("\"" + this.EmptyTagEnd());
                        }
                    }
                    continue;
                }
                if (frame != null && (frame.InCode || frame.Suppress))
                {
                    continue;
                }
                var run = node as Run;
                if (run != null)
                {
                    if (frame != null && frame.IsInput)
                    {
                        text.Append(this.Escape(run.Text));
                    }
                    else
                    {
                        text.Append(this.RunHtml(run));
                    }
                }
                else if (node is BookmarkStart)
                {
                    var name = ((BookmarkStart)node).Name;
                    if (name != "_GoBack")
                    {
                        text.Append(this.options.HtmlVersion == HtmlVersion.Html5 ? "<a id=\"" + this.Escape(name) + "\"></a>" : "<a name=\"" + this.Escape(name) + "\"></a>");
                    }
                }
                else if (node is Shape)
                {
                    text.Append(this.ShapeHtml((Shape)node));
                }
                else if (node is GroupShape)
                {
                    foreach (Shape shape in ((GroupShape)node).GetChildNodes(NodeType.Shape, true))
                    {
                        text.Append(this.ShapeHtml(shape));
                    }
                }
            }
            while (this.openLinks > 0 && container is Paragraph && this.fields.Count == 0)
            {
                text.Append("</a>");
                this.openLinks--;
            }
            return text.ToString();
        }

        private void OpenField(FieldFrame frame, StringBuilder text)
        {
            var code = frame.Start.GetFieldCode();
            switch (frame.Start.FieldType)
            {
                case FieldType.FieldHyperlink:
                    var href = HyperlinkTarget(code);
                    if (href != null)
                    {
                        frame.IsLink = true;
                        this.openLinks++;
                        text.Append("<a href=\"" + this.Escape(href) + "\">");
                    }
                    break;
                case FieldType.FieldPageRef:
                    frame.Suppress = !this.options.ExportTocPageNumbers;
                    break;
                case FieldType.FieldFormText:
                    if (!this.options.ExportTextInputFormFieldAsText)
                    {
                        frame.IsInput = true;
                        text.Append("<input type=\"text\" value=\"");
                    }
                    break;
                case FieldType.FieldFormDropDown:
                    if (!this.options.ExportDropDownFormFieldAsText)
                    {
                        frame.IsInput = true;
                        text.Append("<input type=\"text\" readonly=\"readonly\" value=\"");
                    }
                    break;
            }
        }

        // The address of a HYPERLINK field code: its first argument, plus "#bookmark" for \l.
        internal static string HyperlinkTarget(string code)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            var quoted = false;
            foreach (var c in code)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    continue;
                }
                if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (word.Length > 0)
                    {
                        words.Add(word.ToString());
                        word.Clear();
                    }
                    continue;
                }
                word.Append(c);
            }
            if (word.Length > 0)
            {
                words.Add(word.ToString());
            }
            string address = null, anchor = null;
            for (var i = 1; i < words.Count; i++)
            {
                if (words[i] == "\\l" && i + 1 < words.Count)
                {
                    anchor = words[++i];
                }
                else if (words[i].StartsWith("\\"))
                {
                    if ((words[i] == "\\o" || words[i] == "\\t") && i + 1 < words.Count)
                    {
                        i++;
                    }
                }
                else if (address == null)
                {
                    address = words[i];
                }
            }
            if (address == null && anchor == null)
            {
                return null;
            }
            return (address ?? "") + (anchor != null ? "#" + anchor : "");
        }

        private string RunHtml(Run run)
        {
            var font = run.Font;
            if (font.Hidden || string.IsNullOrEmpty(run.Text))
            {
                return string.Empty;
            }
            var css = new List<string>();
            if (font.Bold) css.Add("font-weight:bold");
            if (font.Italic) css.Add("font-style:italic");
            var decoration = (font.Underline ? "underline " : "") + (font.StrikeThrough || run.IsDeleteRevision ? "line-through" : "");
            if (decoration.Length > 0) css.Add("text-decoration:" + decoration.Trim());
            if (!string.IsNullOrEmpty(font.Name)) css.Add("font-family:'" + font.Name + "'");
            if (font.Size > 0)
            {
                css.Add("font-size:" + (this.options.ExportRelativeFontSize
                    ? (font.Size / this.document.defaultFontSize).ToString("0.###", CultureInfo.InvariantCulture) + "em" : Pt(font.Size)));
            }
            if (!font.Color.IsEmpty) css.Add("color:" + Hex(font.Color));
            if (!font.HighlightColor.IsEmpty) css.Add("background-color:" + Hex(font.HighlightColor));
            if (font.Superscript) css.Add("vertical-align:super");
            if (font.Subscript) css.Add("vertical-align:sub");
            var text = new StringBuilder();
            foreach (var c in run.Text)
            {
                switch (c)
                {
                    case ControlChar.LineBreakChar:
                        text.Append("<br" + this.EmptyTagEnd());
                        break;
                    case ControlChar.PageBreakChar:
                        text.Append("<br" + this.StyleAttribute("page-break-before:always; clear:both") + this.EmptyTagEnd());
                        break;
                    case '\t':
                        text.Append("<span style=\"white-space:pre-wrap\">&#x9;</span>");
                        break;
                    default:
                        text.Append(this.Escape(c.ToString()));
                        break;
                }
            }
            return css.Count == 0 ? text.ToString() : "<span" + this.StyleAttribute(string.Join("; ", css.ToArray())) + ">" + text + "</span>";
        }

        private string ShapeHtml(Shape shape)
        {
            if (shape.ImageData.HasImage)
            {
                var source = this.SaveImage(shape);
                var width = (int)Math.Round(shape.Width * 96 / 72);
                var height = (int)Math.Round(shape.Height * 96 / 72);
                return "<img src=\"" + this.Escape(source) + "\"" + (width > 0 ? " width=\"" + width + "\" height=\"" + height + "\"" : "")
                    + " alt=\"" + this.Escape(shape.AlternativeText ?? "") + "\"" + this.EmptyTagEnd();
            }
            if (!string.IsNullOrEmpty(shape.ImageData.SourceFullName))
            {
                return "<img src=\"" + this.Escape(shape.ImageData.SourceFullName) + "\" alt=\"" + this.Escape(shape.AlternativeText ?? "") + "\"" + this.EmptyTagEnd();
            }
            if (shape.TextEffect != null)
            {
                return "<span>" + this.Escape(shape.TextEffect) + "</span>";
            }
            if (shape.HasChildNodes)
            {
                var parts = new List<string>();
                foreach (Paragraph paragraph in shape.GetChildNodes(NodeType.Paragraph, true))
                {
                    parts.Add(this.Inline(paragraph));
                }
                var css = "display:inline-block";
                if (shape.Stroked)
                {
                    css += "; border:" + Pt(shape.Stroke.Weight) + " solid " + Hex(shape.Stroke.Color);
                }
                if (!shape.FillColor.IsEmpty)
                {
                    css += "; background-color:" + Hex(shape.FillColor);
                }
                return "<span" + this.StyleAttribute(css) + ">" + string.Join("<br" + this.EmptyTagEnd(), parts.ToArray()) + "</span>";
            }
            if (shape.IsHorizontalRule)
            {
                return "<hr" + this.EmptyTagEnd();
            }
            return string.Empty;
        }

        // Writes the picture and returns the address the page uses for it.
        private string SaveImage(Shape shape)
        {
            var bytes = shape.ImageData.ImageBytes;
            var extension = shape.ImageData.Extension;
            bytes = ImageUtil.ForWeb(bytes, ref extension, shape, this.options.ImageResolution, this.options.ScaleImageToShapeSize, this.options.ResampleToShapeSize);
            this.imageCount++;
            var args = new ImageSavingArgs(Path.GetFileNameWithoutExtension(this.htmlPath) + "." + this.imageCount.ToString("000") + extension, shape);
            if (this.options.ImageSavingCallback != null)
            {
                this.options.ImageSavingCallback.ImageSaving(args);
            }
            var path = Path.Combine(this.imagesFolder, args.ImageFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
            return this.Relative(path);
        }

        // Address of a file from the page's folder.
        private string Relative(string path)
        {
            return Relative(Path.GetDirectoryName(this.htmlPath), Path.GetFullPath(path));
        }

        // Address of a file from a folder ('/' separated, spaces escaped).
        internal static string Relative(string folder, string full)
        {
            folder += Path.DirectorySeparatorChar;
            var relative = full.StartsWith(folder) ? full.Substring(folder.Length) : full;
            return relative.Replace(Path.DirectorySeparatorChar, '/').Replace(" ", "%20");
        }

        private string StyleAttribute(string css)
        {
            if (string.IsNullOrEmpty(css))
            {
                return string.Empty;
            }
            if (this.options.CssStyleSheetType == CssStyleSheetType.Inline)
            {
                return " style=\"" + css + "\"";
            }
            string name;
            if (!this.classes.TryGetValue(css, out name))
            {
                name = "s" + (this.classes.Count + 1);
                this.classes[css] = name;
                this.classOrder.Add(css);
            }
            return " class=\"" + name + "\"";
        }

        private string Escape(string text)
        {
            var unicode = this.options.Encoding == null || this.options.Encoding is UTF8Encoding || this.options.Encoding is UnicodeEncoding;
            var result = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                switch (c)
                {
                    case '&': result.Append("&amp;"); break;
                    case '<': result.Append("&lt;"); break;
                    case '>': result.Append("&gt;"); break;
                    case '"': result.Append("&quot;"); break;
                    case '\u00A0': result.Append("&#xa0;"); break;
                    default:
                        if (c < ' ' && c != '\t')
                        {
                            break;
                        }
                        if (c > 127 && !unicode)
                        {
                            result.Append("&#x" + ((int)c).ToString("x") + ";");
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

        internal static string Pt(double value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture) + "pt";
        }

        internal static string Hex(Color color)
        {
            return "#" + color.R.ToString("x2") + color.G.ToString("x2") + color.B.ToString("x2");
        }
    }

    // Pictures for web pages: metafiles and TIFF as PNG; optionally redrawn at the shape's size (JPEG stays JPEG); other pictures as they are.
    internal static class ImageUtil
    {
        public static byte[] ForWeb(byte[] bytes, ref string extension, Shape shape, int resolution, bool shrinkToShape, bool resampleToShape)
        {
            var needsPng = extension == ".emf" || extension == ".wmf" || extension == ".tiff";
            if (!needsPng && !shrinkToShape && !resampleToShape)
            {
                return bytes;
            }
            try
            {
                using (var image = Image.FromStream(new MemoryStream(bytes)))
                {
                    var width = image.Width;
                    var height = image.Height;
                    var targetWidth = (int)Math.Round(shape.Width * resolution / 72);
                    var targetHeight = (int)Math.Round(shape.Height * resolution / 72);
                    if (targetWidth > 0 && targetHeight > 0 && (resampleToShape || (shrinkToShape && (targetWidth < width || targetHeight < height))))
                    {
                        width = targetWidth;
                        height = targetHeight;
                    }
                    else if (!needsPng)
                    {
                        return bytes;
                    }
                    using (var bitmap = new Bitmap(width, height))
                    using (var stream = new MemoryStream())
                    {
                        using (var graphics = Graphics.FromImage(bitmap))
                        {
                            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            graphics.DrawImage(image, 0, 0, width, height);
                        }
                        var jpeg = extension == ".jpeg";
                        bitmap.Save(stream, jpeg ? ImageFormat.Jpeg : ImageFormat.Png);
                        extension = jpeg ? ".jpeg" : ".png";
                        return stream.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                return bytes;
            }
        }
    }
}
