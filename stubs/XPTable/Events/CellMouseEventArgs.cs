// Stand-in for XPTable (XPTable.Events.CellMouseEventArgs / CellMouseEventHandler): a mouse
// event on a cell: the cell, its position and bounds, and the mouse data.
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void CellMouseEventHandler(object sender, CellMouseEventArgs e);

    public class CellMouseEventArgs : MouseEventArgs
    {
        public CellMouseEventArgs(Cell cell, Table table, int row, int column, Rectangle cellRect, MouseEventArgs mouse)
            : base(mouse.Button, mouse.Clicks, mouse.X, mouse.Y, mouse.Delta)
        {
            Cell = cell;
            Table = table;
            Row = row;
            Column = column;
            CellRect = cellRect;
        }

        public Cell Cell { get; }
        public Table Table { get; }
        public int Row { get; }
        public int Column { get; }
        public Rectangle CellRect { get; }
        public CellPos CellPos => new CellPos(Row, Column);
    }
}
