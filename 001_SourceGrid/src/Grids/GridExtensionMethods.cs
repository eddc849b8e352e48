using System;
using SourceGrid.Cells.Views;


namespace SourceGrid.Grids
{
    /// <summary>
    /// Extension methods for the grid.
    /// </summary>
    public static class GridExtensionMethods
    {
        /// <summary>
        /// Adds empty cells to the specified range.
        /// </summary>
        public static void AddEmptyCells(this Grid grid, Range range)
        {
            // Both bounds are inclusive; existing cells are kept and only null slots get a blank
            // string cell.
            for (int row = range.Start.Row; row <= range.End.Row; ++row)
                for (int col = range.Start.Column; col <= range.End.Column; ++col)
                    if (grid[row, col] == null)
                        grid[row, col] = new Cells.Cell(null, typeof(string));
        }

        /// <summary>
        /// Inserts a row at the specified index.
        /// </summary>
        public static void InsertRow(this Grid grid, int index)
        {
            grid.Rows.Insert(index, true);
            grid.AddEmptyCells(new Range(index, 0, index, grid.Columns.Count - 1));
        }

        /// <summary>
        /// Inserts a column at the specified index.
        /// </summary>
        public static void InsertColumn(this Grid grid, int col)
        {
            // Cells are filled only after the column exists, so the range covers every current
            // row, including rows added by earlier InsertRow calls.
            grid.Columns.Insert(col);
            grid.AddEmptyCells(new Range(0, col, grid.Rows.Count - 1, col));
        }

        /// <summary>
        /// Sets the cell's value. 
        /// <note>
        /// Inserts rows/columns if the value is outside the current range.
        /// </note>
        /// </summary>
        public static void SetCellValue(this Grid grid, int row, int col, object oVal)
        {
            // A negative index returns here before any row or column is added.
            if (row < 0 || col < 0)
                return;

            // autocreate rows
            for (int r = grid.Rows.Count; r <= row; ++r)
                grid.InsertRow(r);
            
            // autocreate cols
            for (int c = grid.Columns.Count; c <= col; ++c)
                grid.InsertColumn(c);

            var pos = new Position(row, col);
            var cell = grid.GetCell(pos);
            var ctx = new SourceGrid.CellContext(grid, pos, cell);

            // A cell without an editor is left unchanged, but the grid still grows and resizes.
            if (cell != null && cell.Editor != null)
                cell.Editor.SetCellValue(ctx, oVal);

            // Widths are refitted on every call, including calls that only grew the grid.
            grid.AutoSizeCells();
        }
    }
}
