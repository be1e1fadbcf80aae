// Stand-in for Aspose.Words (paid library, not used here): LayoutCollector. Page layout is not computed:
// a page ends at an explicit page break or at a section break that starts a new page.
using System;
using System.Collections.Generic;
using Aspose.Words.Drawing;

namespace Aspose.Words.Layout
{
    public class LayoutCollector
    {
        public LayoutCollector(Document doc)
        {
            this.Document = doc;
        }

        public Document Document { get; set; }

        public int GetStartPageIndex(Node node)
        {
            return this.Document.Layout.Range(node)[0];
        }

        public int GetEndPageIndex(Node node)
        {
            return this.Document.Layout.Range(node)[1];
        }
    }
}

namespace Aspose.Words
{
    // Pages of each node: start and end page (1-based) as of the last UpdatePageLayout.
    internal class PageLayout
    {
        private readonly Dictionary<Node, int[]> pages = new Dictionary<Node, int[]>();
        private int page = 1;
        private bool pending;
        private bool anyContent;

        public PageLayout(Document document)
        {
            SplitPageBreakRuns(document);
            var first = true;
            for (var node = document.FirstChild; node != null; node = node.NextSibling)
            {
                var section = node as Section;
                if (section == null)
                {
                    continue;
                }
                if (!first && section.PageSetup.SectionStart != SectionStart.Continuous && section.PageSetup.SectionStart != SectionStart.NewColumn)
                {
                    this.pending = true;
                }
                first = false;
                this.LayoutSection(section);
            }
            this.PageCount = this.page;
            this.pages[document] = new[] { 1, this.page };
        }

        public int PageCount { get; private set; }

        // Each run holding a page break keeps only that break, so pages end between runs.
        internal static void SplitPageBreakRuns(Document document)
        {
            foreach (Run run in document.GetChildNodes(NodeType.Run, true))
            {
                var text = run.Text ?? "";
                if (text.IndexOf(ControlChar.PageBreakChar) < 0 || text.Trim(ControlChar.PageBreakChar).Length == 0)
                {
                    continue;
                }
                var parts = new List<string>();
                var start = 0;
                for (var i = 0; i < text.Length; i++)
                {
                    if (text[i] == ControlChar.PageBreakChar)
                    {
                        if (i > start)
                        {
                            parts.Add(text.Substring(start, i - start));
                        }
                        parts.Add(ControlChar.PageBreak);
                        start = i + 1;
                    }
                }
                if (start < text.Length)
                {
                    parts.Add(text.Substring(start));
                }
                run.Text = parts[0];
                Node after = run;
                for (var i = 1; i < parts.Count; i++)
                {
                    var piece = (Run)run.Clone(false);
                    piece.Text = parts[i];
                    run.ParentNode.InsertAfter(piece, after);
                    after = piece;
                }
            }
        }

        public int[] Range(Node node)
        {
            int[] range;
            if (this.pages.TryGetValue(node, out range))
            {
                return range;
            }
            // A node made after the layout: its known descendants, else the node before it.
            var composite = node as CompositeNode;
            if (composite != null)
            {
                int start = int.MaxValue, end = 0;
                foreach (Node child in composite.GetChildNodes(NodeType.Any, true))
                {
                    if (this.pages.TryGetValue(child, out range))
                    {
                        start = Math.Min(start, range[0]);
                        end = Math.Max(end, range[1]);
                    }
                }
                if (end > 0)
                {
                    return new[] { start, end };
                }
            }
            for (var previous = node; previous != null; previous = previous.PreviousSibling ?? previous.ParentNode)
            {
                if (previous != node && this.pages.TryGetValue(previous, out range))
                {
                    return new[] { range[1], range[1] };
                }
            }
            return new[] { 1, 1 };
        }

        private void LayoutSection(Section section)
        {
            var body = section.Body;
            if (body != null)
            {
                this.LayoutBlocks(body);
            }
            var range = body != null ? this.pages[body] : new[] { this.page, this.page };
            this.pages[section] = range;
            for (var node = section.FirstChild; node != null; node = node.NextSibling)
            {
                if (node.NodeType == NodeType.HeaderFooter)
                {
                    this.Assign(node, range[0]);
                }
            }
        }

        // Body, cell: block children (paragraphs, tables).
        private void LayoutBlocks(CompositeNode story)
        {
            int start = int.MaxValue, end = 0;
            for (var node = story.FirstChild; node != null; node = node.NextSibling)
            {
                int[] range;
                if (node.NodeType == NodeType.Paragraph)
                {
                    range = this.LayoutParagraph((Paragraph)node);
                }
                else if (node is CompositeNode && (node.NodeType == NodeType.Table || node.NodeType == NodeType.Row || node.NodeType == NodeType.Cell))
                {
                    this.LayoutBlocks((CompositeNode)node);
                    range = this.pages[node];
                }
                else
                {
                    this.Assign(node, this.page);
                    range = this.pages[node];
                }
                start = Math.Min(start, range[0]);
                end = Math.Max(end, range[1]);
            }
            if (end == 0)
            {
                start = end = this.page;
            }
            this.pages[story] = new[] { start, end };
        }

        private int[] LayoutParagraph(Paragraph paragraph)
        {
            if (paragraph.ParagraphFormat.PageBreakBefore && this.anyContent)
            {
                this.pending = true;
            }
            int start = int.MaxValue, end = 0;
            var markers = new List<Node>();
            var hadContent = false;
            for (var node = paragraph.FirstChild; node != null; node = node.NextSibling)
            {
                var run = node as Run;
                if (run != null && run.Text == ControlChar.PageBreak)
                {
                    if (!this.anyContent)
                    {
                        // A break before anything: no empty first page.
                    }
                    else if (!hadContent)
                    {
                        // A break before any text: the paragraph begins on the next page.
                        this.page++;
                        this.pending = false;
                    }
                    else
                    {
                        this.pending = true;
                    }
                    this.pages[run] = new[] { this.page, this.page };
                    start = Math.Min(start, this.page);
                    end = Math.Max(end, this.page);
                    continue;
                }
                var isContent = (run != null && !string.IsNullOrEmpty(run.Text)) || node is Shape || node is GroupShape;
                if (!isContent)
                {
                    markers.Add(node);
                    continue;
                }
                this.Consume();
                hadContent = true;
                this.Assign(node, this.page);
                start = Math.Min(start, this.page);
                end = Math.Max(end, this.page);
            }
            if (end == 0)
            {
                this.Consume();
                start = end = this.page;
            }
            // Bookmarks, field characters and the like: the page of the nearest content after them, else before.
            foreach (var marker in markers)
            {
                var markerPage = 0;
                for (var next = marker.NextSibling; next != null && markerPage == 0; next = next.NextSibling)
                {
                    if (!markers.Contains(next) && this.pages.ContainsKey(next))
                    {
                        markerPage = this.pages[next][0];
                    }
                }
                for (var previous = marker.PreviousSibling; previous != null && markerPage == 0; previous = previous.PreviousSibling)
                {
                    if (!markers.Contains(previous) && this.pages.ContainsKey(previous))
                    {
                        markerPage = this.pages[previous][1];
                    }
                }
                this.Assign(marker, markerPage == 0 ? start : markerPage);
            }
            var range = new[] { start, end };
            this.pages[paragraph] = range;
            return range;
        }

        private void Consume()
        {
            this.anyContent = true;
            if (this.pending)
            {
                this.page++;
                this.pending = false;
            }
        }

        // The node and everything in it on one page.
        private void Assign(Node node, int pageNumber)
        {
            this.pages[node] = new[] { pageNumber, pageNumber };
            var composite = node as CompositeNode;
            if (composite != null)
            {
                foreach (Node child in composite.GetChildNodes(NodeType.Any, true))
                {
                    this.pages[child] = new[] { pageNumber, pageNumber };
                }
            }
        }
    }
}
