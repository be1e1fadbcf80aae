// Stand-in for Aspose.Words (paid library, not used here): the document node tree (Node, CompositeNode,
// NodeCollection, NodeType, DocumentVisitor) that the converters walk.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Aspose.Words
{
    // HeaderFooter = 4 and Shape = 18 are the values that NodePageMap and CleanerOptions.SavePdf read from EmbeddedTables.
    public enum NodeType
    {
        Any = 0,
        Document = 1,
        Section = 2,
        Body = 3,
        HeaderFooter = 4,
        Table = 5,
        Row = 6,
        Cell = 7,
        Paragraph = 8,
        BookmarkStart = 9,
        BookmarkEnd = 10,
        Comment = 11,
        CommentRangeStart = 12,
        CommentRangeEnd = 13,
        FieldStart = 14,
        FieldSeparator = 15,
        FieldEnd = 16,
        GroupShape = 17,
        Shape = 18,
        Run = 19
    }

    public enum VisitorAction
    {
        Continue,
        SkipThisNode,
        Stop
    }

    public static class ControlChar
    {
        public const char ParagraphBreakChar = '\r';
        public const char LineBreakChar = '\v';
        public const char PageBreakChar = '\f';
        public const char CellChar = '\a';
        public const string PageBreak = "\f";
        public const string ParagraphBreak = "\r";
        public const string LineBreak = "\v";
        public const string Cell = "\a";
        public const string Tab = "\t";
        public const string CrLf = "\r\n";
    }

    public abstract class Node
    {
        internal CompositeNode parent;
        internal Node prev;
        internal Node next;
        internal DocumentBase doc;

        protected Node(DocumentBase doc)
        {
            this.doc = doc;
        }

        public abstract NodeType NodeType { get; }

        public CompositeNode ParentNode
        {
            get { return this.parent; }
        }

        public Node NextSibling
        {
            get { return this.next; }
        }

        public Node PreviousSibling
        {
            get { return this.prev; }
        }

        public DocumentBase Document
        {
            get { return this.doc; }
        }

        public virtual bool IsComposite
        {
            get { return false; }
        }

        public void Remove()
        {
            if (this.parent == null)
            {
                throw new InvalidOperationException("The node has no parent.");
            }
            this.parent.RemoveChild(this);
        }

        public CompositeNode GetAncestor(NodeType ancestorType)
        {
            var node = this.parent;
            while (node != null && node.NodeType != ancestorType)
            {
                node = node.parent;
            }
            return node;
        }

        public Node Clone(bool isCloneChildren)
        {
            return this.CloneNode(isCloneChildren);
        }

        internal virtual Node CloneNode(bool deep)
        {
            var copy = (Node)this.MemberwiseClone();
            copy.parent = null;
            copy.prev = null;
            copy.next = null;
            this.CopyFormatting(copy);
            return copy;
        }

        // Gives the clone its own formatting objects.
        internal virtual void CopyFormatting(Node copy)
        {
        }

        // Text with Word's control characters (\r paragraph, \a cell, \f page, field characters).
        public virtual string GetText()
        {
            return string.Empty;
        }

        public string ToString(SaveFormat saveFormat)
        {
            if (saveFormat == SaveFormat.Text)
            {
                return TxtWriter.NodeToText(this);
            }
            throw new NotSupportedException("ToString supports SaveFormat.Text.");
        }

        public abstract VisitorAction Accept(DocumentVisitor visitor);

        internal void SetDocument(DocumentBase document)
        {
            this.doc = document;
            var composite = this as CompositeNode;
            if (composite != null)
            {
                for (var child = composite.FirstChild; child != null; child = child.next)
                {
                    child.SetDocument(document);
                }
            }
        }
    }

    public abstract class CompositeNode : Node, IEnumerable
    {
        internal Node first;
        internal Node last;

        protected CompositeNode(DocumentBase doc)
            : base(doc)
        {
        }

        public override bool IsComposite
        {
            get { return true; }
        }

        public Node FirstChild
        {
            get { return this.first; }
        }

        public Node LastChild
        {
            get { return this.last; }
        }

        public bool HasChildNodes
        {
            get { return this.first != null; }
        }

        public int Count
        {
            get
            {
                var count = 0;
                for (var child = this.first; child != null; child = child.next)
                {
                    count++;
                }
                return count;
            }
        }

        public NodeCollection GetChildNodes(NodeType nodeType, bool isDeep)
        {
            var list = new List<Node>();
            this.Collect(nodeType, isDeep, list);
            return new NodeCollection(list);
        }

        internal void Collect(NodeType nodeType, bool isDeep, List<Node> list)
        {
            for (var child = this.first; child != null; child = child.next)
            {
                if (nodeType == NodeType.Any || child.NodeType == nodeType)
                {
                    list.Add(child);
                }
                var composite = child as CompositeNode;
                if (isDeep && composite != null)
                {
                    composite.Collect(nodeType, true, list);
                }
            }
        }

        public int IndexOf(Node child)
        {
            var index = 0;
            for (var node = this.first; node != null; node = node.next)
            {
                if (node == child)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        public Node AppendChild(Node newChild)
        {
            return this.InsertAfter(newChild, this.last);
        }

        public Node PrependChild(Node newChild)
        {
            return this.InsertBefore(newChild, this.first);
        }

        public Node InsertAfter(Node newChild, Node refChild)
        {
            if (refChild == null)
            {
                return this.Link(newChild, null, this.first);
            }
            return this.Link(newChild, refChild, refChild.next);
        }

        public Node InsertBefore(Node newChild, Node refChild)
        {
            if (refChild == null)
            {
                return this.Link(newChild, this.last, null);
            }
            return this.Link(newChild, refChild.prev, refChild);
        }

        private Node Link(Node newChild, Node before, Node after)
        {
            if (newChild == before || newChild == after)
            {
                return newChild;
            }
            if (newChild.parent != null)
            {
                newChild.parent.RemoveChild(newChild);
            }
            if (newChild.doc != this.doc)
            {
                newChild.SetDocument(this.doc);
            }
            newChild.parent = this;
            newChild.prev = before;
            newChild.next = after;
            if (before != null)
            {
                before.next = newChild;
            }
            else
            {
                this.first = newChild;
            }
            if (after != null)
            {
                after.prev = newChild;
            }
            else
            {
                this.last = newChild;
            }
            return newChild;
        }

        public Node RemoveChild(Node oldChild)
        {
            if (oldChild.parent != this)
            {
                throw new ArgumentException("The node is not a child of this node.");
            }
            if (oldChild.prev != null)
            {
                oldChild.prev.next = oldChild.next;
            }
            else
            {
                this.first = oldChild.next;
            }
            if (oldChild.next != null)
            {
                oldChild.next.prev = oldChild.prev;
            }
            else
            {
                this.last = oldChild.prev;
            }
            oldChild.parent = null;
            oldChild.prev = null;
            oldChild.next = null;
            return oldChild;
        }

        public void RemoveAllChildren()
        {
            while (this.first != null)
            {
                this.RemoveChild(this.first);
            }
        }

        internal override Node CloneNode(bool deep)
        {
            var copy = (CompositeNode)base.CloneNode(deep);
            copy.first = null;
            copy.last = null;
            if (deep)
            {
                for (var child = this.first; child != null; child = child.next)
                {
                    copy.AppendChild(child.CloneNode(true));
                }
            }
            return copy;
        }

        public override string GetText()
        {
            var text = new StringBuilder();
            for (var child = this.first; child != null; child = child.next)
            {
                text.Append(child.GetText());
            }
            return text.ToString();
        }

        public IEnumerator GetEnumerator()
        {
            var list = new List<Node>();
            for (var child = this.first; child != null; child = child.next)
            {
                list.Add(child);
            }
            return list.GetEnumerator();
        }

        // Visits the children in order; false when the visitor asked to stop.
        internal bool AcceptChildren(DocumentVisitor visitor)
        {
            var child = this.first;
            while (child != null)
            {
                var following = child.next;
                if (child.Accept(visitor) == VisitorAction.Stop)
                {
                    return false;
                }
                child = following;
            }
            return true;
        }

        internal VisitorAction AcceptComposite(DocumentVisitor visitor, VisitorAction start, Func<VisitorAction> end)
        {
            if (start == VisitorAction.Stop)
            {
                return VisitorAction.Stop;
            }
            if (start == VisitorAction.SkipThisNode)
            {
                return VisitorAction.Continue;
            }
            if (!this.AcceptChildren(visitor))
            {
                return VisitorAction.Stop;
            }
            return end() == VisitorAction.Stop ? VisitorAction.Stop : VisitorAction.Continue;
        }
    }

    // A snapshot of the nodes found; Clear() removes them from the document.
    public class NodeCollection : IEnumerable
    {
        private readonly List<Node> nodes;

        internal NodeCollection(List<Node> nodes)
        {
            this.nodes = nodes;
        }

        public int Count
        {
            get { return this.nodes.Count; }
        }

        public Node this[int index]
        {
            get
            {
                if (index < 0)
                {
                    index += this.nodes.Count;
                }
                return this.nodes[index];
            }
        }

        public void Clear()
        {
            foreach (var node in this.nodes)
            {
                if (node.ParentNode != null)
                {
                    node.Remove();
                }
            }
            this.nodes.Clear();
        }

        public Node[] ToArray()
        {
            return this.nodes.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return this.nodes.GetEnumerator();
        }
    }

    public abstract class DocumentVisitor
    {
        public virtual VisitorAction VisitDocumentStart(Document doc) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitDocumentEnd(Document doc) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitSectionStart(Section section) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitSectionEnd(Section section) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitBodyStart(Body body) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitBodyEnd(Body body) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitHeaderFooterStart(HeaderFooter headerFooter) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitHeaderFooterEnd(HeaderFooter headerFooter) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitParagraphStart(Paragraph paragraph) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitParagraphEnd(Paragraph paragraph) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitTableStart(Tables.Table table) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitTableEnd(Tables.Table table) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitRowStart(Tables.Row row) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitRowEnd(Tables.Row row) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitCellStart(Tables.Cell cell) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitCellEnd(Tables.Cell cell) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitRun(Run run) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitFieldStart(Fields.FieldStart fieldStart) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitFieldSeparator(Fields.FieldSeparator fieldSeparator) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitFieldEnd(Fields.FieldEnd fieldEnd) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitBookmarkStart(BookmarkStart bookmarkStart) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitBookmarkEnd(BookmarkEnd bookmarkEnd) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitCommentStart(Comment comment) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitCommentEnd(Comment comment) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitCommentRangeStart(CommentRangeStart commentRangeStart) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitCommentRangeEnd(CommentRangeEnd commentRangeEnd) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitShapeStart(Drawing.Shape shape) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitShapeEnd(Drawing.Shape shape) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitGroupShapeStart(Drawing.GroupShape groupShape) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitGroupShapeEnd(Drawing.GroupShape groupShape) { return VisitorAction.Continue; }
    }
}
