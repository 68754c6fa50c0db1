// Stand-in for XPTable (XPTable.Editors.DropDownCellEditor): the base of the editors that edit a
// cell in a drop-down list (ComboBoxCellEditor), read by their text.
namespace XPTable.Editors
{
    public abstract class DropDownCellEditor : CellEditor
    {
        /// <summary>Text of the chosen item.</summary>
        public abstract string Text { get; }
    }
}
