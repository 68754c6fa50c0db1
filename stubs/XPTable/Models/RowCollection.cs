// Stand-in for XPTable (XPTable.Models.RowCollection): the rows of a table model; adding or
// removing one tells the model, which raises the table's RowAdded / RowRemoved.
using System.Collections.ObjectModel;

namespace XPTable.Models
{
    public class RowCollection : Collection<Row>
    {
        private readonly TableModel m_owner;

        internal RowCollection(TableModel owner) { m_owner = owner; }

        public void AddRange(Row[] rows)
        {
            foreach (Row row in rows) Add(row);
        }

        public void InsertRange(int index, Row[] rows)
        {
            foreach (Row row in rows) Insert(index++, row);
        }

        public void RemoveRange(Row[] rows)
        {
            foreach (Row row in rows) Remove(row);
        }

        public void RemoveRange(int index, int count)
        {
            for (int i = 0; i < count; i++) RemoveAt(index);
        }

        /// <summary>Index of the first row whose cell in the column shows the text, or -1.</summary>
        public int IndexOf(string text, int column) => IndexOf(text, column, 0);

        /// <summary>Index of the first row from startIndex on whose cell in the column shows the text, or -1.</summary>
        public int IndexOf(string text, int column, int startIndex)
        {
            for (int i = System.Math.Max(0, startIndex); i < Count; i++)
            {
                if (column < this[i].Cells.Count && this[i].Cells[column].Text == text) return i;
            }
            return -1;
        }

        /// <summary>Puts a row of the collection at another place without raising events (sorting).</summary>
        internal void Reorder(int index, Row row) { Items[index] = row; }

        protected override void InsertItem(int index, Row item)
        {
            item.TableModel = m_owner;
            base.InsertItem(index, item);
            m_owner.OnRowAdded(item, index);
        }

        protected override void RemoveItem(int index)
        {
            Row row = this[index];
            base.RemoveItem(index);
            row.TableModel = null;
            m_owner.OnRowRemoved(row, index);
        }

        protected override void ClearItems()
        {
            m_owner.Selections.Clear();
            while (Count > 0) RemoveItem(Count - 1);
        }
    }
}
