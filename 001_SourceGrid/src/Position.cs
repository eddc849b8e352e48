namespace SourceGrid
{
    /// <summary>
    /// A cell's place in a Grid: its row and its column; -1 where there is none.
    /// </summary>
    public struct Position
    {
        public Position(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; }

        public int Column { get; }
    }

    /// <summary>
    /// What a click on a Grid selects.
    /// </summary>
    public enum GridSelectionMode
    {
        /// <summary>
        /// The whole row under the mouse.
        /// </summary>
        Row
    }

    /// <summary>
    /// How a Grid keeps its cells.
    /// </summary>
    public enum CellOptimizeMode
    {
        ForRows
    }

    /// <summary>
    /// When a cell's value can be edited in place.
    /// </summary>
    public enum EditableMode
    {
        /// <summary>
        /// Never: the cell is read-only.
        /// </summary>
        None
    }
}
