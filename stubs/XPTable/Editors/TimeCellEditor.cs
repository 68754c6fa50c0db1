// Stand-in for XPTable (XPTable.Editors.TimeCellEditor): edits a time column's cell as text in
// the column's format ("08:30"); saving writes the TimeSpan into Data and the text into Text.
using System;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Editors
{
    public class TimeCellEditor : CellEditor
    {
        private readonly TextBox m_box = new TextBox { BorderStyle = BorderStyle.FixedSingle, Visible = false, TextAlign = HorizontalAlignment.Center };
        private TimeColumn m_column;

        public TimeCellEditor()
        {
            m_box.KeyPress += (s, e) => e.Handled = !(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == ':' || e.KeyChar == '-');
            HookKeys(m_box);
        }

        internal TimeCellEditor(TimeColumn column) : this() { m_column = column; }

        public string Text
        {
            get { return m_box.Text; }
            set { m_box.Text = value; }
        }

        /// <summary>The typed time; zero when the text is empty or not a time.</summary>
        public TimeSpan Value
        {
            get { return TimeColumn.TryParseTime(m_box.Text, out TimeSpan time) ? time : TimeSpan.Zero; }
            set { m_box.Text = Format(value); }
        }

        internal override Control Control => m_box;

        internal override void LoadValue(Cell cell, Column column)
        {
            m_column = column as TimeColumn ?? m_column;
            m_box.Text = cell.Data is TimeSpan time ? Format(time) : cell.Text;
        }

        internal override bool CanSave =>
            m_box.Text.Trim().Length == 0 ? (m_column == null || m_column.IsNullable) : TimeColumn.TryParseTime(m_box.Text, out _);

        internal override void SaveValue(Cell cell)
        {
            if (m_box.Text.Trim().Length == 0)
            {
                cell.Data = null;
                cell.Text = string.Empty;
                return;
            }
            TimeSpan time = Value;
            cell.Data = time;
            cell.Text = Format(time);
        }

        internal override void Shown() { m_box.SelectAll(); }

        private string Format(TimeSpan time) => m_column != null ? m_column.FormatTime(time) : time.ToString(@"hh\:mm");
    }
}
