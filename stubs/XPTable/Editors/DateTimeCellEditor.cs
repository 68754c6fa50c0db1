// Stand-in for XPTable (XPTable.Editors.DateTimeCellEditor): edits a date column's cell in a
// date picker (the public calendar field); saving writes the DateTime into Data.
using System;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Editors
{
    public class DateTimeCellEditor : CellEditor
    {
        /// <summary>The picker the date is chosen in; callers read its Value.</summary>
        public DateTimePicker calendar = new DateTimePicker { Visible = false };

        private string m_format;

        public DateTimeCellEditor()
        {
            HookKeys(calendar);
            calendar.CloseUp += (s, e) => Finish(true);
        }

        internal override Control Control => calendar;

        internal override void LoadValue(Cell cell, Column column)
        {
            if (column is DateTimeColumn dateColumn)
            {
                m_format = dateColumn.FormatString;
                calendar.Format = DateTimePickerFormat.Custom;
                calendar.CustomFormat = m_format;
                calendar.MinDate = DateTimePicker.MinimumDateTime;
                calendar.MaxDate = DateTimePicker.MaximumDateTime;
                calendar.MinDate = Clamp(dateColumn.MinDate);
                calendar.MaxDate = Clamp(dateColumn.MaxDate);
            }
            DateTime value = cell.Data is DateTime date ? date : DateTime.Today;
            calendar.Value = value < calendar.MinDate ? calendar.MinDate : value > calendar.MaxDate ? calendar.MaxDate : value;
        }

        internal override void SaveValue(Cell cell)
        {
            cell.Data = calendar.Value;
            cell.Text = m_format == null ? calendar.Value.ToShortDateString() : calendar.Value.ToString(m_format);
        }

        private static DateTime Clamp(DateTime date)
        {
            return date < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime
                : date > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : date;
        }
    }
}
