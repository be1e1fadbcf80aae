// Stand-in for Aspose.Words (paid library, not used here): the OpenDocument text writer (.odt): page size
// and margins of the first section, its header and footer, headings, paragraphs with formatting and list
// labels, hyperlinks, page breaks, tables, pictures and the document properties. Field codes, comments
// and protection are not written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal class OdtWriter
    {
        private const string Namespaces =
            "xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" " +
            "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" " +
            "xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\" xmlns:fo=\"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0\" " +
            "xmlns:xlink=\"http://www.w3.org/1999/xlink\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:meta=\"urn:oasis:names:tc:opendocument:xmlns:meta:1.0\" " +
            "xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\" office:version=\"1.2\"";

        private readonly Document document;
        private readonly Dictionary<Paragraph, string> labels;
        private readonly Dictionary<string, string> styles = new Dictionary<string, string>();
        private readonly StringBuilder automaticStyles = new StringBuilder();
        private readonly Dictionary<string, byte[]> pictures = new Dictionary<string, byte[]>();
        private readonly FlowText flow = new FlowText();
        private int tableCount;

        private OdtWriter(Document document)
        {
            this.document = document;
            this.labels = ListLabels.Compute(document);
        }

        public static void Save(Document document, string fileName)
        {
            new OdtWriter(document).Write(fileName);
        }

        internal static string Xml(string text)
        {
            var escaped = new StringBuilder();
            foreach (var c in SecurityElement.Escape(text) ?? "")
            {
                if (c >= ' ')
                {
                    escaped.Append(c);
                }
            }
            return escaped.ToString();
        }

        // An automatic style of the family with the properties given, shared by equal properties.
        private string Style(string family, string properties)
        {
            var key = family + "|" + properties;
            string name;
            if (!this.styles.TryGetValue(key, out name))
            {
                name = (family == "paragraph" ? "P" : family == "text" ? "T" : "C") + (this.styles.Count + 1);
                this.styles[key] = name;
                this.automaticStyles.Append("<style:style style:name=\"" + name + "\" style:family=\"" + (family == "cell" ? "table-cell" : family) + "\">" + properties + "</style:style>");
            }
            return name;
        }

        private void Write(string fileName)
        {
            var body = new StringBuilder();
            var first = this.document.FirstSection;
            foreach (Section section in this.document.GetChildNodes(NodeType.Section, false))
            {
                if (section.Body != null)
                {
                    this.Blocks(section.Body, body, section != first && section.PageSetup.SectionStart != SectionStart.Continuous);
                }
            }
            var setup = first.PageSetup;
            var master = new StringBuilder("<style:master-page style:name=\"Standard\" style:page-layout-name=\"pm1\">");
            var header = first.HeadersFooters[HeaderFooterType.HeaderPrimary];
            var footer = first.HeadersFooters[HeaderFooterType.FooterPrimary];
            if (header != null)
            {
                var text = new StringBuilder();
                this.Blocks(header, text, false);
                foreach (Shape shape in header.GetChildNodes(NodeType.Shape, true))
                {
                    if (shape.TextEffect != null)
                    {
                        text.Append("<text:p>" + Xml(shape.TextEffect) + "</text:p>");
                    }
                }
                master.Append("<style:header>" + text + "</style:header>");
            }
            if (footer != null)
            {
                var text = new StringBuilder();
                this.Blocks(footer, text, false);
                master.Append("<style:footer>" + text + "</style:footer>");
            }
            master.Append("</style:master-page>");
            var stylesXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-styles " + Namespaces + "><office:styles><style:default-style style:family=\"paragraph\">"
                + "<style:text-properties fo:font-family=\"'" + Xml(this.document.defaultFontName) + "'\" fo:font-size=\"" + HtmlWriter.Pt(this.document.defaultFontSize) + "\"/></style:default-style></office:styles>"
                + "<office:automatic-styles><style:page-layout style:name=\"pm1\"><style:page-layout-properties fo:page-width=\"" + HtmlWriter.Pt(setup.PageWidth) + "\" fo:page-height=\"" + HtmlWriter.Pt(setup.PageHeight)
                + "\" style:print-orientation=\"" + (setup.Orientation == Orientation.Landscape ? "landscape" : "portrait") + "\" fo:margin-top=\"" + HtmlWriter.Pt(setup.TopMargin) + "\" fo:margin-bottom=\""
                + HtmlWriter.Pt(setup.BottomMargin) + "\" fo:margin-left=\"" + HtmlWriter.Pt(setup.LeftMargin) + "\" fo:margin-right=\"" + HtmlWriter.Pt(setup.RightMargin) + "\"/></style:page-layout></office:automatic-styles>"
                + "<office:master-styles>" + master + "</office:master-styles></office:document-styles>";
            var content = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-content " + Namespaces + "><office:automatic-styles>" + this.automaticStyles
                + "</office:automatic-styles><office:body><office:text>" + body + "</office:text></office:body></office:document-content>";
            var properties = this.document.BuiltInDocumentProperties;
            var meta = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-meta " + Namespaces + "><office:meta><dc:title>" + Xml(properties.Title ?? "") + "</dc:title><dc:subject>"
                + Xml(properties.Subject ?? "") + "</dc:subject><dc:description>" + Xml(properties.Comments ?? "") + "</dc:description><meta:initial-creator>" + Xml(properties.Author ?? "")
                + "</meta:initial-creator><meta:keyword>" + Xml(properties.Keywords ?? "") + "</meta:keyword></office:meta></office:document-meta>";
            var manifest = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\" manifest:version=\"1.2\">"
                + "<manifest:file-entry manifest:full-path=\"/\" manifest:media-type=\"application/vnd.oasis.opendocument.text\"/>"
                + "<manifest:file-entry manifest:full-path=\"content.xml\" manifest:media-type=\"text/xml\"/><manifest:file-entry manifest:full-path=\"styles.xml\" manifest:media-type=\"text/xml\"/>"
                + "<manifest:file-entry manifest:full-path=\"meta.xml\" manifest:media-type=\"text/xml\"/>");
            foreach (var picture in this.pictures.Keys)
            {
                manifest.Append("<manifest:file-entry manifest:full-path=\"" + picture + "\" manifest:media-type=\"image/" + Path.GetExtension(picture).TrimStart('.') + "\"/>");
            }
            manifest.Append("</manifest:manifest>");
            using (var zip = ZipFile(fileName))
            {
                Add(zip, "mimetype", Encoding.ASCII.GetBytes("application/vnd.oasis.opendocument.text"), CompressionLevel.NoCompression);
                Add(zip, "content.xml", Encoding.UTF8.GetBytes(content), CompressionLevel.Optimal);
                Add(zip, "styles.xml", Encoding.UTF8.GetBytes(stylesXml), CompressionLevel.Optimal);
                Add(zip, "meta.xml", Encoding.UTF8.GetBytes(meta), CompressionLevel.Optimal);
                foreach (var picture in this.pictures)
                {
                    Add(zip, picture.Key, picture.Value, CompressionLevel.NoCompression);
                }
                Add(zip, "META-INF/manifest.xml", Encoding.UTF8.GetBytes(manifest.ToString()), CompressionLevel.Optimal);
            }
        }

        internal static ZipArchive ZipFile(string fileName)
        {
            return new ZipArchive(new FileStream(fileName, FileMode.Create), ZipArchiveMode.Create);
        }

        internal static void Add(ZipArchive zip, string name, byte[] data, CompressionLevel level)
        {
            using (var stream = zip.CreateEntry(name, level).Open())
            {
                stream.Write(data, 0, data.Length);
            }
        }

        private void Blocks(CompositeNode story, StringBuilder xml, bool breakBefore)
        {
            for (var node = story.FirstChild; node != null; node = node.NextSibling)
            {
                if (node is Paragraph)
                {
                    this.Paragraph((Paragraph)node, xml, breakBefore);
                    breakBefore = false;
                }
                else if (node is Table)
                {
                    this.Table((Table)node, xml);
                }
            }
        }

        private string ParagraphStyle(Paragraph paragraph, bool breakBefore)
        {
            var format = paragraph.ParagraphFormat;
            var properties = "<style:paragraph-properties fo:margin-top=\"" + HtmlWriter.Pt(format.SpaceBefore) + "\" fo:margin-bottom=\"" + HtmlWriter.Pt(format.SpaceAfter) + "\" fo:margin-left=\""
                + HtmlWriter.Pt(format.LeftIndent) + "\" fo:text-indent=\"" + HtmlWriter.Pt(format.FirstLineIndent) + "\" fo:text-align=\"" + (format.Alignment == ParagraphAlignment.Center ? "center"
                : format.Alignment == ParagraphAlignment.Right ? "end" : format.Alignment == ParagraphAlignment.Justify ? "justify" : "start") + "\""
                + (breakBefore || format.PageBreakBefore ? " fo:break-before=\"page\"" : "") + "/>";
            return this.Style("paragraph", properties);
        }

        private void Paragraph(Paragraph paragraph, StringBuilder xml, bool breakBefore)
        {
            var outline = paragraph.ParagraphFormat.OutlineLevel;
            var tag = outline >= 0 && outline < 9 ? "text:h" : "text:p";
            var open = "<" + tag + " text:style-name=\"";
            var level = tag == "text:h" ? "\" text:outline-level=\"" + (outline + 1) : "";
            xml.Append(open + this.ParagraphStyle(paragraph, breakBefore) + level + "\">");
            string label;
            if (this.labels.TryGetValue(paragraph, out label) && label.Length > 0)
            {
                xml.Append(Xml(label) + "<text:tab/>");
            }
            foreach (var segment in this.flow.Read(paragraph))
            {
                if (segment.Shape != null)
                {
                    xml.Append(this.Shape(segment.Shape));
                    continue;
                }
                var pieces = segment.Text.Split(ControlChar.PageBreakChar);
                for (var i = 0; i < pieces.Length; i++)
                {
                    if (i > 0)
                    {
                        xml.Append("</" + tag + ">" + open + this.ParagraphStyle(paragraph, true) + level + "\">");
                    }
                    if (pieces[i].Length > 0)
                    {
                        xml.Append(this.Span(pieces[i], segment.Font, segment.Link));
                    }
                }
            }
            xml.Append("</" + tag + ">");
        }

        private string Span(string text, Font font, string link)
        {
            var properties = new StringBuilder();
            if (font.Bold) properties.Append(" fo:font-weight=\"bold\"");
            if (font.Italic) properties.Append(" fo:font-style=\"italic\"");
            if (font.Underline) properties.Append(" style:text-underline-style=\"solid\" style:text-underline-width=\"auto\" style:text-underline-color=\"font-color\"");
            if (font.StrikeThrough) properties.Append(" style:text-line-through-style=\"solid\"");
            if (font.Size > 0) properties.Append(" fo:font-size=\"" + HtmlWriter.Pt(font.Size) + "\"");
            if (!string.IsNullOrEmpty(font.Name)) properties.Append(" fo:font-family=\"'" + Xml(font.Name) + "'\"");
            if (!font.Color.IsEmpty) properties.Append(" fo:color=\"" + HtmlWriter.Hex(font.Color) + "\"");
            if (!font.HighlightColor.IsEmpty) properties.Append(" fo:background-color=\"" + HtmlWriter.Hex(font.HighlightColor) + "\"");
            if (font.Superscript) properties.Append(" style:text-position=\"super 58%\"");
            if (font.Subscript) properties.Append(" style:text-position=\"sub 58%\"");
            var content = new StringBuilder();
            var spaces = 0;
            foreach (var c in text)
            {
                if (c == ' ')
                {
                    spaces++;
                    continue;
                }
                if (spaces > 0)
                {
                    content.Append(" " + (spaces > 1 ? "<text:s text:c=\"" + (spaces - 1) + "\"/>" : ""));
                    spaces = 0;
                }
                if (c == '\t') content.Append("<text:tab/>");
                else if (c == ControlChar.LineBreakChar) content.Append("<text:line-break/>");
                else content.Append(Xml(c.ToString()));
            }
            if (spaces > 0)
            {
                content.Append(" " + (spaces > 1 ? "<text:s text:c=\"" + (spaces - 1) + "\"/>" : ""));
            }
            var result = properties.Length == 0 ? content.ToString()
                : "<text:span text:style-name=\"" + this.Style("text", "<style:text-properties" + properties + "/>") + "\">" + content + "</text:span>";
            return string.IsNullOrEmpty(link) ? result : "<text:a xlink:type=\"simple\" xlink:href=\"" + Xml(link) + "\">" + result + "</text:a>";
        }

        private string Shape(Shape shape)
        {
            if (shape.ImageData.HasImage)
            {
                var name = "Pictures/image" + (this.pictures.Count + 1) + shape.ImageData.Extension;
                this.pictures[name] = shape.ImageData.ImageBytes;
                return "<draw:frame draw:name=\"image" + this.pictures.Count + "\" text:anchor-type=\"as-char\" svg:width=\"" + HtmlWriter.Pt(Math.Max(1, shape.Width)) + "\" svg:height=\""
                    + HtmlWriter.Pt(Math.Max(1, shape.Height)) + "\"><draw:image xlink:href=\"" + name + "\" xlink:type=\"simple\" xlink:show=\"embed\" xlink:actuate=\"onLoad\"/>"
                    + (string.IsNullOrEmpty(shape.AlternativeText) ? "" : "<svg:desc>" + Xml(shape.AlternativeText) + "</svg:desc>") + "</draw:frame>";
            }
            if (shape.HasChildNodes)
            {
                var text = new StringBuilder();
                foreach (Paragraph paragraph in shape.GetChildNodes(NodeType.Paragraph, true))
                {
                    text.Append("<text:line-break/>").Append(Xml(new FlowText().Text(paragraph)));
                }
                return text.ToString();
            }
            return string.Empty;
        }

        private void Table(Table table, StringBuilder xml)
        {
            this.tableCount++;
            var rows = table.GetChildNodes(NodeType.Row, false);
            var columns = table.ColumnCount;
            xml.Append("<table:table table:name=\"Table" + this.tableCount + "\"><table:table-column table:number-columns-repeated=\"" + columns + "\"/>");
            for (var r = 0; r < rows.Count; r++)
            {
                xml.Append("<table:table-row>");
                var column = 0;
                foreach (Cell cell in ((Row)rows[r]).GetChildNodes(NodeType.Cell, false))
                {
                    var span = Math.Max(1, cell.ColumnSpan);
                    if (cell.VerticalMerge == CellMerge.Previous)
                    {
                        for (var i = 0; i < span; i++)
                        {
                            xml.Append("<table:covered-table-cell/>");
                        }
                        column += span;
                        continue;
                    }
                    var rowSpan = cell.VerticalMerge == CellMerge.First ? table.RowSpan(r, column) : 1;
                    var properties = "<style:table-cell-properties fo:padding=\"2pt\"" + (table.Bordered ? " fo:border=\"0.5pt solid #000000\"" : "")
                        + (cell.Shading.IsEmpty ? "" : " fo:background-color=\"" + HtmlWriter.Hex(cell.Shading) + "\"") + "/>";
                    xml.Append("<table:table-cell table:style-name=\"" + this.Style("cell", properties) + "\" office:value-type=\"string\""
                        + (span > 1 ? " table:number-columns-spanned=\"" + span + "\"" : "") + (rowSpan > 1 ? " table:number-rows-spanned=\"" + rowSpan + "\"" : "") + ">");
                    var content = new StringBuilder();
                    this.Blocks(cell, content, false);
                    xml.Append(content.Length > 0 ? content.ToString() : "<text:p/>");
                    xml.Append("</table:table-cell>");
                    for (var i = 1; i < span; i++)
                    {
                        xml.Append("<table:covered-table-cell/>");
                    }
                    column += span;
                }
                xml.Append("</table:table-row>");
            }
            xml.Append("</table:table>");
        }
    }
}
