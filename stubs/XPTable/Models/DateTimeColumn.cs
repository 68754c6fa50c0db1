// Stand-in for XPTable (XPTable.Models.DateTimeColumn): cells holding a DateTime in Data, shown
// with the column's format and edited in a date picker.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using XPTable.Editors;

namespace XPTable.Models
{
    public class DateTimeColumn : Column
    {
        public DateTimePickerFormat DateTimeFormat { get; set; } = DateTimePickerFormat.Short;
        public string CustomDateTimeFormat { get; set; } = "dd/MM/yyyy";
        public DateTime MinDate { get; set; } = DateTimePicker.MinimumDateTime;
        public DateTime MaxDate { get; set; } = DateTimePicker.MaximumDateTime;
        public bool ShowDropDownButton { get; set; } = true;

        /// <summary>When false, a date in a non-custom format is shown without its year.</summary>
        public bool ShowYear { get; set; } = true;

        /// <summary>Draws the cell with the suite's drop-down arrow.</summary>
        public bool ApplyEnterpriseStyle { get; set; }

        /// <summary>The .NET format string the column shows its dates with.</summary>
        internal string FormatString
        {
            get
            {
                switch (DateTimeFormat)
                {
                    case DateTimePickerFormat.Custom: return CustomDateTimeFormat;
                    case DateTimePickerFormat.Time: return CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                    case DateTimePickerFormat.Long:
                        return ShowYear ? CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern : CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;
                    default:
                        return ShowYear ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;
                }
            }
        }

        internal override string GetCellText(Cell cell)
        {
            return cell.Data is DateTime date ? date.ToString(FormatString) : cell.Text;
        }

        internal override CellEditor CreateEditor() => new DateTimeCellEditor();

        internal override void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor, RowAlignment lineAlignment)
        {
            int arrow = ShowDropDownButton ? Math.Min(16, bounds.Height) : 0;
            base.PaintCell(g, new Rectangle(bounds.X, bounds.Y, Math.Max(0, bounds.Width - arrow), bounds.Height), cell, font, foreColor, lineAlignment);
            if (arrow > 0 && cell.Enabled && bounds.Width > arrow)
                ControlPaint.DrawComboButton(g, new Rectangle(bounds.Right - arrow, bounds.Y + (bounds.Height - arrow) / 2, arrow, arrow),
                    ApplyEnterpriseStyle ? ButtonState.Flat : ButtonState.Normal);
        }
    }
}
