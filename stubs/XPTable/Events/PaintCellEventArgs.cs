// Stand-in for XPTable (XPTable.Events.PaintCellEventArgs / PaintCellEventHandler): raised after
// a cell is painted.
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void PaintCellEventHandler(object sender, PaintCellEventArgs e);

    /// <summary>
    /// Unlike XPTable's args, these carry no Selected, Focused, Sorted, Editable or Handled.
    /// </summary>
    public class PaintCellEventArgs : PaintEventArgs
    {
        public PaintCellEventArgs(Graphics g, Rectangle cellRect, Cell cell, Table table, int row, int column)
            : base(g, cellRect)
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
    }
}
