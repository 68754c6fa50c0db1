/*
 * Holds one group's record as six strings: a group number, three time-zone values, a verification
 * type and a holiday value. The strings are stored as given, with no parsing or validation, and
 * each property simply reads or writes its backing field.
 */
namespace PushSDK
{
    public struct GroupTimeZone
    {
        /// <summary>
        /// Because this is a struct, assigning it copies all six fields, so a property set on a
        /// copy does not change the original.
        /// </summary>
        private string m_groupNumber;
        private string m_timeZone1;
        private string m_timeZone2;
        private string m_timeZone3;
        private string m_verifyType;
        private string m_holidayValid;

        public string GroupNumber
        {
            get { return m_groupNumber; }
            set { m_groupNumber = value; }
        }

        public string TimeZone1
        {
            get { return m_timeZone1; }
            set { m_timeZone1 = value; }
        }

        public string TimeZone2
        {
            get { return m_timeZone2; }
            set { m_timeZone2 = value; }
        }

        public string TimeZone3
        {
            get { return m_timeZone3; }
            set { m_timeZone3 = value; }
        }

        public string VerifyType
        {
            get { return m_verifyType; }
            set { m_verifyType = value; }
        }

        public string HolidayValid
        {
            get { return m_holidayValid; }
            set { m_holidayValid = value; }
        }

        /// <summary>
        /// Assigns every field in parameter order; default(GroupTimeZone) skips this constructor
        /// and leaves all six strings null.
        /// </summary>
        public GroupTimeZone(string groupNumber,
                                    string timeZone1,
                                    string timeZone2,
                                    string timeZone3,
                                    string verifyType,
                                    string holidayValid)
        {
            m_groupNumber = groupNumber;
            m_timeZone1 = timeZone1;
            m_timeZone2 = timeZone2;
            m_timeZone3 = timeZone3;
            m_verifyType = verifyType;
            m_holidayValid = holidayValid;
        }
    }
}
