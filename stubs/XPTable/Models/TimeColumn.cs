// Stand-in for XPTable (XPTable.Models.TimeColumn): cells holding a TimeSpan in Data, shown as
// hours and minutes ("hh:mm", "hhh:mm" for more than 99 hours, "hh:mm:ss") and edited in a
// text box.
using System;
using System.Globalization;
using XPTable.Editors;

namespace XPTable.Models
{
    public class TimeColumn : Column
    {
        public TimeColumn()
        {
            Alignment = ColumnAlignment.Center;
        }

        /// <summary>"hh:mm", "hhh:mm" or "hh:mm:ss": the number of h's is the least number of hour digits.</summary>
        public string Format { get; set; } = "hh:mm";

        /// <summary>When true, editing may leave the cell empty.</summary>
        public bool IsNullable { get; set; } = true;

        internal override string GetCellText(Cell cell)
        {
            return cell.Data is TimeSpan time ? FormatTime(time) : cell.Text;
        }

        internal string FormatTime(TimeSpan time)
        {
            string format = string.IsNullOrEmpty(Format) ? "hh:mm" : Format;
            int hourDigits = Math.Max(1, format.Length - format.TrimStart('h', 'H').Length);
            string sign = time < TimeSpan.Zero ? "-" : string.Empty;
            time = time.Duration();
            string text = sign + ((long)time.TotalHours).ToString(new string('0', hourDigits), CultureInfo.InvariantCulture)
                + ":" + time.Minutes.ToString("00", CultureInfo.InvariantCulture);
            if (format.EndsWith("ss", StringComparison.Ordinal))
                text += ":" + time.Seconds.ToString("00", CultureInfo.InvariantCulture);
            return text;
        }

        /// <summary>Reads "h:mm" or "h:mm:ss" (any number of hour digits, an optional minus).</summary>
        internal static bool TryParseTime(string text, out TimeSpan time)
        {
            time = TimeSpan.Zero;
            if (string.IsNullOrWhiteSpace(text)) return false;
            text = text.Trim();
            bool negative = text.StartsWith("-", StringComparison.Ordinal);
            string[] parts = text.TrimStart('-').Split(':');
            if (parts.Length < 1 || parts.Length > 3) return false;
            long[] values = new long[3];
            for (int i = 0; i < parts.Length; i++)
                if (!long.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out values[i])) return false;
            if (values[1] > 59 || values[2] > 59) return false;
            time = new TimeSpan(0, (int)values[0], (int)values[1], (int)values[2]);
            if (negative) time = time.Negate();
            return true;
        }

        internal override CellEditor CreateEditor() => new TimeCellEditor(this);
    }
}
