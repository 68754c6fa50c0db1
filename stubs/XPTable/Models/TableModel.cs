// Stand-in for XPTable (XPTable.Models.TableModel): the rows a table shows, their height and
// the selection.
using System;
using System.ComponentModel;

namespace XPTable.Models
{
    public class TableModel : Component
    {
        private int m_rowHeight = 20;

        public TableModel()
        {
            Rows = new RowCollection(this);
            Selections = new Selection(this);
        }

        public RowCollection Rows { get; }
        public Selection Selections { get; }

        /// <summary>The table that shows this model, or null.</summary>
        public Table Table { get; internal set; }

        public int RowHeight
        {
            get { return m_rowHeight; }
            set { m_rowHeight = Math.Max(1, value); Table?.Invalidate(); }
        }

        /// <summary>The cell at the row and column, or null when there is none.</summary>
        public Cell this[int row, int column]
        {
            get
            {
                if (row < 0 || row >= Rows.Count || column < 0 || column >= Rows[row].Cells.Count) return null;
                return Rows[row].Cells[column];
            }
        }

        /// <summary>The cell at the position, or null when there is none.</summary>
        public Cell this[CellPos position] => this[position.Row, position.Column];

        internal void OnRowAdded(Row row, int index)
        {
            if (index < Rows.Count - 1) Selections.Remap(r => r >= index ? r + 1 : r);
            Table?.OnRowAdded(new Events.TableModelEventArgs(this, row, index));
        }

        internal void OnRowRemoved(Row row, int index)
        {
            Selections.Remap(r => r == index ? -1 : (r > index ? r - 1 : r));
            Table?.OnRowRemoved(new Events.TableModelEventArgs(this, row, index));
        }

        internal void OnSelectionChanged(int[] oldIndices, int[] newIndices)
        {
            Table?.OnSelectionChanged(new Events.SelectionEventArgs(this, oldIndices, newIndices));
        }
    }
}
