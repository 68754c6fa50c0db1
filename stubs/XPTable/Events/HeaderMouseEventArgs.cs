// Stand-in for XPTable (XPTable.Events.HeaderMouseEventArgs / HeaderMouseEventHandler): a mouse
// event on a column header.
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void HeaderMouseEventHandler(object sender, HeaderMouseEventArgs e);

    /// <summary>
    /// Carries no header bounds, unlike XPTable's args, which have a HeaderRect.
    /// </summary>
    public class HeaderMouseEventArgs : MouseEventArgs
    {
        public HeaderMouseEventArgs(Column column, Table table, int index, MouseEventArgs mouse)
            : base(mouse.Button, mouse.Clicks, mouse.X, mouse.Y, mouse.Delta)
        {
            Column = column;
            Table = table;
            Index = index;
        }

        public Column Column { get; }
        public Table Table { get; }
        public int Index { get; }
    }
}
