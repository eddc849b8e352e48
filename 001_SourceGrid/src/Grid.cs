using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SourceGrid.Lorvitia;

namespace SourceGrid
{
    /// <summary>
    /// A control that paints a table of cells. The top FixedRows rows stay in place; scroll bars
    /// appear where the rows or columns do not fit.
    /// </summary>
    public class Grid : UserControl
    {
        /// <summary>
        /// Height of every row in pixels.
        /// </summary>
        private const int RowHeight = 20;

        private readonly List<Cells.Cell[]> rows = new List<Cells.Cell[]>();
        private readonly List<ColumnInfo> columns = new List<ColumnInfo>();
        private readonly EdtblVScrollBar vScrollBar = new EdtblVScrollBar();
        private readonly EdtblHScrollBar hScrollBar = new EdtblHScrollBar();
        private int fixedRows;

        /// <summary>
        /// Last mouse position over the grid, in client coordinates.
        /// </summary>
        private Point mousePoint = new Point(-1, -1);

        public Grid()
        {
            Rows = new RowsCollection(this);
            Selection = new RowSelection(this);
            DefaultWidth = 50;
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
            vScrollBar.ValueChanged += delegate { Invalidate(); };
            hScrollBar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(vScrollBar);
            Controls.Add(hScrollBar);
            UpdateScrollBars();
        }

        /// <summary>
        /// Width of a new column in pixels.
        /// </summary>
        public int DefaultWidth { get; set; }

        public bool EnableSort { get; set; }

        public CellOptimizeMode OptimizeMode { get; set; }

        public GridSelectionMode SelectionMode { get; set; }

        public string ToolTipText { get; set; }

        public RowsCollection Rows { get; }

        public RowSelection Selection { get; }

        public IList<ColumnInfo> Columns
        {
            get { return columns.AsReadOnly(); }
        }

        public int RowsCount
        {
            get { return rows.Count; }
        }

        /// <summary>
        /// Number of columns; new columns are DefaultWidth wide.
        /// </summary>
        public int ColumnsCount
        {
            get { return columns.Count; }
            set
            {
                while (columns.Count < value)
                    columns.Add(new ColumnInfo(this, DefaultWidth));
                columns.RemoveRange(value, columns.Count - value);
                for (int row = 0; row < rows.Count; row++)
                {
                    Cells.Cell[] cells = rows[row];
                    Array.Resize(ref cells, value);
                    rows[row] = cells;
                }
                OnLayoutChanged();
            }
        }

        /// <summary>
        /// Number of top rows that stay in place when the grid scrolls.
        /// </summary>
        public int FixedRows
        {
            get { return fixedRows; }
            set
            {
                fixedRows = value;
                OnLayoutChanged();
            }
        }

        public Cells.Cell this[int row, int column]
        {
            get { return rows[row][column]; }
            set
            {
                rows[row][column] = value;
                if (value != null)
                    value.Grid = this;
                Invalidate();
            }
        }

        /// <summary>
        /// The cell under the mouse; Row is -1 where no row is under it, Column where no column is.
        /// </summary>
        public Position MouseCellPosition
        {
            get { return PositionAt(mousePoint); }
        }

        internal void InsertRow(int index)
        {
            rows.Insert(index, new Cells.Cell[columns.Count]);
            OnLayoutChanged();
        }

        /// <summary>
        /// Sets the scroll bars anew and repaints, after rows, columns or the size changed.
        /// </summary>
        internal void OnLayoutChanged()
        {
            UpdateScrollBars();
            Invalidate();
        }

        private int FixedHeight
        {
            get { return Math.Min(fixedRows, rows.Count) * RowHeight; }
        }

        /// <summary>
        /// Shows each scroll bar where the rows or the columns do not fit, and sets its range to
        /// what is hidden: the vertical bar scrolls the rows below the fixed ones.
        /// </summary>
        private void UpdateScrollBars()
        {
            int width = 0;
            foreach (ColumnInfo column in columns)
                width += column.Width;
            int height = rows.Count * RowHeight;
            Size client = ClientSize;
            bool vertical = height > client.Height;
            bool horizontal = width > client.Width - (vertical ? vScrollBar.Width : 0);
            vertical = height > client.Height - (horizontal ? hScrollBar.Height : 0);
            int viewWidth = client.Width - (vertical ? vScrollBar.Width : 0);
            int viewHeight = client.Height - (horizontal ? hScrollBar.Height : 0);

            vScrollBar.SetBounds(viewWidth, 0, vScrollBar.Width, viewHeight);
            vScrollBar.Maximum = Math.Max(0, height - FixedHeight - 1);
            vScrollBar.LargeChange = Math.Max(1, viewHeight - FixedHeight);
            vScrollBar.SmallChange = RowHeight;
            vScrollBar.Value = vertical ? Math.Min(vScrollBar.Value, vScrollBar.Maximum + 1 - vScrollBar.LargeChange) : 0;
            vScrollBar.Visible = vertical;

            hScrollBar.SetBounds(0, viewHeight, viewWidth, hScrollBar.Height);
            hScrollBar.Maximum = Math.Max(0, width - 1);
            hScrollBar.LargeChange = Math.Max(1, viewWidth);
            hScrollBar.SmallChange = DefaultWidth;
            hScrollBar.Value = horizontal ? Math.Min(hScrollBar.Value, hScrollBar.Maximum + 1 - hScrollBar.LargeChange) : 0;
            hScrollBar.Visible = horizontal;
        }

        /// <summary>
        /// The cell at a point in client coordinates, counting the fixed rows and the scrolling.
        /// </summary>
        private Position PositionAt(Point point)
        {
            int row = -1;
            if (point.Y >= 0)
                row = (point.Y < FixedHeight ? point.Y : point.Y + vScrollBar.Value) / RowHeight;
            if (row >= rows.Count)
                row = -1;
            int column = -1;
            int x = point.X + hScrollBar.Value;
            for (int i = 0, left = 0; i < columns.Count && column < 0 && x >= 0; left += columns[i].Width, i++)
                if (x < left + columns[i].Width)
                    column = i;
            return new Position(row, column);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBars();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mousePoint = e.Location;
            base.OnMouseMove(e);
        }

        /// <summary>
        /// A left click on a data row selects that row; MouseCellPosition is up to date when
        /// MouseDown is raised.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            mousePoint = e.Location;
            int row = MouseCellPosition.Row;
            if (e.Button == MouseButtons.Left && row >= fixedRows)
                Selection.FocusRow(row);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Paints the scrolled rows below the fixed ones, then the fixed rows on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SetClip(new Rectangle(0, FixedHeight, ClientSize.Width, ClientSize.Height), CombineMode.Intersect);
            for (int row = fixedRows + vScrollBar.Value / RowHeight; row < rows.Count; row++)
            {
                int top = row * RowHeight - vScrollBar.Value;
                if (top > ClientSize.Height)
                    break;
                PaintRow(graphics, row, top);
            }
            graphics.ResetClip();
            for (int row = 0; row < fixedRows && row < rows.Count; row++)
                PaintRow(graphics, row, row * RowHeight);
        }

        /// <summary>
        /// Paints each cell of a row as its text within its column, with grid lines; headers look
        /// like buttons, and the selected row is highlighted.
        /// </summary>
        private void PaintRow(Graphics graphics, int row, int top)
        {
            bool selected = row == Selection.SelectedRow;
            for (int column = 0, left = -hScrollBar.Value; column < columns.Count; left += columns[column].Width, column++)
            {
                Rectangle bounds = new Rectangle(left, top, columns[column].Width, RowHeight);
                Cells.Cell cell = rows[row][column];
                Color textColor = ForeColor;
                if (cell is Cells.ColumnHeader)
                    ControlPaint.DrawButton(graphics, bounds, ButtonState.Normal);
                else
                {
                    graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Window, bounds);
                    graphics.DrawRectangle(SystemPens.ControlLight, left, top, bounds.Width - 1, RowHeight - 1);
                    if (selected)
                        textColor = SystemColors.HighlightText;
                }
                if (cell != null)
                    TextRenderer.DrawText(graphics, Convert.ToString(cell.Value), Font, bounds, textColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
        }
    }

    /// <summary>
    /// A column of a Grid.
    /// </summary>
    public class ColumnInfo
    {
        private readonly Grid grid;
        private int width;

        internal ColumnInfo(Grid grid, int width)
        {
            this.grid = grid;
            this.width = width;
        }

        /// <summary>
        /// Width of the column in pixels.
        /// </summary>
        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                grid.OnLayoutChanged();
            }
        }
    }

    /// <summary>
    /// The rows of a Grid.
    /// </summary>
    public class RowsCollection
    {
        private readonly Grid grid;

        internal RowsCollection(Grid grid)
        {
            this.grid = grid;
        }

        /// <summary>
        /// Inserts an empty row at index; the rows from index on move down.
        /// </summary>
        public void Insert(int index)
        {
            grid.InsertRow(index);
        }
    }

    /// <summary>
    /// The selected row of a Grid: a grid selects one whole row at a time.
    /// </summary>
    public class RowSelection
    {
        private readonly Grid grid;
        private int focusRow = -1;

        internal RowSelection(Grid grid)
        {
            this.grid = grid;
            SelectedRow = -1;
        }

        /// <summary>
        /// The row painted highlighted; -1 for none.
        /// </summary>
        internal int SelectedRow { get; private set; }

        /// <summary>
        /// Moves the focus to row and selects it.
        /// </summary>
        public void FocusRow(int row)
        {
            focusRow = row;
            SelectedRow = row;
            grid.Invalidate();
        }

        /// <summary>
        /// Clears the selection; with selectFocusRow the focused row is selected again.
        /// </summary>
        public void ResetSelection(bool selectFocusRow)
        {
            SelectedRow = selectFocusRow ? focusRow : -1;
            grid.Invalidate();
        }
    }
}
