// Stand-in for Aspose.Words (paid library, not used here): paragraphs, runs and their formatting,
// bookmarks and comments, as read from the document and walked by the converters.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Aspose.Words
{
    public enum ParagraphAlignment
    {
        Left,
        Center,
        Right,
        Justify
    }

    public class Font
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool StrikeThrough { get; set; }
        public bool Superscript { get; set; }
        public bool Subscript { get; set; }
        public bool Hidden { get; set; }
        public string Name { get; set; }
        public double Size { get; set; }
        public Color Color { get; set; }
        public Color HighlightColor { get; set; }

        internal Font Clone()
        {
            return (Font)this.MemberwiseClone();
        }

        internal bool SameAs(Font other)
        {
            return this.Bold == other.Bold && this.Italic == other.Italic && this.Underline == other.Underline
                && this.StrikeThrough == other.StrikeThrough && this.Superscript == other.Superscript
                && this.Subscript == other.Subscript && this.Hidden == other.Hidden && this.Name == other.Name
                && this.Size == other.Size && this.Color == other.Color && this.HighlightColor == other.HighlightColor;
        }
    }

    public class Style
    {
        internal Style(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }

    // A style of the document as read: name, outline level and the run formatting it gives.
    internal class StyleInfo
    {
        public string Id;
        public string Name;
        public string BasedOn;
        public int OutlineLevel = -1;
        public Font Font = new Font();
        public bool IsCharacter;
    }

    // One numbering definition: per level its format ("bullet", "decimal", ...), label text, start and indents.
    internal class ListInfo
    {
        public string[] Formats = new string[9];
        public string[] LevelTexts = new string[9];
        public int[] Starts = new int[9];
        public double[] Indents = new double[9];
        public double[] HangingIndents = new double[9];
    }

    public class ParagraphFormat
    {
        private readonly Paragraph paragraph;

        internal ParagraphFormat(Paragraph paragraph)
        {
            this.paragraph = paragraph;
            this.StyleName = "Normal";
        }

        public string StyleName { get; set; }

        public Style Style
        {
            get { return new Style(this.StyleName); }
        }

        public ParagraphAlignment Alignment { get; set; }

        public double LeftIndent { get; set; }

        public double FirstLineIndent { get; set; }

        public double SpaceBefore { get; set; }

        public double SpaceAfter { get; set; }

        public bool PageBreakBefore { get; set; }

        public bool IsHeading
        {
            get { return this.OutlineLevel >= 0 && this.OutlineLevel < 9; }
        }

        // 0-based outline level of the paragraph's style (Heading 1 = 0), -1 for body text.
        internal int OutlineLevel
        {
            get
            {
                var document = this.paragraph.Document as Document;
                var style = document == null ? null : document.FindStyle(this.StyleName);
                if (style != null && style.OutlineLevel >= 0)
                {
                    return style.OutlineLevel;
                }
                var name = this.StyleName == null ? "" : this.StyleName.ToLowerInvariant();
                if (name.StartsWith("heading ") && name.Length == 9 && char.IsDigit(name[8]))
                {
                    return name[8] - '1';
                }
                return name == "title" ? 0 : -1;
            }
        }

        internal ParagraphFormat Clone(Paragraph owner)
        {
            var copy = new ParagraphFormat(owner);
            copy.StyleName = this.StyleName;
            copy.Alignment = this.Alignment;
            copy.LeftIndent = this.LeftIndent;
            copy.FirstLineIndent = this.FirstLineIndent;
            copy.SpaceBefore = this.SpaceBefore;
            copy.SpaceAfter = this.SpaceAfter;
            copy.PageBreakBefore = this.PageBreakBefore;
            return copy;
        }
    }

    public class Paragraph : CompositeNode
    {
        private ParagraphFormat format;

        public Paragraph(DocumentBase doc)
            : base(doc)
        {
            this.format = new ParagraphFormat(this);
        }

        public override NodeType NodeType
        {
            get { return NodeType.Paragraph; }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return this.format; }
        }

        public NodeCollection Runs
        {
            get { return this.GetChildNodes(NodeType.Run, false); }
        }

        public bool IsListItem
        {
            get { return this.ListId > 0; }
        }

        // Numbering definition id and level (0-based) as read; 0 = not a list item.
        internal int ListId { get; set; }

        internal int ListLevel { get; set; }

        public Section ParentSection
        {
            get { return (Section)this.GetAncestor(NodeType.Section); }
        }

        public override string GetText()
        {
            return base.GetText() + ControlChar.ParagraphBreak;
        }

        internal override void CopyFormatting(Node copy)
        {
            ((Paragraph)copy).format = this.format.Clone((Paragraph)copy);
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitParagraphStart(this), () => visitor.VisitParagraphEnd(this));
        }
    }

    public class Run : Node
    {
        internal Font font = new Font();

        public Run(DocumentBase doc)
            : base(doc)
        {
            this.Text = string.Empty;
        }

        public Run(DocumentBase doc, string text)
            : base(doc)
        {
            this.Text = text;
        }

        public override NodeType NodeType
        {
            get { return NodeType.Run; }
        }

        public string Text { get; set; }

        public Font Font
        {
            get { return this.font; }
        }

        public bool IsDeleteRevision { get; internal set; }

        public bool IsInsertRevision { get; internal set; }

        public override string GetText()
        {
            return this.Text;
        }

        internal override void CopyFormatting(Node copy)
        {
            ((Run)copy).font = this.font.Clone();
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return visitor.VisitRun(this);
        }
    }

    public class BookmarkStart : Node
    {
        public BookmarkStart(DocumentBase doc, string name)
            : base(doc)
        {
            this.Name = name;
        }

        public override NodeType NodeType
        {
            get { return NodeType.BookmarkStart; }
        }

        public string Name { get; set; }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return visitor.VisitBookmarkStart(this);
        }
    }

    public class BookmarkEnd : Node
    {
        public BookmarkEnd(DocumentBase doc, string name)
            : base(doc)
        {
            this.Name = name;
        }

        public override NodeType NodeType
        {
            get { return NodeType.BookmarkEnd; }
        }

        public string Name { get; set; }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return visitor.VisitBookmarkEnd(this);
        }
    }

    // A comment anchored in a paragraph; its paragraphs are not part of the paragraph's text.
    public class Comment : CompositeNode
    {
        public Comment(DocumentBase doc)
            : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Comment; }
        }

        public string Author { get; set; }

        public int Id { get; set; }

        public override string GetText()
        {
            return string.Empty;
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitCommentStart(this), () => visitor.VisitCommentEnd(this));
        }
    }

    public class CommentRangeStart : Node
    {
        public CommentRangeStart(DocumentBase doc, int id)
            : base(doc)
        {
            this.Id = id;
        }

        public override NodeType NodeType
        {
            get { return NodeType.CommentRangeStart; }
        }

        public int Id { get; set; }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return visitor.VisitCommentRangeStart(this);
        }
    }

    public class CommentRangeEnd : Node
    {
        public CommentRangeEnd(DocumentBase doc, int id)
            : base(doc)
        {
            this.Id = id;
        }

        public override NodeType NodeType
        {
            get { return NodeType.CommentRangeEnd; }
        }

        public int Id { get; set; }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return visitor.VisitCommentRangeEnd(this);
        }
    }
}
