/*
 * Answers which pages each node of a laid-out Aspose.Words document falls on. It asks the
 * LayoutCollector for start and end pages, but per-node values stored through SetPageRange take
 * precedence. GetNodesInPageRange builds a page-to-nodes table on its first call and caches it, so
 * overrides set after that call don't change the table. SplitNodesAcrossPages hands this map to a
 * SectionSplitter visitor over the whole document.
 */
using System;
using System.Collections;

using Aspose.Words;
using Aspose.Words.Layout;

internal class NodePageMap {
    private Hashtable pageNodeMap;
    private LayoutCollector collector;
    /// <summary>
    /// Both override tables are keyed by Node and hold boxed ints, which the getters cast back.
    /// </summary>
    private Hashtable startPageOverrides = new Hashtable();
    private Hashtable endPageOverrides = new Hashtable();

    public NodePageMap(LayoutCollector collector) {
        this.collector = collector;
    }

    public int GetStartPage(Node node) {
        int e;
        // An override for the node wins; otherwise the collector's layout result is used.
        if (startPageOverrides.ContainsKey(node)) {
            e = 0;
        } else {
            e = 1;
        }

        if (e == 0) {
            return (int)startPageOverrides[node];
        }

        return collector.GetStartPageIndex(node);
    }

    public int GetEndPage(Node node) {
        int e;
        if (endPageOverrides.ContainsKey(node)) {
            e = 0;
        } else {
            e = 1;
        }

        if (e == 0) {
            return (int)endPageOverrides[node];
        }

        return collector.GetEndPageIndex(node);
    }

    public int GetPageSpan(Node node) {
        // Combines both lookups, so an override on either end changes the span.
        return GetEndPage(node) - GetStartPage(node) + EmbeddedTables.GetInt32(1);
    }

    public ArrayList GetNodesInPageRange(int startPage, int endPage, NodeType nodeType) {
        // Both bounds are checked against the document's current page count, and endPage may not
        // precede startPage.
        if (startPage < EmbeddedTables.GetInt32(1) || startPage > SourceDocument.PageCount) {
            throw new ArgumentOutOfRangeException(StringResolver3.GetResourceString(94465));
        }

        if (endPage < EmbeddedTables.GetInt32(1) || endPage > SourceDocument.PageCount || endPage < startPage) {
            throw new ArgumentOutOfRangeException(StringResolver3.GetResourceString(94487));
        }

        EnsurePageNodeMap();

        ArrayList nodes = new ArrayList();
        for (int page = startPage; page <= endPage; page += EmbeddedTables.GetInt32(1)) {
            // Pages where no node was recorded have no entry and are skipped.
            if (!pageNodeMap.ContainsKey(page)) {
                continue;
            }

            foreach (Node node in (ArrayList)pageNodeMap[page]) {
                // Nodes removed from the tree since the table was cached have no parent and are
                // left out.
                if (node.ParentNode == null) {
                    continue;
                }

                // A node spanning several pages is listed under each of them, so Contains keeps it
                // to one entry. This linear check makes large ranges cost quadratic time.
                if ((nodeType == NodeType.Any || node.NodeType == nodeType) && !nodes.Contains(node)) {
                    nodes.Add(node);
                }
            }
        }

        return nodes;
    }

    public void SplitNodesAcrossPages() {
        SourceDocument.Accept(new SectionSplitter(this));
    }

    public Document SourceDocument {
        get {
            return collector.Document;
        }
    }

    internal void SetPageRange(Node node, int startPage, int endPage) {
        // Values not above the threshold leave any earlier override, or the collector's answer, in
        // place.
        if (startPage > EmbeddedTables.GetInt32(0)) {
            startPageOverrides[node] = startPage;
        }

        if (endPage > EmbeddedTables.GetInt32(0)) {
            endPageOverrides[node] = endPage;
        }
    }

    private void EnsurePageNodeMap() {
        if (pageNodeMap != null) {
            return;
        }

        pageNodeMap = new Hashtable();
        // The node type and the deep-search flag both come from EmbeddedTables.
        foreach (Node node in SourceDocument.GetChildNodes((NodeType)EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(1) != 0)) {
            if (IsExcludedNode(node)) {
                continue;
            }

            // These getters already apply overrides, so overrides present at build time shape the
            // table.
            int startPage = GetStartPage(node);
            int endPage = GetEndPage(node);
            // The node is added under every page from its start page through its end page.
            for (int page = startPage; page <= endPage; page += EmbeddedTables.GetInt32(1)) {
                if (!pageNodeMap.ContainsKey(page)) {
                    pageNodeMap.Add(page, new ArrayList());
                }

                ((ArrayList)pageNodeMap[page]).Add(node);
            }
        }
    }

    private static bool IsExcludedNode(Node node) {
        NodeType excludedType = (NodeType)EmbeddedTables.GetInt32(39);
        if (node.NodeType != excludedType) {
            // Descendants of the excluded type are excluded along with it.
            return node.GetAncestor(excludedType) != null;
        }

        return EmbeddedTables.GetInt32(1) != 0;
    }
}
