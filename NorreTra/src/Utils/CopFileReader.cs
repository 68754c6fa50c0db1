/*
 * Reads punch records from copy files and returns them as lists of Punch objects, optionally
 * filtered by group. Two static factories pick one of two concrete readers. One uses an explicit
 * CopReader value. The other compares the file's first line with the versionHeader inherited from
 * ICopFile. LoadCopFile is left to those subclasses, and GetRange, GetAll and Headers read back
 * the m_data and m_headers lists. NewCheck parses a single fixed-width record, using the
 * PunchManagerBase given to the constructor for employee, terminal and event look-ups. Dispose
 * also disposes that manager.
 */
using System;
using System.Collections.Generic;
using System.IO;

using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Punches;

namespace Utils
{
    public abstract class CopFileReader : ICopFile, IDisposable
    {
        /// <summary>
        /// One punch read from a copy file, as the import screen lists it. An unreadable line
        /// gives an empty one, with no code.
        /// </summary>
        public class Punch
        {
            public String Code { get; set; }
            public String Name { get; set; }
            public String Date { get; set; }
            public String Time { get; set; }
            public NorreTra.Event Incident { get; set; }
            public String TerminalId { get; set; }
            public String Temperature { get; set; }
            public String IsMasked { get; set; }
            public Int32 Group { get; set; }
            public Int32 TerminalType { get; set; }
        }

        #region Fields
        /// <summary>
        /// Parsed punches in file order; GetAll returns this list itself, so callers see and can
        /// change the reader's own data.
        /// </summary>
        protected List<Punch> m_data;
        protected PunchManagerBase m_punches;
        protected List<String> m_headers;
        /// <summary>
        /// Group that GetRange is filtering by. It is set there just before FindAll so that the
        /// BelongsToGroup predicate can read it.
        /// </summary>
        protected Int32 m_group;
        #endregion

        #region Load methods
        public abstract Boolean LoadCopFile(String file);
        #endregion

        #region Destructor
        /// <summary>
        /// The punch manager passed to the constructor is disposed here as well, so the caller
        /// should not use that manager after disposing the reader.
        /// </summary>
        public void Dispose()
        {
            this.m_data.Clear();
            this.m_data = null;
            this.m_punches.Dispose();
            this.m_punches = null;
            this.m_headers.Clear();
            this.m_headers = null;
        }
        #endregion

        #region Constructor

        protected CopFileReader(String companyId, PunchManagerBase punchManager)
        {
            this.m_headers = new List<String>();
            this.m_punches = punchManager;
    }
    #endregion

        #region Factory methods
        /// <summary>
        /// CopReader.Import and CopReader.NewReader both give the new-format reader; any other
        /// value gives null, so callers must check the result.
        /// </summary>
        public static CopFileReader CreateReader(String companyId, CopReader reader, PunchManagerBase manager)
        {
            switch (reader)
            {
                case CopReader.OldReader:
                    return new OldCopFileReader(companyId, manager);
                case CopReader.Import:
                case CopReader.NewReader:
                    return new NewCopFileReader(companyId, manager);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The first line decides the format: a line equal to versionHeader means the new reader,
        /// and anything else (including an empty file, where ReadLine returns null) means the old
        /// one. The file is closed again before the reader is built, so LoadCopFile opens it by
        /// name itself. Returns null when Functions.OpenFile fails.
        /// </summary>
        public static CopFileReader CreateReader(String file, String companyId, PunchManagerBase manager)
        {
            StreamReader sr;
            if (Functions.OpenFile(file, out sr))
            {
                int isNewReader = (sr.ReadLine() == versionHeader) ? 1 : 0;
                sr.Close();
                sr.Dispose();
                if (isNewReader == 1)
                {
                    return new NewCopFileReader(companyId, manager);
                }
                else
                {
                    return new OldCopFileReader(companyId, manager);
                }
            }
            return null;
        }
        #endregion

        #region Public functions
        public bool StartManager()
        {
            return m_punches.StartManager(true);
        }

        public bool StartManager(bool bGetAll)
        {
            return m_punches.StartManager(true);
        }


        #endregion

        #region Private functions
        /// <summary>
        /// The first 8 characters are the date and the rest is the time. An invalid date has its
        /// characters reordered as 4-7, 2-3, 0-1, so 31122023 becomes 20231231. A value shorter
        /// than 8 characters makes Substring throw.
        /// </summary>
        protected virtual String HeaderFormat(String value)
        {
            String day = value.Substring(0, 8);
            String time = value.Substring(8);
            if (!CalendarFunctions.IsValidDate(day))
            {
                day = day.Substring(4, 4) + day.Substring(2, 2) + day.Substring(0, 2);
            }
            return Conversor.ToDateFormat(day) + " " + Conversor.ToTimeFormat(time, false);
        }

        /// <summary>
        /// A line is accepted only if it is all digits and exactly 25 characters long, with a valid
        /// time at positions 13-18 and a valid date at 5-12. Otherwise the Punch comes back with
        /// null strings and Group 0. Fields are cut by position: employee id from the start (length
        /// from CodeLengths), terminal at 19-20, event from 21, temperature at 22-23, and terminal
        /// type from the first two characters.
        /// </summary>
        protected virtual Punch NewCheck(String value, int group)
        {
            Punch newPunch = new Punch();
            if (Functions.IsNumeric(value) && value.Length == 25 &&
                CalendarFunctions.IsValidTime(value.Substring(13, 6)) &&
                CalendarFunctions.IsValidDate(value.Substring(5, 8)))
            {
                // The returned terminal is not kept here.
                m_punches.GetTerminal(value.Substring(19, 2));
                var empleado = m_punches.GetEmployee(value.Substring(0, CommonData.CodeLenghts.CodeLengths.EmployeeId));
                newPunch.Code = empleado.Code;
                newPunch.Name = empleado.Name;
                newPunch.Time = Conversor.ToTimeFormat(value.Substring(13, 6));
                newPunch.Date = Conversor.ToDateFormat(value.Substring(5, 8));
                newPunch.Incident = m_punches.GetEvent(value.Substring(21, CommonData.CodeLenghts.CodeLengths.EventId));
                newPunch.TerminalId = value.Substring(19, 2);
                newPunch.Temperature = value.Substring(22, 2);
                newPunch.Group = group;
                newPunch.TerminalType = Conversor.StringToInt(value.Substring(0, 2));
            }
            return newPunch;
        }

        #endregion

        #region Getters and Setters

        /// <summary>
        /// Returns a new list with the punches whose Group equals group, or an empty list when none
        /// match.
        /// </summary>
        public List<Punch> GetRange(int group)
        {
            this.m_group = group;
            return this.m_data.FindAll(this.BelongsToGroup);
        }

        public List<Punch> GetAll()
        {
            return this.m_data;
        }

        public String[] Headers
        {
            get
            {
                return this.m_headers.ToArray();
            }
        }

        public PunchManagerBase Manager
        {
            get
            {
                return m_punches;
            }
        }

        protected virtual Boolean BelongsToGroup(Punch value)
        {
            if (value.Group == this.m_group) return true;
            return false;
        }
        #endregion
    }
}
