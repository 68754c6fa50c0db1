// Stand-in for XPTable (XPTable.Events.TableModelEventArgs / TableModelEventHandler): raised when
// a row is added to or removed from the table's model.
using System;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void TableModelEventHandler(object sender, TableModelEventArgs e);

    public class TableModelEventArgs : EventArgs
    {
        public TableModelEventArgs(TableModel tableModel, Row row, int rowIndex)
        {
            TableModel = tableModel;
            Row = row;
        }

        public TableModel TableModel { get; }
        public Row Row { get; }
    }
}
