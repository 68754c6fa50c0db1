/*
 * Marks a date, kept as a database string, with a day type within one calendar.
 */
namespace BrabeTro
{
    public struct Holiday
    {
        public string CalendarId;
        public string DateDb;
        public string DayType;

        public Holiday(string szCalendarId, string szDateDb, string szDayType)
        {
            CalendarId = szCalendarId;
            DateDb = szDateDb;
            DayType = szDayType;
        }
    }
}
