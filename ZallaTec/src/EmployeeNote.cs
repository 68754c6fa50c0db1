/*
 * Holds one employee note: its text and two timestamps. The timestamp given to the constructor is
 * kept as the original. DateAndTime can be changed later without touching the original. The Db
 * properties format each timestamp through the ToDatabaseString extensions, so a caller can get
 * both the creation value and the edited value as date and time strings.
 */
using System;
using ExtensionMethods;
using Shared.Common;

namespace ZallaTec
{
    public struct EmployeeNote
    {
        private string m_content;
        /// <summary>
        /// Set only in the constructor and never changed afterwards, so OriginalDateDb and
        /// OriginalTimeDb always report the construction value.
        /// </summary>
        private DateTime m_originalDateTime;
        private DateTime m_currentDateTime;

        public string EmployeeId;

        /// <summary>
        /// Both the constructor and default(EmployeeNote) leave this false; only a caller sets it.
        /// </summary>
        public bool NewRecord;

        public EmployeeNote(string employeeId, DateTime noteDateTime, string noteContent)
        {
            EmployeeId = employeeId;
            m_currentDateTime = noteDateTime;
            m_originalDateTime = m_currentDateTime;
            m_content = noteContent;
            NewRecord = false;
        }

        #region GetSets
        public string Content
        {
            get
            {
                return m_content;
            }
            set
            {
                m_content = value;
            }

        }

        public DateTime DateAndTime
        {
            get
            {
                return m_currentDateTime;
            }
            set
            {
                // Only the current timestamp changes, so DateDb and TimeDb then differ from
                // OriginalDateDb and OriginalTimeDb.
                m_currentDateTime = value;
            }
        }

        /// <see cref="Shared.Common.DateExtension"/>
        public string OriginalDateDb
        {
            get { return m_originalDateTime.ToDatabaseString(); }
        }

        /// <summary>
        /// Safe method to obtain the time in the following format: hh:mm:ss
        /// </summary>
        public string OriginalTimeDb
        {
            // TimeOfDay drops the date part, so this uses the TimeSpan overload of
            // ToDatabaseString. For example, a value at 14:05:30 on any day passes 14:05:30.
            get { return m_originalDateTime.TimeOfDay.ToDatabaseString(); }
        }

        public string DateDb
        {
            get { return m_currentDateTime.ToDatabaseString(); }
        }

        /// <summary>
        /// Safe method to obtain the time in the following format: hh:mm:ss
        /// </summary>
        public string TimeDb
        {
            get { return m_currentDateTime.TimeOfDay.ToDatabaseString(); }
        }
        #endregion
    }
}
