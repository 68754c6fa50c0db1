/*
 * Plain fields for an accumulator's settings: supervisor, period, time string, weekday, day of
 * month, month and message type.
 */
using System;
using NorreTra;

namespace BrabeTro
{
    public class AccumulatorConf
    {
        public string AccumulatorId;
        public string SupervisorId;
        public int Period;
        public string TimeDb;
        public DayOfWeek WeekDay;
        public int DayInMonth;
        public int Month;

        public string MsgType;
    }
}
