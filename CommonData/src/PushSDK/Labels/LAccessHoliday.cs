/*
 * Field names for an access holiday record: UID, a name, a start and end date, and a time zone
 * written as "TZ", the same text LAccessGroup uses.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LAccessHoliday
    {
        public static string UIDLabel => @"UID";
        public static string HolidayNameLabel => @"HolidayName";
        public static string StartDateLabel => @"StartDate";
        public static string EndDateLabel => @"EndDate";
        public static string TimeZoneLabel => @"TZ";
    }
}
