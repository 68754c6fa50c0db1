// Stand-in for XPTable (XPTable.Events.SelectionEventArgs / SelectionEventHandler): raised when
// the selected rows change.
using System;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public class SelectionEventArgs : EventArgs
    {
        /// <summary>
        /// Drops the old indices; XPTable keeps them as OldSelectedIndicies.
        /// </summary>
        public SelectionEventArgs(TableModel tableModel, int[] oldSelectedIndicies, int[] newSelectedIndicies)
        {
            TableModel = tableModel;
            NewSelectedIndicies = newSelectedIndicies;
        }

        public TableModel TableModel { get; }
        public int[] NewSelectedIndicies { get; }
    }
}
