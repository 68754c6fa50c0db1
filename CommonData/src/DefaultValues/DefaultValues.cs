/*
 * Holds the default enterprise codes. Each is a run of '0' characters as long as the matching
 * entry in CodeLengths, so a default id is all zeros at the right width.
 */
using CommonData.CodeLenghts;

namespace CommonData.DefaultValues
{
    public static class DefaultValues
    {
        public class Enterprise
        {
            public const char DefaultPaddingChar = '0';
            /// <summary>
            /// Padding an empty string yields only padding characters; a length of 0 gives an empty
            /// string.
            /// </summary>
            public static readonly string DefaultWorkday = string.Empty.PadLeft(CodeLengths.WorkdayId, DefaultPaddingChar);
            public static readonly string DefaultCalendar = string.Empty.PadLeft(CodeLengths.CalendarId, DefaultPaddingChar);
            public static readonly string DefaultProfile = string.Empty.PadLeft(CodeLengths.ProfileId, DefaultPaddingChar);
            public static readonly string DefaultCenter = string.Empty.PadLeft(CodeLengths.CenterId, DefaultPaddingChar);
            public static readonly string DefaultDepartment = string.Empty.PadLeft(CodeLengths.DepartmentId, DefaultPaddingChar);
        }
    }
}
