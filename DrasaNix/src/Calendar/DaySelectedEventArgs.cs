using System;

namespace DrasaNix
{
    /// <summary>
    /// Raised when a day of the calendar is picked; Days is the date picked.
    /// </summary>
    public class DaySelectedEventArgs : EventArgs
    {
        public DaySelectedEventArgs(DateTime days)
        {
            Days = days;
        }

        public DateTime Days { get; private set; }
    }
}
