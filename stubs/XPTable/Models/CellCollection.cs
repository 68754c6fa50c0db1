// Stand-in for XPTable (XPTable.Models.CellCollection): the cells of a row.
using System.Collections.ObjectModel;

namespace XPTable.Models
{
    public class CellCollection : Collection<Cell>
    {
        private readonly Row m_owner;

        internal CellCollection(Row owner) { m_owner = owner; }

        public void AddRange(Cell[] cells)
        {
            foreach (Cell cell in cells) Add(cell);
        }

        protected override void InsertItem(int index, Cell item)
        {
            if (item != null) item.Row = m_owner;
            base.InsertItem(index, item);
            m_owner.Invalidate();
        }

        protected override void SetItem(int index, Cell item)
        {
            if (item != null) item.Row = m_owner;
            base.SetItem(index, item);
            m_owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_owner.Invalidate();
        }
    }
}
