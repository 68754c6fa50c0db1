// Stand-in for XPTable (XPTable.Editors.ComboBoxCellEditor): edits a combo box column's cell in
// a drop-down list of (key, text) items, which the form fills, usually in BeginEditing. Saving
// writes the item's text into the cell's Text and its key into the cell's SelectedKey.
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Editors
{
    public class ComboBoxCellEditor : DropDownCellEditor
    {
        private readonly ComboBox m_combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
        private int m_shownIndex = -1;

        public ComboBoxCellEditor()
        {
            HookKeys(m_combo);
            m_combo.SelectionChangeCommitted += (s, e) => { if (!m_combo.DroppedDown) Finish(true); };
            // Picking an item in the open list saves it; closing the list without a new pick does not.
            m_combo.DropDownClosed += (s, e) => { if (m_combo.SelectedIndex >= 0 && m_combo.SelectedIndex != m_shownIndex) Finish(true); };
        }

        /// <summary>The items of the list; each is shown by its text.</summary>
        public ComboBox.ObjectCollection Items => m_combo.Items;

        /// <summary>Adds an item whose key is its text.</summary>
        public void AddItem(string text) { AddItem(text, text); }

        public void AddItem(string key, string text) { m_combo.Items.Add(new Item(key, text)); }

        public void InsertItem(int index, string key, string text)
        {
            m_combo.Items.Insert(System.Math.Min(index, m_combo.Items.Count), new Item(key, text));
        }

        public void ClearItems() { m_combo.Items.Clear(); }

        public int SelectedIndex
        {
            get { return m_combo.SelectedIndex; }
            set { m_combo.SelectedIndex = value; }
        }

        /// <summary>Key of the chosen item, or the empty string when none is chosen.</summary>
        public string SelectedKey => (m_combo.SelectedItem as Item)?.Key ?? string.Empty;

        /// <summary>The chosen item, read by its callers as its key; null when none is chosen.</summary>
        public object SelectedItem => (m_combo.SelectedItem as Item)?.Key;

        /// <summary>Text of the chosen item.</summary>
        public override string Text => (m_combo.SelectedItem as Item)?.Text ?? m_combo.Text;

        internal override Control Control => m_combo;

        internal override void LoadValue(Cell cell, Column column) { Select(cell); }

        internal override void AfterBeginEditing(Cell cell)
        {
            if (m_combo.SelectedIndex < 0) Select(cell);
        }

        internal override bool CanSave => m_combo.SelectedIndex >= 0;

        internal override void SaveValue(Cell cell)
        {
            cell.Text = Text;
            cell.SelectedKey = SelectedKey;
        }

        internal override void Shown()
        {
            m_shownIndex = m_combo.SelectedIndex;
            m_combo.DroppedDown = m_combo.Items.Count > 0;
        }

        /// <summary>Chooses the item whose key is the cell's key, else the one showing its text.</summary>
        private void Select(Cell cell)
        {
            int byText = -1;
            for (int i = 0; i < m_combo.Items.Count; i++)
            {
                if (!(m_combo.Items[i] is Item item)) continue;
                if (cell.SelectedKey != null && item.Key == cell.SelectedKey) { m_combo.SelectedIndex = i; return; }
                if (byText < 0 && item.Text == cell.Text) byText = i;
            }
            m_combo.SelectedIndex = byText;
        }

        private sealed class Item
        {
            public Item(string key, string text) { Key = key; Text = text; }
            public string Key { get; }
            public string Text { get; }
            public override string ToString() => Text;
        }
    }
}
