using System;

namespace ZallaTec
{
    /// <summary>
    /// IsEntry is a string, not a bool; callers must agree on its text form.
    /// </summary>
    public struct AutoEventItem
    {
        public string DayType;
        public TimeSpan From;
        public TimeSpan To;
        public string Event;
        public string IsEntry;
        public AutoEventItem(string szDayType, TimeSpan from, TimeSpan to, string szEvent, string szIsEntry)
        {
            this.DayType = szDayType;
            this.From = from;
            this.To = to;
            this.Event = szEvent;
            this.IsEntry = szIsEntry;
        }
    };
}
