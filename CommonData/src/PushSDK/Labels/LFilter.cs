/*
 * Names of the start and end time filter fields.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LFilter
    {
        public static string StartTimeLabel => @"StartTime";
        public static string EndTimeLabel => @"EndTime";
    }
}
