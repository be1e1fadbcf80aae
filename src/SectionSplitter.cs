using Aspose.Words;

/// <summary>
/// Splits the paragraphs and sections that span several pages into one node a page, so that
/// NodePageMap finds every section on a single page.
/// </summary>
internal class SectionSplitter : DocumentVisitor
{
    private NodePageMap pageMap;

    public SectionSplitter(NodePageMap pageMap)
    {
        this.pageMap = pageMap;
    }

    public override VisitorAction VisitParagraphEnd(Paragraph paragraph)
    {
        int startPage = pageMap.GetStartPage(paragraph);
        int endPage = pageMap.GetEndPage(paragraph);
        Node last = paragraph;
        for (int page = startPage + 1; page <= endPage; page++)
        {
            CompositeNode part = (CompositeNode)paragraph.Clone(false);
            MoveChildren(paragraph, part, page);
            paragraph.ParentNode.InsertAfter(part, last);
            pageMap.SetPageRange(part, page, page);
            last = part;
        }
        pageMap.SetPageRange(paragraph, startPage, startPage);
        return VisitorAction.Continue;
    }

    public override VisitorAction VisitSectionEnd(Section section)
    {
        int startPage = pageMap.GetStartPage(section);
        int endPage = pageMap.GetEndPage(section);
        Node last = section;
        for (int page = startPage + 1; page <= endPage; page++)
        {
            Section part = (Section)section.Clone(true);
            part.Body.RemoveAllChildren();
            MoveChildren(section.Body, part.Body, page);
            section.ParentNode.InsertAfter(part, last);
            pageMap.SetPageRange(part, page, page);
            last = part;
        }
        pageMap.SetPageRange(section, startPage, startPage);
        return VisitorAction.Continue;
    }

    private void MoveChildren(CompositeNode source, CompositeNode target, int page)
    {
        Node node = source.FirstChild;
        while (node != null)
        {
            Node next = node.NextSibling;
            if (pageMap.GetStartPage(node) == page)
            {
                target.AppendChild(node);
            }
            node = next;
        }
    }
}
