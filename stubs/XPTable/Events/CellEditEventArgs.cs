// Stand-in for XPTable (XPTable.Events.CellEditEventArgs / CellEditEventHandler): raised when a
// cell's editing begins (BeginEditing) and ends (EditingStopped); Cancel drops it.
using System;
using XPTable.Editors;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(Cell cell, CellEditor editor, Table table, int row, int column)
        {
            Cell = cell;
            Editor = editor;
            Table = table;
            Row = row;
            Column = column;
        }

        public Cell Cell { get; }
        public CellEditor Editor { get; }
        public Table Table { get; }
        public int Row { get; }
        public int Column { get; }
        public bool Cancel { get; set; }
    }
}
