// Stand-in for XPTable (XPTable.Events.CellButtonEventArgs / CellButtonEventHandler): raised when
// a button column's cell is clicked.
using System;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void CellButtonEventHandler(object sender, CellButtonEventArgs e);

    public class CellButtonEventArgs : EventArgs
    {
        public CellButtonEventArgs(Cell cell, int row, int column)
        {
            Cell = cell;
            Row = row;
            Column = column;
        }

        public Cell Cell { get; }
        public int Row { get; }
        public int Column { get; }
        public CellPos CellPos => new CellPos(Row, Column);
    }
}
