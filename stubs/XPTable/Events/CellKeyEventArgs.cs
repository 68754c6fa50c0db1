// Stand-in for XPTable (XPTable.Events.CellKeyEventArgs / CellKeyEventHandler): a key event on
// the table's focused cell.
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void CellKeyEventHandler(object sender, CellKeyEventArgs e);

    public class CellKeyEventArgs : KeyEventArgs
    {
        public CellKeyEventArgs(Cell cell, Table table, int row, int column, Keys keyData) : base(keyData)
        {
            Cell = cell;
            Table = table;
            Row = row;
            Column = column;
        }

        public Cell Cell { get; }
        public Table Table { get; }
        public int Row { get; }
        public int Column { get; }
    }
}
