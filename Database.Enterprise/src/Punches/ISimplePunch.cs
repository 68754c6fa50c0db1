/*
 * Base for open punches. It holds one punch's employee, date-time, event, device, UTC offset and
 * calculation flags, tracks which of them changed, and persists itself. SavePunch asks the
 * subclass for matching column and value lists and can first count rows with the same employee,
 * date, time and UTC. It then inserts a new punch or updates the row found by that condition, and
 * afterwards may write mask and temperature parameters and an export row. Setters raise per-field
 * modified flags only on real changes, and those flags decide which columns a subclass writes. The
 * remaining members classify, close, delete or format the punch.
 */
using System;
using BD;
using Utils;
using InOutState = CommonData.Enterprise.InOutState;
using SavePunchResult = CommonData.Enterprise.SavePunchResult;
using System.Collections.Generic;
using System.Linq;
using CommonData.Enterprise;
using CommonData.Constants;
using ExtensionMethods;
using Licences;
using Database.Enterprise.Language;
using CommonData.Devices;
using CommonData.CodeLenghts;
using DbManagerBase = BD.DbManagerBase;
using CommonData;

namespace Database.Enterprise.Punches
{
    using CommonData.Class;
    using Database.Enterprise.Company;
    using Shared.Common;

    /// <summary>
    /// Base class for open punches
    /// </summary>
    public abstract class ISimplePunch
    {
        public const string NullValue = "255";

        /// <summary>
        /// Stays false after the parameterless constructor until EmployeeId is assigned; the
        /// id-taking constructor sets it true.
        /// </summary>
        protected bool m_hasValue;
        protected string m_employeeId;
        protected DateTime m_dateTime;
        protected string m_eventId;
        protected string m_deviceId;
        protected bool m_processed;
        protected bool m_closed;
        protected bool m_managed;
        protected DateTime m_valueDate;
        /// <summary>
        /// Holds the last WHERE condition built by GetKey; it is null until GetKey first runs.
        /// </summary>
        protected string m_punchKey;
        protected bool m_virtual;
        /// <summary>
        /// Decides between insert and update in SavePunch; cleared after a fully successful save.
        /// </summary>
        protected bool m_isNewPunch;
        /// <summary>
        /// The modified flags select the columns subclasses write. In this class only Reset clears
        /// any of them, and only the processed and value-date flags.
        /// </summary>
        protected bool m_dateModified;
        protected bool m_timeModified;
        protected bool m_eventModified;
        protected bool m_valueDateModified;
        protected bool m_processedModified;
        protected string m_table;
        protected bool m_virtualChanged;
        protected bool m_isRounded;
        protected string m_verifyMode;
        /// <summary>
        /// Null means not recorded; only non-null values produce punch parameters and extended
        /// parameters.
        /// </summary>
        protected bool? m_masked;
        protected Temperature? m_temperature;
        protected float m_utc;
        protected bool m_utcChanged;

        /// <summary>
        /// Get the fields that are going to be stored on data base
        /// </summary>
        protected abstract string[] GetModifiedFields();
        /// <summary>
        /// Get the modified values will be assigned to db
        /// </summary>
        protected abstract string[] GetModifiedValues();

        public ISimplePunch()
        {
        }

        protected ISimplePunch (string employeeId, string deviceId)
        {
            m_employeeId = employeeId;
            m_deviceId = deviceId;
            m_isNewPunch = true;
            m_hasValue = true;
        }

        /// <summary>
        /// Fields are joined with semicolons. The UTC part uses "#0.##", which drops trailing
        /// zeros: 2 gives "2", 1.25 gives "1.25" and 1.333 gives "1.33".
        /// </summary>
        public virtual string Key
        {
            get
            {
                string composedKey = string.Join(";", new string[]
                {
                    EmployeeId, 
                    Conversor.DateToString(Date),
                    Conversor.TimeToString(Time, true),
                    Utc.ToString("#0.##")
                });

                return composedKey;
            }
        }

        /// <summary>
        /// By default a Punch has info in it so it's created with HasValue=true
        /// Only the static one created in PunchCollection.BadPunch has this False,
        /// which can be used to check for a safer return of DateTime objects that
        /// may be empty (NULL) on Data Base, to prevent an exception (year 0001)
        /// when sending pushes or reassigning punches
        /// </summary>
        public virtual bool HasValue
        {
            get { return m_hasValue; }
        }

        /// <summary>
        /// Any modified field
        /// </summary>
        public virtual bool IsModified
        {
            // Closed and Managed have no flags, so changing only those leaves IsModified false.
            get
            {
                return m_dateModified || m_timeModified || m_eventModified ||
                    m_valueDateModified || m_processedModified || m_virtualChanged ||
                    m_utcChanged;
            }
        }

        ///<summary>
        /// Property to access m_employeeId.
        ///</summary>
        public string EmployeeId
        {
            get { return m_employeeId; }
            // Assigning any id, null included, marks the punch as holding a value.
            set
            {
                m_employeeId = value;
                m_hasValue = true;
            }
        }

        ///<summary>
        /// Property to access m_deviceId.
        ///</summary>
        public virtual string DeviceId
        {
            get { return m_deviceId; }
            set { m_deviceId = value; }
        }

        ///<summary>
        /// Property to access m_dateTime.
        ///</summary>
        public DateTime DateTime
        {
            get { return m_dateTime; }
            // Flags are raised only on a real change, so reassigning the same instant adds no
            // Fecha or Hora column.
            set
            {
                if (m_dateTime != value)
                {
                    m_dateModified = true;
                    m_timeModified = true;
                    m_dateTime = value;
                }
            }
        }

        /// <summary>
        /// Property to access the date-only part of m_dateTime
        /// </summary>
        public virtual DateTime Date
        {
            get { return m_dateTime.Date; }
            // Compares date parts only and keeps the current time of day. Setting the same day
            // with a different time does nothing.
            set
            {
                if (m_dateTime.Date != value.Date)
                {
                    m_dateTime = Conversor.MergeDateTime(value, m_dateTime.TimeOfDay);
                    m_dateModified = true;
                }
            }
        }

        /// <summary>
        /// Property to access the time-only part of m_dateTime
        /// </summary>
        public virtual TimeSpan Time
        {
            get { return m_dateTime.TimeOfDay; }
            // Keeps the current date and raises only the time flag, so Fecha is not rewritten.
            set
            {
                if (m_dateTime.TimeOfDay != value)
                {
                    m_dateTime = Conversor.MergeDateTime(m_dateTime.Date, value);
                    m_timeModified = true;
                }
            }
        }

        ///<summary>
        /// Property to access m_eventId.
        ///</summary>
        public virtual string EventId
        {
            get { return m_eventId; }
            set
            {
                // Uses ordinary string equality, so null to null or an identical code raises no
                // flag.
                if (m_eventId != value)
                {
                    m_eventId = value;
                    m_eventModified = true;
                }
            }
        }

        ///<summary>
        /// Property to access m_employeeId + m_dateTime as a string ready for SQL insert/update.
        ///</summary>
        public virtual string PunchKey
        {
            // Reflects the most recent GetKey call, so after Date or Time changes it describes the
            // previous instant until a save, delete or duplicate check rebuilds it.
            get
            { return m_punchKey; }
        }

        ///<summary>
        /// Property to access m_valueDate Date Part.
        ///</summary>
        public DateTime ValueDate
        {
            // The getter drops the time part, while the setter keeps whatever time part
            // m_valueDate already had.
            get { return m_valueDate.Date; }
            set
            {
                if (m_valueDate.Date != value.Date)
                {
                    m_valueDate = Conversor.MergeDateTime(value, m_valueDate.TimeOfDay);
                    m_valueDateModified = true;
                }
            }
        }

        ///<summary>
        /// Property to access m_processed.
        ///</summary>
        public bool Processed
        {
            get { return m_processed; }
            set
            {
                // A real change raises m_processedModified, which IsModified reports and Reset
                // clears.
                if (m_processed != value)
                {
                    m_processed = value;
                    m_processedModified = true;
                }
            }
        }

        ///<summary>
        /// Property to access m_closed.
        ///</summary>
        public bool Closed
        {
            get { return m_closed; }
            set
            {
                // Raises no flag, unlike Processed; CloseWith relies on Processed alone to mark
                // the punch modified.
                m_closed = value;
            }
        }

        ///<summary>
        /// Property to access m_managed.
        ///</summary>
        public bool Managed
        {
            get { return m_managed; }
            set
            {
                m_managed = value;
            }
        }

        ///<summary>
        /// Property to access m_virtual.
        ///</summary>
        public bool Virtual
        {
            get { return m_virtual; }
            set
            {
                if (m_virtual != value)
                {
                    m_virtualChanged = true;
                    m_virtual = value;
                }
            }
        }

        ///<summary>
        /// Property to access m_isNewPunch.
        ///</summary>
        public bool IsNewPunch
        {
            get { return m_isNewPunch; }
            // Internal setter: code in this assembly can force either the insert or the update
            // path of SavePunch.
            internal set
            {
                m_isNewPunch = value;
            }
        }

        /// <summary>
        /// Property to access m_verifyMode.
        /// </summary>
        public string VerifyMode
        {
            get { return m_verifyMode; }
            set { m_verifyMode = value; }
        }

        /// <summary>
        /// Property to access m_masked.
        /// </summary>
        public bool? Masked
        {
            get { return m_masked; }
            set { m_masked = value; }
        }

        /// <summary>
        /// Property to access m_temperature.
        /// </summary>
        public Temperature? Temperature
        {
            get { return m_temperature; }
            set { m_temperature = value; }
        }

        ///<summary>
        /// Property to access m_utc.
        ///</summary>
        public float Utc
        {
            get { return m_utc; }
            set
            {
                // Exact float comparison; m_utcChanged is raised on any inequality.
                if (m_utc != value)
                {
                    m_utcChanged = true;
                    m_utc = value;
                }
            }
        }

        /// <summary>
        /// Creates the key condition of punches in new format.
        /// </summary>
        protected string GetKey()
        {
            // Builds the condition that locates this punch from the employee id, the date and time
            // columns and the UTC offset. Example: employee A'B at UTC 1.5 yields IdEmpleado =
            // 'A''B' AND Fecha = '…' AND Hora = '…' AND UTC = 1.5. The result is also cached in
            // m_punchKey.
            DateTime punchDateTime = GetPunchDateTime();

            string dateField = GetPunchDateField() + " = '" + Conversor.DateToString(punchDateTime) + "'";

            string timeField = GetPunchTimeField() + " = '" + Conversor.TimeToString(punchDateTime.TimeOfDay, true) + "'";

            string utc = "UTC = " + GetUtc();

            string key = "IdEmpleado = '" + EscapeSqlValue(m_employeeId) + "' AND " + dateField + " AND " + timeField + " AND " + utc;

            m_punchKey = key;

            return key;

        }

        private static string EscapeSqlValue(string value)
        {
            // Doubling each quote keeps it inside the SQL literal. A null id returns null, which
            // concatenates as an empty string.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// These hooks let subclasses key on other column names or another instant without
        /// rewriting GetKey.
        /// </summary>
        protected virtual string GetPunchDateField()
        {
            return "Fecha";
        }

        protected virtual DateTime GetPunchDateTime()
        {
            return m_dateTime;
        }

        protected virtual string GetPunchTimeField()
        {
            return "Hora";
        }

        protected virtual string GetUtc()
        {
            // Invariant culture keeps a dot decimal separator in the SQL literal whatever the
            // machine culture; 1.5 gives "1.5" and 2 gives "2".
            return m_utc.ToString("#0.##", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reset Calc fields
        /// </summary>
        public virtual void Reset()
        {
            // Clears only the calculation results and their flags. Date, time, event, virtual and
            // UTC flags survive, so a following save still writes those columns.
            m_processed = false;
            m_closed = false;
            m_valueDate = DateTime.MinValue;

            m_processedModified = false;
            m_valueDateModified = false;
        }

        public virtual bool ViolatesRule()
        {
            // Any non-empty verify mode counts as a violation; CloseWith then leaves the punch
            // unprocessed.
            return !string.IsNullOrEmpty(VerifyMode);
        }

        /// <summary>
        /// Check if exist on data base a punch with the same primary key
        /// </summary>
        protected virtual SavePunchResult CheckRepeatedPunch(IDB transaction, string companyId)
        {
            // Report only new punches
            if (!m_isNewPunch)
            {
                return SavePunchResult.OK;
            }

            // The table name is m_table with companyId appended, and GetKey also refreshes
            // m_punchKey. The supplied transaction is used when present, otherwise the static IDB
            // call.
            string query = string.Format("SELECT COUNT(*) FROM {0}{1} WHERE {2}", m_table, companyId, GetKey());
            long result = transaction?.TransactionScalar(query) ?? IDB.Scalar(query);

            // A result of -1 is treated as a connection failure; any count above zero is a
            // duplicate.
            if (result == -1)
            {
                return SavePunchResult.ConnectionError;
            }

            if (result == 0)
            {
                return SavePunchResult.OK;
            }

            return SavePunchResult.AlreadyExists;
        }

        /// <summary>
        /// Returns TRUE if the amount of punches in the table is less than the maximum allowed by the demo licence
        /// </summary>
        private bool NotOverDemoLimit(string table, IDB transaction)
        {
            // Example: 500 rows returns true and allows a 501st insert. 501 rows sets the error
            // text and returns false. -1 returns false without setting text.
            long count = 0;
            if (transaction == null)
            {
                count = IDB.Scalar("SELECT COUNT(*) FROM " + table);
            }
            else
            {
                count = transaction.TransactionScalar("SELECT COUNT(*) FROM " + table);
            }

            if (count > 500)
            {
                IDB.Err.Description = PunchManagementTexts.DemoLimitExceedded;
            }

            return count <= 500 && count != -1;
        }

        /// <summary>
        /// Save open punch on db
        /// </summary>
        public SavePunchResult SavePunch(DbManagerBase dbManager, string companyId)
        {
            return SavePunch(dbManager, null, companyId, true);
        }

        /// <summary>
        /// Save or modify open punch on db
        /// </summary>
        public virtual SavePunchResult SavePunch(DbManagerBase dbManager, IDB transaction, string companyId, bool checkRepeated, bool savePunchesExport = false)
        {
            bool ok = false;

            // Both lists are taken from the flags as they stand before the duplicate check runs.
            string[] fields = GetModifiedFields();
            string[] values = GetModifiedValues();

            SavePunchResult lastResult = SavePunchResult.OK;
            string modifiedTable = m_table + companyId;

            SavePunchResult saveStatus = SavePunchResult.OK;
            // With checkRepeated false, no duplicate query runs, and the inverted flag is passed
            // as the last Save argument.
            if (checkRepeated)
            {
                saveStatus = CheckRepeatedPunch(transaction, companyId);
            }

            switch (saveStatus)
            {
                case SavePunchResult.AlreadyExists:
                    lastResult = SavePunchResult.AlreadyExists;
                    break;
                case SavePunchResult.ConnectionError:
                    lastResult = SavePunchResult.ConnectionError;
                    break;
                default:
                    // Insert path: in a demo build, a table over the limit turns ok false and
                    // skips the insert.
                    if (m_isNewPunch)
                    {
                        ok = true;

                        if (CurrentApp.IsDemo)
                        {
                            ok = NotOverDemoLimit(modifiedTable, transaction);
                        }

                        if (ok)
                        {
                            if (transaction == null)
                            {
                                ok = IDB.Save(modifiedTable, fields, values, !checkRepeated);
                            }
                            else
                            {
                                ok = transaction.TransactionSave(modifiedTable, fields, values, !checkRepeated);
                            }
                        }
                    }
                    else
                    {
                        // Update path: the row is found by the GetKey condition built from the
                        // current date, time and UTC.
                        if (transaction == null)
                        {
                            ok = IDB.Save(modifiedTable, fields, values, GetKey(), !checkRepeated);
                        }
                        else
                        {
                            ok = transaction.TransactionSave(modifiedTable, fields, values, GetKey(), !checkRepeated);
                        }
                    }

                    // Extended parameters are written only after a successful insert, and only
                    // when a dbManager is given. A null array means nothing to write, and the loop
                    // stops at the first failed collection.
                    if(ok && m_isNewPunch && dbManager != null)
                    {
                        var extendedParameters = GetExtendedParameters();
                        if(extendedParameters != null)
                        {
                            for (int i = 0; ok && i < extendedParameters.Length; i++)
                            {
                                var configCollection = extendedParameters.ElementAt(i);
                                ok = dbManager.SaveExtendedParameters<PunchesParametersTable>(companyId, configCollection, transaction);
                            }
                        }
                    }

                    // The export row is written only when the caller asks and every earlier step
                    // succeeded.
                    if (ok && savePunchesExport)
                    {
                        ok = SavePunchesExport(companyId, transaction);
                    }

                    // Clearing the flag makes a repeated SavePunch update this row instead of
                    // inserting it again.
                    if (ok)
                    {
                        m_isNewPunch = false;
                    }
                    break;
            }

            // AlreadyExists and ConnectionError from the check pass through unchanged. Otherwise
            // any failed step, including the demo limit, becomes ConnectionError.
            lastResult = (lastResult == SavePunchResult.OK) ? (ok ? SavePunchResult.OK : SavePunchResult.ConnectionError) : lastResult;
            return lastResult;
        }

        /// <summary>
        /// Adds one row per employee and value date to FICHAJES_EXPORTAR with companyId appended,
        /// only when no such row exists. The value date is formatted once and reused in both the
        /// condition and the insert so they match.
        /// </summary>
        private bool SavePunchesExport(string companyId, IDB transaction)
        {
            const string IdEmpleado = "IdEmpleado";
            const string FechaValor = "FechaValor";
            bool ok = true;

            var databaseFormattedDate = m_valueDate.ToDatabaseString();
            var fields = new[]
            {
                Tuple.Create(IdEmpleado, m_employeeId), Tuple.Create(FechaValor, databaseFormattedDate)
            };
            bool assignedTransaction;
            // The transaction is passed by ref, and assignedTransaction must reach
            // ManageCloseTransaction together with ok, which that call receives by ref.
            IDBTransactionManager.ManageOpenTransaction(ref transaction, out assignedTransaction);

            string modifiedTable = "FICHAJES_EXPORTAR" + companyId;
            string condition = "IdEmpleado='" + EscapeSqlValue(m_employeeId) + "' AND FechaValor='" + databaseFormattedDate + "'";
            var count = transaction.TransactionScalar("SELECT COUNT(*) FROM " + modifiedTable + " WHERE " + condition);
            // The reader is closed before the insert runs on the same transaction.
            transaction.CloseReader();

            // An existing row leaves ok true, so a repeated export for the same day counts as
            // success.
            if (count == 0)
            {
                ok = transaction.TransactionSave(modifiedTable, fields.Select(t => t.Item1).ToArray(), fields.Select(t => t.Item2).ToArray(), false);
            }
            IDBTransactionManager.ManageCloseTransaction(assignedTransaction, transaction, ref ok);
            return ok;
        }

        /// <summary>
        /// Closes punch with given value date
        /// </summary>
        public void CloseWith(DateTime valueDate)
        {
            // Order: value date first, then Processed from ViolatesRule, so a punch with a
            // VerifyMode closes unprocessed. Closed is set last.
            ValueDate = valueDate;
            Processed = !ViolatesRule();
            Closed = true;
        }

        /// <summary>
        /// Delete punch from data base
        /// </summary>
        public bool DeletePunch(string companyId)
        {
            return DeletePunch(null, companyId);
        }

        /// <summary>
        /// Delete punch from data base
        /// </summary>
        public bool DeletePunch(IDB transaction, string companyId)
        {
            bool ok;

            if (transaction == null)
            {
                // Deletes using the same GetKey condition as updates, so the in-memory date, time,
                // UTC and employee must match the stored row.
                ok = IDB.Delete(m_table + companyId, GetKey());
            }
            else
            {
                ok = transaction.TransactionDelete(m_table + companyId, GetKey());
            }
            return ok;

        }

        /// <summary>
        /// True if m_eventId incident work
        /// </summary>
        public bool IsWork()
        {
            // Delegates to the IsWorkIncident extension, selecting EventId as the code to test.
            return this.IsWorkIncident(p => p.EventId);
        }

        public bool HasEvent(string systemEvent = null)
        {
            return this.HasIncident(p => p.EventId, systemEvent);
        }

        /// <summary>
        /// Get Value Date, or Date when Value Date is not set
        /// </summary>
        public DateTime GetValueDateOrDate()
        {
            // ValueDate is MinValue after Reset or when never set; in that case the punch's own
            // date is returned.
            return (ValueDate == DateTime.MinValue) ? Date : ValueDate;
        }

        public bool IsManualCheck()
        {
            return m_deviceId == Constants.DefaultValues.ManualCheck;
        }

        public bool IsWebCheck()
        {
            return m_deviceId == Constants.DefaultValues.WebCheck;
        }

        /// <summary>
        /// Statecodes listed here are treated as carrying no event code.
        /// </summary>
        private static readonly int[] InvalidStatecodes = new[] { -1, 255 };
        public static string GetWorkcode(string workcode, int statecode, EventPunchType punchType)
        {
            // Example: Statecode type with statecode 255 gives "0000"; statecode 3 gives "3" sized
            // by ToDatabaseField. Mixed type uses the statecode only when the workcode is "0000"
            // and the statecode is not listed. Any other type returns the workcode unchanged.
            switch (punchType)
            {
                case EventPunchType.Statecode:
                    return InvalidStatecodes.Contains(statecode) ? "0000" : statecode.ToString().ToDatabaseField(CodeLengths.EventId);
                case EventPunchType.Mixed:
                    return workcode == "0000" && !InvalidStatecodes.Contains(statecode) ? statecode.ToString().ToDatabaseField(CodeLengths.EventId) : workcode;
                default:
                    return workcode;
            }
        }

        protected virtual string GetBoolsString()
        {
            // Flags are concatenated and then padded to 12 characters so log columns align.
            // Example: a virtual, processed punch gives "[V][P]" followed by six spaces.
            var virtualString = Virtual ? "[V]" : string.Empty;
            var processedString = Processed ? "[P]" : string.Empty;
            var closedString = Closed ? "[C]" : string.Empty;
            var maskedString = (Masked.HasValue && Masked.Value) ? "[M]" : string.Empty;
            var flagsString = (virtualString + processedString + closedString +
                              maskedString).PadRight(12);

            return flagsString;
        }

        protected virtual string GetDatesString()
        {
            // Fixed widths of 26 and 25 keep the value-date column aligned across punches.
            var dateTime = string.Format("[Real {0:G}]", DateTime).PadRight(26);
            var valueDate = string.Format("[Val {0:d}]", ValueDate).PadRight(25);
            return dateTime + valueDate;
        }

        protected virtual string GetDeviceString()
        {
            // The device is shown only for non-virtual manual punches and padded to 9 characters
            // either way; temperature is appended unpadded when present.
            var termId = (!Virtual && IsManualCheck() ? "[Dev " + DeviceId + "]" : string.Empty).PadRight(9);
            var temperatureString = Temperature.HasValue ? string.Format("[Temp {0:C}]", Temperature.Value) : string.Empty;
            return termId + temperatureString;
        }

        protected virtual string GetStringsString()
        {
            var eventString = ("[Inc " + EventId + "]").PadRight(10);
            var verifyModeString = (!string.IsNullOrEmpty(VerifyMode) ? "[VM " + VerifyMode + "]" : string.Empty).PadRight(23);
            return eventString + verifyModeString + GetDeviceString();
        }

        public Dictionary<string, string> GetPunchParameters()
        {
            // Keys are added only for recorded values, so the dictionary is empty when neither
            // mask nor temperature is set.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            if (m_masked != null)
            {
                parameters.Add("mascarafacial", m_masked.Value.ToStringExt());
            }

            if (m_temperature != null)
            {
                parameters.Add("temperatura", m_temperature.Value.ToDatabase(TemperatureUnit.Celsius,2));
            }

            return parameters;
        }

        protected BaseConfigurationCollection[] GetExtendedParameters()
        {
            // Returns null, not an empty array, when neither value is set, and SavePunch checks
            // for that. Each recorded value gets its own collection keyed by the sized employee id
            // and the punch date and time, so there are at most two entries.
            List<BaseConfigurationCollection> configList = null;

            string punchDate = DateTime.ToDatabaseString();
            string punchTime = DateTime.TimeOfDay.ToDatabaseString(TimeStringFormat.Colon);
            if (m_masked != null)
            {
                var maskedConfig = BaseConfigurationCollection.Create(
                    BaseConfiguration.CreateWithDbColumn("IdEmpleado", m_employeeId.ToDatabaseField(CodeLengths.EmployeeId)),
                    BaseConfiguration.CreateWithDbColumn("Fecha", punchDate),
                    BaseConfiguration.CreateWithDbColumn("Hora", punchTime),
                    BaseConfiguration.Create("MascaraFacial", m_masked.Value.ToStringExt()));
                configList = new List<BaseConfigurationCollection> { maskedConfig };
            }

            if (Temperature != null)
            {
                var temperatureConfig = BaseConfigurationCollection.Create(
                    BaseConfiguration.CreateWithDbColumn("IdEmpleado", m_employeeId.ToDatabaseField(CodeLengths.EmployeeId)),
                    BaseConfiguration.CreateWithDbColumn("Fecha", punchDate),
                    BaseConfiguration.CreateWithDbColumn("Hora", punchTime),
                    BaseConfiguration.Create("Temperatura", 
                        Temperature.Value.ToDatabase(TemperatureUnit.Celsius, 2)));
                configList = configList ?? new List<BaseConfigurationCollection>();
                configList.Add(temperatureConfig);
            }

            return configList?.ToArray();
        }

        public override string ToString()
        {
            // Anything that is not a SimplePunch is labelled ACCESS, and the padded pieces give
            // fixed-width log lines.
            var modifiedString = (IsModified ? "[*]" : string.Empty).PadRight(3);
            var punchTypeString = ((this is SimplePunch) ? "ATTENDANCE" : "ACCESS").PadRight(10);
            var bracketedPunchType = "[" + punchTypeString + "]";

            return modifiedString + bracketedPunchType + GetBoolsString() + GetDatesString() + GetStringsString();
        }
    }
}
