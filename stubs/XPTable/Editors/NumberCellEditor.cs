// Stand-in for XPTable (XPTable.Editors.NumberCellEditor): edits a number column's cell (a
// decimal in Data) in an up-down box.
using System;
using System.Globalization;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Editors
{
    internal class NumberCellEditor : CellEditor
    {
        /// <summary>
        /// The range and the two decimal places are fixed here; XPTable takes Minimum, Maximum and
        /// Increment from the NumberColumn.
        /// </summary>
        private readonly NumericUpDown m_box = new NumericUpDown
        {
            Minimum = -1000000000m, Maximum = 1000000000m, DecimalPlaces = 2, Visible = false, BorderStyle = BorderStyle.FixedSingle
        };

        public NumberCellEditor() { HookKeys(m_box); }

        internal override Control Control => m_box;

        internal override void LoadValue(Cell cell, Column column)
        {
            decimal value = 0;
            if (cell.Data is IConvertible data && !(cell.Data is string)) value = Convert.ToDecimal(data, CultureInfo.InvariantCulture);
            else decimal.TryParse(cell.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value);
            m_box.Value = Math.Max(m_box.Minimum, Math.Min(m_box.Maximum, value));
        }

        internal override void SaveValue(Cell cell)
        {
            cell.Data = m_box.Value;
            cell.Text = null;
        }
    }
}
