/*
 * Holds default identifiers as strings, each zero-padded to the code length set for its field.
 */
using CommonData.CodeLenghts;

namespace DBTransfer.Classes.Transfer.Common
{
    static class Constants
    {   
        #region LiteConstants
        public static class LiteConstants
        {
            /// <summary>
            /// Left-pads "1" with zeros, so a WorkdayId length of 3 gives "001".
            /// </summary>
            public static readonly string DefaultWorkdayId = "1".PadLeft(CodeLengths.WorkdayId, '0');
            public static readonly string DefaultCalendarId = string.Empty.PadLeft(CodeLengths.CalendarId, '0');
        }
        #endregion
    }
}
