// Stand-in for DevComponents DotNetBar SuperGrid (namespaces DevComponents.DotNetBar.SuperGrid and .Style): the grid
// on DataGridView, with the panel/column/row/cell model its callers use, selection, editing (also with an editor
// control class given by EditorType and created with EditorParams), row moving by drag and row deleting with events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    /// <summary>Padding of a cell, applied as it is changed.</summary>
    public class Padding
    {
        private int left;
        private int top;

        internal Action Changed { get; set; }

        public int Left
        {
            get { return this.left; }
            set { this.left = value; this.OnChanged(); }
        }

        public int Top
        {
            get { return this.top; }
            set { this.top = value; this.OnChanged(); }
        }

        private void OnChanged()
        {
            if (this.Changed != null)
            {
                this.Changed();
            }
        }
    }

    /// <summary>Text colour and padding of a cell.</summary>
    public class CellVisualStyle
    {
        private Color textColor;

        public CellVisualStyle()
        {
            this.Padding = new Padding();
        }

        internal Action Changed
        {
            get { return this.Padding.Changed; }
            set { this.Padding.Changed = value; }
        }

        public Padding Padding { get; private set; }

        public Color TextColor
        {
            get { return this.textColor; }
            set
            {
                this.textColor = value;
                if (this.Changed != null)
                {
                    this.Changed();
                }
            }
        }
    }

    public class CellVisualStyles
    {
        public CellVisualStyle Default { get; } = new CellVisualStyle();
    }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridElement
    {
    }

    /// <summary>A cell; its value lives in the grid once the row is added.</summary>
    public class GridCell : GridElement
    {
        private object value;
        private string infoText;

        internal GridCell(object value)
        {
            this.value = value;
            this.CellStyles.Default.Changed = this.Apply;
        }

        public GridRow GridRow { get; internal set; }
        internal int ColumnIndex { get; set; }
        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();

        public GridColumn GridColumn
        {
            get
            {
                SuperGridControl grid = this.GridRow == null ? null : this.GridRow.SuperGrid;
                return grid == null || this.ColumnIndex >= grid.PrimaryGrid.Columns.Count ? null : grid.PrimaryGrid.Columns[this.ColumnIndex];
            }
        }

        private DataGridViewCell ViewCell
        {
            get
            {
                DataGridViewRow row = this.GridRow == null ? null : this.GridRow.ViewRow;
                return row == null || this.ColumnIndex >= row.Cells.Count ? null : row.Cells[this.ColumnIndex];
            }
        }

        public object Value
        {
            get
            {
                DataGridViewCell cell = this.ViewCell;
                return cell == null ? this.value : cell.Value;
            }
            set
            {
                this.value = value;
                this.Apply();
            }
        }

        public string InfoText
        {
            get { return this.infoText; }
            set
            {
                this.infoText = value;
                this.Apply();
            }
        }

        /// <summary>Writes value, tooltip and style into the grid cell.</summary>
        internal void Apply()
        {
            SuperGridControl grid = this.GridRow == null ? null : this.GridRow.SuperGrid;
            if (grid == null)
            {
                return;
            }
            grid.RunOnGridThread(() =>
            {
                DataGridViewCell cell = this.ViewCell;
                if (cell == null)
                {
                    return;
                }
                cell.Value = this.value;
                cell.ToolTipText = this.infoText;
                Style.Padding padding = this.CellStyles.Default.Padding;
                cell.Style.Padding = new System.Windows.Forms.Padding(padding.Left, padding.Top, 0, 0);
                // the row grows with the cell's padding, as a SuperGrid row of automatic height
                int height = cell.InheritedStyle.Font.Height + padding.Top + 6;
                if (cell.OwningRow.Height < height)
                {
                    cell.OwningRow.Height = height;
                }
                if (!this.CellStyles.Default.TextColor.IsEmpty)
                {
                    cell.Style.ForeColor = this.CellStyles.Default.TextColor;
                }
            });
        }

        /// <summary>Takes the edited value back from the grid; gives the former value.</summary>
        internal object TakeValue()
        {
            object former = this.value;
            DataGridViewCell cell = this.ViewCell;
            if (cell != null)
            {
                this.value = cell.Value;
            }
            return former;
        }
    }

    public class GridCellCollection : Collection<GridCell>
    {
    }

    /// <summary>A row of cells.</summary>
    public class GridRow : GridElement
    {
        private bool isSelected;
        private int rowHeight;
        private string infoText;

        public GridRow(params object[] values)
        {
            foreach (object value in values)
            {
                GridCell cell = new GridCell(value);
                cell.GridRow = this;
                cell.ColumnIndex = this.Cells.Count;
                this.Cells.Add(cell);
            }
        }

        internal SuperGridControl SuperGrid { get; set; }

        public GridCellCollection Cells { get; } = new GridCellCollection();

        internal DataGridViewRow ViewRow
        {
            get
            {
                int index = this.Index;
                return this.SuperGrid == null || index < 0 || index >= this.SuperGrid.Rows.Count ? null : this.SuperGrid.Rows[index];
            }
        }

        /// <summary>Position among the grid's rows; -1 when not in a grid.</summary>
        public int Index
        {
            get { return this.SuperGrid == null ? -1 : this.SuperGrid.PrimaryGrid.Rows.IndexOf(this); }
        }

        public bool IsSelected
        {
            get
            {
                DataGridViewRow row = this.ViewRow;
                return row == null ? this.isSelected : row.Selected;
            }
            set
            {
                this.isSelected = value;
                DataGridViewRow row = this.ViewRow;
                if (row != null)
                {
                    row.Selected = value;
                }
            }
        }

        /// <summary>Height of the row; 0 is the grid's default height.</summary>
        public int RowHeight
        {
            get { return this.rowHeight; }
            set
            {
                this.rowHeight = value;
                DataGridViewRow row = this.ViewRow;
                if (row != null && value > 0)
                {
                    row.Height = value;
                }
            }
        }

        public string InfoText
        {
            get { return this.infoText; }
            set
            {
                this.infoText = value;
                DataGridViewRow row = this.ViewRow;
                if (row != null)
                {
                    row.HeaderCell.ToolTipText = value;
                }
            }
        }

        public GridCell GetCell(int index)
        {
            return index >= 0 && index < this.Cells.Count ? this.Cells[index] : null;
        }

        /// <summary>Fills the grid row once this row is in the grid.</summary>
        internal void Attach(SuperGridControl grid)
        {
            this.SuperGrid = grid;
            foreach (GridCell cell in this.Cells)
            {
                cell.Apply();
            }
            DataGridViewRow row = this.ViewRow;
            if (this.rowHeight > 0)
            {
                row.Height = this.rowHeight;
            }
            row.HeaderCell.ToolTipText = this.infoText;
            row.Selected = this.isSelected;
        }
    }

    /// <summary>Rows of a grid panel, kept in the same order as the grid's rows.</summary>
    public class GridItemsCollection : Collection<GridElement>
    {
        private readonly SuperGridControl grid;

        internal GridItemsCollection(SuperGridControl grid)
        {
            this.grid = grid;
        }

        protected override void InsertItem(int index, GridElement item)
        {
            GridRow row = (GridRow)item;
            base.InsertItem(index, item);
            this.grid.RunOnGridThread(() =>
            {
                this.grid.Rows.Insert(index, 1);
                row.Attach(this.grid);
            });
        }

        protected override void RemoveItem(int index)
        {
            GridRow row = (GridRow)this[index];
            base.RemoveItem(index);
            row.SuperGrid = null;
            this.grid.RunOnGridThread(() => this.grid.Rows.RemoveAt(index));
        }

        protected override void ClearItems()
        {
            foreach (GridElement item in this)
            {
                ((GridRow)item).SuperGrid = null;
            }
            base.ClearItems();
            this.grid.RunOnGridThread(() => this.grid.Rows.Clear());
        }

        protected override void SetItem(int index, GridElement item)
        {
            this.RemoveItem(index);
            this.InsertItem(index, item);
        }

        /// <summary>Moves a row without removing it from the grid's model.</summary>
        internal void Move(int from, int to)
        {
            GridElement item = this[from];
            this.Items.RemoveAt(from);
            this.Items.Insert(to, item);
        }
    }

    /// <summary>A column; its grid column shows it.</summary>
    public class GridColumn : GridElement
    {
        public GridColumn()
        {
            this.ViewColumn = new DataGridViewTextBoxColumn();
            this.ViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        internal DataGridViewColumn ViewColumn { get; private set; }

        /// <summary>Class of the control that edits this column's cells (created with EditorParams as arguments).</summary>
        public Type EditorType { get; set; }
        public object[] EditorParams { get; set; }

        public string Name
        {
            get { return this.ViewColumn.Name; }
            set { this.ViewColumn.Name = value; }
        }

        public string HeaderText
        {
            get { return this.ViewColumn.HeaderText; }
            set { this.ViewColumn.HeaderText = value; }
        }

        public int Width
        {
            get { return this.ViewColumn.Width; }
            set { this.ViewColumn.Width = value; }
        }

        public bool ReadOnly
        {
            get { return this.ViewColumn.ReadOnly; }
            set { this.ViewColumn.ReadOnly = value; }
        }

    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly SuperGridControl grid;

        internal GridColumnCollection(SuperGridControl grid)
        {
            this.grid = grid;
        }

        public GridColumn this[string name]
        {
            get
            {
                foreach (GridColumn column in this)
                {
                    if (column.Name == name)
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            this.grid.Columns.Insert(index, item.ViewColumn);
        }

        protected override void RemoveItem(int index)
        {
            this.grid.Columns.Remove(this[index].ViewColumn);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            this.grid.Columns.Clear();
            base.ClearItems();
        }
    }

    /// <summary>Selected rows, in row order.</summary>
    public class SelectedElementCollection : Collection<GridElement>
    {
    }

    /// <summary>The text line under the grid.</summary>
    public class GridFooter : GridElement
    {
        private readonly Label label;
        private readonly SuperGridControl grid;

        internal GridFooter(SuperGridControl grid, Label label)
        {
            this.grid = grid;
            this.label = label;
        }

        public string Text
        {
            get { return this.label.Text; }
            set
            {
                this.grid.RunOnGridThread(() =>
                {
                    this.label.Text = value;
                    this.label.Visible = !string.IsNullOrEmpty(value);
                });
            }
        }
    }

    public class GridContainer : GridElement
    {
        public GridItemsCollection Rows { get; protected set; }
    }

    /// <summary>The grid's top level: columns, rows, selection and footer.</summary>
    public class GridPanel : GridContainer
    {
        private readonly SuperGridControl grid;

        internal GridPanel(SuperGridControl grid, Label footer)
        {
            this.grid = grid;
            this.Rows = new GridItemsCollection(grid);
            this.Columns = new GridColumnCollection(grid);
            this.Footer = new GridFooter(grid, footer);
        }

        public GridColumnCollection Columns { get; private set; }
        public GridFooter Footer { get; private set; }

        public SelectedElementCollection SelectedRows
        {
            get { return this.grid.GetSelectedRows(); }
        }

        public void SelectAll()
        {
            this.grid.SelectAll();
        }

        public void SetSelectedRows(int startIndex, int count, bool selected)
        {
            for (int i = startIndex; i < startIndex + count && i < this.Rows.Count; i++)
            {
                ((GridRow)this.Rows[i]).IsSelected = selected;
            }
        }

        public void ClearSelectedCells()
        {
            this.grid.ClearSelection();
        }

        /// <summary>Removes all rows.</summary>
        public void ClearAll()
        {
            this.Rows.Clear();
        }
    }

    public class GridEditEventArgs : EventArgs
    {
        public GridEditEventArgs(GridCell gridCell)
        {
            this.GridCell = gridCell;
        }

        public GridCell GridCell { get; private set; }
        public bool Cancel { get; set; }
    }

    public class GridRowDeletingEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class GridRowMovingEventArgs : EventArgs
    {
        public GridRowMovingEventArgs(int srcIndex, int destIndex)
        {
            this.SrcIndex = srcIndex;
            this.DestIndex = destIndex;
        }

        public int SrcIndex { get; private set; }
        public int DestIndex { get; private set; }
        public bool Cancel { get; set; }
    }

    public class GridRowMovedEventArgs : EventArgs
    {
    }

    /// <summary>The grid, on DataGridView.</summary>
    public class SuperGridControl : DataGridView
    {
        private readonly Label footer = new Label();
        private Control editor;
        private GridCell editorCell;
        private int dragRow = -1;
        private Rectangle dragBox = Rectangle.Empty;

        public SuperGridControl()
        {
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MultiSelect = true;
            this.AllowDrop = true;
            this.footer.Dock = DockStyle.Bottom;
            this.footer.Height = 20;
            this.footer.Visible = false;
            this.footer.BackColor = SystemColors.Control;
            this.Controls.Add(this.footer);
            this.PrimaryGrid = new GridPanel(this, this.footer);
        }

        /// <summary>Raised after a cell was edited, with its new value.</summary>
        public new event EventHandler<GridEditEventArgs> EndEdit;

        /// <summary>Raised when the user deletes the selected rows (Delete key); a handler may cancel.</summary>
        public event EventHandler<GridRowDeletingEventArgs> RowDeleting;

        /// <summary>Raised before a row dragged by the user moves; a handler may cancel.</summary>
        public event EventHandler<GridRowMovingEventArgs> RowMoving;

        public event EventHandler<GridRowMovedEventArgs> RowMoved;

        public GridPanel PrimaryGrid { get; private set; }

        public SelectedElementCollection GetSelectedRows()
        {
            SelectedElementCollection selected = new SelectedElementCollection();
            foreach (GridElement item in this.PrimaryGrid.Rows)
            {
                if (((GridRow)item).IsSelected)
                {
                    selected.Add(item);
                }
            }
            return selected;
        }

        public GridCell GetCell(int rowIndex, int columnIndex)
        {
            return rowIndex >= 0 && rowIndex < this.PrimaryGrid.Rows.Count ? ((GridRow)this.PrimaryGrid.Rows[rowIndex]).GetCell(columnIndex) : null;
        }

        public void ArrangeGrid()
        {
            this.PerformLayout();
            this.Invalidate();
        }

        internal void RunOnGridThread(Action action)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            Control control = e.Value as Control;
            if (control != null)
            {
                e.Value = control.Text;
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            GridColumn column = this.PrimaryGrid.Columns.Count > e.ColumnIndex ? this.PrimaryGrid.Columns[e.ColumnIndex] : null;
            GridCell cell = this.GetCell(e.RowIndex, e.ColumnIndex);
            if (column != null && column.EditorType != null)
            {
                e.Cancel = true;
                this.ShowEditor(column, cell, e.RowIndex, e.ColumnIndex);
                return;
            }
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            base.OnCellEndEdit(e);
            GridCell cell = this.GetCell(e.RowIndex, e.ColumnIndex);
            if (cell != null)
            {
                object former = cell.TakeValue();
                if (this.EndEdit != null)
                {
                    GridEditEventArgs args = new GridEditEventArgs(cell);
                    this.EndEdit(this, args);
                    if (args.Cancel)
                    {
                        cell.Value = former;
                    }
                }
            }
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            GridColumn column = e.ColumnIndex >= 0 && this.PrimaryGrid.Columns.Count > e.ColumnIndex ? this.PrimaryGrid.Columns[e.ColumnIndex] : null;
            if (column != null && column.EditorType != null && e.RowIndex >= 0)
            {
                this.ShowEditor(column, this.GetCell(e.RowIndex, e.ColumnIndex), e.RowIndex, e.ColumnIndex);
            }
        }

        /// <summary>Places the column's editor control over the cell: the cell's own value when it is such a
        /// control, else a new one made from EditorType with EditorParams.</summary>
        private void ShowEditor(GridColumn column, GridCell cell, int rowIndex, int columnIndex)
        {
            if (cell == null)
            {
                return;
            }
            this.CloseEditor();
            Control control = cell.Value as Control;
            if (control == null || !column.EditorType.IsInstanceOfType(control))
            {
                control = (Control)Activator.CreateInstance(column.EditorType, column.EditorParams ?? new object[0]);
            }
            this.editor = control;
            this.editorCell = cell;
            if (control.Parent != this)
            {
                this.Controls.Add(control);
            }
            control.Bounds = this.GetCellDisplayRectangle(columnIndex, rowIndex, true);
            control.Visible = true;
            control.BringToFront();
            control.Focus();
        }

        private void CloseEditor()
        {
            if (this.editor == null)
            {
                return;
            }
            Control control = this.editor;
            GridCell cell = this.editorCell;
            this.editor = null;
            this.editorCell = null;
            control.Visible = false;
            // an editor whose row left the grid (Clear list) closes without an edit
            if (this.EndEdit != null && cell.GridRow.SuperGrid == this)
            {
                this.EndEdit(this, new GridEditEventArgs(cell));
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (this.editor != null && (!this.editor.ContainsFocus || this.editorCell.GridRow.SuperGrid != this))
            {
                this.CloseEditor();
            }
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            this.CloseEditor();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !this.IsCurrentCellInEditMode)
            {
                e.Handled = true;
                SelectedElementCollection rows = this.GetSelectedRows();
                if (rows.Count == 0)
                {
                    return;
                }
                GridRowDeletingEventArgs args = new GridRowDeletingEventArgs();
                if (this.RowDeleting != null)
                {
                    this.RowDeleting(this, args);
                }
                if (!args.Cancel)
                {
                    foreach (GridElement row in rows)
                    {
                        this.PrimaryGrid.Rows.Remove(row);
                    }
                }
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = this.HitTest(e.X, e.Y);
            // a right click on a selected row keeps the selection for the context menu (Mono's grid selects the row alone)
            if (e.Button == MouseButtons.Right && hit.RowIndex >= 0 && this.Rows[hit.RowIndex].Selected)
            {
                return;
            }
            base.OnMouseDown(e);
            this.dragRow = e.Button == MouseButtons.Left && hit.Type == DataGridViewHitTestType.RowHeader ? hit.RowIndex : -1;
            Size size = SystemInformation.DragSize;
            this.dragBox = this.dragRow < 0 ? Rectangle.Empty : new Rectangle(e.X - size.Width / 2, e.Y - size.Height / 2, size.Width, size.Height);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.dragRow >= 0 && (e.Button & MouseButtons.Left) == MouseButtons.Left && !this.dragBox.Contains(e.X, e.Y))
            {
                GridRow row = this.dragRow < this.PrimaryGrid.Rows.Count ? (GridRow)this.PrimaryGrid.Rows[this.dragRow] : null;
                this.dragRow = -1;
                if (row != null)
                {
                    this.DoDragDrop(row, DragDropEffects.Move);
                }
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(GridRow)))
            {
                e.Effect = DragDropEffects.Move;
                return;
            }
            base.OnDragOver(e);
        }

        /// <summary>A row dropped on another row moves there; other drops go to the DragDrop handlers.</summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            GridRow row = e.Data.GetData(typeof(GridRow)) as GridRow;
            if (row == null)
            {
                base.OnDragDrop(e);
                return;
            }
            Point point = this.PointToClient(new Point(e.X, e.Y));
            int from = row.Index;
            int to = this.HitTest(point.X, point.Y).RowIndex;
            if (from < 0 || to < 0 || from == to)
            {
                return;
            }
            GridRowMovingEventArgs args = new GridRowMovingEventArgs(from, to);
            if (this.RowMoving != null)
            {
                this.RowMoving(this, args);
            }
            if (args.Cancel)
            {
                return;
            }
            DataGridViewRow viewRow = this.Rows[from];
            this.Rows.RemoveAt(from);
            this.Rows.Insert(to, viewRow);
            this.PrimaryGrid.Rows.Move(from, to);
            this.ClearSelection();
            viewRow.Selected = true;
            if (this.RowMoved != null)
            {
                this.RowMoved(this, new GridRowMovedEventArgs());
            }
        }
    }
}
