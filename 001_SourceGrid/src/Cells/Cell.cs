using System;

namespace SourceGrid.Cells
{
    /// <summary>
    /// A cell of a Grid. The grid paints its Value as text.
    /// </summary>
    public class Cell
    {
        private object value;

        /// <summary>
        /// The grid that holds the cell, repainted when the value changes.
        /// </summary>
        internal Grid Grid;

        /// <param name="value">The value shown.</param>
        /// <param name="valueType">The type of the values the cell holds; any value is shown as its text.</param>
        public Cell(object value, Type valueType)
        {
            this.value = value;
            Editor = new CellEditor();
        }

        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                if (Grid != null)
                    Grid.Invalidate();
            }
        }

        /// <summary>
        /// How the value may be edited; null for cells that are never edited.
        /// </summary>
        public CellEditor Editor { get; protected set; }
    }

    /// <summary>
    /// A column's caption, painted like a column header and without an editor.
    /// </summary>
    public class ColumnHeader : Cell
    {
        public ColumnHeader(string caption)
            : base(caption, typeof(string))
        {
            Editor = null;
        }
    }

    /// <summary>
    /// The editing settings of a cell.
    /// </summary>
    public class CellEditor
    {
        public EditableMode EditableMode { get; set; }
    }
}
