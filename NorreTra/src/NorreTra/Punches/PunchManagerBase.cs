/*
 * Loads one company's punch control data and saves device punches as attendance records, access
 * records or both, then runs closures over date ranges through a closure manager. StartManager
 * loads settings, employees, event rules, terminals and closure managers, in that order. The event
 * and terminal dictionaries filled here are keyed by code and read by every save path.
 * SaveSimplePunchPush picks a single target and saves one punch. SaveSimplePunchSDK first checks
 * the employee and calendar, picks a target, checks for collisions with stored punches, and then
 * saves one or two punches. Subclasses supply the SQL range condition, the punch objects, the
 * access-only rule and the closure behaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommonData.Enterprise;
using CommonData.PushSDK;
using Database.Enterprise.Punches.Builder;
using Shared.Common;
using NorreTra.Idioma;
using PunchManagementTexts = Database.Enterprise.Language.PunchManagementTexts;
using Utils;
using BD;
using Communication;
using CommonData;
using CommonData.Class;
using CommonData.Devices;
using CommonData.Punches;
using ExtensionMethods;
using TelneBex.Punches;
using NorreTra.EmployeeSpace;
using NorreTra.Plugins;
using NorreTra.Punches;
using Database.Enterprise.Punches;
using Employee = NorreTra.EmployeeSpace.Employee;
using SavePunchResult = CommonData.Enterprise.SavePunchResult;
using EntryExitMode = CommonData.Enumerator.EntryExitMode;

namespace NorreTra.Punches
{
    /// <summary>
    /// Every table name here is a base name with the company id appended, as in FICHAJES +
    /// m_companyId, so each query only touches that company's tables.
    /// </summary>
    public abstract class PunchManagerBase
    {
        #region Constants

        /// <summary>
        /// Event code used as the fallback for unknown codes in GetEvent, and the one code
        /// ValidateCollision checks by terminal instead of overwriting the stored punch's event.
        /// </summary>
        public const string WorkEvent = "0000";
        /// <summary>
        /// Fixed 60-day window read by ClosureLowestLimit, whatever the real length of the months.
        /// </summary>
        private const double DaysInTwoMonths = 60;

        #endregion

        /// <summary>
        /// Optional shared transaction set by UseTransaction; when it is null, collision queries,
        /// event updates and push saves run as standalone IDB calls. Dispose closes it.
        /// </summary>
        protected IDB m_transaction;
        protected Dictionary<string, Event> m_events;
        protected Dictionary<string, Terminal> m_terminals;
        protected IDictionary<string, bool> m_closures;
        protected PunchesSettingsInfo m_punchesSettings;

        protected string m_companyId;
        protected string m_deviceSN;

        protected ICalendarManager m_calendarManager;
        protected IEmployeeManager m_employeeManager;
        protected IPunchClosure m_closure;

        /// <summary>
        /// ProcessPunches(employeeId) processes the range between these two dates; when start is
        /// later than end, nothing is processed.
        /// </summary>
        protected DateTime m_closureStart;
        protected DateTime m_closureEnding;
        protected List<MissingExit> m_missingExits;

        protected NorreTra.Workday.WorkdayManager m_workdayManager;

        protected DbManagerBase m_dbManager;

        /// <summary>
        /// Only the constructor that takes a DbManagerBase sets this to true; the closure
        /// constructor leaves it at the default false.
        /// </summary>
        protected bool m_closureBeforeCapture;

        /// <summary>
        /// The dbManager given here is what LoadPunchesSettings and every punch SavePunch call
        /// receive.
        /// </summary>
        protected PunchManagerBase(string companyId, DbManagerBase dbManager)
        {
            Initialize(companyId);
            m_dbManager = dbManager;
            m_closureBeforeCapture = true;
        }

        /// <summary>
        /// ClosureBeforeCapture keeps its default false here, and the given closure manager is the
        /// one StartManager and all ProcessPunches overloads call.
        /// </summary>
        protected PunchManagerBase(IPunchClosure punchClosure, string companyId)
        {
            Initialize(companyId);
            m_closure = punchClosure;
        }

        private void Initialize(string companyId)
        {
            m_events = new Dictionary<string, Event>();
            m_terminals = new Dictionary<string, Terminal>();
            m_companyId = companyId;
        }

        /// <summary>
        /// Each resource is nulled after it is released, so a second call does nothing more. After
        /// this call the event and terminal dictionaries are null, so GetEvent, GetTerminal and the
        /// save paths must not be used.
        /// </summary>
        public void Dispose()
        {
            m_events = null;
            m_terminals = null;
            if (m_employeeManager != null)
            {
                m_employeeManager.Dispose();
                m_employeeManager = null;
            }
            if (m_transaction != null)
            {
                m_transaction.CloseTransaction();
                m_transaction = null;
            }
        }

        #region Accessors

        public PunchesSettingsInfo PunchesSettings
        {
            get { return m_punchesSettings; }
            set { m_punchesSettings = value; }
        }

        public bool ClosureBeforeCapture
        {
            get { return m_closureBeforeCapture; }
            set { m_closureBeforeCapture = value; }
        }

        public DateTime ClosureStart
        {
            get { return m_closureStart; }
            set { m_closureStart = value; }
        }

        public DateTime ClosureEnding
        {
            get { return m_closureEnding; }
            set { m_closureEnding = value; }
        }

        public bool HasMissingExits
        {
            // False both when missing exits were never loaded (null list) and when the loaded list
            // is empty.
            get { return m_missingExits != null && m_missingExits.Count > 0; }
        }

        public List<MissingExit> MissingExits
        {
            get { return m_missingExits; }
        }

        public IDictionary<string, bool> Closures
        {
            get { return m_closures; }
        }

        public IEmployeeManager EmployeeManager
        {
            get { return m_employeeManager; }
        }

        public string CompanyId
        {
            get { return m_companyId; }
        }

        public string DeviceSN
        {
            get { return m_deviceSN; }
        }

        #endregion

        /// <summary>
        /// Each load step runs only if every earlier step succeeded, so the first failure skips the
        /// rest and the method returns false. Settings, employees, events, devices and closure
        /// managers are loaded in that order.
        /// </summary>
        public virtual bool StartManager(bool startTransaction = true)
        {
            var success = LoadPunchesSettings();
            if (success) success = LoadEmployees();
            if (success) success = LoadEvents();
            if (success) success = LoadDevices();
            if (success) success = m_closure.StartManagers(startTransaction);

            return success;
        }

        #region ControlTablesLoad

        protected virtual bool LoadEmployees()
        {
            return m_employeeManager.FillDictionary();
        }

        /// <summary>
        /// Reads the event rules into m_events, then attaches their accrual rules from the second
        /// table. Accrual rows whose IdIncidencia matches no loaded event code are skipped. Returns
        /// false if either query reported errors.
        /// </summary>
        protected virtual bool LoadEvents()
        {
            IDB dbConnection = IDB.Create();

            // Clearing first lets StartManager run again without Dictionary.Add throwing on codes
            // that were already loaded.
            m_events.Clear();

            dbConnection.Query(String.Format("SELECT * FROM INCIDENCIAS{0}", m_companyId));
            while (dbConnection.Read())
            {
                // Event is a value type, so it is filled field by field without a constructor
                // call. Its Accruals list starts empty and is filled from the accrual table below.
                Event eventRule;
                eventRule.Code = dbConnection.GetString("Codigo");
                eventRule.Description = dbConnection.GetString("Descripcion");
                eventRule.EventType = (EventType)dbConnection.GetInt("Tipo");
                eventRule.AllowPunching = dbConnection.GetBool("PermiteFichaje");
                eventRule.IsExtensible = dbConnection.GetBool("Extensible");
                eventRule.ExtensionLimit = dbConnection.GetInt("MaximoDias");
                eventRule.CountAsWork = dbConnection.GetBool("Valorada");
                eventRule.CreateLog = dbConnection.GetBool("GeneraHistorico");
                eventRule.DeductsFromDutyTime = dbConnection.GetBool("DescuentaHorasEstandar");
                eventRule.Accruals = new List<Accrual>();
                eventRule.TimesAllowed = dbConnection.GetInt("VecesPermitidas");

                // Dictionary.Add throws if two rows share the same Codigo.
                m_events.Add(dbConnection.GetString("Codigo"), eventRule);
            }
            dbConnection.CloseReader();

            // Accruals are only read when the event query succeeded. If it failed, the method
            // returns false without running the second query.
            if (!dbConnection.HasErrors)
            {
                dbConnection.Query(String.Format("SELECT * FROM INCIDENCIAS_ACUMULADORES{0} a ", m_companyId));
                while (dbConnection.Read())
                {
                    Event result;
                    // result is a copy of the stored struct, but it holds the same Accruals list
                    // reference, so adding to it also updates the dictionary entry.
                    if (m_events.TryGetValue(dbConnection.GetString("IdIncidencia"), out result))
                    {
                        result.Accruals.Add(new Accrual
                                              {
                                                  Code = dbConnection.GetString("IdAcumulador"),
                                                  Operation = (AccrualOperations)dbConnection.GetInt("Operacion")
                                              });
                    }
                }
            }

            dbConnection.CloseReader();

            return !dbConnection.HasErrors;
        }

        /// <summary>
        /// Rebuilds m_terminals from the terminal table, keyed by Codigo. A duplicate code makes
        /// Dictionary.Add throw. Returns false when the query reported errors.
        /// </summary>
        protected virtual bool LoadDevices()
        {
            IDB dbConnection = IDB.Create();

            m_terminals.Clear();

            string cad = "SELECT Codigo, Descripcion, Ethernet, ModoEntradaSalida, IP, Modelo, Puerto, Tipo, EnablePush, Workcode, UTC FROM TERMINALES" + m_companyId;
            dbConnection.Query(cad);
            while (dbConnection.Read())
            {
                Terminal terminal;
                terminal.Code = dbConnection.GetString("Codigo");
                terminal.Description = dbConnection.GetString("Descripcion");
                terminal.Ethernet = dbConnection.GetInt("Ethernet");
                terminal.ExitEntryMode = dbConnection.GetInt("ModoEntradaSalida").ParseEnum<EntryExitMode>();
                terminal.Ip = dbConnection.GetString("IP");
                terminal.Model = dbConnection.GetInt("Modelo").ParseEnum<DeviceModel>();
                terminal.Port = dbConnection.GetInt("Puerto");
                terminal.Type = dbConnection.GetInt("Tipo").ParseEnum<DeviceType>();
                terminal.Workcode = dbConnection.GetInt("Workcode").ParseEnum<EventPunchType>();
                terminal.PushSDKEnabled = dbConnection.GetBool("EnablePush");
                // No terminal is loaded as always connected, whatever the table holds.
                terminal.AlwaysConnected = false;
                // Columns missing from the result set give 0, so such a terminal gets UTC 0 and
                // offset 0.
                terminal.UTC = dbConnection.HasField("UTC") ? dbConnection.GetFloat("UTC") : 0;
                terminal.Offset = dbConnection.HasField("DesplazamientoDST") ? dbConnection.GetFloat("DesplazamientoDST") : 0;

                m_terminals.Add(terminal.Code, terminal);
            }
            dbConnection.CloseReader();

            return !dbConnection.HasErrors;
        }

        /// <summary>
        /// When the provider returns null, the previous settings are kept and the method returns
        /// false, which stops StartManager.
        /// </summary>
        protected internal virtual bool LoadPunchesSettings()
        {
            var fichSettings = PunchesSettingsInfoProvider.Create(m_companyId, m_dbManager);
            var success = fichSettings != null;
            if (fichSettings != null)
            {
                m_punchesSettings = fichSettings;
            }

            return success;
        }

        #endregion

        /// <summary>
        /// Subclass rule that decides, from the punch time and day type, whether a punch from a
        /// terminal that does both attendance and access counts as access only. Only the push path
        /// calls it.
        /// </summary>
        protected abstract bool IsAccessOnly(string time, string employeeId, string dayTypeId);

        /// <summary>
        /// Verify mode 33 gives AccessOnly straight away. A terminal whose type is not
        /// AttendanceAccess decides the target by itself. Otherwise an AccessWork event gives
        /// AccessOnly and any other event gives AttendanceOnly. An unknown device counts as
        /// AttendanceAccess, and an unknown event falls back to the work event through GetEvent.
        /// This base version never returns AttendanceAccess.
        /// </summary>
        protected virtual DeviceType GetPunchTargetSDK(
            string employeeId, string eventId, string deviceId, string dayType, string time, int inOutState, int verifyMode)
        {
            if (verifyMode == 33) return DeviceType.AccessOnly;

            EventType eventType = GetEvent(eventId).EventType;
            bool isAccesDenied = AccessPunchBuilderManager.IsAccessDeniedCondition(inOutState);

            DeviceType deviceType = m_terminals.ContainsKey(deviceId) ? m_terminals[deviceId].Type : DeviceType.AttendanceAccess;

            if (deviceType != DeviceType.AttendanceAccess) return deviceType;

            return eventType == EventType.AccessWork ? DeviceType.AccessOnly : DeviceType.AttendanceOnly;
        }

        /// <summary>
        /// Trace: an AttendanceOnly terminal returns at once with employee null. An AccessOnly
        /// terminal or verify mode 33 returns AccessOnly after the employee lookup. Otherwise an
        /// AccessWork event gives AccessOnly. Any other event gives AttendanceOnly, unless the
        /// employee's calendar day for the date makes IsAccessOnly true.
        /// </summary>
        protected virtual DeviceType GetPunchTargetPush(string employeeId, string date, string time, string eventId, string deviceId, string deviceSN, int stateCode, int verifyMode,
            out Employee employee)
        {
            employee = null;
            // A device id missing from TERMINALES is treated as Both, so the event type decides.
            // Push punches therefore do not require a terminal that has been loaded.
            Terminal terminal = m_terminals.ContainsKey(deviceId) ? m_terminals[deviceId] : new Terminal { Code = deviceId, Type = DeviceType.AttendanceAccess };
            if (terminal.Type == DeviceType.AttendanceOnly) return DeviceType.AttendanceOnly;
            // The lookup happens before the access-only returns so that the caller gets card,
            // center and department for an access punch.
            m_employeeManager.GetEmployee(employeeId, out employee);
            if (terminal.Type == DeviceType.AccessOnly || verifyMode == 33)
                return DeviceType.AccessOnly;

            DeviceType punchTarget;
            {
                EventType eventType = GetEvent(eventId).EventType;
                if (eventType == EventType.AccessWork) punchTarget = DeviceType.AccessOnly;
                else
                {
                    punchTarget = DeviceType.AttendanceOnly;
                    DayInfo dayInfo;
                    // An unknown employee, or a date with no calendar day, leaves the target as
                    // AttendanceOnly.
                    if (employee != null
                        && m_calendarManager.GetDayInfo(date, employeeId, employee.CalendarId, out dayInfo)
                        && IsAccessOnly(time, employeeId, dayInfo.DayTypeId))
                        punchTarget = DeviceType.AccessOnly;
                }
            }

            return punchTarget;
        }

        /// <summary>
        /// This method is used only to save punches in SDK / Push Format
        /// </summary>
        /// <param name="checkRepeated">Check for repeated punch before save new.</param>     
        /// <returns>Si lo pudo guardar o por qué causa no se pudo.</returns>
        public SavePunchResult SavePunch(Punch punch, bool checkRepeated)
        {
            // Each code is brought to its stored field length before the push path runs, so
            // punches from the SDK and from Push use the same key format.
            var employeeId = punch.EmployeeId.ToDatabaseField(CommonData.CodeLenghts.CodeLengths.EmployeeId);
            // Date and time strings both come from one parsed DateTime, and the time includes
            // seconds.
            var pTime = punch.ParseDate();
            var pDate = pTime.ToDatabaseString();
            var time = pTime.TimeOfDay.ToDatabaseString(TimeStringFormat.HoursMinutesSeconds);
            var eventId = punch.Workcode.ToDatabaseField(CommonData.CodeLenghts.CodeLengths.EventId);
            var deviceId = punch.DeviceID.ToDatabaseField(CommonData.CodeLenghts.CodeLengths.DeviceId);
            var state = punch.Statecode.ToInt();
            var verify = punch.VerifyMode.ToInt();
            return SaveSimplePunchPush(
                    checkRepeated,
                    employeeId, pDate, time, eventId,
                    deviceId, punch.DeviceSN, state, verify, punch.Mask, punch.Temperature);
        }

        public IDictionary<SavePunchResult, IEnumerable<Punch>> SavePunches(IEnumerable<Punch> punches)
        {
            return null;
        }

        /// <summary>
        /// This method is used only to save punches in SDK / Push Format
        /// </summary>
        /// <param name="checkRepeated">Check for repeated punch before save new.</param>     
        /// <returns>Si lo pudo guardar o por qué causa no se pudo.</returns>
        public SavePunchResult SaveSimplePunch(bool checkRepeated, string employeeId, string punchDate, string punchTime, string eventId,
            string deviceId, int inOutState)
        {
            return this.SaveSimplePunchSDK(checkRepeated, false, employeeId, punchDate, punchTime, eventId, deviceId, null, inOutState, 0);
        }

        /// <summary>
        /// Unlike the SDK path, this checks neither employee existence, the calendar nor
        /// collisions, and it saves exactly one punch. It uses the shared transaction when one is
        /// set.
        /// </summary>
        public SavePunchResult SaveSimplePunchPush(bool checkRepeated, string employeeId, string punchDate, string punchTime, string eventId,
            string deviceId, string deviceSN, int stateCode, int verifyMode, string masked = "255", string temperature = "255")
        {
            // The terminal's workcode mode changes the event code only for known terminals. For an
            // unknown device the event code is used unchanged and UTC is 0.
            Terminal? terminal = m_terminals.ContainsKey(deviceId) ? (Terminal?)m_terminals[deviceId] : null;
            string wkcd =
                terminal != null ? ISimplePunch.GetWorkcode(eventId, stateCode, terminal.Value.Workcode) : eventId;
            Employee employee;
            var refType = this.GetPunchTargetPush(employeeId, punchDate, punchTime, wkcd,
                deviceId, deviceSN, stateCode, verifyMode, out employee);
            float utc = terminal?.UTC ?? 0;
            // Card, center and department are null when the employee is unknown. They are also
            // null when an attendance-only terminal returned before the employee lookup.
            ISimplePunch pnc = refType == DeviceType.AccessOnly
                ? (ISimplePunch)this.CreateAccessPunch(
                    employeeId, deviceId, utc, punchDate, punchTime, wkcd,
                    employee?.Card, employee?.CenterId, employee?.DepartmentId, stateCode, masked, temperature)
                : (ISimplePunch)this.CreateAttendancePunch(
                    employeeId, deviceId, utc, punchDate, punchTime, DateTime.MinValue, DateTime.MinValue, wkcd, false,
                    false, masked, temperature);
            // The export flag passed to the save comes from Plugin.ObviLix.Activated rather than
            // from a parameter.
            return pnc.SavePunch(m_dbManager, m_transaction, m_companyId, checkRepeated, Plugin.ObviLix.Activated);
        }

        /// <summary>
        /// Result trace: an unknown employee gives EmployeeNotFound and nothing is saved. A missing
        /// calendar day sets the error text and returns OtherCause. A collision result other than
        /// Ok is returned without saving. Otherwise the access punch is saved first, then the
        /// attendance punch, as the target requires, and the first non-Ok save result stops the
        /// loop.
        /// </summary>
        public SavePunchResult SaveSimplePunchSDK(bool checkRepeated, bool savePunchesExport, string employeeId, string punchDate, string punchTime, string eventId,
            string deviceId, string deviceSN, int inOutState, int verifyMode, string masked = "255", string temperature = "255")
        {
            SavePunchResult result;
            Employee employee = new Employee();
            DeviceType? punchTarget = null;

            if (!m_employeeManager.IsEmployeeInDictionary(employeeId))
            {
                result = SavePunchResult.EmployeeNotFound;
            }
            else
            {
                m_employeeManager.GetEmployee(employeeId, out employee);
                // From here on the employee's stored code is used instead of the id that was
                // passed in.
                employeeId = employee.Code;

                DayInfo dayInfo;
                if (!m_calendarManager.GetDayInfo(punchDate, employeeId, employee.CalendarId, out dayInfo))
                {
                    // The error text names the year of the punch date, because the calendar for
                    // that year is what is missing.
                    IDB.Err.Description = string.Format(PunchManagementTexts.CalendarNotGenerated,
                        punchDate.ToDate().Year);
                    return SavePunchResult.OtherCause;
                }

                punchTarget = GetPunchTargetSDK(employeeId, eventId, deviceId, dayInfo.DayTypeId, punchTime, inOutState,
                    verifyMode);

                // ValidateCollision may already have merged this punch into a stored one, in which
                // case it returns RepeatedPunch and nothing new is saved.
                result = this.ValidateCollision(employeeId, punchTime, punchDate, eventId, deviceId,
                    punchTarget.Value);
            }

            if (result == SavePunchResult.Ok)
            {
                bool qAccess = false;
                bool qAttendance = false;

                if (punchTarget != null)
                {
                    switch (punchTarget.Value)
                    {
                        case DeviceType.AccessOnly:
                            qAccess = true;
                            break;
                        case DeviceType.AttendanceAccess:
                            qAccess = true;
                            qAttendance = true;
                            break;
                        case DeviceType.AttendanceOnly:
                            qAttendance = true;
                            break;
                    }

                    EventPunchType workCode;
                    float utc;
                    // With a device serial number, the workcode mode and UTC come from the device
                    // locator. Without one, they come from GetTerminal, which for an unknown code
                    // gives the Workcode mode and UTC 0.
                    if (!String.IsNullOrEmpty(deviceSN))
                    {
                        var locator = DeviceLocator.GetLocator(deviceSN, true);
                        workCode = locator.PunchType;
                        utc = locator.Utc;
                    }
                    else
                    {
                        var terminal = GetTerminal(deviceId);
                        workCode = terminal.Workcode;
                        utc = terminal.UTC;
                    }
                    var wkCd = ISimplePunch.GetWorkcode(eventId, inOutState, workCode);

                    var punches = new List<ISimplePunch>();
                    if (qAccess)
                    {
                        var dtPcs = this.CreateAccessPunch(
                            employeeId, deviceId, utc, punchDate, punchTime, wkCd, employee.Card, employee.CenterId,
                            employee.DepartmentId, inOutState, masked, temperature);
                        punches.Add(dtPcs);
                    }
                    if (qAttendance)
                    {
                        var empPcs = this.CreateAttendancePunch(
                            employeeId, deviceId, utc, punchDate, punchTime, DateTime.MinValue, DateTime.MinValue, wkCd,
                            false, false, masked, temperature);
                        punches.Add(empPcs);
                    }

                    for (int i = 0; result == SavePunchResult.Ok && i < punches.Count; i++)
                    {
                        // These saves receive a null transaction even when a shared transaction is
                        // set. The push path passes m_transaction instead.
                        result = punches[i].SavePunch(m_dbManager, null, m_companyId, checkRepeated, savePunchesExport);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks for collision between punch to be saved and previous exists at DB at the same date time range. 
        /// If there's a collision work events takes precedence over any other event type. If punch to be saved is not a work event
        /// previous punch will be overridden by this one.
        /// </summary>
        /// <param name="employeeId">The employee id.</param>
        /// <param name="time">The time.</param>
        /// <param name="date">The date.</param>
        /// <param name="eventId">The event id.</param>
        /// <param name="deviceId">The device id.</param>
        /// <param name="punchTarget">The punch target.</param>
        /// <returns>The result of punch saving operation.</returns>
        protected virtual SavePunchResult ValidateCollision(
            string employeeId, string time, string date, string eventId, string deviceId, DeviceType punchTarget)
        {
            // Access-only punches never collide, so only attendance targets are checked against
            // FICHAJES.
            if (!new[] { DeviceType.AttendanceOnly, DeviceType.AttendanceAccess }.Contains(punchTarget)) return SavePunchResult.Ok;

            SavePunchResult result;
            string condition = GetRangeConditions(employeeId, time, date, eventId, deviceId);

            string query = "SELECT COUNT(IdEmpleado) FROM FICHAJES" + m_companyId + " WHERE " + condition;
            // The count runs inside the shared transaction when one is set, and as a standalone
            // scalar otherwise. A result of -1 means the query failed.
            var count = m_transaction?.TransactionScalar(query) ?? IDB.Scalar(query);
            if (count == -1)
                result = SavePunchResult.OtherCause;
            else if (count == 0)
                result = SavePunchResult.Ok;
            else
            {
                // Work-event example: if a punch already exists in the range, the count is
                // repeated for this terminal only. A match there gives RepeatedPunch. A match only
                // on other terminals gives Ok, and the new punch is saved beside it.
                if (eventId == WorkEvent)
                {
                    // The terminal id is zero-padded on the left to the stored field length and
                    // its quotes are doubled before it goes into the SQL text.
                    query += " AND IdTerminal = '" + deviceId.PadLeft(CommonData.CodeLenghts.CodeLengths.DeviceId, '0').Replace("'", "''") + "'";

                    count = m_transaction?.TransactionScalar(query) ?? IDB.Scalar(query);
                    bool error = count == -1;
                    bool exists = count > 0;
                    result = error ? SavePunchResult.OtherCause
                        : exists ? SavePunchResult.RepeatedPunch
                        : SavePunchResult.Ok;

                }
                else
                    result = this.UpdatePunchEvent(eventId, condition);
            }
            return result;
        }

        /// <summary>
        /// Writes the event code into both IdIncidencia and IdIncidenciaOriginal of the latest
        /// punch in the range, ordered by date and then time descending. Returns RepeatedPunch on
        /// success, so the caller does not save the new punch as well.
        /// </summary>
        private SavePunchResult UpdatePunchEvent(string eventId, string condition)
        {
            var fields = new[] { "IdIncidencia", "IdIncidenciaOriginal" };
            var values = new[] { eventId, eventId };
            // Each server gets its own way of picking one row. Oracle filters an ordered subquery
            // by ROWNUM, MySQL appends ORDER BY and LIMIT to the update condition, and the default
            // uses TOP 1. The Oracle and default forms match rows by Hora inside the original
            // condition.
            switch (IDB.CurrentServer)
            {
                case ServerType.Oracle:
                    condition = $"(Hora IN (SELECT Hora FROM (SELECT Hora FROM FICHAJES{m_companyId} WHERE {condition} {"ORDER BY Fecha DESC, Hora DESC"}) WHERE ROWNUM = 1)) AND {condition}";
                    break;
                case ServerType.MySql:
                    condition = $"{condition} {"ORDER BY Fecha DESC, Hora DESC"} LIMIT 1";
                    break;
                default:
                    condition = $"(Hora IN (SELECT TOP 1 Hora FROM FICHAJES{m_companyId} WHERE {condition} {"ORDER BY Fecha DESC, Hora DESC"})) AND {condition}";
                    break;
            }

            // Runs inside the shared transaction when one is set, and as a standalone save
            // otherwise.
            bool success = m_transaction?.TransactionSave("FICHAJES" + m_companyId, fields, values, condition, false) ??
                IDB.Save("FICHAJES" + m_companyId, fields, values, condition, false);

            return success ? SavePunchResult.RepeatedPunch : SavePunchResult.OtherCause;
        }

        #region Punches in Employee File

        /// <summary>
        /// Crea el gestor de cierres.
        /// </summary>
        public abstract void CreateClosure(out IPunchClosure closureManager);

        /// <summary>
        /// Obtiene el máximo número de días que se puede ir hacia atrás al momento de hacer el cierro.
        /// </summary>
        public abstract bool GetProcessStartLimit();

        /// <summary>
        /// Obtiene el máximo número de días que se puede ir hacia atrás al momento de hacer el cierro individual.
        /// </summary>
        public abstract bool GetEmployeeProcessStartLimit(string employeeId, bool useSettings = true);

        /// <summary>
        /// Valida si hay ya datos en Closures.
        /// </summary>
        public abstract bool LoadClosureDates();

        /// <summary>
        /// Read missing exit on table.
        /// </summary>
        public abstract bool GetMissingPunches();

        /// <summary>
        /// Valida si se le pueden realizar closures a los empleados.
        /// </summary>
        public abstract bool CanDoClosure(string employeeId, DateTime date);

        /// <summary>
        /// Obtiene el limite de fecha inferior que no deberian tener las tarjetas.
        /// </summary>
        protected static DateTime ClosureLowestLimit
        {
            // Recomputed on each read from the local current time, so the result includes the time
            // of day.
            get { return DateTime.Now.Subtract(TimeSpan.FromDays(DaysInTwoMonths)); }
        }

        /// <summary>
        /// Builds a closure entry whose key comes from ClosureKey. For example, employee "E1", date
        /// "D" and closed true give the pair ("E1;D", true).
        /// </summary>
        protected static Func<string, string, bool, KeyValuePair<string, bool>> ProjectClosure
        {
            get
            {
                return (employeeId, date, isClosed) => new KeyValuePair<string, bool>(ClosureKey(employeeId, date), isClosed);
            }
        }

        protected static Func<string, string, string> ClosureKey
        {
            get
            {
                // Keys join the employee id and date with ';'. The parsers below split on the same
                // character, so keys only round-trip while the employee id holds no ';'.
                return (employeeId, date) => employeeId + ";" + date;
            }
        }

        protected static Func<string, char, string[]> ParseClosureKey
        {
            get
            {
                return (cad, delim) => cad.Split(delim);
            }
        }

        public static Func<string, string> ParseClosureEmployee
        {
            get
            {
                // The employee part is the text before the first ';'.
                return cad => ParseClosureKey(cad, ';').ElementAt(0);
            }
        }

        public static Func<string, DateTime> ParseClosureDate
        {
            get
            {
                // The date part is the text after the first ';'. A key with no ';' makes
                // ElementAt(1) throw.
                return cad => ParseClosureKey(cad, ';').ElementAt(1).ToDate();
            }
        }
        #endregion

        /// <summary>
        /// GetProcessStartLimit runs first, and if it fails no employee is processed. Employees are
        /// then processed one by one, and the first failure stops the loop, so later employees are
        /// skipped.
        /// </summary>
        public bool ProcessPunches()
        {
            bool success = true;

            var allEmployees = m_employeeManager.GetAllEmployeeIds();

            // recalcula los días faltantes al procesamiento inicial
            success = GetProcessStartLimit();

            for (var index = 0; success && index < allEmployees.Length; index++)
                success = this.ProcessPunches(allEmployees[index]);

            return success;
        }

        /// <summary>
        /// Uses the range stored by SetLimits or by the ClosureStart and ClosureEnding setters. A
        /// start later than the end counts as success with nothing processed.
        /// </summary>
        public bool ProcessPunches(string employeeId, ClosureOverwrite forceOverwrite = ClosureOverwrite.All)
        {
            if (m_closureStart > m_closureEnding)
                return true;

            var range = Shared.Common.DateTimeRange.Create(m_closureStart, m_closureEnding);
            return m_closure.ProcessPunches(forceOverwrite, employeeId, range);
        }

        /// <summary>
        /// Does nothing and returns true unless the AutomaticClosure setting is on. Unlike the
        /// other overloads, it passes ClosureOverwrite.None.
        /// </summary>
        public bool ProcessPunches(DateTime fromDate, DateTime toDate, string employeeId)
        {
            var success = true;

            if (this.PunchesSettings.AutomaticClosure)
            {
                success = m_closure.ProcessPunches(ClosureOverwrite.None, employeeId, DateTimeRange.Create(fromDate, toDate));
            }

            return success;
        }

        /// <summary>
        /// Processes the whole employee list over the given limits with ClosureOverwrite.All.
        /// </summary>
        public bool ProcessPunches(List<string> employees, DateTimeRange limits)
        {
            return m_closure.ProcessPunches(employees, limits, ClosureOverwrite.All);
        }

        /// <summary>
        /// The lookup's own result is ignored, so the caller gets whatever the employee manager
        /// leaves in the out value for an unknown code.
        /// </summary>
        public Employee GetEmployee(string code)
        {
            Employee employee;
            m_employeeManager.GetEmployee(code, out employee);

            return employee;
        }

        /// <summary>
        /// An unknown code falls back to the work event "0000". If that event is not loaded either,
        /// the indexer throws KeyNotFoundException.
        /// </summary>
        public Event GetEvent(string code)
        {
            if (m_events.ContainsKey(code))
            {
                return m_events[code];
            }

            return m_events[WorkEvent];
        }

        public Terminal GetTerminal(string code)
        {
            if (m_terminals.ContainsKey(code))
            {
                return m_terminals[code];
            }

            // An unknown terminal (the manual one among them) yields a placeholder with the code and
            // description set, which keeps the event it is given, as a push from an unknown terminal
            // does. All other fields keep their default values, including UTC 0.
            return new Terminal { Code = code, Description = GeneralTexts.UnknownTerminal, Workcode = EventPunchType.Workcode };
        }

        public bool GetWorkday(string code, out NorreTra.Workday.WorkdayData workday)
        {
            return m_closure.GetWorkday(code, out workday);
        }

        #region Transaction Methods

        /// <summary>
        /// The caller keeps control of the transaction's outcome through CommitTransacion and
        /// RollbackTransacion. Dispose closes it.
        /// </summary>
        public void UseTransaction(IDB transaction)
        {
            m_transaction = transaction;
        }

        /// <summary>
        /// Without a shared transaction, a new connection is created on each call.
        /// </summary>
        protected IDB GetTransaction()
        {
            return m_transaction ?? IDB.Create();
        }

        /// <summary>
        /// Without a shared transaction there is nothing to commit, so the method reports success.
        /// </summary>
        public virtual bool CommitTransacion()
        {
            return m_transaction?.CommitTransaction() ?? true;
        }

        public virtual bool RollbackTransacion()
        {
            // Without a shared transaction there is nothing to roll back, so the method reports
            // success.
            return m_transaction?.RollbackTransaction() ?? true;
        }

        #endregion

        /// <summary>
        /// Sets the range that ProcessPunches(employeeId) later processes.
        /// </summary>
        public void SetLimits(DateTimeRange limits)
        {
            m_closureStart = limits.StartDate;
            m_closureEnding = limits.EndDate;
        }

        #region Miscellaneous

        /// <summary>
        /// Must return a bare SQL predicate on FICHAJES with no ORDER BY. ValidateCollision appends
        /// a terminal filter to it, and UpdatePunchEvent places it inside subqueries and adds its
        /// own ordering.
        /// </summary>
        protected abstract string GetRangeConditions(
            string employeeId, string time, string date, string eventId, string deviceId);

        protected abstract ISimplePunch CreateAccessPunch(string employeeId, string deviceId, float? utc, string punchDate,
            string punchTime, string eventId, string card, string centerId, string departmentId, int inOutState,
            string masked, string temperature);

        /// <summary>
        /// Both save paths pass DateTime.MinValue for both dates and false for isVirtual and
        /// isProcessed.
        /// </summary>
        protected abstract ISimplePunch CreateAttendancePunch(string employeeId, string deviceId, float? utc, string punchDate,
            string punchTime, DateTime valueDate, DateTime originalDateTime, string eventId, bool isVirtual, bool isProcessed,
            string masked, string temperature);

        #endregion
    }
}
