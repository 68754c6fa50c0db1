// Stand-in for XPTable (XPTable.Models.Selection): the selected cells of a table model.
// Every change raises the table's SelectionChanged.
using System.Collections.Generic;
using System.Linq;

namespace XPTable.Models
{
    public class Selection
    {
        private readonly TableModel m_owner;
        private readonly List<CellPos> m_cells = new List<CellPos>();

        internal Selection(TableModel owner) { m_owner = owner; }

        internal IEnumerable<CellPos> SelectedCells => m_cells;

        /// <summary>Indices of the rows that hold a selected cell, in ascending order.</summary>
        public int[] SelectedIndicies => m_cells.Select(p => p.Row).Distinct().OrderBy(r => r).ToArray();

        /// <summary>The rows that hold a selected cell, in ascending order.</summary>
        public Row[] SelectedItems => SelectedIndicies.Where(r => r < m_owner.Rows.Count).Select(r => m_owner.Rows[r]).ToArray();

        internal bool IsCellSelected(int row, int column) => m_cells.Contains(new CellPos(row, column));

        public void Clear() { Change(() => m_cells.Clear()); }

        public void SelectCell(int row, int column)
        {
            Change(() => { m_cells.Clear(); m_cells.Add(new CellPos(row, column)); });
        }

        /// <summary>Selects every cell of the rectangle between the two corners.</summary>
        public void SelectCells(int row1, int column1, int row2, int column2)
        {
            Change(() =>
            {
                m_cells.Clear();
                for (int r = System.Math.Min(row1, row2); r <= System.Math.Max(row1, row2); r++)
                    for (int c = System.Math.Min(column1, column2); c <= System.Math.Max(column1, column2); c++)
                        m_cells.Add(new CellPos(r, c));
            });
        }

        public void SelectRow(int row)
        {
            Change(() => { m_cells.Clear(); AddRowCells(row); });
        }

        /// <summary>Adds the row to the selection, or takes it out when it is selected already.</summary>
        internal void ToggleRow(int row)
        {
            Change(() =>
            {
                if (m_cells.Any(p => p.Row == row)) m_cells.RemoveAll(p => p.Row == row);
                else AddRowCells(row);
            });
        }

        internal void ToggleCell(int row, int column)
        {
            Change(() =>
            {
                var pos = new CellPos(row, column);
                if (!m_cells.Remove(pos)) m_cells.Add(pos);
            });
        }

        /// <summary>Keeps the selection on the same rows after rows were inserted, removed or sorted.</summary>
        internal void Remap(System.Func<int, int> newIndex)
        {
            var moved = m_cells.Select(p => new CellPos(newIndex(p.Row), p.Column)).Where(p => p.Row >= 0).ToList();
            Change(() => { m_cells.Clear(); m_cells.AddRange(moved); });
        }

        private void AddRowCells(int row)
        {
            if (row < 0 || row >= m_owner.Rows.Count) return;
            int columns = System.Math.Max(1, m_owner.Rows[row].Cells.Count);
            for (int c = 0; c < columns; c++) m_cells.Add(new CellPos(row, c));
        }

        private void Change(System.Action change)
        {
            int[] old = SelectedIndicies;
            var before = m_cells.ToList();
            change();
            if (!before.SequenceEqual(m_cells))
            {
                m_owner.OnSelectionChanged(old, SelectedIndicies);
            }
        }
    }
}
