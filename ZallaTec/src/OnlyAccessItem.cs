/*
 * Binds a day type to a time-of-day window given as From and To TimeSpan values.
 */
using System;

namespace ZallaTec
{
    public struct OnlyAccessItem
    {
        public string DayType;
        public TimeSpan From;
        public TimeSpan To;
        public OnlyAccessItem(string szDayType, TimeSpan from, TimeSpan to)
        {
            this.DayType = szDayType;
            this.From = from;
            this.To = to;
        }
    };
}
