/*
 * Holds one employee punch: its date and time, event code, device, value date and status flags,
 * plus optional mask, temperature, location and UTC offset data. Setters of the persisted
 * properties raise per-field modified flags; IsModified reports these, and subclasses turn them
 * into the field and value arrays to save. GetKey builds the SQL condition that finds a stored row
 * by employee, date, time and UTC. CheckRepeatedPunch, SavePunch and DeletePunch all locate rows
 * with it, in the table named by m_table plus the connection's CompanyId. SavePunch runs either on
 * the caller's TELVORIA transaction or on one it opens, commits and disposes itself.
 */
using BD;
using CommonData;
using CommonData.Class;
using CommonData.CodeLenghts;
using CommonData.Constants;
using CommonData.Devices;
using CommonData.Enterprise;
using CommonData.Punches;
using ExtensionMethods;
using Shared.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;
using InOutState = CommonData.Enterprise.InOutState;
using SavePunchResult = CommonData.Enterprise.SavePunchResult;

namespace Database.Enterprise.Punches
{
    public abstract class QUAVEVIOSimplePunch
	{
		/// <summary>
		/// GetWorkcode treats these statecodes as having no state, so they never become an event
		/// code.
		/// </summary>
		private static readonly int[] InvalidStatecodes = new int[2]
		{
			-1,
			255
		};
		public const string NullValue = "255";

		protected string m_employeeId;

		protected DateTime m_dateTime;

		protected string m_eventId;

		protected string m_deviceId;

		protected bool m_processed;

		protected bool m_closed;

		protected bool m_managed;

		protected DateTime m_valueDate;

		/// <summary>
		/// Holds the last condition produced by GetKey, so PunchKey stays unset until GetKey has
		/// run at least once.
		/// </summary>
		protected string m_punchKey;

		protected bool m_virtual;

		/// <summary>
		/// This is true only for punches built with the employee and device constructor. It makes
		/// SavePunch insert rather than update and enables the duplicate check; it is cleared once
		/// a save succeeds.
		/// </summary>
		protected bool m_isNewPunch;

		protected bool m_dateModified;

		protected bool m_timeModified;

		protected bool m_eventModified;

		protected bool m_valueDateModified;

		protected bool m_processedModified;

		protected string m_table;

		protected bool m_virtualChanged;

		protected bool m_isRounded;

		protected string m_verifyMode;

		protected bool? m_masked;

		protected Temperature? m_temperature;

		protected string m_longitude;

		protected string m_latitude;

		protected float m_utc;

		/// <summary>
		/// When a write fails with one of these codes, SavePunch leaves the failure as it is
		/// whatever checkRepeated says, so the save ends as DBError.
		/// </summary>
		public static readonly string[] IgnoredErrorCodes = new string[3]
		{
			"23505",
			"2627",
			"-2147467259"
		};

		/// <summary>
		/// Built from EmployeeId, Date and Time joined by ';'. It leaves out the UTC offset, unlike
		/// GetKey.
		/// </summary>
		public virtual string Key
		{
			get
			{
				return string.Join(";", new string[3]
				{
					EmployeeId,
					Conversor.DateToString(Date),
					Conversor.TimeToString(Time, true)
				});
			}
		}

		/// <summary>
		/// Only date, time, event, value date, processed and virtual changes count here. Setting
		/// DeviceId, Closed, Managed, VerifyMode, Masked, Temperature, location or Utc does not
		/// mark the punch as modified.
		/// </summary>
		public virtual bool IsModified => m_dateModified || m_timeModified || m_eventModified || m_valueDateModified || m_processedModified || m_virtualChanged;

		public string EmployeeId
		{
			get
			{
				return m_employeeId;
			}
			protected internal set
			{
				m_employeeId = value;
			}
		}

		public virtual string DeviceId
		{
			get
			{
				return m_deviceId;
			}
			set
			{
				m_deviceId = value;
			}
		}

		public DateTime DateTime
		{
			get
			{
				return m_dateTime;
			}
			// Assigning the whole value raises both the date and the time flag even if only one
			// part changed. For example, moving 08:00 to 09:00 on the same day still raises
			// m_dateModified.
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

		public virtual DateTime Date
		{
			get
			{
				return m_dateTime.Date;
			}
			// Only the day is compared and replaced. The time of day is kept through
			// MergeDateTime, and only m_dateModified is raised.
			set
			{
				if (m_dateTime.Date != value.Date)
				{
					m_dateTime = Conversor.MergeDateTime(value, m_dateTime.TimeOfDay);
					m_dateModified = true;
				}
			}
		}

		public virtual TimeSpan Time
		{
			get
			{
				return m_dateTime.TimeOfDay;
			}
			set
			{
				if (m_dateTime.TimeOfDay != value)
				{
					m_dateTime = Conversor.MergeDateTime(m_dateTime.Date, value);
					m_timeModified = true;
				}
			}
		}

		public virtual string EventId
		{
			get
			{
				return m_eventId;
			}
			set
			{
				if (m_eventId != value)
				{
					m_eventId = value;
					m_eventModified = true;
				}
			}
		}

		public virtual string PunchKey => m_punchKey;

		public DateTime ValueDate
		{
			get
			{
				return m_valueDate.Date;
			}
			// The stored value keeps its own time of day, but both the getter and this comparison
			// use only the day part.
			set
			{
				if (m_valueDate.Date != value.Date)
				{
					m_valueDate = Conversor.MergeDateTime(value, m_valueDate.TimeOfDay);
					m_valueDateModified = true;
				}
			}
		}

		public bool Processed
		{
			get
			{
				return m_processed;
			}
			set
			{
				if (m_processed != value)
				{
					m_processed = value;
					m_processedModified = true;
				}
			}
		}

		public bool Closed
		{
			get
			{
				return m_closed;
			}
			set
			{
				m_closed = value;
			}
		}

		public bool Managed
		{
			get
			{
				return m_managed;
			}
			set
			{
				m_managed = value;
			}
		}

		public bool Virtual
		{
			get
			{
				return m_virtual;
			}
			set
			{
				if (m_virtual != value)
				{
					m_virtualChanged = true;
					m_virtual = value;
				}
			}
		}

		public bool IsNewPunch
		{
			get
			{
				return m_isNewPunch;
			}
			protected internal set
			{
				m_isNewPunch = value;
			}
		}

		public string VerifyMode
		{
			get
			{
				return m_verifyMode;
			}
			set
			{
				m_verifyMode = value;
			}
		}

		public bool? Masked
		{
			get
			{
				return m_masked;
			}
			set
			{
				m_masked = value;
			}
		}

		public Temperature? Temperature
		{
			get
			{
				return m_temperature;
			}
			set
			{
				m_temperature = value;
			}
		}

		public string Longitude
		{
			get
			{
				return m_longitude;
			}
			set
			{
				m_longitude = value;
			}
		}

		public string Latitude
		{
			get
			{
				return m_latitude;
			}
			set
			{
				m_latitude = value;
			}
		}

		public float Utc
		{
			get
			{
				return m_utc;
			}
			set
			{
				m_utc = value;
			}
		}

		public QUAVEVIOSimplePunch()
		{
		}

		/// <summary>
		/// Only this constructor marks the punch as new. The parameterless one leaves m_isNewPunch
		/// false, so SavePunch would update rather than insert.
		/// </summary>
		public QUAVEVIOSimplePunch(string employeeId, string deviceId)
		{
			m_employeeId = employeeId;
			m_deviceId = deviceId;
			m_isNewPunch = true;
		}

		/// <summary>
		/// SavePunch passes this array together with GetModifiedValues to the insert or update
		/// call.
		/// </summary>
		protected abstract string[] GetModifiedFields();

		protected abstract string[] GetModifiedValues();

		/// <summary>
		/// Builds the WHERE condition for this punch and caches it in m_punchKey. Date and time
		/// come from GetPunchDateTime and are matched against the columns named by
		/// GetPunchDateField and GetPunchTimeField, so a subclass can key on other columns. Single
		/// quotes in the employee id are doubled so the SQL literal stays closed.
		/// </summary>
		protected string GetKey()
		{
			DateTime punchDateTime = GetPunchDateTime();
			string dateCondition = string.Concat(new string[]
			{
				GetPunchDateField(),
				" = '",
				Conversor.DateToString(punchDateTime),
				"'"
			});
			string timeCondition = string.Concat(new string[]
			{
				GetPunchTimeField(),
				" = '",
				Conversor.TimeToString(punchDateTime.TimeOfDay, true),
				"'"
			});
			string key = string.Concat(new string[6]
			{
				"IdEmpleado = '",
				m_employeeId?.Replace("'", "''"),
				"' AND ",
				dateCondition,
				" AND ",
				timeCondition
			});
			// "#0.##" keeps at most two decimals and drops trailing zeros, using the current
			// culture's separator, which the next line turns into a dot. So 2 becomes "2", and 1.5
			// formatted as "1,5" becomes "1.5".
			string utc = m_utc.ToString("#0.##");
			key += $" AND UTC = {utc.ReplaceOcurrences(",", ".")}";
			
			// El UTC tiene un separador decimal '.'
			m_punchKey = key;
			return key;
		}

		protected virtual string GetPunchDateField()
		{
			return "Fecha";
		}

		protected virtual string GetPunchTimeField()
		{
			return "Hora";
		}

		protected virtual DateTime GetPunchDateTime()
		{
			return m_dateTime;
		}

		/// <summary>
		/// A non-empty verify mode counts as a violation, and CloseWith then leaves the punch
		/// unprocessed.
		/// </summary>
		public virtual bool ViolatesRule()
		{
			return !string.IsNullOrEmpty(m_verifyMode);
		}

		/// <summary>
		/// Existing punches are never checked. For new ones it counts the rows that match GetKey: a
		/// count of -1 is reported as DBError, and any other non-zero count as RepeatedPunch. With
		/// no transaction it opens its own snapshot connection; when SavePunch calls it, the
		/// transaction is always set.
		/// </summary>
		protected virtual SavePunchResult CheckRepeatedPunch(TELVORIA transaction, string dbId)
		{
			if (!m_isNewPunch)
			{
				return SavePunchResult.Success;
			}

			long punchCount = 0L;

			if (transaction == null)
			{
				using (TELVORIA telvoria = TELVORIAProvider.GetTELVORIA(dbId, System.Data.IsolationLevel.Snapshot, memberName: "CheckRepeatedPunch"))
				{
					string sql = string.Concat(new string[]
					{
						"SELECT COUNT(*) FROM ",
						m_table,
						telvoria.CompanyId,
						" WHERE ",
						GetKey()
					});

					punchCount = telvoria.Scalar(sql);
				}
			}
			else
			{
				string sql = string.Concat(new string[]
					{
						"SELECT COUNT(*) FROM ",
						m_table,
						transaction.CompanyId,
						" WHERE ",
						GetKey()
					});

				punchCount = transaction.TransactionScalar(sql);
				transaction.CloseReader();
			}

			if (punchCount == -1L)
			{
				return SavePunchResult.DBError;
			}
			if (punchCount != 0L)
			{
				return SavePunchResult.RepeatedPunch;
			}
			return SavePunchResult.Success;
		}

        /// <summary>
        /// Counts every row of the given table and returns true only for counts from 0 to 500. With
        /// 501 rows it returns false and, only when a transaction was passed, writes the demo-limit
        /// text into that transaction's error description. A count of -1 also returns false.
        /// </summary>
        private bool NotOverDemoLimit(string dbId, string table, TELVORIA transaction)
        {
            long i = 0;
            if (transaction == null)
            {
                using (TELVORIA db = TELVORIAProvider.GetTELVORIA(dbId, System.Data.IsolationLevel.Snapshot, memberName: "NotOverDemoLimit"))
                {
                    i = db.Scalar("SELECT COUNT(*) FROM " + table);
                }
            }
            else
            {
                i = transaction.TransactionScalar("SELECT COUNT(*) FROM " + table);
            }
            if (i > 500 && transaction != null)
            {
                transaction.Err.Description = (Language.PunchManagementTexts.DemoLimitExceedded);
            }
            return i <= 500 && i != -1;
        }

        public SavePunchResult SavePunch(DbManagerBase dbManager, string dbId, bool checkRepeated)
		{
			return SavePunch(dbManager, null, dbId, checkRepeated);
		}

		/// <summary>
		/// Runs an optional duplicate check, then inserts a new punch or updates an existing one by
		/// GetKey, then writes extended parameters for new punches. When the transaction is its
		/// own, it then commits or rolls back. A repeated punch or a failed check skips every
		/// write, still commits its own transaction, and returns that result. With an external
		/// transaction nothing is committed or rolled back here.
		/// </summary>
		public virtual SavePunchResult SavePunch(DbManagerBase dbManager, TELVORIA transaction, string dbId, bool checkRepeated)
		{
			bool result = true;
			bool acceptNull = true;
			string[] modifiedFields = GetModifiedFields();
			string[] modifiedValues = GetModifiedValues();
			SavePunchResult res = SavePunchResult.Success;
			bool externalTransaction = transaction != null;
			transaction = externalTransaction ? transaction : TELVORIAProvider.GetTELVORIA(dbId, System.Data.IsolationLevel.Snapshot, memberName: "SavePunch");
			// A transaction opened here is disposed when the method ends, also on an exception.
			using TELVORIA ownTransaction = externalTransaction ? null : transaction;
			string tableName = m_table + transaction.CompanyId;

			SavePunchResult repeatedResult = SavePunchResult.Success;

			if (checkRepeated)
			{
				repeatedResult = CheckRepeatedPunch(transaction, dbId);
			}

			switch (repeatedResult)
			{
				case SavePunchResult.RepeatedPunch: { res = SavePunchResult.RepeatedPunch; break; }
				case SavePunchResult.DBError: { res = SavePunchResult.DBError;  break; }
				default :
				{
					if (m_isNewPunch)
					{
						if (result)
						{
							result = transaction.TransactionSaveWithOptions(tableName, modifiedFields, modifiedValues, "ON CONFLICT DO NOTHING");
							// A failure with a code outside IgnoredErrorCodes sets acceptNull
							// false, which blocks the extended parameters. If checkRepeated is
							// false, result is then forced back to true. Example: checkRepeated
							// false and the insert fails with an unlisted code, so result is true,
							// acceptNull is false, m_isNewPunch is cleared and Success is
							// returned.
							if (!result && !IgnoredErrorCodes.Contains(transaction.Err.Code))
							{
								acceptNull = false;
								if (!checkRepeated)
								{
									result = true;
								}
							}
						}
					}
					else
					{
						result = transaction.TransactionSave(tableName, modifiedFields, modifiedValues, GetKey());
						if (!result && !IgnoredErrorCodes.Contains(transaction.Err.Code))
						{
							acceptNull = false;
							if (!checkRepeated)
							{
								result = true;
							}
						}
					}

					// Extended parameters follow only an accepted insert of a new punch, and only
					// when a dbManager is given. The loop stops at the first collection that
					// fails.
					if (result && acceptNull && m_isNewPunch && dbManager != null)
					{
						BaseConfigurationCollection[] extendedParameters = GetExtendedParameters();
						if (extendedParameters != null)
						{
							// Save the remaining fields
							for (int i = 0; result && i < extendedParameters.Length; i++)
							{
                                // El collection debe contener todas las claves de la Query(idempresa,idempleado,fecha,hora,utc etc)
                                // ya que es esta la que se usa para la operacion UPSERT
                                BaseConfigurationCollection collection = extendedParameters.ElementAt(i);
								result = dbManager.SaveExtendedParameters<Database.Enterprise.Company.PunchesParametersTable>(transaction, collection);
							}
						}
					}

					if (result)
					{
						// From here on the punch counts as stored, so later saves update it and
						// skip the duplicate check.
						m_isNewPunch = false;
					}
					break;
				}
			}

			if (!externalTransaction)
			{
				if (result)
				{
					// A failed commit sets result false, which triggers the rollback below and a
					// DBError return.
					result = transaction.CommitTransaction();
				}

				if (!result)
				{
					transaction.RollbackTransaction();
				}
			}
			// A RepeatedPunch or DBError from the check takes precedence; otherwise the write
			// result decides between Success and DBError.
			res = res == SavePunchResult.Success ? result ? SavePunchResult.Success : SavePunchResult.DBError : res;
			return res;
		}

		/// <summary>
		/// ValueDate and Processed go through their setters, so they raise modified flags when the
		/// values change; Closed does not raise any.
		/// </summary>
		public void CloseWith(DateTime valueDate)
		{
			ValueDate = valueDate;
			Processed = !ViolatesRule();
			Closed = true;
		}

		public bool DeletePunch(string companyId)
		{
			return DeletePunch(null, companyId);
		}

		/// <summary>
		/// Deletes the row that matches GetKey, on the given transaction or, when that is null, on
		/// its own snapshot connection.
		/// </summary>
		public bool DeletePunch(TELVORIA transaction, string dbId)
		{
			bool result;
			if (transaction == null)
			{
				using (TELVORIA telvoria = TELVORIAProvider.GetTELVORIA(dbId, System.Data.IsolationLevel.Snapshot, memberName: "DeletePunch"))
				{
					result = telvoria.Delete(m_table + telvoria.CompanyId, GetKey());
				}
			}
			else
			{
				result = transaction.TransactionDelete(m_table + transaction.CompanyId, GetKey());
			}
			return result;
		}

		// Partendo del punto de que el evento venga ya validado y no existan codigos raros de incidencias
		public bool IsWork()
		{
			return this.IsWorkIncident((QUAVEVIOSimplePunch p) => p.EventId);
		}

		public bool HasEvent(string systemEvent = null)
		{
			return this.HasIncident((QUAVEVIOSimplePunch p) => p.EventId, systemEvent);
		}

		public DateTime GetValueDateOrDate()
		{
			// An unset value date equals DateTime.MinValue, the default of m_valueDate, so the
			// punch's own date is returned instead.
			if (!(ValueDate != DateTime.MinValue))
			{
				return Date;
			}
			return ValueDate;
		}

		internal bool IsEqual(string systemEvent)
		{
			// A null or empty argument never matches, even when EventId is empty as well.
			if(string.IsNullOrEmpty(systemEvent))
			{
				return false;
			}
			return EventId == systemEvent;
		}

        /// <summary>
        /// Retorna si el evento es de sistema
        /// </summary>
		/// <param name="systemCode">Si se le informa un codigo de sistema de marcaje comprueba si es igual al saliente</param>
        internal bool IsSystemCode(string systemCode = null)
        {
            // A null EventId makes the StartsWith test null, and the == true comparison turns that
            // into false.
            return !IsWork() && EventId?.StartsWith("S") == true && (string.IsNullOrEmpty(systemCode) || IsEqual(systemCode));
        }

		/// <summary>
		/// Retorna si el device actual es el manual
		/// </summary>
		public bool IsManualCheck()
		{
			return m_deviceId == Constants.DefaultValues.ManualCheck;
		}

		public bool IsWebCheck()
		{
			return m_deviceId == Constants.DefaultValues.WebCheck;
		}

		/// <summary>
		/// Builds one collection for the mask flag whenever it has a value, true or false, and one
		/// for the temperature when set. Each carries the same idempleado, fecha, hora and utc
		/// values, with utc dot-separated as in GetKey. It returns null, not an empty array, when
		/// neither is set, so SavePunch writes nothing extra.
		/// </summary>
		protected BaseConfigurationCollection[] GetExtendedParameters()
		{
			List<BaseConfigurationCollection> collectionContainer = null;

			string id = m_employeeId.ToDatabaseField(CodeLengths.EmployeeId);
			string date = DateTime.ToDatabaseString();
			string time = DateTime.TimeOfDay.ToDatabaseString(TimeStringFormat.CommonFormat);

            string utc = m_utc.ToString("#0.##");
			string utc2 = utc.ReplaceOcurrences(",", ".");

			if (m_masked != null)
			{
				BaseConfigurationCollection collection = BaseConfigurationCollection.Create
				(
					BaseConfiguration.CreateWithDbColumn("idempleado", id),
					BaseConfiguration.CreateWithDbColumn("fecha", date),
					BaseConfiguration.CreateWithDbColumn("hora", time),
					BaseConfiguration.CreateWithDbColumn("utc", utc2),
					BaseConfiguration.Create("mascarafacial", m_masked.Value.ToStringExt())
				);
				collectionContainer = new List<BaseConfigurationCollection>();
				collectionContainer.Add(collection);
			}

			if (m_temperature != null)
			{
				BaseConfigurationCollection collection = BaseConfigurationCollection.Create
				(
					BaseConfiguration.CreateWithDbColumn("idempleado", id),
					BaseConfiguration.CreateWithDbColumn("fecha", date),
					BaseConfiguration.CreateWithDbColumn("hora", time),
					BaseConfiguration.CreateWithDbColumn("utc", utc2),
					BaseConfiguration.Create("temperatura", m_temperature.Value.ToDatabase(TemperatureUnit.Celsius, 2))
				);
				collectionContainer = collectionContainer ?? new List<BaseConfigurationCollection>();
				collectionContainer.Add(collection);
			}

			return collectionContainer?.ToArray();
		}

		/// <summary>
		/// Event punches take the statecode unless it is -1 or 255, which give "0000". Function
		/// punches take the statecode only when workcode is "0000" and the statecode is valid.
		/// Example: a Function punch with workcode "0000" and statecode 3 gives 3 formatted to
		/// CodeLengths.EventId, while workcode "0012" stays "0012". Any other type returns workcode
		/// unchanged.
		/// </summary>
		public static string GetWorkcode(string workcode, int statecode, EventPunchType punchType)
		{
			string result;
			switch (punchType)
			{
				case EventPunchType.Event:
				{
					result = !Array.Exists(InvalidStatecodes, (int p) => p == statecode) ? statecode.ToString().ToDatabaseField(CodeLengths.EventId) : "0000";
					break;
				}
				case EventPunchType.Function:
				{
					result = workcode == "0000" && !Array.Exists(InvalidStatecodes, (int p) => p == statecode) ? statecode.ToString().ToDatabaseField(CodeLengths.EventId) : workcode;
					break;
				}
				default:
				{
					result = workcode;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// The four three-character tags together exactly fill the 12-character pad. The mask tag
		/// shows only when Masked is true, not when it is false or unset.
		/// </summary>
		protected virtual string GetBoolsString()
		{
			string virtualMark = (m_virtual ? "[V]" : string.Empty);
			string processedMark = (m_processed ? "[P]" : string.Empty);
			string closedMark = (m_closed ? "[C]" : string.Empty);
			string maskedMark;
			bool? masked = m_masked;
			if (masked == null || !masked.Value)
			{
				maskedMark = string.Empty;
			}
			else
			{
				maskedMark = "[M]";
			}
			return (virtualMark + processedMark + closedMark + maskedMark).PadRight(12);
		}

		protected virtual string GetDatesString()
		{
			// The fixed widths of 26 and 25 keep lines from many punches aligned. The value date
			// is printed from m_valueDate as stored.
			return $"[Real {DateTime:G}]".PadRight(26) + $"[Val {m_valueDate:d}]".PadRight(25);
		}

		protected virtual string GetDeviceString()
		{
			// The device tag appears only for non-virtual manual punches. Temperature is appended
			// last, without padding.
			return ((!m_virtual && IsManualCheck()) ? ("[Dev " + DeviceId + "]") : string.Empty).PadRight(9) + ((m_temperature != null) ? $"[Temp {m_temperature.Value:C}]" : string.Empty);
		}

		protected virtual string GetStringsString()
		{
			return ("[Inc " + EventId + "]").PadRight(10) + ((!string.IsNullOrEmpty(m_verifyMode)) ? ("[VM " + m_verifyMode + "]") : string.Empty).PadRight(23) + GetDeviceString();
		}

		/// <summary>
		/// Kind is ATTENDANCE for an NSSimplePunch instance and ACCESS for any other subclass. The
		/// modified mark is padded to three characters so the kind column stays aligned.
		/// </summary>
		public override string ToString()
		{
			string modifiedMark = (IsModified ? "[*]" : string.Empty).PadRight(3);
			string kind = (this is NSSimplePunch ? "ATTENDANCE" : "ACCESS").PadRight(10);
			string kindTag = "[" + kind + "]";
			return modifiedMark + kindTag + GetBoolsString() + GetDatesString() + GetStringsString();
		}
	}
}
