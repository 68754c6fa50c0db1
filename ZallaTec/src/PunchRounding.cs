/*
 * Describes one rounding rule for a day type: a time window, a round-up amount and a text IsEntry
 * flag.
 */
using System;

namespace ZallaTec
{
    public struct PunchRounding
    {
        public string DayType;
        public TimeSpan TimeFrom;
        public TimeSpan TimeTo;
        public TimeSpan TimeRoundUp;
        public string IsEntry;
        /// <summary>
        /// Values are stored as passed; nothing checks that TimeFrom precedes TimeTo.
        /// </summary>
        public PunchRounding(string szDayType, TimeSpan timeFrom, TimeSpan timeTo, TimeSpan timeRoundUp, string szIsEntry)
        {
            this.DayType = szDayType;
            this.TimeFrom = timeFrom;
            this.TimeTo = timeTo;
            this.TimeRoundUp = timeRoundUp;
            this.IsEntry = szIsEntry;
        }
    };
}
