/*
 * Holds fixed values shared across the program: a numeric format string, default event codes, and
 * the name of a device option.
 */
using CommonData.CodeLenghts;

namespace CommonData.Constants
{
    public static class Constants
    {
        /// <summary>
        /// Shows at least one integer digit and at most two decimals, so 2.5 prints as "2.5", 0.333
        /// as "0.33" and 3 as "3".
        /// </summary>
        public const string UtcFormat = "#0.##";

        public static class DefaultValues
        {
            /// <summary>
            /// A string of zeros as long as CodeLengths.EventId.
            /// </summary>
            public static readonly string Work = "0".PadLeft(CodeLengths.EventId, '0');
            public static readonly string EarlyEntry = "S001";
            public static readonly string LateEntry = "S002";
            public static readonly string LackWorkingHours = "S003";
            public static readonly string UnjustifiedAbsendce = "S004";
            public static readonly string ExtraHours = "S005";
            public static readonly string TimeExcess1 = "S006";
            public static readonly string TimeExcess2 = "S007";
            public static readonly string TimeExcess3 = "S008";
            public static readonly string TimeExcess4 = "S009";
            public static readonly string ManualCheck = "###";
            public static readonly string WebCheck = "WWW";
            public static readonly int NumberOfFaceTemplates = 12;
        }

        public static class DeviceConfigurationOptions
        {
            public static readonly string UserValidTimeFun = "UserValidTimeFun";
        }
    }
}
