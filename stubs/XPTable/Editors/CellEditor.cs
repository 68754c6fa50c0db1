// Stand-in for XPTable (XPTable.Editors.CellEditor): the base of the cell editors. The table
// loads the cell into the editor, shows its control over the cell, and on Enter or leaving
// the control saves the editor's value back into the cell; Escape drops the edit.
using System;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Editors
{
    public abstract class CellEditor
    {
        /// <summary>The cell being edited, or null.</summary>
        internal Cell EditingCell { get; set; }

        /// <summary>The control shown over the cell while it is edited.</summary>
        internal abstract Control Control { get; }

        /// <summary>Raised by the editor's control: true keeps the edit, false drops it.</summary>
        internal event Action<bool> Finished;

        /// <summary>Fills the editor from the cell before BeginEditing is raised.</summary>
        internal abstract void LoadValue(Cell cell, Column column);

        /// <summary>Called after BeginEditing, when the form may have changed the editor.</summary>
        internal virtual void AfterBeginEditing(Cell cell) { }

        /// <summary>Whether the editor holds a value it may save.</summary>
        internal virtual bool CanSave => true;

        /// <summary>Writes the editor's value into the cell.</summary>
        internal abstract void SaveValue(Cell cell);

        /// <summary>Whether the control should open its drop-down once shown.</summary>
        internal virtual void Shown() { }

        /// <summary>Set when CancelEditing was called during the edit: the edit is then dropped.</summary>
        internal bool CancelRequested { get; set; }

        /// <summary>Ends the edit without saving the editor's value into the cell.</summary>
        public void CancelEditing()
        {
            CancelRequested = true;
            Finished?.Invoke(false);
        }

        protected void HookKeys(Control control)
        {
            control.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { e.Handled = e.SuppressKeyPress = true; Finished?.Invoke(true); }
                else if (e.KeyCode == Keys.Escape) { e.Handled = e.SuppressKeyPress = true; Finished?.Invoke(false); }
            };
            control.Leave += (s, e) => Finished?.Invoke(true);
        }

        protected void Finish(bool save) { Finished?.Invoke(save); }
    }
}
