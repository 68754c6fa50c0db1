// Stand-in for XPTable (XPTable.Events.CellCheckBoxEventArgs / CellCheckBoxEventHandler): raised
// when a check box column's cell is ticked or cleared.
using System;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void CellCheckBoxEventHandler(object sender, CellCheckBoxEventArgs e);

    public class CellCheckBoxEventArgs : EventArgs
    {
        public CellCheckBoxEventArgs(Cell cell, int row, int column)
        {
            Cell = cell;
            Row = row;
            Column = column;
        }

        public Cell Cell { get; }
        public int Row { get; }
        public int Column { get; }
    }
}
