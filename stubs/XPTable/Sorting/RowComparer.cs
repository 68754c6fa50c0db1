// Stand-in for XPTable (XPTable.Sorting): orders the rows of a table model by one column, as the
// column compares its cells; rows that compare equal keep their order.
using System.Collections.Generic;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Sorting
{
    internal class RowComparer : IComparer<Row>
    {
        private readonly Column m_column;
        private readonly int m_index;
        private readonly SortOrder m_order;

        internal RowComparer(Column column, int index, SortOrder order)
        {
            m_column = column;
            m_index = index;
            m_order = order;
        }

        public int Compare(Row x, Row y)
        {
            Cell a = m_index < x.Cells.Count ? x.Cells[m_index] : null;
            Cell b = m_index < y.Cells.Count ? y.Cells[m_index] : null;
            int result = a == null ? (b == null ? 0 : -1) : b == null ? 1 : m_column.CompareCells(a, b);
            return m_order == SortOrder.Descending ? -result : result;
        }

        /// <summary>Sorts the rows in place; equal rows keep their order.</summary>
        internal void Sort(List<Row> rows)
        {
            var index = new Dictionary<Row, int>();
            for (int i = 0; i < rows.Count; i++) index[rows[i]] = i;
            rows.Sort((x, y) =>
            {
                int result = Compare(x, y);
                return result != 0 ? result : index[x].CompareTo(index[y]);
            });
        }
    }
}
