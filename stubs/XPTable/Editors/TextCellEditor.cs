// Stand-in for XPTable (XPTable.Editors.TextCellEditor): edits a text column's cell in a text
// box that takes only the characters the column's DataType allows.
using System;
using System.Globalization;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Editors
{
    public class TextCellEditor : CellEditor
    {
        private Input m_input = Input.Text;
        private char m_separator = ',';
        private bool m_nullable = true;

        public TextCellEditor()
        {
            TextBox = new TextBox { BorderStyle = BorderStyle.FixedSingle, Visible = false };
            TextBox.KeyPress += (s, e) => e.Handled = !IsAllowed(e.KeyChar);
            HookKeys(TextBox);
        }

        public TextBox TextBox { get; }

        public string Text
        {
            get { return TextBox.Text; }
            set { TextBox.Text = value; }
        }

        internal override Control Control => TextBox;

        internal override void LoadValue(Cell cell, Column column)
        {
            var textColumn = column as TextColumn;
            m_input = textColumn?.DataType ?? Input.Text;
            m_separator = (char)(textColumn?.Separator ?? Character.Comma);
            m_nullable = textColumn?.IsNullable ?? true;
            TextBox.MaxLength = textColumn?.MaxLength ?? 32767;
            TextBox.TextAlign = column.Alignment == ColumnAlignment.Right ? HorizontalAlignment.Right
                : column.Alignment == ColumnAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            TextBox.Text = cell.Text;
        }

        internal override bool CanSave => m_nullable || TextBox.Text.Length > 0;

        internal override void SaveValue(Cell cell)
        {
            // A cell holding a number keeps a number when the new text reads as one.
            if (cell.Data != null && !(cell.Data is string) && cell.Data is IConvertible
                && decimal.TryParse(TextBox.Text.Replace(m_separator, '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number))
            {
                cell.Data = Convert.ChangeType(number, cell.Data.GetType(), CultureInfo.InvariantCulture);
            }
            cell.Text = TextBox.Text;
        }

        internal override void Shown() { TextBox.SelectAll(); }

        private bool IsAllowed(char c)
        {
            if (char.IsControl(c) || (m_input & Input.Text) != 0) return true;
            if ((m_input & Input.Number) != 0 && char.IsDigit(c)) return true;
            if ((m_input & Input.DecimalNumber) != 0 && (char.IsDigit(c) || c == m_separator || c == '-')) return true;
            if ((m_input & Input.HexadecimalNumber) != 0 && Uri.IsHexDigit(c)) return true;
            if ((m_input & (Input.Alphanumeric | Input.AlphanumericWithPoint)) != 0 && (char.IsLetterOrDigit(c) || c == ' ')) return true;
            return (m_input & Input.AlphanumericWithPoint) != 0 && c == '.';
        }
    }
}
