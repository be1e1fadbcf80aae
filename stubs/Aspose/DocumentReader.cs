// Stand-in for Aspose.Words (paid library, not used here): reading a document into the node tree.
// .docx/.docm/.dotx/.dotm are read with DocumentFormat.OpenXml (text, formatting, styles, lists, tables,
// fields, hyperlinks, bookmarks, comments, footnotes, pictures, text boxes, sections, headers/footers,
// properties); RTF and HTML are read as formatted text (RtfReader, HtmlReader); anything else as plain text.
// An encrypted (password-protected) or binary Word file cannot be read and throws.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Words
{
    internal class DocumentReader
    {
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace WP = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
        private static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        private static readonly XNamespace WPS = "http://schemas.microsoft.com/office/word/2010/wordprocessingShape";
        private static readonly XNamespace MC = "http://schemas.openxmlformats.org/markup-compatibility/2006";
        private static readonly XNamespace V = "urn:schemas-microsoft-com:vml";
        private static readonly XNamespace O = "urn:schemas-microsoft-com:office:office";
        private static readonly XNamespace M = "http://schemas.openxmlformats.org/officeDocument/2006/math";

        private readonly Document document;
        private readonly Dictionary<string, List<XElement>> styleRunProperties = new Dictionary<string, List<XElement>>();
        private readonly Dictionary<string, XElement> styleNumbering = new Dictionary<string, XElement>();
        private readonly Dictionary<string, XElement> comments = new Dictionary<string, XElement>();
        private readonly Dictionary<string, XElement> footnotes = new Dictionary<string, XElement>();
        private readonly Dictionary<string, string> bookmarkNames = new Dictionary<string, string>();
        private readonly List<string> footnoteOrder = new List<string>();
        private string defaultStyleId;
        private OpenXmlPart part;

        private DocumentReader(Document document)
        {
            this.document = document;
        }

        public static void Load(Document document, string fileName, LoadFormat loadFormat)
        {
            var head = new byte[8];
            using (var stream = File.OpenRead(fileName))
            {
                stream.Read(head, 0, head.Length);
            }
            var extension = (Path.GetExtension(fileName) ?? "").ToLowerInvariant();
            if (head[0] == 0xD0 && head[1] == 0xCF && head[2] == 0x11 && head[3] == 0xE0)
            {
                var content = Encoding.Unicode.GetString(File.ReadAllBytes(fileName));
                if (content.Contains("EncryptionInfo") || content.Contains("EncryptedPackage"))
                {
                    throw new InvalidDataException("The document is password protected: " + fileName);
                }
                throw new NotSupportedException("Binary Word files (.doc) cannot be read here; save the document as .docx: " + fileName);
            }
            if (loadFormat == LoadFormat.Text)
            {
                TextReaderHelper.Load(document, fileName);
            }
            else if (head[0] == 'P' && head[1] == 'K')
            {
                if (extension == ".odt" || extension == ".ott")
                {
                    throw new NotSupportedException("OpenDocument files cannot be read here: " + fileName);
                }
                new DocumentReader(document).LoadDocx(fileName);
            }
            else if (loadFormat == LoadFormat.Rtf || Encoding.ASCII.GetString(head).StartsWith("{\\rtf"))
            {
                RtfReader.Load(document, fileName);
            }
            else if (loadFormat == LoadFormat.Html || extension == ".htm" || extension == ".html" || extension == ".xhtml" || extension == ".mht")
            {
                HtmlReader.Load(document, fileName);
            }
            else if (extension == ".pdf" || head[0] == '%' && head[1] == 'P')
            {
                throw new NotSupportedException("PDF files cannot be read here: " + fileName);
            }
            else
            {
                TextReaderHelper.Load(document, fileName);
            }
        }

        private void LoadDocx(string fileName)
        {
            WordprocessingDocument package;
            try
            {
                package = WordprocessingDocument.Open(fileName, false);
            }
            catch (Exception e)
            {
                throw new InvalidDataException("The document could not be read: " + fileName + " (" + e.Message + ")", e);
            }
            using (package)
            {
                var main = package.MainDocumentPart;
                if (main == null)
                {
                    throw new InvalidDataException("The document has no main part: " + fileName);
                }
                this.ReadStyles(main.StyleDefinitionsPart);
                this.ReadNumbering(main.NumberingDefinitionsPart);
                if (main.WordprocessingCommentsPart != null)
                {
                    foreach (var comment in LoadXml(main.WordprocessingCommentsPart).Root.Elements(W + "comment"))
                    {
                        this.comments[Attr(comment, W + "id")] = comment;
                    }
                }
                if (main.FootnotesPart != null)
                {
                    foreach (var note in LoadXml(main.FootnotesPart).Root.Elements(W + "footnote"))
                    {
                        this.footnotes[Attr(note, W + "id")] = note;
                    }
                }
                this.ReadProperties(package);
                this.part = main;
                var body = LoadXml(main).Root.Element(W + "body");
                this.ReadBody(body, main);
                this.AddFootnotes(main);
            }
            this.SetFieldTypes();
        }

        private static XDocument LoadXml(OpenXmlPart part)
        {
            using (var stream = part.GetStream(FileMode.Open, FileAccess.Read))
            {
                return XDocument.Load(stream);
            }
        }

        private static string Attr(XElement element, XName name)
        {
            if (element == null)
            {
                return null;
            }
            var attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        private static string Val(XElement element)
        {
            return Attr(element, W + "val");
        }

        private static double Number(string value, double otherwise)
        {
            double result;
            return value != null && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : otherwise;
        }

        // An on/off property: present without a value or with a true value.
        private static bool On(XElement element)
        {
            var value = Val(element);
            return value == null || value == "1" || value == "true" || value == "on";
        }

        private void ReadStyles(StyleDefinitionsPart stylesPart)
        {
            if (stylesPart == null)
            {
                return;
            }
            var root = LoadXml(stylesPart).Root;
            var defaults = root.Element(W + "docDefaults");
            var defaultRun = defaults == null ? null : defaults.Element(W + "rPrDefault");
            var defaultProperties = defaultRun == null ? null : defaultRun.Element(W + "rPr");
            var raw = new Dictionary<string, XElement>();
            foreach (var style in root.Elements(W + "style"))
            {
                var id = Attr(style, W + "styleId");
                if (id == null)
                {
                    continue;
                }
                raw[id] = style;
                if (Attr(style, W + "default") == "1" && Attr(style, W + "type") == "paragraph")
                {
                    this.defaultStyleId = id;
                }
            }
            foreach (var pair in raw)
            {
                var chain = new List<XElement>();
                for (var style = pair.Value; style != null && chain.Count < 20;)
                {
                    chain.Insert(0, style);
                    var basedOn = Val(style.Element(W + "basedOn"));
                    style = basedOn != null && raw.ContainsKey(basedOn) ? raw[basedOn] : null;
                }
                var info = new StyleInfo { Id = pair.Key, Name = DisplayName(Val(pair.Value.Element(W + "name")) ?? pair.Key) };
                info.IsCharacter = Attr(pair.Value, W + "type") == "character";
                var runProperties = new List<XElement>();
                foreach (var style in chain)
                {
                    var paragraphProperties = style.Element(W + "pPr");
                    if (paragraphProperties != null)
                    {
                        var outline = Val(paragraphProperties.Element(W + "outlineLvl"));
                        if (outline != null)
                        {
                            info.OutlineLevel = (int)Number(outline, -1);
                        }
                        if (paragraphProperties.Element(W + "numPr") != null)
                        {
                            this.styleNumbering[pair.Key] = paragraphProperties.Element(W + "numPr");
                        }
                    }
                    if (style.Element(W + "rPr") != null)
                    {
                        runProperties.Add(style.Element(W + "rPr"));
                    }
                }
                if (info.OutlineLevel > 8)
                {
                    info.OutlineLevel = -1;
                }
                this.styleRunProperties[pair.Key] = runProperties;
                this.document.styles[pair.Key] = info;
            }
            // Body font: document defaults, then the default paragraph style.
            var font = new Font();
            if (defaultProperties != null)
            {
                ApplyRunProperties(font, defaultProperties);
            }
            if (this.defaultStyleId != null)
            {
                foreach (var properties in this.styleRunProperties[this.defaultStyleId])
                {
                    ApplyRunProperties(font, properties);
                }
            }
            if (!string.IsNullOrEmpty(font.Name))
            {
                this.document.defaultFontName = font.Name;
            }
            if (font.Size > 0)
            {
                this.document.defaultFontSize = font.Size;
            }
        }

        // Word stores built-in style names in lower case ("heading 1"); shown capitalised.
        private static string DisplayName(string name)
        {
            return name.Length > 0 && char.IsLower(name[0]) ? char.ToUpperInvariant(name[0]) + name.Substring(1) : name;
        }

        private void ReadNumbering(NumberingDefinitionsPart numberingPart)
        {
            if (numberingPart == null)
            {
                return;
            }
            var root = LoadXml(numberingPart).Root;
            var abstracts = new Dictionary<string, XElement>();
            foreach (var definition in root.Elements(W + "abstractNum"))
            {
                abstracts[Attr(definition, W + "abstractNumId") ?? ""] = definition;
            }
            foreach (var num in root.Elements(W + "num"))
            {
                var id = (int)Number(Attr(num, W + "numId"), 0);
                XElement definition;
                if (id <= 0 || !abstracts.TryGetValue(Val(num.Element(W + "abstractNumId")) ?? "", out definition))
                {
                    continue;
                }
                var list = new ListInfo();
                for (var i = 0; i < 9; i++)
                {
                    list.Starts[i] = 1;
                }
                foreach (var level in definition.Elements(W + "lvl"))
                {
                    var index = (int)Number(Attr(level, W + "ilvl"), 0);
                    if (index < 0 || index > 8)
                    {
                        continue;
                    }
                    list.Formats[index] = Val(level.Element(W + "numFmt")) ?? "decimal";
                    list.LevelTexts[index] = Val(level.Element(W + "lvlText")) ?? "";
                    list.Starts[index] = (int)Number(Val(level.Element(W + "start")), 1);
                    var levelProperties = level.Element(W + "pPr");
                    var indent = levelProperties == null ? null : levelProperties.Element(W + "ind");
                    list.Indents[index] = Number(Attr(indent, W + "left") ?? Attr(indent, W + "start"), 0) / 20;
                    list.HangingIndents[index] = Number(Attr(indent, W + "hanging"), 0) / 20;
                }
                foreach (var levelOverride in num.Elements(W + "lvlOverride"))
                {
                    var index = (int)Number(Attr(levelOverride, W + "ilvl"), 0);
                    var start = Val(levelOverride.Element(W + "startOverride"));
                    if (start != null && index >= 0 && index <= 8)
                    {
                        list.Starts[index] = (int)Number(start, 1);
                    }
                }
                this.document.lists[id] = list;
            }
        }

        private void ReadProperties(WordprocessingDocument package)
        {
            var target = this.document.BuiltInDocumentProperties;
            var core = package.PackageProperties;
            target.Title = core.Title ?? "";
            target.Subject = core.Subject ?? "";
            target.Author = core.Creator ?? "";
            target.Keywords = core.Keywords ?? "";
            target.Comments = core.Description ?? "";
            target.Category = core.Category ?? "";
            target.LastSavedBy = core.LastModifiedBy ?? "";
            target.CreatedTime = core.Created ?? DateTime.MinValue;
            target.LastSavedTime = core.Modified ?? DateTime.MinValue;
            target.RevisionNumber = (int)Number(core.Revision, 1);
            var app = package.ExtendedFilePropertiesPart;
            if (app != null)
            {
                var root = LoadXml(app).Root;
                XNamespace ep = root.Name.Namespace;
                target.Company = (string)root.Element(ep + "Company") ?? "";
                target.Manager = (string)root.Element(ep + "Manager") ?? "";
                target.Pages = (int)Number((string)root.Element(ep + "Pages"), 1);
                target.Words = (int)Number((string)root.Element(ep + "Words"), 0);
                target.Characters = (int)Number((string)root.Element(ep + "Characters"), 0);
            }
            var custom = package.CustomFilePropertiesPart;
            if (custom != null)
            {
                foreach (var property in LoadXml(custom).Root.Elements())
                {
                    var value = property.Elements().FirstOrDefault();
                    this.document.CustomDocumentProperties.Add(Attr(property, "name") ?? "", value == null ? "" : value.Value);
                }
            }
        }

        private void ReadBody(XElement body, MainDocumentPart main)
        {
            var section = NewSection(this.document);
            foreach (var block in Blocks(body))
            {
                if (block.Name == W + "sectPr")
                {
                    continue;
                }
                this.ReadBlock(block, section.Body);
                var properties = block.Name == W + "p" ? block.Element(W + "pPr") : null;
                var sectionProperties = properties == null ? null : properties.Element(W + "sectPr");
                if (sectionProperties != null)
                {
                    this.ApplySection(section, sectionProperties, main);
                    section = NewSection(this.document);
                }
            }
            this.ApplySection(section, body.Element(W + "sectPr"), main);
        }

        // A new section with its body, appended to the document.
        internal static Section NewSection(Document document)
        {
            var section = new Section(document);
            section.AppendChild(new Body(document));
            document.AppendChild(section);
            return section;
        }

        // Children that hold blocks (content controls, custom XML) are opened up.
        private static IEnumerable<XElement> Blocks(XElement container)
        {
            foreach (var element in container.Elements())
            {
                if (element.Name == W + "sdt")
                {
                    var content = element.Element(W + "sdtContent");
                    if (content != null)
                    {
                        foreach (var inner in Blocks(content))
                        {
                            yield return inner;
                        }
                    }
                }
                else if (element.Name == W + "customXml")
                {
                    foreach (var inner in Blocks(element))
                    {
                        yield return inner;
                    }
                }
                else
                {
                    yield return element;
                }
            }
        }

        private void ApplySection(Section section, XElement properties, MainDocumentPart main)
        {
            var previous = section.PreviousSibling as Section;
            if (properties != null)
            {
                var setup = section.PageSetup;
                var size = properties.Element(W + "pgSz");
                if (size != null)
                {
                    setup.PageWidth = Number(Attr(size, W + "w"), 12240) / 20;
                    setup.PageHeight = Number(Attr(size, W + "h"), 15840) / 20;
                }
                var margins = properties.Element(W + "pgMar");
                if (margins != null)
                {
                    setup.TopMargin = Math.Abs(Number(Attr(margins, W + "top"), 1440)) / 20;
                    setup.BottomMargin = Math.Abs(Number(Attr(margins, W + "bottom"), 1440)) / 20;
                    setup.LeftMargin = Number(Attr(margins, W + "left") ?? Attr(margins, W + "start"), 1800) / 20;
                    setup.RightMargin = Number(Attr(margins, W + "right") ?? Attr(margins, W + "end"), 1800) / 20;
                    setup.HeaderDistance = Number(Attr(margins, W + "header"), 708) / 20;
                    setup.FooterDistance = Number(Attr(margins, W + "footer"), 708) / 20;
                }
                switch (Val(properties.Element(W + "type")))
                {
                    case "continuous":
                        setup.SectionStart = SectionStart.Continuous;
                        break;
                    case "evenPage":
                        setup.SectionStart = SectionStart.EvenPage;
                        break;
                    case "oddPage":
                        setup.SectionStart = SectionStart.OddPage;
                        break;
                    case "nextColumn":
                        setup.SectionStart = SectionStart.NewColumn;
                        break;
                    default:
                        setup.SectionStart = SectionStart.NewPage;
                        break;
                }
                setup.DifferentFirstPageHeaderFooter = properties.Element(W + "titlePg") != null && On(properties.Element(W + "titlePg"));
                foreach (var reference in properties.Elements().Where(e => e.Name == W + "headerReference" || e.Name == W + "footerReference"))
                {
                    var isHeader = reference.Name == W + "headerReference";
                    var kind = Attr(reference, W + "type");
                    var type = kind == "first" ? (isHeader ? HeaderFooterType.HeaderFirst : HeaderFooterType.FooterFirst)
                        : kind == "even" ? (isHeader ? HeaderFooterType.HeaderEven : HeaderFooterType.FooterEven)
                        : (isHeader ? HeaderFooterType.HeaderPrimary : HeaderFooterType.FooterPrimary);
                    OpenXmlPart storyPart;
                    try
                    {
                        storyPart = main.GetPartById(Attr(reference, R + "id"));
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        continue;
                    }
                    if (section.HeadersFooters[type] != null)
                    {
                        continue;
                    }
                    var story = new HeaderFooter(this.document, type);
                    this.part = storyPart;
                    this.ReadBlocks(LoadXml(storyPart).Root, story);
                    this.part = main;
                    section.HeadersFooters.Add(story);
                }
            }
            // Headers and footers not given are those of the section before.
            if (previous != null)
            {
                foreach (HeaderFooter story in previous.HeadersFooters)
                {
                    if (section.HeadersFooters[story.HeaderFooterType] == null)
                    {
                        section.HeadersFooters.Add((HeaderFooter)story.Clone(true));
                    }
                }
            }
        }

        private void ReadBlocks(XElement container, CompositeNode story)
        {
            foreach (var block in Blocks(container))
            {
                this.ReadBlock(block, story);
            }
        }

        private void ReadBlock(XElement block, CompositeNode story)
        {
            if (block.Name == W + "p")
            {
                story.AppendChild(this.ReadParagraph(block));
            }
            else if (block.Name == W + "tbl")
            {
                story.AppendChild(this.ReadTable(block));
            }
        }

        private Table ReadTable(XElement element)
        {
            var table = new Table(this.document);
            var properties = element.Element(W + "tblPr");
            if (properties != null)
            {
                var borders = properties.Element(W + "tblBorders");
                table.Bordered = borders != null && borders.Elements().Any(b => Val(b) != null && Val(b) != "nil" && Val(b) != "none");
                var style = Val(properties.Element(W + "tblStyle"));
                if (style != null && style.IndexOf("Grid", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    table.Bordered = true;
                }
            }
            foreach (var rowElement in Blocks(element).Where(e => e.Name == W + "tr"))
            {
                var row = new Row(this.document);
                var rowProperties = rowElement.Element(W + "trPr");
                row.IsHeader = rowProperties != null && rowProperties.Element(W + "tblHeader") != null;
                foreach (var cellElement in Blocks(rowElement).Where(e => e.Name == W + "tc"))
                {
                    var cell = new Cell(this.document);
                    var cellProperties = cellElement.Element(W + "tcPr");
                    if (cellProperties != null)
                    {
                        cell.ColumnSpan = Math.Max(1, (int)Number(Val(cellProperties.Element(W + "gridSpan")), 1));
                        var merge = cellProperties.Element(W + "vMerge");
                        cell.VerticalMerge = merge == null ? CellMerge.None : Val(merge) == "restart" ? CellMerge.First : CellMerge.Previous;
                        var width = cellProperties.Element(W + "tcW");
                        if (width != null && (Attr(width, W + "type") ?? "dxa") == "dxa")
                        {
                            cell.Width = Number(Attr(width, W + "w"), 0) / 20;
                        }
                        var fill = Attr(cellProperties.Element(W + "shd"), W + "fill");
                        cell.Shading = ParseColor(fill);
                    }
                    this.ReadBlocks(cellElement, cell);
                    if (!cell.HasChildNodes)
                    {
                        cell.AppendChild(new Paragraph(this.document));
                    }
                    row.AppendChild(cell);
                }
                table.AppendChild(row);
            }
            return table;
        }

        private Paragraph ReadParagraph(XElement element)
        {
            var paragraph = new Paragraph(this.document);
            var properties = element.Element(W + "pPr");
            var styleId = this.defaultStyleId;
            XElement numbering = null;
            if (properties != null)
            {
                styleId = Val(properties.Element(W + "pStyle")) ?? styleId;
                var format = paragraph.ParagraphFormat;
                switch (Val(properties.Element(W + "jc")))
                {
                    case "center":
                        format.Alignment = ParagraphAlignment.Center;
                        break;
                    case "right":
                    case "end":
                        format.Alignment = ParagraphAlignment.Right;
                        break;
                    case "both":
                    case "distribute":
                        format.Alignment = ParagraphAlignment.Justify;
                        break;
                }
                var indent = properties.Element(W + "ind");
                if (indent != null)
                {
                    format.LeftIndent = Number(Attr(indent, W + "left") ?? Attr(indent, W + "start"), 0) / 20;
                    format.FirstLineIndent = Number(Attr(indent, W + "firstLine"), 0) / 20 - Number(Attr(indent, W + "hanging"), 0) / 20;
                }
                var spacing = properties.Element(W + "spacing");
                if (spacing != null)
                {
                    format.SpaceBefore = Number(Attr(spacing, W + "before"), 0) / 20;
                    format.SpaceAfter = Number(Attr(spacing, W + "after"), 0) / 20;
                }
                format.PageBreakBefore = properties.Element(W + "pageBreakBefore") != null && On(properties.Element(W + "pageBreakBefore"));
                numbering = properties.Element(W + "numPr");
            }
            if (styleId != null)
            {
                StyleInfo style;
                paragraph.ParagraphFormat.StyleName = this.document.styles.TryGetValue(styleId, out style) ? style.Name : styleId;
                if (numbering == null)
                {
                    this.styleNumbering.TryGetValue(styleId, out numbering);
                }
            }
            if (numbering != null)
            {
                paragraph.ListId = (int)Number(Val(numbering.Element(W + "numId")), 0);
                paragraph.ListLevel = Math.Max(0, Math.Min(8, (int)Number(Val(numbering.Element(W + "ilvl")), 0)));
                ListInfo list;
                var ownIndent = properties != null && properties.Element(W + "ind") != null;
                if (!ownIndent && this.document.lists.TryGetValue(paragraph.ListId, out list))
                {
                    paragraph.ParagraphFormat.LeftIndent = list.Indents[paragraph.ListLevel];
                    paragraph.ParagraphFormat.FirstLineIndent = -list.HangingIndents[paragraph.ListLevel];
                }
            }
            this.ReadInline(element, paragraph, styleId, false, false);
            return paragraph;
        }

        // Runs, fields, hyperlinks, revisions, bookmarks, comments, pictures and equations of a paragraph.
        private void ReadInline(XElement container, CompositeNode paragraph, string styleId, bool deleted, bool inserted)
        {
            foreach (var element in container.Elements())
            {
                var name = element.Name;
                if (name == W + "r")
                {
                    this.ReadRun(element, paragraph, styleId, deleted, inserted);
                }
                else if (name == W + "hyperlink")
                {
                    var anchor = Attr(element, W + "anchor");
                    var id = Attr(element, R + "id");
                    string target = null;
                    if (id != null)
                    {
                        var relation = this.part.HyperlinkRelationships.FirstOrDefault(r => r.Id == id);
                        target = relation == null ? null : relation.Uri.OriginalString;
                    }
                    var code = target != null
                        ? " HYPERLINK \"" + target + "\"" + (anchor != null ? " \\l \"" + anchor + "\"" : "") + " "
                        : " HYPERLINK \\l \"" + anchor + "\" ";
                    this.AddField(paragraph, code, element, styleId, deleted, inserted, FieldType.FieldHyperlink);
                }
                else if (name == W + "fldSimple")
                {
                    var code = Attr(element, W + "instr") ?? "";
                    this.AddField(paragraph, code, element, styleId, deleted, inserted, FieldChar.TypeOf(code));
                }
                else if (name == W + "ins" || name == W + "moveTo")
                {
                    this.ReadInline(element, paragraph, styleId, deleted, true);
                }
                else if (name == W + "del" || name == W + "moveFrom")
                {
                    this.ReadInline(element, paragraph, styleId, true, inserted);
                }
                else if (name == W + "smartTag" || name == W + "customXml" || name == W + "dir" || name == W + "bdo")
                {
                    this.ReadInline(element, paragraph, styleId, deleted, inserted);
                }
                else if (name == W + "sdt")
                {
                    var content = element.Element(W + "sdtContent");
                    if (content != null)
                    {
                        this.ReadInline(content, paragraph, styleId, deleted, inserted);
                    }
                }
                else if (name == W + "bookmarkStart")
                {
                    var bookmark = Attr(element, W + "name") ?? "";
                    this.bookmarkNames[Attr(element, W + "id") ?? ""] = bookmark;
                    paragraph.AppendChild(new BookmarkStart(this.document, bookmark));
                }
                else if (name == W + "bookmarkEnd")
                {
                    string bookmark;
                    if (this.bookmarkNames.TryGetValue(Attr(element, W + "id") ?? "", out bookmark))
                    {
                        paragraph.AppendChild(new BookmarkEnd(this.document, bookmark));
                    }
                }
                else if (name == W + "commentRangeStart")
                {
                    paragraph.AppendChild(new CommentRangeStart(this.document, (int)Number(Attr(element, W + "id"), 0)));
                }
                else if (name == W + "commentRangeEnd")
                {
                    paragraph.AppendChild(new CommentRangeEnd(this.document, (int)Number(Attr(element, W + "id"), 0)));
                }
                else if (name == M + "oMath" || name == M + "oMathPara")
                {
                    var text = string.Concat(element.Descendants(M + "t").Select(t => t.Value));
                    if (text.Length > 0)
                    {
                        paragraph.AppendChild(new Run(this.document, text));
                    }
                }
            }
        }

        private void AddField(CompositeNode paragraph, string code, XElement result, string styleId, bool deleted, bool inserted, FieldType type)
        {
            paragraph.AppendChild(new FieldStart(this.document, type));
            paragraph.AppendChild(new Run(this.document, code));
            paragraph.AppendChild(new FieldSeparator(this.document, type));
            this.ReadInline(result, paragraph, styleId, deleted, inserted);
            paragraph.AppendChild(new FieldEnd(this.document, type));
        }

        private Font RunFont(XElement properties, string styleId)
        {
            var font = new Font();
            List<XElement> chain;
            if (styleId != null && styleId != this.defaultStyleId && this.styleRunProperties.TryGetValue(styleId, out chain))
            {
                chain.ForEach(styleProperties => ApplyRunProperties(font, styleProperties));
            }
            if (properties != null)
            {
                var characterStyle = Val(properties.Element(W + "rStyle"));
                if (characterStyle != null && this.styleRunProperties.TryGetValue(characterStyle, out chain))
                {
                    chain.ForEach(styleProperties => ApplyRunProperties(font, styleProperties));
                }
                ApplyRunProperties(font, properties);
            }
            // What equals the body font is left to the body.
            if (font.Name == this.document.defaultFontName)
            {
                font.Name = null;
            }
            if (font.Size == this.document.defaultFontSize)
            {
                font.Size = 0;
            }
            return font;
        }

        private static void ApplyRunProperties(Font font, XElement properties)
        {
            foreach (var property in properties.Elements())
            {
                switch (property.Name.LocalName)
                {
                    case "b":
                        font.Bold = On(property);
                        break;
                    case "i":
                        font.Italic = On(property);
                        break;
                    case "u":
                        font.Underline = Val(property) != null && Val(property) != "none";
                        break;
                    case "strike":
                    case "dstrike":
                        font.StrikeThrough = On(property);
                        break;
                    case "vanish":
                        font.Hidden = On(property);
                        break;
                    case "vertAlign":
                        font.Superscript = Val(property) == "superscript";
                        font.Subscript = Val(property) == "subscript";
                        break;
                    case "sz":
                        font.Size = Number(Val(property), 24) / 2;
                        break;
                    case "rFonts":
                        var name = Attr(property, W + "ascii") ?? Attr(property, W + "hAnsi");
                        if (name != null)
                        {
                            font.Name = name;
                        }
                        break;
                    case "color":
                        var color = ParseColor(Val(property));
                        if (!color.IsEmpty)
                        {
                            font.Color = color;
                        }
                        break;
                    case "highlight":
                        var highlight = Val(property);
                        font.HighlightColor = highlight == null || highlight == "none" ? Color.Empty : Color.FromName(highlight);
                        break;
                    case "shd":
                        var fill = ParseColor(Attr(property, W + "fill"));
                        if (!fill.IsEmpty)
                        {
                            font.HighlightColor = fill;
                        }
                        break;
                }
            }
        }

        private static Color ParseColor(string value)
        {
            int rgb;
            if (value == null || value == "auto" || value.Length != 6 || !int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
            {
                return Color.Empty;
            }
            return Color.FromArgb((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
        }

        private void ReadRun(XElement element, CompositeNode paragraph, string styleId, bool deleted, bool inserted)
        {
            var font = this.RunFont(element.Element(W + "rPr"), styleId);
            var text = new StringBuilder();
            Action flush = () =>
            {
                if (text.Length > 0)
                {
                    var run = new Run(this.document, text.ToString());
                    this.Format(run, font, deleted, inserted);
                    paragraph.AppendChild(run);
                    text.Clear();
                }
            };
            foreach (var child in element.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "t":
                    case "delText":
                    case "instrText":
                        text.Append(child.Value);
                        break;
                    case "tab":
                    case "ptab":
                        text.Append('\t');
                        break;
                    case "cr":
                        text.Append(ControlChar.LineBreakChar);
                        break;
                    case "noBreakHyphen":
                        text.Append('\u2011');
                        break;
                    case "softHyphen":
                        text.Append('\u00AD');
                        break;
                    case "sym":
                        int code;
                        if (int.TryParse(Attr(child, W + "char"), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                        {
                            text.Append(code >= 0xF000 ? '\u2022' : (char)code);
                        }
                        break;
                    case "br":
                        if (Attr(child, W + "type") == "page")
                        {
                            flush();
                            text.Append(ControlChar.PageBreakChar);
                            flush();
                        }
                        else
                        {
                            text.Append(ControlChar.LineBreakChar);
                        }
                        break;
                    case "fldChar":
                        flush();
                        this.AddFieldChar(paragraph, Attr(child, W + "fldCharType"));
                        break;
                    case "drawing":
                    case "pict":
                    case "object":
                    case "AlternateContent":
                        flush();
                        foreach (var shape in this.ReadShapes(child))
                        {
                            paragraph.AppendChild(shape);
                        }
                        break;
                    case "footnoteReference":
                        flush();
                        var id = Attr(child, W + "id");
                        if (this.footnotes.ContainsKey(id ?? ""))
                        {
                            this.footnoteOrder.Add(id);
                            var mark = new Run(this.document, this.footnoteOrder.Count.ToString());
                            mark.Font.Superscript = true;
                            paragraph.AppendChild(mark);
                        }
                        break;
                    case "commentReference":
                        flush();
                        XElement comment;
                        if (this.comments.TryGetValue(Attr(child, W + "id") ?? "", out comment))
                        {
                            paragraph.AppendChild(this.ReadComment(comment));
                        }
                        break;
                }
            }
            flush();
        }

        private void Format(Run run, Font font, bool deleted, bool inserted)
        {
            run.font = font.Clone();
            run.IsDeleteRevision = deleted;
            run.IsInsertRevision = inserted;
        }

        private void AddFieldChar(CompositeNode paragraph, string kind)
        {
            if (kind == "begin")
            {
                paragraph.AppendChild(new FieldStart(this.document, FieldType.FieldNone));
            }
            else if (kind == "separate")
            {
                paragraph.AppendChild(new FieldSeparator(this.document, FieldType.FieldNone));
            }
            else if (kind == "end")
            {
                paragraph.AppendChild(new FieldEnd(this.document, FieldType.FieldNone));
            }
        }

        // Each field's type from its code; the separator and end get the type of their start.
        private void SetFieldTypes()
        {
            var open = new Stack<FieldStart>();
            foreach (Node node in this.document.GetChildNodes(NodeType.Any, true))
            {
                var start = node as FieldStart;
                if (start != null)
                {
                    if (start.FieldType == FieldType.FieldNone)
                    {
                        start.FieldType = FieldChar.TypeOf(start.GetFieldCode());
                    }
                    open.Push(start);
                }
                else if (node is FieldSeparator && open.Count > 0)
                {
                    ((FieldChar)node).FieldType = open.Peek().FieldType;
                }
                else if (node is FieldEnd && open.Count > 0)
                {
                    ((FieldChar)node).FieldType = open.Pop().FieldType;
                }
            }
        }

        private Comment ReadComment(XElement element)
        {
            var comment = new Comment(this.document) { Author = Attr(element, W + "author") ?? "", Id = (int)Number(Attr(element, W + "id"), 0) };
            this.ReadBlocks(element, comment);
            return comment;
        }

        // Footnote texts after the main text, numbered as their references.
        private void AddFootnotes(MainDocumentPart main)
        {
            if (this.footnoteOrder.Count == 0 || main.FootnotesPart == null)
            {
                return;
            }
            this.part = main.FootnotesPart;
            var body = this.document.LastSection.Body;
            for (var i = 0; i < this.footnoteOrder.Count; i++)
            {
                var first = true;
                foreach (var block in Blocks(this.footnotes[this.footnoteOrder[i]]))
                {
                    this.ReadBlock(block, body);
                    var paragraph = body.LastChild as Paragraph;
                    if (first && paragraph != null)
                    {
                        var mark = new Run(this.document, (i + 1) + " ");
                        mark.Font.Superscript = true;
                        paragraph.PrependChild(mark);
                        first = false;
                    }
                }
            }
            this.part = main;
        }

        // Pictures, text boxes, WordArt and groups in DrawingML or VML.
        private IEnumerable<Node> ReadShapes(XElement container)
        {
            var shapes = new List<Node>();
            if (container.Name == MC + "AlternateContent")
            {
                var choice = container.Element(MC + "Choice") ?? container.Element(MC + "Fallback");
                if (choice != null)
                {
                    foreach (var child in choice.Elements())
                    {
                        shapes.AddRange(this.ReadShapes(child));
                    }
                }
                return shapes;
            }
            foreach (var frame in container.Elements().Where(e => e.Name == WP + "inline" || e.Name == WP + "anchor"))
            {
                var shape = this.ReadDrawing(frame);
                if (shape != null)
                {
                    shapes.Add(shape);
                }
            }
            if (container.Name == W + "drawing")
            {
                return shapes;
            }
            foreach (var element in container.Elements())
            {
                if (element.Name.Namespace == V && element.Name.LocalName != "shapetype")
                {
                    shapes.Add(this.ReadVml(element));
                }
                else if (element.Name == MC + "AlternateContent")
                {
                    shapes.AddRange(this.ReadShapes(element));
                }
            }
            return shapes;
        }

        private Node ReadDrawing(XElement frame)
        {
            var shape = new Shape(this.document);
            var extent = frame.Element(WP + "extent");
            shape.Width = Number(Attr(extent, "cx"), 0) / 12700;
            shape.Height = Number(Attr(extent, "cy"), 0) / 12700;
            var properties = frame.Element(WP + "docPr");
            shape.AlternativeText = Attr(properties, "descr") ?? "";
            if (frame.Name == WP + "anchor")
            {
                shape.WrapType = frame.Element(WP + "wrapNone") != null ? WrapType.None
                    : frame.Element(WP + "wrapTopAndBottom") != null ? WrapType.TopBottom
                    : frame.Element(WP + "wrapTight") != null ? WrapType.Tight
                    : frame.Element(WP + "wrapThrough") != null ? WrapType.Through : WrapType.Square;
                var horizontal = frame.Element(WP + "positionH");
                var vertical = frame.Element(WP + "positionV");
                shape.RelativeHorizontalPosition = Attr(horizontal, "relativeFrom") == "page" ? RelativeHorizontalPosition.Page : RelativeHorizontalPosition.Column;
                shape.RelativeVerticalPosition = Attr(vertical, "relativeFrom") == "page" ? RelativeVerticalPosition.Page : RelativeVerticalPosition.Paragraph;
                shape.Left = Number(horizontal == null ? null : (string)horizontal.Element(WP + "posOffset"), 0) / 12700;
                shape.Top = Number(vertical == null ? null : (string)vertical.Element(WP + "posOffset"), 0) / 12700;
            }
            var data = frame.Descendants(A + "graphicData").FirstOrDefault();
            if (data == null)
            {
                return shape;
            }
            var blip = data.Descendants(A + "blip").FirstOrDefault();
            var textBox = data.Descendants(WPS + "txbx").FirstOrDefault() ?? data.Descendants(W + "txbxContent").FirstOrDefault();
            if (blip != null)
            {
                this.SetImage(shape, Attr(blip, R + "embed"), Attr(blip, R + "link"));
            }
            else if (textBox != null)
            {
                var content = textBox.Name == W + "txbxContent" ? textBox : textBox.Element(W + "txbxContent");
                if (content != null)
                {
                    this.ReadBlocks(content, shape);
                }
            }
            var outline = data.Descendants(A + "ln").FirstOrDefault();
            if (outline != null && outline.Element(A + "noFill") == null)
            {
                shape.Stroked = true;
                shape.Stroke.Weight = Number(Attr(outline, "w"), 9525) / 12700;
                var color = outline.Descendants(A + "srgbClr").FirstOrDefault();
                if (color != null)
                {
                    shape.Stroke.Color = ParseColor(Attr(color, "val"));
                }
                var dash = Attr(outline.Element(A + "prstDash"), "val");
                shape.Stroke.DashStyle = dash == "dash" ? DashStyle.Dash : dash == "lgDash" ? DashStyle.LongDash : dash == "sysDash" ? DashStyle.ShortDash
                    : dash == "dot" ? DashStyle.Dot : dash == "sysDot" ? DashStyle.ShortDot : DashStyle.Solid;
            }
            var shapeProperties = data.Descendants().FirstOrDefault(e => e.Name.LocalName == "spPr");
            var fill = shapeProperties == null ? null : shapeProperties.Element(A + "solidFill");
            var fillColor = fill == null ? null : fill.Element(A + "srgbClr");
            if (fillColor != null)
            {
                shape.FillColor = ParseColor(Attr(fillColor, "val"));
            }
            return shape;
        }

        private Node ReadVml(XElement element)
        {
            var shape = new Shape(this.document);
            var style = Attr(element, "style") ?? "";
            foreach (var declaration in style.Split(';'))
            {
                var parts = declaration.Split(':');
                if (parts.Length != 2)
                {
                    continue;
                }
                var value = CssLength(parts[1].Trim());
                switch (parts[0].Trim())
                {
                    case "width":
                        shape.Width = value;
                        break;
                    case "height":
                        shape.Height = value;
                        break;
                    case "margin-left":
                    case "left":
                        shape.Left = value;
                        break;
                    case "margin-top":
                    case "top":
                        shape.Top = value;
                        break;
                    case "position":
                        shape.WrapType = parts[1].Trim() == "absolute" ? WrapType.None : WrapType.Inline;
                        break;
                    case "rotation":
                        shape.Rotation = Number(parts[1].Trim(), 0);
                        break;
                }
            }
            shape.AlternativeText = Attr(element, "alt") ?? "";
            shape.IsHorizontalRule = Attr(element, O + "hr") == "t";
            var imageData = element.Element(V + "imagedata");
            if (imageData != null)
            {
                this.SetImage(shape, Attr(imageData, R + "id"), null);
            }
            var textPath = element.Element(V + "textpath");
            if (textPath != null)
            {
                shape.TextEffect = Attr(textPath, "string") ?? "";
                var textPathStyle = Attr(textPath, "style") ?? "";
                var family = textPathStyle.Split(';').FirstOrDefault(d => d.Trim().StartsWith("font-family"));
                shape.TextEffectFont = family == null ? "Arial" : family.Split(':')[1].Trim().Trim('"', '&', ';');
                shape.TextEffectSize = 1;
            }
            var content = element.Descendants(W + "txbxContent").FirstOrDefault();
            if (content != null)
            {
                this.ReadBlocks(content, shape);
            }
            var fill = ParseColor((Attr(element, "fillcolor") ?? "").TrimStart('#'));
            if (!fill.IsEmpty)
            {
                shape.FillColor = fill;
            }
            shape.Stroked = Attr(element, "stroked") != "f" && Attr(element, "stroked") != "false" && imageData == null && textPath == null;
            return shape;
        }

        private static double CssLength(string value)
        {
            var units = new[] { "pt", "in", "px", "cm", "mm" };
            var factors = new[] { 1.0, 72.0, 0.75, 72 / 2.54, 72 / 25.4 };
            for (var i = 0; i < units.Length; i++)
            {
                if (value.EndsWith(units[i]))
                {
                    return Number(value.Substring(0, value.Length - 2), 0) * factors[i];
                }
            }
            return Number(value, 0);
        }

        private void SetImage(Shape shape, string embedId, string linkId)
        {
            if (embedId != null)
            {
                try
                {
                    var image = this.part.GetPartById(embedId);
                    using (var stream = image.GetStream(FileMode.Open, FileAccess.Read))
                    using (var copy = new MemoryStream())
                    {
                        stream.CopyTo(copy);
                        shape.ImageData.ImageBytes = copy.ToArray();
                    }
                    return;
                }
                catch (ArgumentOutOfRangeException)
                {
                    linkId = embedId;
                }
            }
            if (linkId != null)
            {
                var link = this.part.ExternalRelationships.FirstOrDefault(r => r.Id == linkId);
                if (link != null)
                {
                    shape.ImageData.SourceFullName = link.Uri.IsAbsoluteUri && link.Uri.IsFile ? link.Uri.LocalPath : link.Uri.OriginalString;
                }
            }
        }
    }

    // Plain text: one paragraph a line, form feeds as page breaks.
    internal static class TextReaderHelper
    {
        public static void Load(Document document, string fileName)
        {
            var bytes = File.ReadAllBytes(fileName);
            string text;
            try
            {
                text = new UTF8Encoding(false, true).GetString(bytes);
            }
            catch (DecoderFallbackException)
            {
                text = Encoding.Default.GetString(bytes);
            }
            if (bytes.Length >= 2 && (bytes[0] == 0xFF && bytes[1] == 0xFE || bytes[0] == 0xFE && bytes[1] == 0xFF))
            {
                text = new StreamReader(new MemoryStream(bytes), true).ReadToEnd();
            }
            text = text.TrimStart('\uFEFF');
            var section = DocumentReader.NewSection(document);
            foreach (var line in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                var paragraph = new Paragraph(document);
                if (line.Length > 0)
                {
                    paragraph.AppendChild(new Run(document, line));
                }
                section.Body.AppendChild(paragraph);
            }
            document.BuiltInDocumentProperties.Title = string.Empty;
        }
    }
}
