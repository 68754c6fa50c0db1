/*
 * Field names for employee (USER) records. PINLabel is reused by the photo, event, face,
 * fingerprint and photo-upload label classes, so changing it changes every one of them.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LEmployee
    {
        /// <summary>
        /// A const, so it can be used as a compile-time constant record tag.
        /// </summary>
        public const string EmployeeLabel = @"USER";
        public static string PINLabel => @"PIN";
        public static string PasswdLabel => @"Passwd";
        public static string CardLabel => @"Card";
        public static string NameLabel => @"Name";
        public static string GroupLabel => @"Grp";
        public static string TimeZoneLabel => @"TZ";
        /// <summary>
        /// Abbreviated wire names: "Grp" for the group and "Pri" for privileges.
        /// </summary>
        public static string PrivilegesLabel => @"Pri";
        public static string VerifyLabel => @"Verify";
        public static string EnabledLabel => @"Enabled";
        public static string ExpiresLabel => @"Expires";
        public static string StartDatetimeLabel => @"StartDatetime";
        public static string EndDatetimeLabel => @"EndDatetime";
    }
}
