/*
 * Wire-format field names for an access combination record: a UID key followed by five group
 * slots, Group1 to Group5, each exposed as a read-only string property.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LAccessCombination
    {
        public static string IDLabel => @"UID";
        public static string Group1Label => @"Group1";
        public static string Group2Label => @"Group2";
        public static string Group3Label => @"Group3";
        public static string Group4Label => @"Group4";
        public static string Group5Label => @"Group5";
    }
}
