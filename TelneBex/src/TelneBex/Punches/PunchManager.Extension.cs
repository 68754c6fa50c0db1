/*
 * Works out when punch processing must start, which days are already closed, which stored punches
 * clash with a new one, where a punch is routed, and which employee-days lack an exit.
 * PunchManager feeds these answers to its base class and hands per-employee processing to a
 * PunchClosure. GetProcessStartLimit or GetEmployeeProcessStartLimit sets m_closureStart, which
 * LoadClosureDates and the parameterless GetMissingPunches then use. MatchedPunch pairs an entry
 * with an exit and rewrites their times and incidents from profile tables. PunchUpdater marks a
 * workday's punches as processed, runs the rounding, automatic-incident and allowed-slot finders,
 * and may add a virtual closing punch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// Referencias a Librer√≠as Propias de la Aplicaci√≥n
using BD;
using Utils;
using NorreTra;
using NorreTra.Punches;
using Database.Enterprise.Punches;
using Database.Enterprise.Punches.Builder;
using NorreTra.Workday;
using CommonData.Devices;
using CommonData.Punches;
using InOutState = CommonData.Enterprise.InOutState;

namespace TelneBex.Punches
{
    public class PunchManager : NorreTra.Punches.PunchManagerBase
    {
        #region Atributos Privados de la Clase

        /// <summary>
        /// Access-only time slots. They are started in LoadEmployees and queried by IsAccessOnly.
        /// </summary>
        private AccesOnlyTimeSlotsManager m_accessOnlySlotsManager;

        #endregion

        #region Constructores de la Clase

        /// <summary>
        /// Builds its own employee and calendar managers before calling CreateClosure, which passes
        /// m_employeeManager and m_calendarManager to the closure, so they must be set first.
        /// </summary>
        public PunchManager(String companyId, DbManagerBase dbManager)
            : base(companyId, dbManager)
        {
            m_closures = new Dictionary<String, Boolean>();
            
            m_accessOnlySlotsManager = new AccesOnlyTimeSlotsManager();
            m_employeeManager = new EmployeeManager(companyId);
            m_calendarManager = new CalendarManager(companyId);
            
            CreateClosure(out m_closure);
        }

        /// <summary>
        /// Takes its collaborators from the caller. The given closure is used as is and
        /// CreateClosure is not called.
        /// </summary>
        public PunchManager(IPunchClosure punchClosure, IEmployeeManager employeeManager, ICalendarManager calendarManager, String companyId, DbManagerBase dbManager)
            : base(punchClosure, companyId)
        {
            m_dbManager = dbManager;
            m_closures = new Dictionary<String, Boolean>();

            m_accessOnlySlotsManager = new AccesOnlyTimeSlotsManager();
            m_employeeManager = employeeManager;
            m_calendarManager = calendarManager;

            m_closure = punchClosure;
        }

        #endregion

        #region Propiedades P√∫blicas de la Clase

        public Dictionary<String, Event> Events
        {
            get { return m_events; }
        }

        internal CalendarManager CalendarManager
        {
            get { return (CalendarManager)m_calendarManager; }
        }

        #endregion

        #region M√©todos Protegidos de la Clase

        /// <summary>
        /// The slot manager is started only if the extended employee dictionary filled, and the
        /// first failure is returned.
        /// </summary>
        protected override Boolean LoadEmployees()
        {
            Boolean bSuccess = ((EmployeeManager)m_employeeManager).FillExtendedDictionary();
            if (bSuccess) bSuccess = m_accessOnlySlotsManager.StartManager(m_companyId);
            return bSuccess;
        }

        protected override Boolean IsAccessOnly(String time, String employeeId, String dayTypeId)
        {
            return m_accessOnlySlotsManager.IsAccessOnly(Conversor.StringToTime(time), employeeId, dayTypeId);
        }

        /// <summary>
        /// A non-manual punch that the base would send to attendance is switched to access when its
        /// time lies in an access-only slot for the employee and day type. Manual punches keep the
        /// base answer.
        /// </summary>
        protected override DeviceType GetPunchTargetSDK(String employeeId, String eventId, String deviceId, String dayType, String time, Int32 inOutState, Int32 verifyMode)
        {
            DeviceType target = base.GetPunchTargetSDK(employeeId, eventId, deviceId, dayType, time, inOutState, verifyMode);

            if (deviceId != CommonData.Constants.Constants.DefaultValues.ManualCheck && target == DeviceType.AttendanceOnly && IsAccessOnly(time, employeeId, dayType))
            {
                target = DeviceType.AccessOnly;
            }

            return target;
        }

        /// <summary>
        /// Builds the WHERE clause that finds stored punches clashing with a new one. For a device
        /// punch, that is any punch within minRange seconds on either side (bounds excluded), plus
        /// any row with the same original date and time. For a manual punch it is an exact match on
        /// the current date and time.
        /// </summary>
        protected override String GetRangeConditions(String employeeId, String time, String date, String eventId, String deviceId)
        {
            String sReturn;
            DateTime dtCandidate;
            DateTime dtOriginalDate = Conversor.StringToDateTime(date, time);

            if (deviceId != CommonData.Constants.Constants.DefaultValues.ManualCheck)
            {
                String lowerDate, higherDate;

                String lowerTime, higherTime;

                Int32 minRange;

                // Event "0000" uses MinTime as it is. Any other event uses EventMinTime converted
                // from minutes to seconds, so 2 gives 120.
                if (eventId == "0000") minRange = m_punchesSettings.MinTime;
                else minRange = m_punchesSettings.EventMinTime * 60;

                dtCandidate = dtOriginalDate.AddSeconds(-minRange);
                lowerDate = dtCandidate.ToString("yyyyMMdd");
                lowerTime = dtCandidate.ToString("HHmmss");

                dtCandidate = dtOriginalDate.AddSeconds(minRange);
                higherDate = dtCandidate.ToString("yyyyMMdd");
                higherTime = dtCandidate.ToString("HHmmss");

                // Example: 23:59:30 with 60 s gives 23:58:30 that day and 00:00:30 the next. The
                // dates differ, so the second form joins Hora > 235830 on the first day with Hora
                // < 000030 on the next.
                if (lowerDate == higherDate)
                {
                    sReturn = String.Format("IdEmpleado = '{0}' AND ((Fecha ='{1}' AND Hora > '{2}' AND Hora < '{3}') OR (FechaOriginal = '{4}' AND HoraOriginal = '{5}'))",
                        SqlLiteral.Escape(employeeId), lowerDate, lowerTime, higherTime,
                        SqlLiteral.Escape(date), SqlLiteral.Escape(time));
                }
                else // Rango cruza entre dos d√≠as.
                {
                    sReturn = String.Format("IdEmpleado = '{0}' AND ((Fecha ='{1}' AND Hora > '{2}') OR (Fecha ='{3}' AND Hora < '{4}') OR (FechaOriginal = '{5}' AND HoraOriginal = '{6}'))",
                        SqlLiteral.Escape(employeeId), lowerDate, lowerTime,
                        higherDate, higherTime, 
                        SqlLiteral.Escape(date), SqlLiteral.Escape(time));
                }
            }
            else
            {
                sReturn = String.Format("IdEmpleado = '{0}' AND Fecha ='{1}' AND Hora = '{2}'", 
                    SqlLiteral.Escape(employeeId), Conversor.DateToString(dtOriginalDate), Conversor.TimeToString(dtOriginalDate.TimeOfDay, true));
            }

            return sReturn;
        }

        protected override ISimplePunch CreateAccessPunch(String employeeId, String deviceId, Single? utc, String punchDate,
            String punchTime, String eventId, String card, String centerId, String departmentId, Int32 inOutState,
            String masked, String temperature)
        {
            return PunchBuilderManager.CreateAccessPunch(employeeId, deviceId, utc, punchDate, punchTime, eventId,
                card, centerId, departmentId, inOutState, true)
                .IsMasked(GetMasked(masked))
                .WithTemperature(CommonData.Temperature.Create(temperature))
                .Build();
        }

        protected override ISimplePunch CreateAttendancePunch(String employeeId, String deviceId, Single? utc, String punchDate,
            String punchTime, DateTime valueDate, DateTime originalDateTime, String eventId, Boolean isVirtual, Boolean isProcessed,
            String masked, String temperature)
		{
            // The flag passed after isProcessed is true only when the time string has six
            // characters, and false for null or any other length.
            return PunchBuilderManager.CreateSimplePunch(employeeId, deviceId, utc, punchDate, punchTime,
                originalDateTime, valueDate, eventId, isVirtual, isProcessed, punchTime?.Length == 6, true)
                .IsMasked(GetMasked(masked))
                .WithTemperature(CommonData.Temperature.Create(temperature))
                .Build();
        }

        /// <summary>
        /// The terminal gives "1" for a masked face, "0" for an unmasked one, and "255" (or
        /// nothing) when it does not check.
        /// </summary>
        private static Boolean? GetMasked(String masked)
        {
            // Any other text, not only "0", gives false.
            if (String.IsNullOrEmpty(masked) || masked == ISimplePunch.NullValue) return null;
            return masked == "1";
        }

        /// <summary>
        /// The candidate starts as the day after the last closure, or tomorrow if there is none. It
        /// is pulled back to the oldest open punch's original date when that is earlier: with the
        /// last closure on day 20 and the oldest open punch on day 18, the start is day 18. If the
        /// closure query fails, the open-punch query is skipped, but the candidate already set is
        /// still parsed.
        /// </summary>
        public override Boolean GetProcessStartLimit()
        {
            String candidate = String.Empty;
            
            // Cleared before every recompute so LoadClosureDates cannot hit duplicate keys from an
            // earlier call.
            m_closures.Clear();

            Boolean bSuccess = GetLastClosure(ref candidate, null);
            
            if (bSuccess) bSuccess = GetLastUnprocessedPunch(ref candidate, null);

            m_closureStart = Conversor.StringToDate(candidate);

            // Otherwise m_closures stays empty and CanDoClosure allows every day.
            if (bSuccess && m_punchesSettings.OverwriteClosure == ClosureOverwrite.SingleClosures)
            {
                bSuccess = LoadClosureDates();
            }           

            return bSuccess;
        }

        /// <summary>
        /// The same start as GetProcessStartLimit, from this employee's closures and open punches
        /// only. The closed days are loaded when the settings ask for single closures.
        /// </summary>
        public override Boolean GetEmployeeProcessStartLimit(String employeeId, Boolean useSettings = true)
        {
            String candidate = String.Empty;

            m_closures.Clear();

            Boolean bSuccess = GetLastClosure(ref candidate, employeeId);

            if (bSuccess) bSuccess = GetLastUnprocessedPunch(ref candidate, employeeId);

            m_closureStart = Conversor.StringToDate(candidate);

            if (bSuccess && useSettings && m_punchesSettings.OverwriteClosure == ClosureOverwrite.SingleClosures)
            {
                bSuccess = LoadClosureDates();
            }

            return bSuccess;
        }

        /// <summary>
        /// A day that is closed already (see LoadClosureDates) is not closed again.
        /// </summary>
        public override Boolean CanDoClosure(String employeeId, DateTime date)
        {
            // LoadClosureDates stores keys as employee;date, so ClosureKey must produce that same
            // form for a lookup to hit.
            return !m_closures.ContainsKey(ClosureKey(employeeId, Conversor.DateToString(date)));
        }

        /// <summary>
        /// Reads every closure on or after m_closureStart, so it must run after the start limit is
        /// set. If the query returns the same employee and date twice, Add throws.
        /// </summary>
        public override Boolean LoadClosureDates()
        {
            m_closures.Clear();
            return ParameterizedCommand.Read("SELECT IdEmpleado, Fecha FROM CIERRE" + m_companyId + " WHERE Fecha >= @p0", oQuery =>
            {
                m_closures.Add(String.Format("{0};{1}", oQuery.GetString("IdEmpleado"), oQuery.GetString("Fecha")), true);
            }, Conversor.DateToString(m_closureStart));
        }

        /// <summary>
        /// HAVING COUNT(*) &gt; 0 returns no row when there are no open punches, so limit stays
        /// null and candidate keeps its value. Dates are compared ordinally as strings, so their
        /// text must sort by date, and the candidate can only move earlier.
        /// </summary>
        private Boolean GetLastUnprocessedPunch(ref String candidate, String employeeId)
        {
            String limit = null;
            // Uses AND because the query already has WHERE Cerrado = 0. GetLastClosure uses WHERE
            // instead.
            String employeeCondition = employeeId == null ? String.Empty : " AND IdEmpleado = @p0";

            Boolean bSuccess = ParameterizedCommand.Read("SELECT MIN(FechaOriginal) As FechaLimite FROM FICHAJES" + m_companyId + " WHERE Cerrado = 0" + employeeCondition + " HAVING COUNT(*) > 0",
                oQuery => limit = oQuery.GetString("FechaLimite"), EmployeeValues(employeeId));
            if (limit != null && String.Compare(candidate, limit) > 0)
            {
                candidate = limit;
            }

            return bSuccess;
        }

        /// <summary>
        /// Sets candidate even when the query fails: to the day after the newest closure, or to
        /// tomorrow by the local clock when no closure row exists.
        /// </summary>
        private Boolean GetLastClosure(ref String candidate, String employeeId)
        {
            String limit = null;
            String employeeCondition = employeeId == null ? String.Empty : " WHERE IdEmpleado = @p0";

            Boolean bSuccess = ParameterizedCommand.Read("SELECT MAX(Fecha) As FechaLimite FROM CIERRE" + m_companyId + employeeCondition + " HAVING COUNT(*) > 0",
                oQuery => limit = oQuery.GetString("FechaLimite"), EmployeeValues(employeeId));
            if (limit != null)
            {
                candidate = Conversor.DateToString(Conversor.StringToDate(limit).AddDays(1));
            }
            else
            {
                candidate = Conversor.DateToString(DateTime.Now.AddDays(1));
            }

            return bSuccess;
        }

        /// <summary>
        /// The value of the employee condition's @p0: none when the query is for all employees.
        /// </summary>
        private static Object[] EmployeeValues(String employeeId)
        {
            return employeeId == null ? new Object[0] : new Object[] { employeeId };
        }

        /// <summary>
        /// Needs m_closure to be a PunchClosure, as CreateClosure builds. An injected closure of
        /// another type makes the cast throw.
        /// </summary>
        public Boolean ProcessPunches(String employeeId, String workdayId, DateTime date, List<SimplePunch> punches)
        {
            Boolean bSuccess = ((PunchClosure)m_closure).ProcessPunches(employeeId, workdayId, date, true, punches);
            return bSuccess;
        }

        public override void CreateClosure(out IPunchClosure closureManager)
        {
            closureManager = new PunchClosure(m_companyId, this, m_employeeManager, m_calendarManager, m_dbManager);
        }

        public override Boolean GetMissingPunches()
        {
            return GetMissingPunches(m_closureStart, m_closureEnding);
        }

        /// <summary>
        /// An odd number of punches on a value date marks that employee-day as missing an exit:
        /// entry, exit, entry gives three. Both bounds are inclusive, and m_missingExits is
        /// replaced on each call. Only the modulo syntax differs between servers.
        /// </summary>
        public Boolean GetMissingPunches(DateTime start, DateTime ending)
        {
            IDB oQuery = IDB.Create();

            String oQueryString = String.Empty;
            
            switch (IDB.CurrentServer)
            { 
                case ServerType.Access:
                    oQueryString = String.Format("SELECT IdEmpleado, FechaValor FROM FICHAJES{0} WHERE FechaValor >= '{1}' AND FechaValor <= '{2}' GROUP BY IdEmpleado, FechaValor HAVING COUNT(*) % 2 = 1 ORDER BY IdEmpleado, FechaValor",
                        m_companyId, Conversor.DateToString(start), Conversor.DateToString(ending));
                    break;
                case ServerType.FireBird:
                    oQueryString = String.Format("SELECT IdEmpleado, FechaValor FROM FICHAJES{0} WHERE FechaValor >= '{1}' AND FechaValor <= '{2}' GROUP BY IdEmpleado, FechaValor HAVING COUNT(*) MOD 2 = 1 ORDER BY IdEmpleado, FechaValor",
                        m_companyId, Conversor.DateToString(start), Conversor.DateToString(ending));
                    break;
                case ServerType.MySql:
                    oQueryString = String.Format("SELECT IdEmpleado, FechaValor FROM FICHAJES{0} WHERE FechaValor >= '{1}' AND FechaValor <= '{2}' GROUP BY IdEmpleado, FechaValor HAVING MOD(COUNT(*), 2) = 1 ORDER BY IdEmpleado, FechaValor",
                        m_companyId, Conversor.DateToString(start), Conversor.DateToString(ending));
                    break;
            }

            m_missingExits = new List<MissingExit>();

            oQuery.Query(oQueryString);

            while (oQuery.Read())
            {
                m_missingExits.Add(new MissingExit() { EmployeeId = oQuery.GetString("IdEmpleado"), Date = Conversor.StringToDate(oQuery.GetString("FechaValor")) });
            }

            oQuery.CloseReader();

            // Success means no query errors, so an empty result still counts as success.
            return !oQuery.HasErrors;
        }

        #endregion
    }

    internal static class SqlLiteral
    {
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. Null is returned
        /// as null.
        /// </summary>
        internal static String Escape(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }

    /// <summary>
    /// Pairs one entry with one exit. EmployeeId reads the entry, so the entry must be set before
    /// EmployeeId or either search is used.
    /// </summary>
    public class MatchedPunch
    {
        private SimplePunch m_entry;
        private SimplePunch m_exit;

        public MatchedPunch()
        { }

        public SimplePunch Entries
        {
            get { return m_entry; }
            set { m_entry = value; }
        }

        public SimplePunch Exits
        {
            get { return m_exit; }
            set { m_exit = value; }
        }

        public String EmployeeId
        {
            get { return m_entry.EmployeeId; }
        }

        /// <summary>
        /// Rounds the entry (Tipo 0) and then the exit (Tipo 1) to the Redondeada time of the
        /// profile range that holds its current time. A punch is rounded only when its incident is
        /// "0000" or roundEvents is set. The exit step runs only if the entry step left no query
        /// errors.
        /// </summary>
        public Boolean SearchRoundings(Int32 dayType, Boolean roundEvents, String companyId)
        {
            IDB oQuery = IDB.Create();

            if (m_entry.EventId == "0000" || roundEvents)
            {
                // Ranges with Desde > Hasta cross midnight. For 23:50 to 00:10, the time 23:55
                // matches through the first inner test and 00:05 through the second.
                oQuery.Query(String.Format(
                    "SELECT Redondeada, Desde, Hasta FROM PERFILES_E_S{3} WHERE IdPerfil = '{0}' AND Tipo = 0 AND Publico = 0 AND IdTipoDia = '{1}' AND ((Desde < Hasta AND Desde <='{2}' AND Hasta >= '{2}') OR (Desde > Hasta AND ((Desde <='{2}' AND Hasta <= '{2}') OR (Desde >='{2}' AND Hasta >= '{2}'))))",
                    SqlLiteral.Escape(EmployeeId), dayType, Conversor.TimeToString(m_entry.Time), companyId)
                    );

                if (oQuery.Read())
                {
                    m_entry.Time = Conversor.StringToTime(oQuery.GetString("Redondeada"));

                    TimeSpan dtStart = Conversor.StringToTime(oQuery.GetString("Desde"));
                    TimeSpan dtEnd = Conversor.StringToTime(oQuery.GetString("Hasta"));

                    // Example: an entry at 23:55 in 23:50–00:10 is rounded to 00:00. The range
                    // wraps and 00:00 < 00:10, so the date moves to the next day.
                    if (dtStart > dtEnd && m_entry.Time < dtEnd)
                    {
                        m_entry.Date = m_entry.Date.AddDays(1);
                    }
                }

                oQuery.CloseReader();
            }

            Boolean bSuccess = !oQuery.HasErrors;

            if (bSuccess)
            {
                if (m_exit.EventId == "0000" || roundEvents)
                {
                    oQuery.Query(String.Format(
                        "SELECT Redondeada, Desde, Hasta FROM PERFILES_E_S{3} WHERE IdPerfil = '{0}' AND Tipo = 1 AND Publico = 0 AND IdTipoDia = '{1}' AND ((Desde < Hasta AND Desde <='{2}' AND Hasta >= '{2}') OR (Desde > Hasta AND ((Desde <='{2}' AND Hasta <= '{2}') OR (Desde >='{2}' AND Hasta >= '{2}'))))",
                        SqlLiteral.Escape(EmployeeId), dayType, Conversor.TimeToString(m_exit.Time), companyId)
                        );

                    if (oQuery.Read())
                    {
                        m_exit.Time = Conversor.StringToTime(oQuery.GetString("Redondeada"));

                        TimeSpan dtStart = Conversor.StringToTime(oQuery.GetString("Desde"));
                        TimeSpan dtEnd = Conversor.StringToTime(oQuery.GetString("Hasta"));

                        if (dtStart > dtEnd && m_exit.Time < dtEnd)
                        {
                            m_exit.Date = m_exit.Date.AddDays(1);
                        }
                    }

                    bSuccess = !oQuery.HasErrors;

                    oQuery.CloseReader();
                }

                // The entry and exit are separate punches. If rounding put the entry after the
                // exit, the exit time becomes the entry time plus one second; only the time
                // changes, not the date.
                if (Conversor.MergeDateTime(m_entry.OriginalDate, m_entry.OriginalTime) != Conversor.MergeDateTime(m_exit.OriginalDate, m_exit.OriginalTime))
                {
                    if (Conversor.MergeDateTime(m_entry.Date, m_entry.Time) > Conversor.MergeDateTime(m_exit.Date, m_exit.Time))
                    {
                        m_exit.Time = m_entry.Time.Add(new TimeSpan(0, 0, 1));
                    }
                }
                else if (Conversor.MergeDateTime(m_entry.Date, m_entry.Time) != Conversor.MergeDateTime(m_exit.Date, m_exit.Time))
                {
                    // Entry and exit share one original instant but now differ. The entry field is
                    // pointed at the exit object, so both properties return the same punch.
                    m_entry = m_exit;
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Gives the exit and then the entry an incident from PERFILES_INCIDENCIAS when it still
        /// has "0000" and a range of the matching Tipo holds its time. The first row read wins, and
        /// with no row the incident stays. Only errors left on the shared query object are
        /// reported.
        /// </summary>
        public Boolean SearchAutomaticEvents(String dayType, String companyId)
        {
            IDB oQuery = IDB.Create();

            if (m_exit.EventId == "0000" )
            {
                oQuery.Query(String.Format(
                    "SELECT IdIncidencia FROM PERFILES_INCIDENCIAS{0} WHERE IdPerfil = '{1}' AND Publico = 0 AND Tipo = 1 AND IdTipoDia = '{2}' AND ((Desde < Hasta AND Desde <='{3}' AND Hasta >= '{3}') OR (Desde > Hasta AND ((Desde <='{3}' AND Hasta <= '{3}') OR (Desde >='{3}' AND Hasta >= '{3}'))))",
                    companyId, SqlLiteral.Escape(EmployeeId), SqlLiteral.Escape(dayType), Conversor.TimeToString(m_exit.Time))
                    );

                if (oQuery.Read())
                {
                    m_exit.EventId = oQuery.GetString("IdIncidencia");
                }

                oQuery.CloseReader();
            }

            if (m_entry.EventId == "0000")
            {
                oQuery.Query(String.Format(
                    "SELECT IdIncidencia FROM PERFILES_INCIDENCIAS{0} WHERE IdPerfil = '{1}' AND Publico = 0 AND Tipo = 0 AND IdTipoDia = '{2}' AND ((Desde < Hasta AND Desde <='{3}' AND Hasta >= '{3}') OR (Desde > Hasta AND ((Desde <='{3}' AND Hasta <= '{3}') OR (Desde >='{3}' AND Hasta >= '{3}'))))",
                    companyId, SqlLiteral.Escape(EmployeeId), SqlLiteral.Escape(dayType), Conversor.TimeToString(m_entry.Time))
                    );

                if (oQuery.Read())
                {
                    m_entry.EventId = oQuery.GetString("IdIncidencia");
                }

                oQuery.CloseReader();
            }

            return !oQuery.HasErrors;
        }
    }

    /// <summary>
    /// Call StartFinders for the employee, then SetEmployeeAndDate for each day, then
    /// UpdatePunches. The bounds, sessions and value date all come from the workday and date that
    /// SetEmployeeAndDate stores.
    /// </summary>
    public class PunchUpdater
    {
        #region Atributos de la Clase

        private RoundingFinder roundingFinder = new RoundingFinder();
        private AutomaticEvents.AutomaticEventFinder automaticEventFinder = new AutomaticEvents.AutomaticEventFinder();
        private EventsAllowedTimeSlots.EventsAllowedTimeSlotFinder eventsAllowedTimeSlotFinder = new EventsAllowedTimeSlots.EventsAllowedTimeSlotFinder();

        /// <summary>
        /// Value date stamped on each processed punch; the same date is given to the finders.
        /// </summary>
        private DateTime m_supportValueDate;
        private WorkdayData m_supportWorkday;
        
        /// <summary>
        /// When set, an odd punch count can be closed with a virtual punch at the session end.
        /// </summary>
        private Boolean m_closeWithEndOfSession;

        private String m_employeeId;
        
        private CalendarManager m_calendarManager;
        private String m_companyId;
        /// <summary>
        /// Used as hours. When the workday extends, a quarter of it widens each side of the window.
        /// </summary>
        private Int32 m_maxTimeBetweenPunches;

        #endregion

        #region Constructor de la Clase

        public PunchUpdater(String companyId, Boolean closeWithEndOfSession, Int32 maxTimeBetweenPunches, CalendarManager calendarManager)
        {
            m_companyId = companyId;
            m_closeWithEndOfSession = closeWithEndOfSession;
            m_calendarManager = calendarManager;
            m_maxTimeBetweenPunches = maxTimeBetweenPunches;
        }

        #endregion

        #region Funciones Privadas de la Clase

        public void UpdatePunches(List<SimplePunch> punches)
        {
            DateTime lowerBound, upperBound;

            if (m_supportWorkday.ExtendWorkday)
            {
                // Integer division happens before AddHours, so 10 gives 2 hours and 3 gives none.
                lowerBound = m_supportWorkday.LowerBound.AddHours(-m_maxTimeBetweenPunches / 4);
                upperBound = m_supportWorkday.UpperBound.AddHours(m_maxTimeBetweenPunches / 4);
            }
            else
            {
                lowerBound = m_supportWorkday.LowerBound;
                upperBound = m_supportWorkday.UpperBound;
            }

            // Only unprocessed punches inside the window, bounds included, are taken. The sublist
            // holds the same objects as punches, so changes made through it show in the full list.
            List<SimplePunch> subPunches= punches.Where(punch => punch.DateTime >= lowerBound && punch.DateTime <= upperBound && !punch.Processed).ToList();

            // A lunch end at the start, or a lunch begin after the upper bound at the end, is
            // dropped from this pass and stays unprocessed. At most one punch is dropped at each
            // end.
            if (subPunches.Count > 0 && (subPunches[0].InOutState == InOutState.LunchEnd ))
            {
                subPunches.RemoveAt(0);
            }

            if( subPunches.Count >0 && (subPunches[subPunches.Count-1].InOutState==InOutState.LunchBegin) && subPunches[subPunches.Count-1].DateTime>m_supportWorkday.UpperBound)
            {
                subPunches.RemoveAt(subPunches.Count-1);   
            }

            // Marking runs before the profile settings, which then work on the marked sublist.
            subPunches.ForEach(UpdatePunchesPredicate);
            ApplyProfileSettings(subPunches);

            // The last time is read after rounding. If the last punch is before the first
            // session's earliest ending, a virtual, processed manual punch is added at that
            // session's end. Otherwise, for a two-session workday, the same is done for the second
            // session. The punch goes into the full list, which is then re-sorted by time.
            if (m_closeWithEndOfSession && subPunches.Count % 2 == 1)
            {
                DateTime last = subPunches[subPunches.Count - 1].DateTime;
                if (last < m_supportWorkday.Session1.SessionEarliestEnding)
                {
                    SimplePunch sPunch = new SimplePunch(m_employeeId, CommonData.Constants.Constants.DefaultValues.ManualCheck);
                    sPunch.DateTime = m_supportWorkday.Session1.SessionEnding;
                    sPunch.EventId = "0000";
                    sPunch.Virtual = true;
                    sPunch.ValueDate = m_supportValueDate;
                    sPunch.Processed = true;
                    punches.Add(sPunch);
                    punches.Sort(delegate(SimplePunch x, SimplePunch y) { return DateTime.Compare(x.DateTime, y.DateTime); });
                }
                else if (m_supportWorkday.HasTwoSessions)
                {
                    if (last < m_supportWorkday.Session2.SessionEarliestEnding)
                    {
                        SimplePunch sPunch = new SimplePunch(m_employeeId, CommonData.Constants.Constants.DefaultValues.ManualCheck);
                        sPunch.DateTime = m_supportWorkday.Session2.SessionEnding;
                        sPunch.EventId = "0000";
                        sPunch.Virtual = true;
                        sPunch.ValueDate = m_supportValueDate;
                        sPunch.Processed = true;
                        punches.Add(sPunch);
                        punches.Sort(delegate(SimplePunch x, SimplePunch y) { return DateTime.Compare(x.DateTime, y.DateTime); });
                    }
                }
            }
        }

        private void UpdatePunchesPredicate(SimplePunch punch)
        {
            punch.Processed = true;
            punch.ValueDate = m_supportValueDate;
        }

        /// <summary>
        /// The day type comes from the calendar for the value date. Roundings run first, then
        /// automatic incidents, then allowed slots, each on the list as the previous step left it.
        /// </summary>
        private void ApplyProfileSettings(List<SimplePunch> punches)
        { 
            DayInfo dayInfo;
            
            m_calendarManager.GetDayInfo(m_supportValueDate, m_employeeId, out dayInfo);

            roundingFinder.ApplyRoundings(punches, m_supportWorkday.Code, dayInfo.DayTypeId);

            automaticEventFinder.ApplyAutomaticEvents(punches, dayInfo.DayTypeId);

            eventsAllowedTimeSlotFinder.ApplyEventsAllowedTimeSlots(punches, m_supportWorkday.Code, dayInfo.DayTypeId);
        }

        /// <summary>
        /// Loads the three finders in order and stops at the first failure. The allowed-slot finder
        /// is loaded per company, not per employee.
        /// </summary>
        public Boolean StartFinders(String employeeId)
        {
            m_employeeId = employeeId;
            Boolean bReturn = roundingFinder.StartFinder(m_employeeId, m_companyId);

            if (bReturn) bReturn = automaticEventFinder.StartFinder(m_employeeId, m_companyId);

            if (bReturn) bReturn = eventsAllowedTimeSlotFinder.StartFinder(m_companyId);
            
            return bReturn;
        }

        /// <summary>
        /// Each finder gets the same date, keeping them in step with m_supportValueDate.
        /// </summary>
        public void SetEmployeeAndDate(String employeeId, DateTime date, WorkdayData workday)
        {
            m_employeeId = employeeId;
            m_supportValueDate = date;
            m_supportWorkday = workday;

            roundingFinder.SetValueDate(date);
            automaticEventFinder.SetValueDate(date);
            eventsAllowedTimeSlotFinder.SetValueDate(date);
        }

        #endregion
    }
}
