// Stand-in for XPTable (XPTable.Models.ColumnCollection): the columns of a column model.
using System.Collections.ObjectModel;

namespace XPTable.Models
{
    /// <summary>The columns of a column model.</summary>
    public class ColumnCollection : Collection<Column>
    {
        private readonly ColumnModel m_owner;

        internal ColumnCollection(ColumnModel owner) { m_owner = owner; }

        public void AddRange(Column[] columns)
        {
            foreach (Column column in columns) Add(column);
        }

        protected override void InsertItem(int index, Column item)
        {
            item.ColumnModel = m_owner;
            base.InsertItem(index, item);
            m_owner.Table?.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_owner.Table?.Invalidate();
        }
    }
}
