// Stand-in for Aspose.Words (paid library, not used here): the visible inline content of paragraphs as
// text pieces with their formatting (field codes, hidden and deleted text left out), for the text, PDF,
// ODT and page-image writers.
using System.Collections.Generic;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;

namespace Aspose.Words
{
    internal class Segment
    {
        public string Text;
        public Font Font;
        public Shape Shape;
        public string Link;
        public Node Node;
    }

    internal class FlowText
    {
        private readonly Stack<FieldStart> fields = new Stack<FieldStart>();
        private readonly Stack<bool> inCode = new Stack<bool>();
        private readonly Stack<string> links = new Stack<string>();

        // Fields may open in one paragraph and close in a later one, so one reader walks a whole story.
        public List<Segment> Read(CompositeNode paragraph)
        {
            var segments = new List<Segment>();
            for (var node = paragraph.FirstChild; node != null; node = node.NextSibling)
            {
                if (node is FieldStart)
                {
                    this.fields.Push((FieldStart)node);
                    this.inCode.Push(true);
                    this.links.Push(null);
                    continue;
                }
                if (node is FieldSeparator && this.fields.Count > 0)
                {
                    this.inCode.Pop();
                    this.inCode.Push(false);
                    var start = this.fields.Peek();
                    if (start.FieldType == FieldType.FieldHyperlink)
                    {
                        this.links.Pop();
                        this.links.Push(HtmlWriter.HyperlinkTarget(start.GetFieldCode()));
                    }
                    continue;
                }
                if (node is FieldEnd && this.fields.Count > 0)
                {
                    this.fields.Pop();
                    this.inCode.Pop();
                    this.links.Pop();
                    continue;
                }
                if (this.inCode.Count > 0 && this.inCode.Peek())
                {
                    continue;
                }
                var link = this.links.Count > 0 ? this.links.Peek() : null;
                var run = node as Run;
                if (run != null)
                {
                    if (!run.Font.Hidden && !run.IsDeleteRevision && !string.IsNullOrEmpty(run.Text))
                    {
                        segments.Add(new Segment { Text = run.Text, Font = run.Font, Link = link, Node = run });
                    }
                }
                else if (node is Shape)
                {
                    segments.Add(new Segment { Shape = (Shape)node, Font = new Font(), Node = node });
                }
                else if (node is GroupShape)
                {
                    foreach (Shape shape in ((GroupShape)node).GetChildNodes(NodeType.Shape, true))
                    {
                        segments.Add(new Segment { Shape = shape, Font = new Font(), Node = node });
                    }
                }
            }
            return segments;
        }

        // The paragraph as text; text boxes give their paragraphs' text (WordArt does not).
        public string Text(CompositeNode paragraph)
        {
            var text = new System.Text.StringBuilder();
            foreach (var segment in this.Read(paragraph))
            {
                if (segment.Shape == null)
                {
                    text.Append(segment.Text);
                }
                else if (segment.Shape.HasChildNodes)
                {
                    var inner = new FlowText();
                    foreach (Paragraph boxParagraph in segment.Shape.GetChildNodes(NodeType.Paragraph, true))
                    {
                        text.Append(ControlChar.LineBreakChar).Append(inner.Text(boxParagraph));
                    }
                }
            }
            return text.ToString();
        }
    }
}
