using System;
using System.ComponentModel;

namespace DrasaNix
{
    /// <summary>
    /// A date entered in a calendar; shown in a property grid by DateItemTypeConverter.
    /// </summary>
    [TypeConverter(typeof(DateItemTypeConverter))]
    public class DateItem
    {
        public DateItem()
        {
            Date = DateTime.Today;
        }

        public DateItem(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; set; }
    }
}
