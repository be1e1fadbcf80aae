// Stand-in for Aspose.Words (paid library, not used here): writing DOCX/DOCM/DOTX/DOTM with
// DocumentFormat.OpenXml: sections and page setup, headers/footers, styles, lists, paragraphs, runs and
// their formatting, fields, bookmarks, tables, pictures (inline), text boxes and WordArt (VML), document
// protection and the built-in properties. Comments are not written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Words
{
    internal class DocxWriter
    {
        private const string Namespaces =
            "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" " +
            "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" " +
            "xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\" " +
            "xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" " +
            "xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\" " +
            "xmlns:v=\"urn:schemas-microsoft-com:vml\" xmlns:o=\"urn:schemas-microsoft-com:office:office\"";

        private readonly Document document;
        private readonly Dictionary<string, int> bookmarkIds = new Dictionary<string, int>();
        private readonly Stack<bool> inFieldCode = new Stack<bool>();
        private OpenXmlPart part;
        private int drawingId;
        private int revisionId;

        private DocxWriter(Document document)
        {
            this.document = document;
        }

        public static void Save(Document document, string fileName, SaveFormat saveFormat)
        {
            var type = saveFormat == SaveFormat.Dotx ? WordprocessingDocumentType.Template
                : saveFormat == SaveFormat.Dotm ? WordprocessingDocumentType.MacroEnabledTemplate
                : saveFormat == SaveFormat.Docm ? WordprocessingDocumentType.MacroEnabledDocument : WordprocessingDocumentType.Document;
            using (var package = WordprocessingDocument.Create(fileName, type))
            {
                new DocxWriter(document).Write(package);
            }
        }

        private static string Xml(string text)
        {
            var escaped = SecurityElement.Escape(text) ?? "";
            var result = new StringBuilder(escaped.Length);
            foreach (var c in escaped)
            {
                if (c >= ' ' || c == '\t' || c == '\n' || c == '\r')
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        private static string StyleId(string name)
        {
            return new string((name ?? "Normal").Where(char.IsLetterOrDigit).ToArray());
        }

        private static void Feed(OpenXmlPart part, string xml)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                part.FeedData(stream);
            }
        }

        private void Write(WordprocessingDocument package)
        {
            var main = package.AddMainDocumentPart();
            this.part = main;
            var body = new StringBuilder();
            var sections = this.document.GetChildNodes(NodeType.Section, false);
            for (var i = 0; i < sections.Count; i++)
            {
                var section = (Section)sections[i];
                var sectionProperties = this.SectionProperties(section, main);
                var blocks = new StringBuilder();
                this.part = main;
                if (section.Body != null)
                {
                    this.Blocks(section.Body, blocks);
                }
                var text = blocks.ToString();
                if (i < sections.Count - 1)
                {
                    // The section ends with a paragraph that carries its properties.
                    text += "<w:p><w:pPr>" + sectionProperties + "</w:pPr></w:p>";
                    body.Append(text);
                }
                else
                {
                    body.Append(text).Append(sectionProperties);
                }
            }
            Feed(main, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><w:document " + Namespaces + "><w:body>" + body + "</w:body></w:document>");
            Feed(main.AddNewPart<StyleDefinitionsPart>(), this.Styles());
            if (this.document.lists.Count > 0)
            {
                Feed(main.AddNewPart<NumberingDefinitionsPart>(), this.Numbering());
            }
            if (this.document.ProtectionType != ProtectionType.NoProtection)
            {
                var edit = this.document.ProtectionType == ProtectionType.ReadOnly ? "readOnly"
                    : this.document.ProtectionType == ProtectionType.AllowOnlyComments ? "comments"
                    : this.document.ProtectionType == ProtectionType.AllowOnlyFormFields ? "forms" : "trackedChanges";
                Feed(main.AddNewPart<DocumentSettingsPart>(), "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><w:settings " + Namespaces
                    + "><w:documentProtection w:edit=\"" + edit + "\" w:enforcement=\"1\"/></w:settings>");
            }
            var properties = this.document.BuiltInDocumentProperties;
            var core = package.PackageProperties;
            core.Title = properties.Title;
            core.Subject = properties.Subject;
            core.Creator = properties.Author;
            core.Keywords = properties.Keywords;
            core.Description = properties.Comments;
            core.Category = properties.Category;
            core.Revision = properties.RevisionNumber.ToString(CultureInfo.InvariantCulture);
            if (properties.CreatedTime > DateTime.MinValue)
            {
                core.Created = properties.CreatedTime;
            }
            core.Modified = DateTime.UtcNow;
            Feed(package.AddExtendedFilePropertiesPart(), "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Properties xmlns=\"http://schemas.openxmlformats.org/officeDocument/2006/extended-properties\"><Company>"
                + Xml(properties.Company) + "</Company><Manager>" + Xml(properties.Manager) + "</Manager><Pages>" + this.document.PageCount + "</Pages></Properties>");
        }

        private string SectionProperties(Section section, MainDocumentPart main)
        {
            var xml = new StringBuilder("<w:sectPr>");
            foreach (HeaderFooter story in section.HeadersFooters)
            {
                var kind = story.HeaderFooterType == HeaderFooterType.HeaderFirst || story.HeaderFooterType == HeaderFooterType.FooterFirst ? "first"
                    : story.HeaderFooterType == HeaderFooterType.HeaderEven || story.HeaderFooterType == HeaderFooterType.FooterEven ? "even" : "default";
                OpenXmlPart storyPart = story.IsHeader ? main.AddNewPart<HeaderPart>() : main.AddNewPart<FooterPart>();
                this.part = storyPart;
                var blocks = new StringBuilder();
                this.Blocks(story, blocks);
                if (!story.HasChildNodes)
                {
                    blocks.Append("<w:p/>");
                }
                var root = story.IsHeader ? "w:hdr" : "w:ftr";
                Feed(storyPart, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><" + root + " " + Namespaces + ">" + blocks + "</" + root + ">");
                xml.Append(story.IsHeader ? "<w:headerReference" : "<w:footerReference").Append(" w:type=\"" + kind + "\" r:id=\"" + main.GetIdOfPart(storyPart) + "\"/>");
            }
            var setup = section.PageSetup;
            var start = setup.SectionStart == SectionStart.Continuous ? "continuous" : setup.SectionStart == SectionStart.EvenPage ? "evenPage"
                : setup.SectionStart == SectionStart.OddPage ? "oddPage" : setup.SectionStart == SectionStart.NewColumn ? "nextColumn" : "nextPage";
            xml.Append("<w:type w:val=\"" + start + "\"/>");
            xml.Append("<w:pgSz w:w=\"" + RtfWriter.Twips(setup.PageWidth) + "\" w:h=\"" + RtfWriter.Twips(setup.PageHeight) + "\"" + (setup.Orientation == Orientation.Landscape ? " w:orient=\"landscape\"" : "") + "/>");
            xml.Append("<w:pgMar w:top=\"" + RtfWriter.Twips(setup.TopMargin) + "\" w:right=\"" + RtfWriter.Twips(setup.RightMargin) + "\" w:bottom=\"" + RtfWriter.Twips(setup.BottomMargin)
                + "\" w:left=\"" + RtfWriter.Twips(setup.LeftMargin) + "\" w:header=\"" + RtfWriter.Twips(setup.HeaderDistance) + "\" w:footer=\"" + RtfWriter.Twips(setup.FooterDistance) + "\" w:gutter=\"0\"/>");
            if (setup.DifferentFirstPageHeaderFooter)
            {
                xml.Append("<w:titlePg/>");
            }
            return xml.Append("</w:sectPr>").ToString();
        }

        private void Blocks(CompositeNode story, StringBuilder xml)
        {
            for (var node = story.FirstChild; node != null; node = node.NextSibling)
            {
                if (node is Paragraph)
                {
                    this.Paragraph((Paragraph)node, xml);
                }
                else if (node is Table)
                {
                    this.Table((Table)node, xml);
                }
            }
        }

        private void Paragraph(Paragraph paragraph, StringBuilder xml)
        {
            var format = paragraph.ParagraphFormat;
            xml.Append("<w:p><w:pPr>");
            if (!string.IsNullOrEmpty(format.StyleName) && format.StyleName != "Normal")
            {
                xml.Append("<w:pStyle w:val=\"" + StyleId(format.StyleName) + "\"/>");
            }
            if (format.PageBreakBefore)
            {
                xml.Append("<w:pageBreakBefore/>");
            }
            if (paragraph.ListId > 0 && this.document.lists.ContainsKey(paragraph.ListId))
            {
                xml.Append("<w:numPr><w:ilvl w:val=\"" + paragraph.ListLevel + "\"/><w:numId w:val=\"" + paragraph.ListId + "\"/></w:numPr>");
            }
            xml.Append("<w:spacing w:before=\"" + RtfWriter.Twips(format.SpaceBefore) + "\" w:after=\"" + RtfWriter.Twips(format.SpaceAfter) + "\"/>");
            if (format.LeftIndent != 0 || format.FirstLineIndent != 0)
            {
                xml.Append("<w:ind w:left=\"" + RtfWriter.Twips(format.LeftIndent) + "\"" + (format.FirstLineIndent >= 0 ? " w:firstLine=\"" + RtfWriter.Twips(format.FirstLineIndent) + "\"" : " w:hanging=\"" + RtfWriter.Twips(-format.FirstLineIndent) + "\"") + "/>");
            }
            if (format.Alignment != ParagraphAlignment.Left)
            {
                xml.Append("<w:jc w:val=\"" + (format.Alignment == ParagraphAlignment.Justify ? "both" : format.Alignment.ToString().ToLowerInvariant()) + "\"/>");
            }
            xml.Append("</w:pPr>");
            this.Inline(paragraph, xml);
            xml.Append("</w:p>");
        }

        private void Inline(CompositeNode paragraph, StringBuilder xml)
        {
            for (var node = paragraph.FirstChild; node != null; node = node.NextSibling)
            {
                if (node is FieldStart)
                {
                    this.inFieldCode.Push(true);
                    xml.Append("<w:r><w:fldChar w:fldCharType=\"begin\"/></w:r>");
                }
                else if (node is FieldSeparator)
                {
                    if (this.inFieldCode.Count > 0)
                    {
                        this.inFieldCode.Pop();
                        this.inFieldCode.Push(false);
                    }
                    xml.Append("<w:r><w:fldChar w:fldCharType=\"separate\"/></w:r>");
                }
                else if (node is FieldEnd)
                {
                    if (this.inFieldCode.Count > 0)
                    {
                        this.inFieldCode.Pop();
                    }
                    xml.Append("<w:r><w:fldChar w:fldCharType=\"end\"/></w:r>");
                }
                else if (node is Run)
                {
                    this.Run((Run)node, xml, this.inFieldCode.Count > 0 && this.inFieldCode.Peek());
                }
                else if (node is BookmarkStart)
                {
                    var name = ((BookmarkStart)node).Name;
                    var id = this.bookmarkIds.Count + 1;
                    this.bookmarkIds[name] = id;
                    xml.Append("<w:bookmarkStart w:id=\"" + id + "\" w:name=\"" + Xml(name) + "\"/>");
                }
                else if (node is BookmarkEnd)
                {
                    int id;
                    if (this.bookmarkIds.TryGetValue(((BookmarkEnd)node).Name, out id))
                    {
                        xml.Append("<w:bookmarkEnd w:id=\"" + id + "\"/>");
                    }
                }
                else if (node is Shape)
                {
                    this.Shape((Shape)node, xml);
                }
                else if (node is GroupShape)
                {
                    foreach (Shape shape in ((GroupShape)node).GetChildNodes(NodeType.Shape, true))
                    {
                        this.Shape(shape, xml);
                    }
                }
            }
        }

        private static string RunProperties(Font font)
        {
            var xml = new StringBuilder("<w:rPr>");
            if (!string.IsNullOrEmpty(font.Name)) xml.Append("<w:rFonts w:ascii=\"" + Xml(font.Name) + "\" w:hAnsi=\"" + Xml(font.Name) + "\" w:cs=\"" + Xml(font.Name) + "\"/>");
            if (font.Bold) xml.Append("<w:b/>");
            if (font.Italic) xml.Append("<w:i/>");
            if (font.StrikeThrough) xml.Append("<w:strike/>");
            if (font.Hidden) xml.Append("<w:vanish/>");
            if (!font.Color.IsEmpty) xml.Append("<w:color w:val=\"" + HtmlWriter.Hex(font.Color).TrimStart('#') + "\"/>");
            if (font.Size > 0) xml.Append("<w:sz w:val=\"" + (int)Math.Round(font.Size * 2) + "\"/>");
            if (!font.HighlightColor.IsEmpty) xml.Append("<w:shd w:val=\"clear\" w:color=\"auto\" w:fill=\"" + HtmlWriter.Hex(font.HighlightColor).TrimStart('#') + "\"/>");
            if (font.Underline) xml.Append("<w:u w:val=\"single\"/>");
            if (font.Superscript || font.Subscript) xml.Append("<w:vertAlign w:val=\"" + (font.Superscript ? "superscript" : "subscript") + "\"/>");
            return xml.Append("</w:rPr>").ToString();
        }

        private void Run(Run run, StringBuilder xml, bool inFieldCode)
        {
            var revision = run.IsDeleteRevision ? "w:del" : run.IsInsertRevision ? "w:ins" : null;
            if (revision != null)
            {
                this.revisionId++;
                xml.Append("<" + revision + " w:id=\"" + this.revisionId + "\" w:author=\"\">");
            }
            xml.Append("<w:r>").Append(RunProperties(run.Font));
            var text = new StringBuilder();
            Action flush = () =>
            {
                if (text.Length > 0)
                {
                    var tag = inFieldCode ? "w:instrText" : run.IsDeleteRevision ? "w:delText" : "w:t";
                    xml.Append("<" + tag + " xml:space=\"preserve\">" + Xml(text.ToString()) + "</" + tag + ">");
                    text.Clear();
                }
            };
            foreach (var c in run.Text ?? "")
            {
                switch (c)
                {
                    case '\t':
                        flush();
                        xml.Append("<w:tab/>");
                        break;
                    case ControlChar.LineBreakChar:
                        flush();
                        xml.Append("<w:br/>");
                        break;
                    case ControlChar.PageBreakChar:
                        flush();
                        xml.Append("<w:br w:type=\"page\"/>");
                        break;
                    default:
                        text.Append(c);
                        break;
                }
            }
            flush();
            xml.Append("</w:r>");
            if (revision != null)
            {
                xml.Append("</" + revision + ">");
            }
        }

        private void Shape(Shape shape, StringBuilder xml)
        {
            var width = Math.Max(1, shape.Width);
            var height = Math.Max(1, shape.Height);
            if (shape.ImageData.HasImage)
            {
                var extension = shape.ImageData.Extension;
                var type = extension == ".jpeg" ? ImagePartType.Jpeg : extension == ".gif" ? ImagePartType.Gif : extension == ".bmp" ? ImagePartType.Bmp
                    : extension == ".tiff" ? ImagePartType.Tiff : extension == ".emf" ? ImagePartType.Emf : extension == ".wmf" ? ImagePartType.Wmf : ImagePartType.Png;
                ImagePart image;
                if (this.part is MainDocumentPart) image = ((MainDocumentPart)this.part).AddImagePart(type);
                else if (this.part is HeaderPart) image = ((HeaderPart)this.part).AddImagePart(type);
                else image = ((FooterPart)this.part).AddImagePart(type);
                using (var stream = new MemoryStream(shape.ImageData.ImageBytes))
                {
                    image.FeedData(stream);
                }
                var id = this.part.GetIdOfPart(image);
                this.drawingId++;
                var cx = ((long)Math.Round(width * 12700)).ToString(CultureInfo.InvariantCulture);
                var cy = ((long)Math.Round(height * 12700)).ToString(CultureInfo.InvariantCulture);
                xml.Append("<w:r><w:drawing><wp:inline distT=\"0\" distB=\"0\" distL=\"0\" distR=\"0\"><wp:extent cx=\"" + cx + "\" cy=\"" + cy + "\"/>"
                    + "<wp:docPr id=\"" + this.drawingId + "\" name=\"Picture " + this.drawingId + "\" descr=\"" + Xml(shape.AlternativeText ?? "") + "\"/>"
                    + "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic><pic:nvPicPr><pic:cNvPr id=\"" + this.drawingId
                    + "\" name=\"image" + extension + "\"/><pic:cNvPicPr/></pic:nvPicPr><pic:blipFill><a:blip r:embed=\"" + id + "\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>"
                    + "<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"" + cx + "\" cy=\"" + cy + "\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></pic:spPr></pic:pic>"
                    + "</a:graphicData></a:graphic></wp:inline></w:drawing></w:r>");
                return;
            }
            var style = "width:" + HtmlWriter.Pt(width) + ";height:" + HtmlWriter.Pt(height);
            if (!shape.IsInline)
            {
                style = "position:absolute;margin-left:" + HtmlWriter.Pt(shape.Left) + ";margin-top:" + HtmlWriter.Pt(shape.Top) + ";" + style
                    + (shape.CenterHorizontally ? ";mso-position-horizontal:center" : "") + (shape.CenterVertically ? ";mso-position-vertical:center" : "");
                if (shape.Rotation != 0)
                {
                    style += ";rotation:" + shape.Rotation.ToString(CultureInfo.InvariantCulture);
                }
                if (shape.RelativeHorizontalPosition == RelativeHorizontalPosition.Margin)
                {
                    style += ";mso-position-horizontal-relative:margin;mso-position-vertical-relative:margin";
                }
            }
            var fill = shape.FillColor.IsEmpty ? " filled=\"f\"" : " fillcolor=\"" + HtmlWriter.Hex(shape.FillColor) + "\"";
            var stroke = shape.Stroked ? "" : " stroked=\"f\"";
            if (shape.TextEffect != null)
            {
                var opacity = (1 - shape.Transparency).ToString("0.##", CultureInfo.InvariantCulture);
                xml.Append("<w:r><w:pict><v:shape style=\"" + style + "\"" + fill + stroke + "><v:fill opacity=\"" + opacity + "\"/><v:textpath style=\"font-family:&quot;"
                    + Xml(shape.TextEffectFont ?? "Arial") + "&quot;;font-size:" + HtmlWriter.Pt(Math.Max(1, shape.TextEffectSize)) + "\" string=\"" + Xml(shape.TextEffect) + "\"/></v:shape></w:pict></w:r>");
                return;
            }
            if (shape.HasChildNodes)
            {
                var content = new StringBuilder();
                this.Blocks(shape, content);
                xml.Append("<w:r><w:pict><v:shape style=\"" + style + "\"" + fill + stroke + "><v:textbox><w:txbxContent>" + content + "</w:txbxContent></v:textbox></v:shape></w:pict></w:r>");
            }
        }

        private void Table(Table table, StringBuilder xml)
        {
            var rows = table.GetChildNodes(NodeType.Row, false);
            var columns = table.ColumnCount;
            xml.Append("<w:tbl><w:tblPr><w:tblW w:w=\"0\" w:type=\"auto\"/>");
            if (table.Bordered)
            {
                xml.Append("<w:tblBorders>");
                foreach (var side in new[] { "top", "left", "bottom", "right", "insideH", "insideV" })
                {
                    xml.Append("<w:" + side + " w:val=\"single\" w:sz=\"4\" w:space=\"0\" w:color=\"000000\"/>");
                }
                xml.Append("</w:tblBorders>");
            }
            xml.Append("</w:tblPr><w:tblGrid>");
            for (var i = 0; i < columns; i++)
            {
                xml.Append("<w:gridCol w:w=\"" + (9000 / columns) + "\"/>");
            }
            xml.Append("</w:tblGrid>");
            foreach (Row row in rows)
            {
                xml.Append("<w:tr>").Append(row.IsHeader ? "<w:trPr><w:tblHeader/></w:trPr>" : "");
                foreach (Cell cell in row.GetChildNodes(NodeType.Cell, false))
                {
                    xml.Append("<w:tc><w:tcPr>");
                    xml.Append(cell.Width > 0 ? "<w:tcW w:w=\"" + RtfWriter.Twips(cell.Width) + "\" w:type=\"dxa\"/>" : "<w:tcW w:w=\"0\" w:type=\"auto\"/>");
                    if (cell.ColumnSpan > 1) xml.Append("<w:gridSpan w:val=\"" + cell.ColumnSpan + "\"/>");
                    if (cell.VerticalMerge == CellMerge.First) xml.Append("<w:vMerge w:val=\"restart\"/>");
                    if (cell.VerticalMerge == CellMerge.Previous) xml.Append("<w:vMerge/>");
                    if (!cell.Shading.IsEmpty) xml.Append("<w:shd w:val=\"clear\" w:color=\"auto\" w:fill=\"" + HtmlWriter.Hex(cell.Shading).TrimStart('#') + "\"/>");
                    xml.Append("</w:tcPr>");
                    var content = new StringBuilder();
                    this.Blocks(cell, content);
                    xml.Append(content.Length > 0 && cell.LastChild is Paragraph ? content.ToString() : content + "<w:p/>");
                    xml.Append("</w:tc>");
                }
                xml.Append("</w:tr>");
            }
            xml.Append("</w:tbl>");
        }

        // Normal, the styles the paragraphs name (headings keep their outline level) and Hyperlink.
        private string Styles()
        {
            var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><w:styles " + Namespaces + ">");
            xml.Append("<w:docDefaults><w:rPrDefault><w:rPr><w:rFonts w:ascii=\"" + Xml(this.document.defaultFontName) + "\" w:hAnsi=\"" + Xml(this.document.defaultFontName)
                + "\" w:cs=\"" + Xml(this.document.defaultFontName) + "\"/><w:sz w:val=\"" + (int)Math.Round(this.document.defaultFontSize * 2) + "\"/></w:rPr></w:rPrDefault><w:pPrDefault/></w:docDefaults>");
            xml.Append("<w:style w:type=\"paragraph\" w:default=\"1\" w:styleId=\"Normal\"><w:name w:val=\"Normal\"/><w:qFormat/></w:style>");
            var names = new HashSet<string>();
            foreach (Paragraph paragraph in this.document.GetChildNodes(NodeType.Paragraph, true))
            {
                names.Add(paragraph.ParagraphFormat.StyleName ?? "Normal");
            }
            foreach (var name in names.Where(n => n != "Normal" && StyleId(n).Length > 0))
            {
                var style = this.document.FindStyle(name);
                var outline = style != null ? style.OutlineLevel : -1;
                if (outline < 0 && name.StartsWith("Heading ", StringComparison.OrdinalIgnoreCase) && name.Length == 9 && char.IsDigit(name[8]))
                {
                    outline = name[8] - '1';
                }
                var isBuiltIn = outline >= 0 || name == "Title";
                xml.Append("<w:style w:type=\"paragraph\" w:styleId=\"" + StyleId(name) + "\"><w:name w:val=\"" + Xml(isBuiltIn ? name.ToLowerInvariant() : name)
                    + "\"/><w:basedOn w:val=\"Normal\"/><w:next w:val=\"Normal\"/><w:qFormat/>");
                if (outline >= 0)
                {
                    xml.Append("<w:pPr><w:keepNext/><w:spacing w:before=\"240\" w:after=\"60\"/><w:outlineLvl w:val=\"" + outline + "\"/></w:pPr><w:rPr><w:b/><w:sz w:val=\""
                        + Math.Max(24, 32 - 2 * outline) + "\"/></w:rPr>");
                }
                xml.Append("</w:style>");
            }
            return xml.Append("</w:styles>").ToString();
        }

        private string Numbering()
        {
            var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><w:numbering " + Namespaces + ">");
            foreach (var list in this.document.lists)
            {
                xml.Append("<w:abstractNum w:abstractNumId=\"" + list.Key + "\">");
                for (var level = 0; level < 9; level++)
                {
                    var format = list.Value.Formats[level] ?? "decimal";
                    var text = list.Value.LevelTexts[level] ?? ("%" + (level + 1) + ".");
                    if (format == "bullet" && text.Length > 0 && text[0] >= '\uF000')
                    {
                        text = "\u2022";
                    }
                    xml.Append("<w:lvl w:ilvl=\"" + level + "\"><w:start w:val=\"" + Math.Max(0, list.Value.Starts[level]) + "\"/><w:numFmt w:val=\"" + format + "\"/><w:lvlText w:val=\""
                        + Xml(text) + "\"/><w:lvlJc w:val=\"left\"/><w:pPr><w:ind w:left=\"" + (720 * (level + 1)) + "\" w:hanging=\"360\"/></w:pPr></w:lvl>");
                }
                xml.Append("</w:abstractNum>");
            }
            foreach (var list in this.document.lists)
            {
                xml.Append("<w:num w:numId=\"" + list.Key + "\"><w:abstractNumId w:val=\"" + list.Key + "\"/></w:num>");
            }
            return xml.Append("</w:numbering>").ToString();
        }
    }
}
