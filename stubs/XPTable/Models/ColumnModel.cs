// Stand-in for XPTable (XPTable.Models.ColumnModel): the columns a table shows and the height
// of its header.
using System.ComponentModel;

namespace XPTable.Models
{
    public class ColumnModel : Component
    {
        private int m_headerHeight = 20;

        public ColumnModel()
        {
            Columns = new ColumnCollection(this);
        }

        public ColumnModel(Column[] columns) : this()
        {
            Columns.AddRange(columns);
        }

        public ColumnCollection Columns { get; }

        public int HeaderHeight
        {
            get { return m_headerHeight; }
            set { m_headerHeight = value; Table?.Invalidate(); }
        }

        /// <summary>The table that shows this model, or null.</summary>
        internal Table Table { get; set; }

        /// <summary>Sum of the widths of the visible columns.</summary>
        internal int TotalColumnWidth
        {
            get
            {
                int width = 0;
                foreach (Column column in Columns) if (column.Visible) width += column.Width;
                return width;
            }
        }
    }
}
