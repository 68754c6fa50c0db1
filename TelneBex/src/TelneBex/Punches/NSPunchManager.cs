/*
 * Builds the attendance and access closure on top of NSPunchManagerBase. The constructors wire an
 * employee manager, a calendar manager and an NSPunchClosure, and LoadEmployees also starts the
 * access-only slot manager. GetProcessStartLimit picks the first day to close: the day after the
 * newest CIERRE row, moved earlier to the oldest FechaOriginal among unclosed FICHAJES rows. It
 * may also preload the closed employee-day pairs into m_closures, which CanDoClosure consults.
 * GetMissingPunches records employee-days with an odd punch count. All SQL is built as text, with
 * quotes doubled by EscapeSql.
 */
using System;
using System.Collections.Generic;

using System.Text;
using NorreTra;
using Utils;
using BD;
using NorreTra.Punches;
using Database.Enterprise.Punches;
using NorreTra.Workday;
using CommonData.Punches;

namespace TelneBex.Punches
{
    /// <summary>
    /// Clase que se encarga de crear el cierre, tanto de Asistencia como de Acceso.
    /// </summary>
    public class NSPunchManager : NSPunchManagerBase
    {
        /// <summary>
        /// Started only in LoadEmployees, after the employee dictionary has loaded; IsAccess asks
        /// it about time slots.
        /// </summary>
        private NSAccesOnlyTimeSlotsManager m_accessOnlySlotsManager;

        /// <summary>
        /// Almacena los empleados que ya han sido procesados para que sea más rápido el tratamiento de
        /// los registros.
        /// </summary>
        private Dictionary<string, bool> m_closures;


        public Dictionary<string, Event> Events {
            get{
                return m_events;
            }
        }

        /// <summary>
        /// m_calendarManager must be an NSCalendarManager, otherwise this cast throws
        /// InvalidCastException.
        /// </summary>
        internal NSCalendarManager CalendarManager
        {
            get
            {
                return (NSCalendarManager)m_calendarManager;
            }
        }

        /// <summary>
        /// CreateClosure runs last because NSPunchClosure receives m_employeeManager and
        /// m_calendarManager, which would still be unset if it ran earlier.
        /// </summary>
        public NSPunchManager(string dbId)
            : base(dbId, null)
        {
            m_closures = new Dictionary<string, bool>();
            m_accessOnlySlotsManager = new NSAccesOnlyTimeSlotsManager();
            m_employeeManager = new NSEmployeeManager(dbId);
            m_calendarManager = new NSCalendarManager(dbId);
            CreateClosure(out m_closure);
        }

        /// <summary>
        /// CreateClosure is not called here, so ProcessPunches, which casts m_closure, works only
        /// if punchClosure is an NSPunchClosure.
        /// </summary>
        public NSPunchManager(QUAVEVIOPunchClosure punchClosure, QUAVEVIOEmployeeManager employeeManager, QUAVEVIOCalendarManager calendarManager, string dbId)
            : base(punchClosure, dbId)
        {
            m_closures = new Dictionary<string, bool>();
            m_accessOnlySlotsManager = new NSAccesOnlyTimeSlotsManager();
            m_employeeManager = employeeManager;
            m_calendarManager = calendarManager;
            m_closure = punchClosure;
        }

        /// <summary>
        /// The slot manager is started only when the employee dictionary loads; a failure in either
        /// step gives false.
        /// </summary>
        protected override bool LoadEmployees()
        {
            bool success;
            success = ((NSEmployeeManager)m_employeeManager).FillExtendedDictionary();
            if (success)
            {
                success = m_accessOnlySlotsManager.StartManager(m_dbId);
            }
            return success;
        }

        /// <summary>
        /// An AccessWork event always counts as access. Failing that, a punch from any device other
        /// than the manual-check one is access when its time falls in an access-only slot. Manual
        /// punches are judged by event type alone.
        /// </summary>
        protected bool IsAccess(string employeeId, String eventId, String deviceId, String dayType, String time)
        {
            bool result = GetEvent(eventId).EventType == CommonData.Enterprise.EventType.AccessWork;
            if (deviceId != global::CommonData.Constants.Constants.DefaultValues.ManualCheck && !result)
            {
                result = m_accessOnlySlotsManager.IsAccessOnly(Conversor.StringToTime(time), employeeId, dayType);
            }
            return result;
        }

        /// <summary>
        /// Returns a WHERE fragment for punches of the same employee near this one. For device
        /// punches the window spans timeSearch seconds on each side, with strict bounds, and a row
        /// whose original date and time equal the given ones also matches. Manual punches match
        /// only the exact date and time.
        /// </summary>
        protected String GetRangeConditions(String employeeId, String time, String date, String eventId, String deviceId)
        {
            String query;
            DateTime punchDateTime; 
            DateTime fromDateTime;
            DateTime toDateTime;
            
            punchDateTime = Conversor.StringToDateTime(date, time);

            if (deviceId != global::CommonData.Constants.Constants.DefaultValues.ManualCheck)
            {
                String fromDate, toDate, fromTime, toTime;
                int timeSearch;

                if (eventId == "0000")
                {
                    // m_punchesSettings.MinTime is already in seconds for ordinary punches, while the event window
                    // m_punchesSettings.EventMinTime is given in minutes, hence the factor of 60.
                    timeSearch = m_punchesSettings.MinTime;
                }
                else
                {
                    timeSearch = m_punchesSettings.EventMinTime * 60;
                }

                // For example, an event punch at 23:58:00 with EventMinTime 5 gives 300 seconds,
                // so the window runs from 23:53:00 to 00:03:00 of the next day. The dates differ,
                // so the two-day condition below is used.
                fromDateTime = punchDateTime.AddSeconds(-timeSearch);
                fromDate = fromDateTime.ToString("yyyyMMdd");
                fromTime = fromDateTime.ToString("HHmmss");

                toDateTime = punchDateTime.AddSeconds(timeSearch);
                toDate = toDateTime.ToString("yyyyMMdd");
                toTime = toDateTime.ToString("HHmmss");

                // A window inside one day needs one Fecha test. Otherwise the start day is matched
                // after fromTime and the end day before toTime, so only those two days are
                // covered.
                if (fromDate == toDate)
                {
                    query = String.Format("IdEmpleado = '{0}' AND ((Fecha ='{1}' AND Hora > '{2}' AND Hora < '{3}') OR (FechaOriginal = '{4}' AND HoraOriginal = '{5}'))",
                        EscapeSql(employeeId), fromDate, fromTime, toTime, EscapeSql(date), EscapeSql(time));
                }
                else
                {
                    query = String.Format("IdEmpleado = '{0}' AND ((Fecha ='{1}' AND Hora > '{2}') OR (Fecha ='{3}' AND Hora < '{4}') OR (FechaOriginal = '{5}' AND HoraOriginal = '{6}'))",
                        EscapeSql(employeeId), fromDate, fromTime, toDate, toTime, EscapeSql(date), EscapeSql(time));
                }
                
            }
            else
            {
                query = String.Format("IdEmpleado = '{0}' AND Fecha ='{1}' AND Hora = '{2}'", EscapeSql(employeeId),
                    Conversor.DateToString(punchDateTime), Conversor.TimeToString(punchDateTime.TimeOfDay, true));
            }
            return query;
        }

        protected QUAVEVIOSimplePunch CreateAccessPunch(string employeeId, string deviceId, int inOutState)
        {
            NSAccessPunch result;

            result = new NSAccessPunch(employeeId, deviceId);
            result.AccessDenied = inOutState == (int)Utils.InOutState.AccessDenied;

            return result;
        }

        protected QUAVEVIOSimplePunch CreateAttendancePunch(string employeeId, string deviceId)
        {
            return new NSSimplePunch(employeeId, deviceId);
        }

        /// <summary>
        /// m_closures is cleared so closed days from an earlier run are dropped. m_closureStart is
        /// assigned even when a query failed. The closed-day preload runs only on success and only
        /// with the OnlyOverwriteIfWorkdayUsesProcessedPunches setting.
        /// </summary>
        public override bool GetProcessStartLimit()
        {
            string candidate = String.Empty;

            m_closures.Clear();
            bool success = GetLastClosure(ref candidate);
            if (success)
            {
                success = GetLastUnprocessedPunch(ref candidate);
            }

            m_closureStart = Conversor.StringToDate(candidate);

            if (success && m_punchesSettings.OverwriteClosure == ClosureOverwrite.OnlyOverwriteIfWorkdayUsesProcessedPunches)
            {
                success = LoadClosedDates(candidate);
            }

            return success;
        }

        /// <summary>
        /// A day that is closed already (see LoadClosureDates) is not closed again.
        /// </summary>
        public override bool CanDoClosure(string employeeId, DateTime date)
        {
            // With nothing loaded into m_closures, every employee-day can be closed.
            return !m_closures.ContainsKey(ClosureKey(employeeId, Conversor.DateToString(date)));
        }

        public override bool LoadClosureDates()
        {
            m_closures.Clear();
            return LoadClosedDates(Conversor.DateToString(m_closureStart));
        }

        private Boolean LoadClosedDates(String candidate)
        {
            Boolean result;
            using (TELVORIA quavevio = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                quavevio.Query("SELECT IdEmpleado, Fecha FROM CIERRE" + quavevio.CompanyId + " WHERE Fecha >= '" + EscapeSql(candidate) + "'");
                while (quavevio.Read()) {
                    // Dictionary.Add throws ArgumentException on a repeated key. Both callers
                    // clear m_closures before this runs.
                    m_closures.Add(String.Format("{0};{1}", quavevio.GetString("IdEmpleado"), quavevio.GetString("Fecha")), true);
                }
                result = !quavevio.HasErrors;
            }
            return result;
        }

        private Boolean GetLastUnprocessedPunch(ref String candidate)
        {
            Boolean result;
            using (TELVORIA quavevio = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // HAVING COUNT(*) > 0 returns no row when every punch is closed, which leaves
                // candidate unchanged.
                quavevio.Query("SELECT MIN(FechaOriginal) As FechaLimite FROM FICHAJES" + quavevio.CompanyId + " WHERE Cerrado = 0 HAVING COUNT(*) > 0");
                if (quavevio.Read()) {
                    // The text comparison keeps the earlier of the two date strings. A later
                    // unclosed punch never moves the start forward.
                    if (String.Compare(candidate, quavevio.GetString("FechaLimite")) > 0)
                    {
                        candidate = quavevio.GetString("FechaLimite");
                    }
                }
                result = !quavevio.HasErrors;
            }
            return result;
        }

        private Boolean GetLastClosure(ref String candidate)
        {
            Boolean result;
            using (TELVORIA quavevio = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // An empty CIERRE table yields no row here, which takes the else branch.
                quavevio.Query("SELECT MAX(Fecha) As FechaLimite FROM CIERRE" + quavevio.CompanyId + " HAVING COUNT(*) > 0");
                if (quavevio.Read())
                {
                    // If the last closed day is D, candidate becomes D+1.
                    candidate = Conversor.DateToString(Conversor.StringToDate(quavevio.GetString("FechaLimite")).AddDays(1));
                }
                else
                {
                    // With no closure yet the candidate is tomorrow, so only an older unclosed
                    // punch can move it back.
                    candidate = Conversor.DateToString(DateTime.Now.AddDays(1));
                }
                result = !quavevio.HasErrors;
            }
            return result;
        }

        public Boolean ProcessPunches(string employeeId, string workdayId, DateTime date, List<NSSimplePunch> punches)
        {
            Boolean result;
            result = ((NSPunchClosure)m_closure).ProcessPunches(employeeId, workdayId, date, true, punches);
            return result;
        }

        public override void CreateClosure(out QUAVEVIOPunchClosure closureManager)
        {
            closureManager = new NSPunchClosure(m_dbId, this, m_employeeManager, m_calendarManager);
        }

        public override bool GetMissingPunches()
        {
            return GetMissingPunches(m_closureStart, m_closureEnding);
        }

        /// <summary>
        /// Lists each employee and value date with an odd punch count, with both bounds inclusive.
        /// For example, three punches on one value date give 3 mod 2 = 1, so that day is listed.
        /// The dialects differ only in how the remainder is written.
        /// </summary>
        public bool GetMissingPunches(DateTime start, DateTime ending)
        {
            bool success;
            String query = String.Empty;
            DbSettings settings = TELVORIAProvider.GetDbSettings(m_dbId);
            switch (settings.DbServerType)
            {
                case ServerType.SqlServer:
                    query = String.Format("SELECT IdEmpleado, FechaValor FROM FICHAJES{0} " +
                        "WHERE FechaValor >= '{1}' AND FechaValor <= '{2}' " +
                        "GROUP BY IdEmpleado, FechaValor HAVING COUNT(*) % 2 = 1 ORDER BY IdEmpleado, FechaValor",
                        settings.CompanyId, Conversor.DateToString(start), Conversor.DateToString(ending));
                    break;
                case ServerType.MySql:
                    query = String.Format("SELECT IdEmpleado, FechaValor FROM FICHAJES{0} " +
                        "WHERE FechaValor >= '{1}' AND FechaValor <= '{2}' " +
                        "GROUP BY IdEmpleado, FechaValor HAVING COUNT(*) MOD 2 = 1 ORDER BY IdEmpleado, FechaValor",
                        settings.CompanyId, Conversor.DateToString(start), Conversor.DateToString(ending));
                    break;
                case ServerType.Oracle:
                    query = String.Format("SELECT IdEmpleado, FechaValor FROM FICHAJES{0} " +
                        "WHERE FechaValor >= '{1}' AND FechaValor <= '{2}' " +
                        "GROUP BY IdEmpleado, FechaValor HAVING MOD(COUNT(*), 2) = 1 ORDER BY IdEmpleado, FechaValor",
                        settings.CompanyId, Conversor.DateToString(start), Conversor.DateToString(ending));
                    break;
            }

            // The list is replaced on every call, so earlier results are lost even if this query
            // then fails.
            m_missingExits = new List<MissingExit>();
            using (TELVORIA quavevio = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                quavevio.Query(query);
                while (quavevio.Read())
                {
                    m_missingExits.Add(new MissingExit() { EmployeeId = quavevio.GetString("IdEmpleado"), Date = Conversor.StringToDate(quavevio.GetString("FechaValor")) });
                }
                success = !quavevio.HasErrors;
            }
            return success;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null is returned
        /// as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
