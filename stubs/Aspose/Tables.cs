// Stand-in for Aspose.Words (paid library, not used here): tables, rows and cells of the node tree.
using System.Drawing;

namespace Aspose.Words.Tables
{
    public class Table : CompositeNode
    {
        public Table(DocumentBase doc)
            : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Table; }
        }

        // True when the table has visible borders (read from the table's border settings).
        internal bool Bordered { get; set; }

        // The number of grid columns: the widest row, at least one.
        internal int ColumnCount
        {
            get
            {
                var columns = 1;
                foreach (Row row in this.GetChildNodes(NodeType.Row, false))
                {
                    columns = System.Math.Max(columns, row.ColumnCount);
                }
                return columns;
            }
        }

        // How many rows the cell at this row index and grid column covers: itself and the rows below that continue its vertical merge.
        internal int RowSpan(int row, int column)
        {
            var rows = this.GetChildNodes(NodeType.Row, false);
            var span = 1;
            while (row + span < rows.Count && ((Row)rows[row + span]).IsMergedFromAbove(column))
            {
                span++;
            }
            return span;
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitTableStart(this), () => visitor.VisitTableEnd(this));
        }
    }

    public class Row : CompositeNode
    {
        public Row(DocumentBase doc)
            : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Row; }
        }

        public bool IsHeader { get; set; }

        // The grid columns that the row's cells take.
        internal int ColumnCount
        {
            get
            {
                var columns = 0;
                foreach (Cell cell in this.GetChildNodes(NodeType.Cell, false))
                {
                    columns += System.Math.Max(1, cell.ColumnSpan);
                }
                return columns;
            }
        }

        // True when the cell that starts at this grid column continues the vertically merged cell above it.
        internal bool IsMergedFromAbove(int column)
        {
            var at = 0;
            foreach (Cell cell in this.GetChildNodes(NodeType.Cell, false))
            {
                if (at == column)
                {
                    return cell.VerticalMerge == CellMerge.Previous;
                }
                at += System.Math.Max(1, cell.ColumnSpan);
            }
            return false;
        }

        public override string GetText()
        {
            return base.GetText() + ControlChar.Cell;
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitRowStart(this), () => visitor.VisitRowEnd(this));
        }
    }

    public enum CellMerge
    {
        None,
        First,
        Previous
    }

    public class Cell : CompositeNode
    {
        public Cell(DocumentBase doc)
            : base(doc)
        {
            this.ColumnSpan = 1;
        }

        public override NodeType NodeType
        {
            get { return NodeType.Cell; }
        }

        // Columns spanned, vertical merge state, width in points and shading as read.
        internal int ColumnSpan { get; set; }

        internal CellMerge VerticalMerge { get; set; }

        internal double Width { get; set; }

        internal Color Shading { get; set; }

        public override string GetText()
        {
            var text = base.GetText();
            if (text.EndsWith(ControlChar.ParagraphBreak))
            {
                text = text.Substring(0, text.Length - 1);
            }
            return text + ControlChar.Cell;
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitCellStart(this), () => visitor.VisitCellEnd(this));
        }
    }
}
