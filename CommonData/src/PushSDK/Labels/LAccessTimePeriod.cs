/*
 * Field names for a weekly time period record: a UID plus one start and one end label for each day
 * from Sunday to Saturday.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LAccessTimePeriod
    {
        public static string UIDLabel => @"UID";
        public static string SunStartLabel => @"SunStart";
        public static string SunEndLabel => @"SunEnd";
        public static string MonStartLabel => @"MonStart";
        public static string MonEndLabel => @"MonEnd";
        /// <summary>
        /// Tuesday and Thursday use the wire spellings "Tues" and "Thurs", unlike the three-letter
        /// property names and unlike LFunctionKey's "Tue" and "Thu".
        /// </summary>
        public static string TueStartLabel => @"TuesStart";
        public static string TueEndLabel => @"TuesEnd";
        public static string WedStartLabel => @"WedStart";
        public static string WedEndLabel => @"WedEnd";
        public static string ThuStartLabel => @"ThursStart";
        public static string ThuEndLabel => @"ThursEnd";
        public static string FriStartLabel => @"FriStart";
        public static string FriEndLabel => @"FriEnd";
        public static string SatStartLabel => @"SatStart";
        public static string SatEndLabel => @"SatEnd";
    }
}
