using Utils;
using System;

namespace BrabeTro
{
    /// <summary>
    /// Days that the door is closed.
    /// </summary>
    public struct TerminalNoAccesDay
    {
        /// <summary>
        /// First closed day
        /// </summary>
        public DateTime DayFrom;

        /// <summary>
        /// Last closed day
        /// </summary>
        public DateTime DayTo;

        /// <summary>
        /// Database text form of the first closed day, in the format of Conversor.DateToString.
        /// </summary>
        public String DayFromDb
        {
            get { return Conversor.DateToString(this.DayFrom); }
        }

        /// <summary>
        /// Database text form of the last closed day. As a struct, an unset value holds
        /// DateTime.MinValue.
        /// </summary>
        public String DayToDb
        {
            get { return Conversor.DateToString(this.DayTo); }
        }

    }
}
