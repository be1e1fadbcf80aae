// Stand-in for Aspose.Words (paid library, not used here): DocumentBuilder, a cursor that inserts text,
// breaks, hyperlinks, nodes and pictures into the node tree.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;

namespace Aspose.Words
{
    public class DocumentBuilder
    {
        private Document document;
        private Paragraph paragraph;
        private Node before;

        public DocumentBuilder()
            : this(new Document())
        {
        }

        public DocumentBuilder(Document doc)
        {
            this.document = doc;
            this.MoveToDocumentEnd();
        }

        public Document Document
        {
            get { return this.document; }
        }

        private Section CurrentSection
        {
            get { return this.paragraph.ParentSection ?? this.document.LastSection; }
        }

        public PageSetup PageSetup
        {
            get { return this.CurrentSection.PageSetup; }
        }

        private void MoveToDocumentEnd()
        {
            var body = this.document.LastSection.Body;
            this.paragraph = body.LastParagraph;
            if (this.paragraph == null)
            {
                this.paragraph = (Paragraph)body.AppendChild(new Paragraph(this.document));
            }
            this.before = null;
        }

        // Inline nodes: the cursor goes before them; paragraphs: to their start.
        public bool MoveTo(Node node)
        {
            if (node.NodeType == NodeType.Paragraph)
            {
                this.paragraph = (Paragraph)node;
                this.before = this.paragraph.FirstChild;
                return true;
            }
            var parent = node.ParentNode as Paragraph ?? (Paragraph)node.GetAncestor(NodeType.Paragraph);
            if (parent == null)
            {
                return false;
            }
            this.paragraph = parent;
            this.before = node.ParentNode == parent ? node : null;
            return true;
        }

        public Node InsertNode(Node node)
        {
            if (node.Document != this.document)
            {
                node = this.document.ImportNode(node, true);
            }
            return this.paragraph.InsertBefore(node, this.before);
        }

        private void Write(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                this.InsertNode(new Run(this.document, text));
            }
        }

        public void Writeln(string text)
        {
            this.Write(text);
            this.InsertParagraph();
        }

        // Ends the current paragraph at the cursor; the cursor moves into the new paragraph.
        private Paragraph InsertParagraph()
        {
            var next = (Paragraph)this.paragraph.Clone(false);
            this.paragraph.ParentNode.InsertAfter(next, this.paragraph);
            while (this.before != null)
            {
                var node = this.before;
                this.before = node.NextSibling;
                next.AppendChild(node);
            }
            this.paragraph = next;
            this.before = next.FirstChild;
            return next;
        }

        public void InsertBreak(BreakType breakType)
        {
            switch (breakType)
            {
                case BreakType.ParagraphBreak:
                    this.InsertParagraph();
                    break;
                case BreakType.LineBreak:
                    this.Write(ControlChar.LineBreak);
                    break;
                case BreakType.PageBreak:
                    this.Write(ControlChar.PageBreak);
                    break;
                default:
                    this.InsertSectionBreak(breakType);
                    break;
            }
        }

        private void InsertSectionBreak(BreakType breakType)
        {
            var section = this.CurrentSection;
            var next = (Section)section.Clone(false);
            next.AppendChild(new Body(this.document));
            section.ParentNode.InsertAfter(next, section);
            next.PageSetup.SectionStart = breakType == BreakType.SectionBreakContinuous ? SectionStart.Continuous
                : breakType == BreakType.SectionBreakEvenPage ? SectionStart.EvenPage
                : breakType == BreakType.SectionBreakOddPage ? SectionStart.OddPage : SectionStart.NewPage;
            var rest = this.paragraph.NextSibling;
            var moved = this.InsertParagraph();
            next.Body.AppendChild(moved);
            while (rest != null)
            {
                var following = rest.NextSibling;
                next.Body.AppendChild(rest);
                rest = following;
            }
            this.paragraph = moved;
            this.before = moved.FirstChild;
        }

        public void InsertHyperlink(string displayText, string urlOrBookmark, bool isBookmark)
        {
            var code = isBookmark ? " HYPERLINK \\l \"" + urlOrBookmark + "\" " : " HYPERLINK \"" + urlOrBookmark + "\" ";
            this.InsertNode(new FieldStart(this.document, FieldType.FieldHyperlink));
            this.InsertNode(new Run(this.document, code));
            this.InsertNode(new FieldSeparator(this.document, FieldType.FieldHyperlink));
            var text = new Run(this.document, displayText);
            text.Font.Underline = true;
            text.Font.Color = Color.Blue;
            this.InsertNode(text);
            this.InsertNode(new FieldEnd(this.document, FieldType.FieldHyperlink));
        }

        // A picture at a fixed place; sizes in points (width/height below zero: the picture's own size).
        public Shape InsertImage(Image image, RelativeHorizontalPosition horzPos, double left, RelativeVerticalPosition vertPos, double top, double width, double height, WrapType wrapType)
        {
            var shape = new Shape(this.document);
            using (var stream = new MemoryStream())
            {
                var format = image.RawFormat.Guid == ImageFormat.Jpeg.Guid ? ImageFormat.Jpeg : ImageFormat.Png;
                using (var copy = new Bitmap(image))
                {
                    copy.Save(stream, format);
                }
                shape.ImageData.ImageBytes = stream.ToArray();
            }
            shape.RelativeHorizontalPosition = horzPos;
            shape.RelativeVerticalPosition = vertPos;
            shape.Left = left;
            shape.Top = top;
            shape.Width = width >= 0 ? width : image.Width * 72.0 / image.HorizontalResolution;
            shape.Height = height >= 0 ? height : image.Height * 72.0 / image.VerticalResolution;
            shape.WrapType = wrapType;
            this.InsertNode(shape);
            return shape;
        }

    }
}
