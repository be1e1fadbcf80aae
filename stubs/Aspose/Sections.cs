// Stand-in for Aspose.Words (paid library, not used here): sections, bodies, headers/footers and page setup.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Words
{
    // Order as the template editor's paper-size combo and the Word paper switch (WordDocumentHelper) expect.
    public enum PaperSize
    {
        A3 = 0,
        A4 = 1,
        A5 = 2,
        B4 = 3,
        B5 = 4,
        Executive = 5,
        Folio = 6,
        Ledger = 7,
        Legal = 8,
        Letter = 9,
        EnvelopeDL = 10,
        Quarto = 11,
        Statement = 12,
        Tabloid = 13,
        Paper10x14 = 14,
        Paper11x17 = 15,
        Custom = 16
    }

    public enum Orientation
    {
        Portrait = 1,
        Landscape = 2
    }

    public enum SectionStart
    {
        Continuous = 0,
        NewColumn = 1,
        NewPage = 2,
        EvenPage = 3,
        OddPage = 4
    }

    public enum HeaderFooterType
    {
        HeaderEven = 0,
        HeaderPrimary = 1,
        FooterEven = 2,
        FooterPrimary = 3,
        HeaderFirst = 4,
        FooterFirst = 5
    }

    public class PageSetup
    {
        // Portrait width and height in points of each paper size.
        private static readonly double[,] Sizes =
        {
            { 841.9, 1190.55 }, { 595.3, 841.9 }, { 419.55, 595.3 }, { 708.65, 1000.6 }, { 498.9, 708.65 },
            { 522, 756 }, { 612, 936 }, { 792, 1224 }, { 612, 1008 }, { 612, 792 }, { 311.8, 623.6 },
            { 609.45, 779.55 }, { 396, 612 }, { 792, 1224 }, { 720, 1008 }, { 792, 1224 }
        };

        public PageSetup()
        {
            this.PageWidth = 612;
            this.PageHeight = 792;
            this.TopMargin = this.BottomMargin = 72;
            this.LeftMargin = this.RightMargin = 90;
            this.HeaderDistance = this.FooterDistance = 35.4;
            this.SectionStart = SectionStart.NewPage;
        }

        public double PageWidth { get; set; }

        public double PageHeight { get; set; }

        public double TopMargin { get; set; }

        public double BottomMargin { get; set; }

        public double LeftMargin { get; set; }

        public double RightMargin { get; set; }

        public double HeaderDistance { get; set; }

        public double FooterDistance { get; set; }

        public SectionStart SectionStart { get; set; }

        public bool DifferentFirstPageHeaderFooter { get; set; }

        public Orientation Orientation
        {
            get { return this.PageWidth > this.PageHeight ? Orientation.Landscape : Orientation.Portrait; }
            set
            {
                if (value != this.Orientation)
                {
                    var width = this.PageWidth;
                    this.PageWidth = this.PageHeight;
                    this.PageHeight = width;
                }
            }
        }

        public PaperSize PaperSize
        {
            get
            {
                var shortSide = Math.Min(this.PageWidth, this.PageHeight);
                var longSide = Math.Max(this.PageWidth, this.PageHeight);
                for (var i = 0; i < Sizes.GetLength(0); i++)
                {
                    if (Math.Abs(Sizes[i, 0] - shortSide) < 2 && Math.Abs(Sizes[i, 1] - longSide) < 2)
                    {
                        return (PaperSize)i;
                    }
                }
                return PaperSize.Custom;
            }
            set
            {
                var index = (int)value;
                if (index < 0 || index >= Sizes.GetLength(0))
                {
                    return;
                }
                var landscape = this.Orientation == Orientation.Landscape;
                this.PageWidth = landscape ? Sizes[index, 1] : Sizes[index, 0];
                this.PageHeight = landscape ? Sizes[index, 0] : Sizes[index, 1];
            }
        }

        internal PageSetup Clone()
        {
            return (PageSetup)this.MemberwiseClone();
        }
    }

    public class Section : CompositeNode
    {
        private PageSetup pageSetup = new PageSetup();

        public Section(DocumentBase doc)
            : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Section; }
        }

        public Body Body
        {
            get
            {
                for (var child = this.FirstChild; child != null; child = child.NextSibling)
                {
                    if (child.NodeType == NodeType.Body)
                    {
                        return (Body)child;
                    }
                }
                return null;
            }
        }

        public HeaderFooterCollection HeadersFooters
        {
            get { return new HeaderFooterCollection(this); }
        }

        public PageSetup PageSetup
        {
            get { return this.pageSetup; }
        }

        public override string GetText()
        {
            return base.GetText() + ControlChar.PageBreak;
        }

        internal override void CopyFormatting(Node copy)
        {
            ((Section)copy).pageSetup = this.pageSetup.Clone();
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitSectionStart(this), () => visitor.VisitSectionEnd(this));
        }
    }

    public abstract class Story : CompositeNode
    {
        protected Story(DocumentBase doc)
            : base(doc)
        {
        }

        public Paragraph FirstParagraph
        {
            get
            {
                var paragraphs = this.GetChildNodes(NodeType.Paragraph, false);
                return paragraphs.Count == 0 ? null : (Paragraph)paragraphs[0];
            }
        }

        public Paragraph LastParagraph
        {
            get
            {
                var paragraphs = this.GetChildNodes(NodeType.Paragraph, false);
                return paragraphs.Count == 0 ? null : (Paragraph)paragraphs[paragraphs.Count - 1];
            }
        }
    }

    public class Body : Story
    {
        public Body(DocumentBase doc)
            : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Body; }
        }

        public Section ParentSection
        {
            get { return (Section)this.ParentNode; }
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitBodyStart(this), () => visitor.VisitBodyEnd(this));
        }
    }

    public class HeaderFooter : Story
    {
        public HeaderFooter(DocumentBase doc, HeaderFooterType headerFooterType)
            : base(doc)
        {
            this.HeaderFooterType = headerFooterType;
        }

        public override NodeType NodeType
        {
            get { return NodeType.HeaderFooter; }
        }

        public HeaderFooterType HeaderFooterType { get; private set; }

        public bool IsHeader
        {
            get
            {
                return this.HeaderFooterType == HeaderFooterType.HeaderPrimary || this.HeaderFooterType == HeaderFooterType.HeaderFirst
                    || this.HeaderFooterType == HeaderFooterType.HeaderEven;
            }
        }

        public Section ParentSection
        {
            get { return (Section)this.ParentNode; }
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitHeaderFooterStart(this), () => visitor.VisitHeaderFooterEnd(this));
        }
    }

    public class HeaderFooterCollection : IEnumerable
    {
        private readonly Section section;

        internal HeaderFooterCollection(Section section)
        {
            this.section = section;
        }

        public HeaderFooter this[HeaderFooterType headerFooterType]
        {
            get
            {
                foreach (HeaderFooter headerFooter in this)
                {
                    if (headerFooter.HeaderFooterType == headerFooterType)
                    {
                        return headerFooter;
                    }
                }
                return null;
            }
        }

        public void Add(HeaderFooter headerFooter)
        {
            this.section.InsertBefore(headerFooter, this.section.Body);
        }

        public IEnumerator GetEnumerator()
        {
            return this.section.GetChildNodes(NodeType.HeaderFooter, false).GetEnumerator();
        }
    }
}
