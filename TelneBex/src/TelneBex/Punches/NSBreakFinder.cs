/*
 * Finds breaks that fall entirely inside an employee's entry/exit punch pairs and inserts virtual
 * punches for them. StartBreakList must run first. It loads the company's break definitions by
 * code, then links some of them to the employee's day types, to the rotating shifts of the
 * workday, and to the workday itself. SearchBreaks then chooses the linked breaks for the
 * requested break type and walks the punch list in pairs. For each break that CheckBreak places
 * inside a pair, it adds a start and an end punch and re-sorts the list in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorreTra.Punches;
using Database.Enterprise.Punches;
using BD;
using Utils;

namespace TelneBex.Punches
{
    public class NSBreakFinder
    {
        private DateTime m_valueDate;
        private string m_workdayId;
        private string m_employeeId;
        private string m_dbId;
        /// <summary>
        /// Breaks linked for the current employee, keyed by day type id, by "Shift" plus the shift
        /// number, or by "Workday".
        /// </summary>
        private Dictionary<string, AttendanceBreak> m_breaks;
        /// <summary>
        /// Every break definition, keyed by its code. It is loaded once per instance and shared by
        /// every StartBreakList call.
        /// </summary>
        private Dictionary<string, AttendanceBreak> m_possibleBreaks;
        private readonly string WorkdayBreakId = "Workday";
        /// <summary>
        /// Shift number 2 gives the key "Shift2".
        /// </summary>
        private readonly string RotationShiftId = "Shift{0}";

        public NSBreakFinder()
        {
        }

        private bool LoadAllPossibleBreaks()
        {
            // Once the dictionary exists, later calls return true without querying, whatever
            // m_dbId is now.
            if (m_possibleBreaks != null)
            {
                return true;
            }
            using (TELVORIA dB = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                m_possibleBreaks = new Dictionary<string, AttendanceBreak>();
                dB.Query("SELECT Codigo, HoraInicio1, HoraFin1, Incidencia1, HoraInicio2, HoraFin2, Incidencia2 FROM INTERRUPCIONES" + dB.CompanyId);
                while (dB.Read())
                {
                    // A repeated Codigo makes Dictionary.Add throw.
                    m_possibleBreaks.Add(dB.GetString("Codigo"), new AttendanceBreak
                    {
                        StartTime1 = Conversor.StringToTime(dB.GetString("HoraInicio1")),
                        EndTime1 = Conversor.StringToTime(dB.GetString("HoraFin1")),
                        EventId1 = dB.GetString("Incidencia1"),
                        StartTime2 = Conversor.StringToTime(dB.GetString("HoraInicio2")),
                        EndTime2 = Conversor.StringToTime(dB.GetString("HoraFin2")),
                        EventId2 = dB.GetString("Incidencia2")
                    });
                }
                return !dB.HasErrors;
            }
        }

        /// <summary>
        /// The workday break is looked up even when loading fails, so on a failed load the
        /// dictionary may hold only that entry. "Shift" keys are added by LoadShiftBreaks only when
        /// the earlier loads succeed.
        /// </summary>
        public bool StartBreakList(string employeeId, NorreTra.Workday.WorkdayData workday, DateTime valueDate, string dbId)
        {
            m_employeeId = employeeId;
            m_workdayId = workday.Code;
            m_valueDate = valueDate;
            m_dbId = dbId;
            m_breaks = new Dictionary<string, AttendanceBreak>();

            bool succeed = LoadAllPossibleBreaks();
            if (succeed)
            {
                succeed = LoadEmployeeBreaks();
            }
            if (succeed)
            {
                succeed = LoadShiftBreaks();
            }
            GetWorkdayBreak(workday.BreakId);

            return succeed;
        }
        private bool LoadEmployeeBreaks()
        {
            using (TELVORIA dB = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // Links each of the employee's day types to a break definition. Rows naming an
                // unknown break code are skipped, and a second row for the same day type makes Add
                // throw.
                string query = string.Format("SELECT p.IdTipoDia, p.IdInterrupcion FROM PERFILES_INTERRUPCIONES{0} p WHERE p.IdPerfil = '{1}' AND Publico = 0", dB.CompanyId, EscapeSql(m_employeeId));
                dB.Query(query);
                m_breaks.Clear();
                while (dB.Read())
                {
                    AttendanceBreak brk = new AttendanceBreak();
                    if (m_possibleBreaks.TryGetValue(dB.GetString("IdInterrupcion"), out brk))
                    {
                        m_breaks.Add(dB.GetString("IdTipoDia"), brk);
                    }
                }
                return !dB.HasErrors;
            }
        }

        private bool LoadShiftBreaks()
        {
            using (TELVORIA dB = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // Takes the breaks of the rotating schedules whose parent is this workday and keys
                // each one by its shift number.
                dB.Query(string.Format("SELECT IdInterrupcion, Turno FROM HORARIO_ROTATIVOS{0} WHERE IdHorarioPadre = '{1}'", dB.CompanyId, EscapeSql(m_workdayId)));
                while (dB.Read())
                {
                    AttendanceBreak brk;
                    if (m_possibleBreaks.TryGetValue(dB.GetString("IdInterrupcion"), out brk))
                    {
                        m_breaks.Add(string.Format(RotationShiftId, dB.GetInt("Turno")), brk);
                    }
                }
                return !dB.HasErrors;
            }
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds the workday's own break under "Workday" when its code is a known definition.
        /// Otherwise nothing is added.
        /// </summary>
        private void GetWorkdayBreak(string breakId)
        {
            AttendanceBreak brk;
            if (m_possibleBreaks.TryGetValue(breakId, out brk))
            {
                m_breaks.Add(WorkdayBreakId, brk);
            }
        }

        /// <summary>
        /// Tests the break's first window against the entry/exit pair and then, if that does not
        /// fit, its second window. Each window's times are placed on m_valueDate, not on the punch
        /// dates. On a match it returns the window's start, end and event id. Otherwise the outputs
        /// stay at DateTime.MinValue and the empty string.
        /// </summary>
        private bool CheckBreak(QUAVEVIOSimplePunch entryPunch, QUAVEVIOSimplePunch exitPunch, AttendanceBreak employeeBreak, out DateTime breakStart, out DateTime breakEnding, out string eventId)
        {
            DateTime brkStart;
            DateTime brkEnding;
            bool breakFound = false;
            breakStart = DateTime.MinValue;
            breakEnding = DateTime.MinValue;
            eventId = string.Empty;
            // A start later than the end means the window crosses midnight, so the end moves to
            // the next day: 23:00-01:00 becomes 23:00 on the value date to 01:00 the day after.
            if (TimeSpan.Compare(employeeBreak.StartTime1, employeeBreak.EndTime1) > 0)
            {
                brkEnding = Conversor.MergeDateTime(m_valueDate.AddDays(1), employeeBreak.EndTime1);
            }
            else
            {
                brkEnding = Conversor.MergeDateTime(m_valueDate, employeeBreak.EndTime1);
            }
            brkStart = Conversor.MergeDateTime(m_valueDate, employeeBreak.StartTime1);
            // Both comparisons are strict. The entry must be before the break start and the exit
            // after the break end, so a punch exactly on a boundary gives no match.
            if (Conversor.MergeDateTime(exitPunch.Date, exitPunch.Time) > brkEnding && Conversor.MergeDateTime(entryPunch.Date, entryPunch.Time) < brkStart)
            {
                breakEnding = brkEnding;
                breakStart = brkStart;
                eventId = employeeBreak.EventId1;
                breakFound = true;
            }


            // The second window is tried only when it has an event id.
            if (!breakFound && !string.IsNullOrEmpty(employeeBreak.EventId2))
            {
                if (TimeSpan.Compare(employeeBreak.StartTime2, employeeBreak.EndTime2) > 0)
                {
                    brkEnding = Conversor.MergeDateTime(m_valueDate.AddDays(1), employeeBreak.EndTime2);
                }
                else
                {
                    brkEnding = Conversor.MergeDateTime(m_valueDate, employeeBreak.EndTime2);
                }
                brkStart = Conversor.MergeDateTime(m_valueDate, employeeBreak.StartTime2);
                if (Conversor.MergeDateTime(exitPunch.Date, exitPunch.Time) > brkEnding && Conversor.MergeDateTime(entryPunch.Date, entryPunch.Time) < brkStart)
                {
                    breakEnding = brkEnding;
                    breakStart = brkStart;
                    eventId = employeeBreak.EventId2;
                    breakFound = true;
                }
            }
            return breakFound;
        }

        /// <summary>
        /// Punches are taken at positions 0-1, 2-3 and so on as entry and exit. With an odd count,
        /// the last punch has no partner and is skipped. RotationBreak uses every "Shift" break,
        /// WorkdayBreak uses the "Workday" break, and any other type uses the break of dayTypeId.
        /// </summary>
        public bool SearchBreaks(List<QUAVEVIOSimplePunch> punches, BreakType type, string dayTypeId)
        {
            bool validPunches = true;
            DateTime brkStart;
            DateTime brkEnding;
            string evt;
            IEnumerable<AttendanceBreak> employeeBreaks;

            // The bound is read again on each pass, so pairs formed by inserted punches are also
            // visited.
            for (int i = 0; validPunches && i < punches.Count - 1; i += 2)
            {
                switch (type)
                {
                    case BreakType.RotationBreak:
                        employeeBreaks = m_breaks.Where(item => item.Key.StartsWith("Shift")).Select(item => item.Value);
                        break;
                    case BreakType.WorkdayBreak:
                        employeeBreaks = m_breaks.Where(item => item.Key == WorkdayBreakId).Select(item => item.Value);
                        break;
                    default:
                        employeeBreaks = m_breaks.Where(item => item.Key == dayTypeId).Select(item => item.Value);
                        break;
                }

                foreach (AttendanceBreak brk in employeeBreaks)
                {
                    if (CheckBreak(punches[i], punches[i + 1], brk, out brkStart, out brkEnding, out evt))
                    {
                        // The break start is marked with the break's event id, and the break end
                        // below is marked with "0000". Both are flagged virtual and use the
                        // ManualCheck device.
                        NSSimplePunch virtualPunch = new NSSimplePunch(m_employeeId, global::CommonData.Constants.Constants.DefaultValues.ManualCheck);
                        virtualPunch.DateTime = brkStart;
                        virtualPunch.EventId = evt;
                        virtualPunch.Virtual = true;
                        punches.Add(virtualPunch);

                        NSSimplePunch virtualPunch2 = new NSSimplePunch(m_employeeId, global::CommonData.Constants.Constants.DefaultValues.ManualCheck);
                        virtualPunch2.DateTime = brkEnding;
                        virtualPunch2.EventId = "0000";
                        virtualPunch2.Virtual = true;
                        punches.Add(virtualPunch2);

                        // The sort reorders the list in place while the loop is still running.
                        // With 08:00, 17:00 and a 13:00-14:00 break, the list becomes 08:00,
                        // 13:00, 14:00, 17:00. Any further breaks in this foreach then test the
                        // pair 08:00-13:00, and the next pass tests 14:00-17:00.
                        punches.Sort(delegate(QUAVEVIOSimplePunch x, QUAVEVIOSimplePunch y)
                        {
                            return DateTime.Compare(x.DateTime, y.DateTime);
                        });
                    }
                }
            }
            return validPunches;
        }
    }
}
