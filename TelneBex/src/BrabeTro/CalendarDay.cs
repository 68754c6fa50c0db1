/*
 * One calendar entry keyed by calendar id and date string, with day type, variant, incident,
 * schedule and notes. Date converts DateDb on each read.
 */
using System;

namespace BrabeTro
{
    public struct CalendarDay
    {
        public string       CalendarId;
        public string       DateDb;
		public bool			IsPublic;
        public string       DayType;
        public string       VariantId;
        public string       IncidentId;
        public string       ScheduleId;
        public string       Observations;

		public DateTime Date { get{ return Utils.Conversor.StringToDate(DateDb, true); } }
    }
}
