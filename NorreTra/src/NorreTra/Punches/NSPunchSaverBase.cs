/*
 * Writes one device punch to the attendance or access tables, with SaveSimplePunch driving the
 * steps. It first loads the punch settings on first use, then asks the subclass through
 * GetPunchTarget where the punch goes, getting the employee back too. It then builds the punch
 * with the matching Create method and, for attendance only, may refuse it as repeated before
 * saving. GetEvent and the punch settings are cached per saver instance, so each instance reads
 * INCIDENCIAS and the settings only once.
 */
using System;
using System.Collections.Generic;
using BD;
using CommonData.Devices;
using CommonData.Enterprise;
using CommonData.Punches;
using CommonData.PushSDK;
using Database.Enterprise.Punches;
using Shared.Exceptions;
using Utils;
using NorreTra.EmployeeSpace;
using Event = NorreTra.Event;
using Employee = NorreTra.EmployeeSpace.Employee;
using SavePunchResult = CommonData.Enterprise.SavePunchResult;

namespace NorreTra.Punches
{
    /// <summary>
    /// Base of the savers that write one punch of a device into FICHAJES (attendance) or
    /// FICHAJES_ACCESOS (access) of the new system: the subclass decides the target, the
    /// repeated-punch window and builds the punch; this class checks the window and saves it.
    /// </summary>
    public abstract class NSPunchSaverBase : TraceableProcess
    {
        protected DbSettings m_dbSettings;
        protected DbManagerBase m_dbManager;
        protected DeviceLocator m_device;
        protected string m_dbId;
        protected PunchesSettingsInfo m_punchesSettings;
        protected QUAVEVIOEmployeeManager m_employeeManager;
        protected QUAVEVIOCalendarManager m_calendarManager;
        protected ExceptionDataProvider<ClosureProviderInfo> m_exceptionProvider;
        /// <summary>
        /// Maps event code to event and is filled once by the first GetEvent call. Rows changed in
        /// INCIDENCIAS afterwards are not seen by this instance.
        /// </summary>
        private Dictionary<string, Event> m_events;

        protected NSPunchSaverBase(DbSettings settings, DbManagerBase dbManager, DeviceLocator device)
        {
            m_dbSettings = settings;
            m_dbManager = dbManager;
            m_device = device;
            m_dbId = settings.Id;
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<ClosureExceptionDataProvider, ClosureProviderInfo>(null);
        }

        public abstract SavePunchResult SavePunch(Punch punch, bool checkRepeated);

        /// <summary>
        /// The employee handed back may be null. SaveSimplePunch reads its card, center and
        /// department with null-conditional access.
        /// </summary>
        protected abstract DeviceType GetPunchTarget(string employeeId, string date, string time, string eventId, string deviceId, string deviceSN, int stateCode, int verifyMode, out Employee employee);

        /// <summary>
        /// The returned text is appended right after WHERE as it stands, so it must be a complete
        /// condition over FICHAJES columns.
        /// </summary>
        protected abstract string GetRangeConditions(string employeeId, string time, string date, string eventId, string deviceId);

        protected abstract QUAVEVIOSimplePunch CreateAccessPunch(string employeeId, string deviceId, float utc, string punchDate, string punchTime, string eventId, string card, string centerId, string departmentId, int inOutState, string masked, string temperature);

        protected abstract QUAVEVIOSimplePunch CreateAttendancePunch(string employeeId, string deviceId, float utc, string punchDate, string punchTime, DateTime valueDate, DateTime originalDateTime, string eventId, bool isVirtual, bool isProcessed, string longitude, string latitude, string masked, string temperature);

        /// <summary>
        /// The event of the code, loaded from INCIDENCIAS on first use; an unknown code gives the
        /// work event "0000".
        /// </summary>
        protected Event GetEvent(string eventId)
        {
            if (m_events == null)
            {
                m_events = new Dictionary<string, Event>();
                // Reads under snapshot isolation in its own transaction, which is disposed once
                // the table is loaded.
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(GetEvent)))
                {
                    // The table name carries the company id, so each company's events come from
                    // its own table.
                    transaction.Query("SELECT * FROM INCIDENCIAS" + transaction.CompanyId);
                    while (transaction.Read())
                    {
                        Event item = Event.New(transaction);
                        // If two rows share a code, the later one read replaces the earlier.
                        m_events[item.Code] = item;
                    }
                }
            }

            // An unknown code falls back to the NSPunchManagerBase.WorkEvent entry. If that code
            // is missing too, the indexer throws KeyNotFoundException. A null eventId makes
            // TryGetValue throw ArgumentNullException.
            return m_events.TryGetValue(eventId, out Event result) ? result : m_events[NSPunchManagerBase.WorkEvent];
        }

        /// <summary>
        /// The device's mask value: "1" masked, "0" not masked, anything else (the devices send 255)
        /// not reported.
        /// </summary>
        protected static bool? GetMasked(string masked)
        {
            // A null string matches no case and falls to default, giving null.
            switch (masked)
            {
                case "1": return true;
                case "0": return false;
                default: return null;
            }
        }

        /// <summary>
        /// Saves a punch: the subclass tells whether it goes to attendance or access; an attendance
        /// punch is refused as repeated when a punch of the employee already lies in the window of
        /// GetRangeConditions.
        /// </summary>
        protected SavePunchResult SaveSimplePunch(bool checkRepeated, string employeeId, float utc, string punchDate, string punchTime, string eventId, string deviceId, string deviceSN, int stateCode, int verifyMode, string longitude, string latitude, string masked, string temperature)
        {
            // Loaded on the first save and kept for every later punch of this instance.
            m_punchesSettings = m_punchesSettings ?? PunchesSettingsInfoProvider.CreateNS(m_dbId, m_dbManager);
            DeviceType target = GetPunchTarget(employeeId, punchDate, punchTime, eventId, deviceId, deviceSN, stateCode, verifyMode, out Employee employee);

            QUAVEVIOSimplePunch punch;
            // Access punches skip the repeated check even when checkRepeated is true.
            if (target == DeviceType.AccessOnly)
            {
                // If no employee was found, card, center and department all go through as null.
                punch = CreateAccessPunch(employeeId, deviceId, utc, punchDate, punchTime, eventId, employee?.Card, employee?.CenterId, employee?.DepartmentId, stateCode, masked, temperature);
            }
            else
            {
                if (checkRepeated)
                {
                    long count;
                    using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(SaveSimplePunch)))
                    {
                        // Counts only FICHAJES rows, so only attendance punches can make a new
                        // punch count as repeated.
                        count = transaction.Scalar("SELECT COUNT(IdEmpleado) FROM FICHAJES" + transaction.CompanyId + " WHERE " + GetRangeConditions(employeeId, punchTime, punchDate, eventId, deviceId));
                    }

                    // A negative count is taken as a failed query. DBError is returned and nothing
                    // is saved.
                    if (count < 0)
                    {
                        return SavePunchResult.DBError;
                    }

                    // For example, one matching row returns RepeatedPunch without saving.
                    if (count > 0)
                    {
                        return SavePunchResult.RepeatedPunch;
                    }
                }

                // A device punch carries no value date or original date-time (both
                // DateTime.MinValue) and is built as neither virtual nor processed.
                punch = CreateAttendancePunch(employeeId, deviceId, utc, punchDate, punchTime, DateTime.MinValue, DateTime.MinValue, eventId, false, false, longitude, latitude, masked, temperature);
            }

            // checkRepeated is passed on to the punch's own save, and that save's result is
            // returned as it is.
            return punch.SavePunch(m_dbManager, m_dbId, checkRepeated);
        }
    }
}
