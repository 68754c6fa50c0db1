/*
 * Parses a punch export file into Punch records and a list of group headers, in two layouts:
 * tab-separated lines behind the version header line, or fixed-width 25-character lines in a file
 * that must not start with that header. LoadCopFile reads every line, resets m_data and m_headers,
 * checks the first line, then sends each 12-character line to HeaderFormat and each other line to
 * NewCheck. It passes the current header count as the group, so punches after the first header get
 * group 1, after the second group 2, and any before a header group 0. Read errors go to IDB.Err
 * and the result is false.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BD;
using CommonData.CodeLenghts;
using NorreTra.Punches;

namespace Utils
{
    public class NewCopFileReader : CopFileReader
    {
        internal NewCopFileReader(string companyId, PunchManagerBase manager) : base(companyId, manager)
        { }

        public override bool LoadCopFile(string file)
        {
            try
            {
                // The whole file is read at once. An empty file passes the header check, yields no
                // data and still returns true.
                var lines = File.ReadAllLines(file);
                m_data = new List<Punch>();
                m_headers.Clear();

                if (lines.Length > 0)
                {
                    // This layout requires the version header as its first line, and the loop
                    // below starts after it.
                    if (lines[0] != ICopFile.versionHeader)
                    {
                        IDB.Err.Description = NorreTra.Idioma.GeneralTexts.InvalidFileFormat;
                        return false;
                    }
                }

                for (int i = 1; i < lines.Length; i++)
                {
                    // Every line that is not exactly 12 characters, including a blank one, is
                    // handed to NewCheck and its result is added.
                    if (lines[i].Length != 12)
                    {
                        m_data.Add(NewCheck(lines[i], m_headers.Count));
                    }
                    else
                    {
                        m_headers.Add(HeaderFormat(lines[i]));
                    }
                }

                return true;
            }
            catch (IOException e)
            {
                IDB.Err.Code = "2";
                IDB.Err.Description = e.Message;
                IDB.Err.Sender = "CopFileReader";
            }
            catch (System.Exception ex)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = ex.Message;
                IDB.Err.Sender = "CopFileReader";
            }

            return false;
        }

        /// <summary>
        /// Fields are tab-separated as employee, date, time, terminal, event, and optionally mask
        /// and temperature. If a line has fewer than five fields, a bad date or time, or an unknown
        /// employee, a fresh Punch with none of these fields assigned is returned and still added
        /// by LoadCopFile.
        /// </summary>
        protected override Punch NewCheck(string line, int group)
        {
            Punch result = new Punch();
            string[] splitter = line.Split(new char[]{'\t'});

            if (splitter.Length >= 5 && CalendarFunctions.IsValidDate(splitter[1]) && CalendarFunctions.IsValidTime(splitter[2]))
            {
                // The employee field is left-padded with zeros to CodeLengths.EmployeeId, so a
                // short id such as "42" still matches a stored code.
                var employee = m_punches.GetEmployee(splitter[0].PadLeft(CodeLengths.EmployeeId, '0'));
                if (employee != null)
                {
                    // Event and terminal are parsed to an integer and re-padded, so "7" and "0007"
                    // give the same key; with an EventId length of 4, "7" becomes "0007".
                    string eventCode = Conversor.StringToInt(splitter[4]).ToString().PadLeft(CodeLengths.EventId, '0');
                    string terminalCode = Conversor.StringToInt(splitter[3]).ToString().PadLeft(CodeLengths.DeviceId, '0');
                    var terminal = m_punches.GetTerminal(terminalCode);

                    result.Code = employee.Code;
                    result.Name = employee.Name;
                    result.Date = Conversor.ToDateFormat(splitter[1]);
                    result.Time = Conversor.ToTimeFormat(splitter[2]);
                    result.Incident = m_punches.GetEvent(eventCode);
                    result.TerminalId = terminal.Code;
                    result.Group = group;
                    result.TerminalType = (int)terminal.Type;
                    if(splitter.Length > 5)
                    {
                        result.IsMasked = splitter[5];
                        result.Temperature = splitter[6];
                    }
                }
            }

            return result;
        }
    }

    public class OldCopFileReader : CopFileReader
    {
        internal OldCopFileReader(string companyId, PunchManagerBase manager) : base(companyId, manager)
        { }

        public override bool LoadCopFile(string file)
        {
            try
            {
                string[] lines = File.ReadAllLines(file);
                m_data = new List<Punch>();
                m_headers.Clear();

                if (lines.Length > 0)
                {
                    // The check is the reverse of the tab-separated reader: a file that starts
                    // with the version header belongs to the other layout and is rejected.
                    if (lines[0] == ICopFile.versionHeader)
                    {
                        IDB.Err.Description = NorreTra.Idioma.GeneralTexts.InvalidFileFormat;
                        return false;
                    }
                }

                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].Length >= 25)
                    {
                        // Only the first 25 characters are kept, laid out as employee(5), date(8),
                        // time(6), terminal(2) and event(4). A line shorter than 25 characters
                        // that is not a header is skipped.
                        lines[i] = lines[i].Substring(0, 25);
                        var employee = m_punches.GetEmployee(lines[i].Substring(0, 5));
                        if (employee != null)
                        {
                            m_data.Add(NewCheck(lines[i], m_headers.Count));
                        }
                    }
                    else if (lines[i].Length == 12)
                    {
                        m_headers.Add(HeaderFormat(lines[i]));
                    }
                }

                return true;
            }
            catch (IOException e)
            {
                IDB.Err.Code = "2";
                IDB.Err.Description = e.Message;
                IDB.Err.Sender = "CopFileReader";
            }
            catch (System.Exception ex)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = ex.Message;
                IDB.Err.Sender = "CopFileReader";
            }

            return false;
        }

        protected override Punch NewCheck(string value, int group)
        {
            Punch result = new Punch();

            // All 25 characters must be digits. Time sits at offsets 13 to 18, date at 5 to 12,
            // terminal at 19 to 20 and event at 21 to 24.
            if (value.Length == 25
                && Functions.IsNumeric(value) 
                && CalendarFunctions.IsValidTime(value.Substring(13, 6))
                && CalendarFunctions.IsValidDate(value.Substring(5, 8)))
            {
                m_punches.GetTerminal(value.Substring(19, 2));
                // LoadCopFile looked the employee up by the raw five characters. Here they are
                // padded to CodeLengths.EmployeeId first.
                var employeeId = value.Substring(0, 5).PadLeft(CodeLengths.EmployeeId, '0');
                var employee = m_punches.GetEmployee(employeeId);

                result.Code = employee.Code;
                result.Name = employee.Name;
                result.Time = Conversor.ToTimeFormat(value.Substring(13, 6));
                result.Date = Conversor.ToDateFormat(value.Substring(5, 8));
                result.Incident = m_punches.GetEvent(value.Substring(21, 4));
                // The terminal id is stored as the two raw characters, without the integer
                // re-padding the tab-separated reader applies.
                result.TerminalId = value.Substring(19, 2);
                result.Group = group;
                result.TerminalType = (int) m_punches.GetTerminal(result.TerminalId).Type;
            }

            return result;
        }
    }
}
