/*
 * Field names for an access group record, using short protocol spellings such as "TZ" for the time
 * zone field.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LAccessGroup
    {
        public static string IDLabel => @"ID";
        public static string VerifyLabel => @"Verify";
        public static string ValidHolidayLabel => @"ValidHoliday";
        public static string TimeZoneLabel => @"TZ";
    }
}
