// Stand-in for XPTable (XPTable.Models.NumberColumn): a column of decimal numbers edited in an
// up-down box.
using XPTable.Editors;

namespace XPTable.Models
{
    public class NumberColumn : Column
    {
        public NumberColumn()
        {
            Alignment = ColumnAlignment.Right;
        }

        public bool ShowUpDownButtons { get; set; }

        internal override CellEditor CreateEditor() => new NumberCellEditor();
    }
}
