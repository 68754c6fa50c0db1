/*
 * Closes employees' attendance days. It loads punches inside the closure bounds, picks a workday
 * or variant for each value date, and turns each day's punches or missing punches into breakdown
 * pieces of events, accruals and costs. These are saved to the CIERRE tables inside one
 * transaction, which is committed or rolled back, and payroll compensation is applied afterwards.
 * Per-day state (m_closureBreakdown, accruals, eventTimes, m_timeToDeduct, m_logDate) is reset by
 * CleanDayStatus and ProcessDay before each day. StartManagers must run first, because it opens
 * the transaction and creates the punch manager when none was given.
 */
using System;
using BD;
using System.Collections.Generic;
using Utils;
using TelneBex.Employees;
using TelneBex.Exceptions;
using TelneBex.Payroll;
using TelneBex.Punches.AutomaticEvents;
using TelneBex.Punches.Closure;
using TelneBex.Punches.EventsAllowedTimeSlots;
using TelneBex.Punches.Terminals;
using NorreTra;
using NorreTra.Punches;
using CommonData.Punches;
using Database.Enterprise.Punches;
using NorreTra.Workday;
using System.Linq;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using InOutState = CommonData.Enterprise.InOutState;
using SavePunchResult = CommonData.Enterprise.SavePunchResult;
namespace TelneBex.Punches
{
	/// <summary>
	/// Most results are bool success flags, and each step runs only while the previous one
	/// succeeded. Time values in the breakdown are whole minutes.
	/// </summary>
	public class NSPunchClosure : QUAVEVIOPunchClosure
	{
		/// <summary>
		/// Seconds before session start up to which an early punch is weighted with the gentler
		/// early scale in CalculateWeight (900 s = 15 min).
		/// </summary>
		private const int m_nEarlyLimit = 900;
		/// <summary>
		/// Seconds after session start up to which a late punch is weighted with the gentler late
		/// scale in CalculateWeight (1800 s = 30 min).
		/// </summary>
		private const int m_nLateLimit = 1800;
		/// <summary>
		/// Sentinel that CalculateEventTime and ControlledEventsLog return on failure. Callers
		/// compare against it instead of using exceptions.
		/// </summary>
		private const int ERROR = -1111111;
		/// <summary>
		/// Event pieces recorded for the day being closed. CalculateEventTime appends to it,
		/// EndDayPunchesClosure sums it, and SaveAccrualBreakdown persists it. It is cleared per
		/// day by CleanDayStatus.
		/// </summary>
		private List<NSClosureBreakdown> m_closureBreakdown;
		/// <summary>
		/// Punches loaded for the current employee across the whole closure range, with value dates
		/// assigned by SetValueDates. GetPunches filters it per day.
		/// </summary>
		private List<NSSimplePunch> m_punches;
		/// <summary>
		/// Closure period data (value date, week, month, year) of the day being processed.
		/// GetLogDate sets it, and most save and event steps read it.
		/// </summary>
		private ClosureDate m_logDate;
		/// <summary>
		/// Breakdown pieces of the day are grouped by date and by workday code below; m_logWorkdays
		/// maps each value date to the workday code that SetValueDates chose, and DayClosure looks
		/// days up in it.
		/// </summary>
		private NSBreakFinder m_breakFinder;
		private NSTerminalEventManager m_terminalEventManager;
		/// <summary>
		/// Filled by SetValueDates for each date from m_dateTo down to m_dateFrom. A day missing
		/// from it makes the indexer in DayClosure throw.
		/// </summary>
		private Dictionary<DateTime, string> m_logWorkdays;
		/// <summary>
		/// One entry per accrual code loaded by LoadAccruals. CalculateAccruals only updates codes
		/// present here, and entries flagged Save are written per day.
		/// </summary>
		private List<AccrualsBalance> accruals;
		/// <summary>
		/// Controlled-event rules of the day's workday, loaded in ProcessDay with Total reset to 0.
		/// GetControlledEvents accumulates into Total, and ControlledEventsLog settles and clears
		/// it.
		/// </summary>
		private List<EventAllowedTimes> eventTimes;
		private NSPayrollManager m_payrollManager;
		/// <summary>
		/// Set to true when StartManagers fails and exposed through MustStartManager.
		/// </summary>
		private bool m_mustStartManager;
		/// <summary>
		/// Minutes to subtract from the expected time. CalculateEventTime adds to it for deducting
		/// events, and CheckOverflows recomputes it from the deducting pieces.
		/// </summary>
		private int m_timeToDeduct;
		/// <summary>
		/// Builds the default employee and calendar managers for the database and leaves the punch
		/// manager null, so StartManagers creates it.
		/// </summary>
		public NSPunchClosure(string DBId) : this(DBId, null, new NSEmployeeManager(DBId), new NSCalendarManager(DBId))
		{
		}
		/// <summary>
		/// A null punchManager is allowed; StartManagers replaces it with an NSPunchManager bound
		/// to this closure.
		/// </summary>
		public NSPunchClosure(string DBId, NSPunchManagerBase punchManager, QUAVEVIOEmployeeManager employeeManager, QUAVEVIOCalendarManager calendarManager) : base(DBId, punchManager, employeeManager, calendarManager, null)
		{
			this.InitializeStuff();
			this.m_terminalEventManager = new NSTerminalEventManager(DBId);
		}
		/// <summary>
		/// Doubles single quotes so an id can sit inside a quoted SQL literal, e.g. O'Neil becomes
		/// O''Neil. Null is returned as null, and string.Format writes it as an empty string.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		/// <summary>
		/// Creates the per-instance collections and the payroll and workday managers. It runs
		/// before the terminal event manager is created in the constructor.
		/// </summary>
		private void InitializeStuff()
		{
			this.m_punches = new List<NSSimplePunch>();
			this.m_breakFinder = new NSBreakFinder();
			this.m_logWorkdays = new Dictionary<DateTime, string>();
			this.accruals = new List<AccrualsBalance>();
			this.m_payrollManager = new NSPayrollManager(this.m_dbId);
			this.m_mustStartManager = false;
			this.m_closureDates = new Dictionary<string, ClosureDate>();
			this.m_workdayManager = new NSWorkdayManager(this.m_dbId);
			this.m_closureBreakdown = new List<NSClosureBreakdown>();
		}
		/// <summary>
		/// Opens the transaction and then starts the punch, payroll and workday managers and loads
		/// accruals, in that order, stopping at the first failure. The punch manager is created and
		/// started only when none was supplied, so a supplied one is assumed already started.
		/// </summary>
		public override bool StartManagers()
		{
			bool result = true;
			base.StartTransaction();
			if (this.m_punchManager == null)
			{
				this.m_punchManager = new NSPunchManager(this, this.m_employeeManager, this.m_calendarManager, this.m_dbId);
				result = this.m_punchManager.StartManager();
			}
			if (result)
			{
				result = this.m_payrollManager.StartManager();
			}
			if (result)
			{
				result = this.m_workdayManager.StartManager();
			}
			if (result)
			{
				result = this.LoadAccruals();
			}
			// Records failure so callers can check MustStartManager instead of the return value.
			this.m_mustStartManager = !result;
			return result;
		}
		/// <summary>
		/// Rebuilds the accrual list from ACUMULADORES with every counter at zero and Save false.
		/// It reads through its own connection, not the closure transaction.
		/// </summary>
		private bool LoadAccruals()
		{
			bool result;
			using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(this.m_dbId))
			{
				this.accruals.Clear();
				telvoRia.Query("SELECT * FROM ACUMULADORES" + telvoRia.CompanyId);
				while (telvoRia.Read())
				{
					this.accruals.Add(new AccrualsBalance
					{
						AccrualId = telvoRia.GetString("Codigo"),
						Occurrences = 0,
						OccurrencesAllowed = 0,
						Save = false,
						Time = 0,
						TimeAllowed = 0
					});
				}
				result = !telvoRia.HasErrors;
			}
			return result;
		}
		/// <summary>
		/// Does nothing and returns true unless overwrite is forced by the argument or by the punch
		/// settings. Otherwise it deletes the employee's rows in the date range from the five
		/// closure tables in this order, stopping at the first failure.
		/// </summary>
		public override bool DeleteClosure(ClosureOverwrite forceOverwrite, string employeeId, Shared.Common.DateTimeRange range, VirtualPunches keepPunches)
		{
			DateTime startDate = range.Start;
			DateTime endDate = range.End;
			bool result = true;
			DbSettings dbSettings = TELVORIAProvider.GetDbSettings(this.m_dbId);
			if (forceOverwrite == ClosureOverwrite.Force || this.m_punchManager.PunchesSettings.OverwriteClosure == ClosureOverwrite.Force)
			{
				result = base.Delete("CIERRE_COSTES" + dbSettings.CompanyId, string.Format("IdEmpleado = '{0}' AND Fecha >= '{1}' AND Fecha <= '{2}'", EscapeSql(employeeId), Conversor.DateToString(startDate), Conversor.DateToString(endDate)));
				if (result)
				{
					result = base.Delete("CIERRE_ACUMULADORES" + dbSettings.CompanyId, string.Format("IdEmpleado = '{0}' AND Fecha >= '{1}' AND Fecha <= '{2}'", EscapeSql(employeeId), Conversor.DateToString(startDate), Conversor.DateToString(endDate)));
				}
				if (result)
				{
					result = base.Delete("CIERRE_COSTES_DIAS" + dbSettings.CompanyId, string.Format("IdEmpleado = '{0}' AND Fecha >= '{1}' AND Fecha <= '{2}'", EscapeSql(employeeId), Conversor.DateToString(startDate), Conversor.DateToString(endDate)));
				}
				if (result)
				{
					result = base.Delete("CIERRE_DESGLOSE_DIAS" + dbSettings.CompanyId, string.Format("IdEmpleado = '{0}' AND Fecha >= '{1}' AND Fecha <= '{2}'", EscapeSql(employeeId), Conversor.DateToString(startDate), Conversor.DateToString(endDate)));
				}
				if (result)
				{
					result = base.Delete("CIERRE" + dbSettings.CompanyId, string.Format("IdEmpleado = '{0}' AND Fecha >= '{1}' AND Fecha <= '{2}'", EscapeSql(employeeId), Conversor.DateToString(startDate), Conversor.DateToString(endDate)));
				}
				// The virtual punch delete runs only if all the closure tables above were
				// removed.
				if (result && keepPunches == VirtualPunches.ForceRemoval)
				{
					// Virtual punches are identified by the [Virtual] column and are deleted only
					// when the caller asks for ForceRemoval.
					result = base.Delete("FICHAJES" + dbSettings.CompanyId, string.Format("IdEmpleado = '{0}' AND FechaValor >= '{1}' AND FechaValor <= '{2}' AND [Virtual] = 1", EscapeSql(employeeId), Conversor.DateToString(startDate), Conversor.DateToString(endDate)));
				}
				// Remaining punches in the range are reopened: Cerrado is cleared, the value date
				// is emptied, and date, time and event go back to their Original columns. The next
				// closure then starts from the punches as recorded.
				if (result)
				{
					result = base.NonQuery(string.Format("UPDATE FICHAJES{0} SET Cerrado = 0, FechaValor = '', Fecha = FechaOriginal, Hora = HoraOriginal, IdIncidencia = IdIncidenciaOriginal WHERE IdEmpleado = '{1}' AND FechaValor >= '{2}' AND FechaValor <= '{3}'", new object[]
					{
						dbSettings.CompanyId,
						EscapeSql(employeeId),
						Conversor.DateToString(startDate),
						Conversor.DateToString(endDate)
					}));
				}
			}
			return result;
		}
		/// <summary>
		/// Decides the variant from the loaded punches (m_punches) rather than a supplied list.
		/// </summary>
		private bool DecideVariant(string employeeId, DateTime date, out string variant)
		{
			return this.DecideVariant(employeeId, date, null, out variant);
		}
		/// <summary>
		/// Scores each candidate workday against the punches that fall in its bounds and returns
		/// the best one in variant. Without punches in any candidate, the employee's base workday
		/// is returned.
		/// </summary>
		public bool DecideVariant(string employeeId, DateTime date, List<NSSimplePunch> punches, out string variant)
		{
			ExtendedEmployee extendedEmployee;
			// Reloads the extended employee only when a different employee is asked for, so
			// repeated calls for one employee reuse m_curEmployee.
			if (this.m_curEmployee == null || this.m_curEmployee.Code != employeeId)
			{
				((NSEmployeeManager)this.m_employeeManager).GetExtendedEmployee(employeeId, out extendedEmployee);
				this.m_curEmployee = extendedEmployee;
			}
			// With no loaded or supplied punches there is nothing to match against, so the base
			// workday is returned without looking at any variant.
			if ((this.m_punches == null || this.m_punches.Count == 0) && punches == null)
			{
				variant = this.m_curEmployee.WorkdayId;
				return true;
			}
			bool result = true;
			WorkdayData workday;
			base.GetWorkday(this.m_curEmployee.WorkdayId, out workday);
			List<string> workdays = null;
			variant = string.Empty;
			double bestScore = 0.0;
			bool useLoadedPunches = punches == null;
			bool hasPunches = false;
			double[] weights = null;
			if (result)
			{
				// Candidate list: when VariantControl is off only the variant workdays are taken,
				// otherwise all the employee's workdays.
				if (!workday.VariantControl)
				{
					result = this.m_employeeManager.GetEmployeeWorkdays(employeeId, RelatedWorkdays.VariantWorkdays, out workdays);
				}
				else
				{
					result = this.m_employeeManager.GetEmployeeWorkdays(employeeId, out workdays);
				}
				weights = new double[workdays.Count];
			}
			for (int i = 0; result && i < workdays.Count; i++)
			{
				if (workdays[i].Trim() != string.Empty)
				{
					WorkdayData variantWorkday;
					result = base.GetWorkday(workdays[i], date, out variantWorkday);
					DateTime lowerBound;
					DateTime upperBound;
					// Extended workdays widen the search window by a quarter of MaxTime hours on
					// each side, e.g. MaxTime 12 gives 3 hours before the lower bound and 3 after
					// the upper bound.
					if (variantWorkday.ExtendWorkday)
					{
						lowerBound = variantWorkday.LowerBound.AddHours(-this.m_punchManager.PunchesSettings.MaxTime / 4);
						upperBound = variantWorkday.UpperBound.AddHours(this.m_punchManager.PunchesSettings.MaxTime / 4);
					}
					else
					{
						lowerBound = variantWorkday.LowerBound;
						upperBound = variantWorkday.UpperBound;
					}
					// Loaded punches are re-filtered for each candidate's window and exclude those
					// already Processed. A supplied list is used as is for every candidate.
					if (useLoadedPunches)
					{
						punches = (from punch in this.m_punches
						where punch.DateTime >= lowerBound && punch.DateTime <= upperBound && !punch.Processed
						select punch).ToList();
					}
					// A leading Exit cannot start a pair, so it is dropped. With a supplied list
					// this removes it from the caller's list and affects later candidates too.
					if (punches.Count > 0 && punches[0].InOutState == InOutState.Exit)
					{
						punches.RemoveAt(0);
					}
					if (punches.Count > 0)
					{
						hasPunches = true;
						double workedTime = this.CalculateVariantTime(variantWorkday, punches);
						weights[i] = this.WeightScheduleVariant(variantWorkday, punches);
						double scheduledMinutes = variantWorkday.WorkdayTotalTime;
						double precision;
						if (scheduledMinutes != 0.0)
						{
							// Worked time is in seconds and the scheduled total in minutes, hence
							// the factor 60. Each punch adds 0.05. For example, 8 h scheduled
							// (480), 28800 s worked and 2 punches give 1.0 + 0.1 = 1.1.
							precision = workedTime / (scheduledMinutes * 60.0) + 0.05 * punches.Count;
						}
						else
						{
							precision = 0.0;
						}
						// Worked time is squared, so coverage dominates the score and the entry
						// weight breaks near ties. A strictly greater score is required, so on
						// equal scores the earlier candidate wins.
						double score = workedTime * workedTime * precision * weights[i];
						if (score > bestScore)
						{
							bestScore = score;
							variant = workdays[i];
						}
					}
				}
			}
			if (!hasPunches)
			{
				variant = this.m_curEmployee.WorkdayId;
			}
			else if (bestScore <= 0.0)
			{
				variant = workdays[this.ChooseScheduleVariant(weights)];
			}
			return result;
		}
		/// <summary>
		/// Returns the index of the largest weight, keeping the first on ties. If every weight is 0
		/// the result is index 0.
		/// </summary>
		private int ChooseScheduleVariant(double[] dWeights)
		{
			double maxWeight = 0.0;
			int result = 0;
			for (int i = 0; i < dWeights.Length; i++)
			{
				if (dWeights[i] > maxWeight)
				{
					maxWeight = dWeights[i];
					result = i;
				}
			}
			return result;
		}
		/// <summary>
		/// Weights a candidate by how close the first punch is to a session start. Only punches[0]
		/// is used.
		/// </summary>
		private double WeightScheduleVariant(WorkdayData workday, List<NSSimplePunch> punches)
		{
			double weight = 0.0;
			DateTime time = Conversor.MergeDateTime(punches[0].Date, punches[0].Time);
			if (workday.HasTwoSessions)
			{
				weight = this.CalculateWeight(workday.Session1.SessionStart, workday.Session1.SessionEnding, workday.Session2.SessionStart, workday.Session2.SessionEnding, punches[0].DateTime);
			}
			else
			{
				weight = this.CalculateWeight(workday.Session1.SessionStart, workday.Session1.SessionEnding, punches[0].DateTime);
			}
			return weight;
		}
		/// <summary>
		/// Punches up to the end of session 1 are weighed against session 1. Later ones are weighed
		/// against session 2 at half weight, which favours variants whose first session matches the
		/// first punch.
		/// </summary>
		private double CalculateWeight(DateTime firstSessStart, DateTime firtsSessEnd, DateTime secondSessStart, DateTime secondSessEnd, DateTime punch)
		{
			if (punch <= firtsSessEnd)
			{
				return this.CalculateWeight(firstSessStart, firtsSessEnd, punch);
			}
			return this.CalculateWeight(secondSessStart, secondSessEnd, punch) / 2.0;
		}
		/// <summary>
		/// Turns the distance between session start and punch into a weight. An exact match gives
		/// 100, and every other case gives roughly 0.7 to 1.4, so an exact match always outranks
		/// the rest. Example: 10 min early (600 s) gives 100 / (70 + 600/1440*10) ≈ 1.35.
		/// </summary>
		private double CalculateWeight(DateTime firstSessStart, DateTime firtsSessEnd, DateTime checkDT)
		{
			TimeSpan timeBeforeStart = firstSessStart - checkDT;
			double result = 0.0;
			// Positive means the punch is before the start. Up to 15 min early uses scale 70→80,
			// beyond that 70→90. Example: 20 min early (1200 s) gives 100 / 86.67 ≈ 1.15.
			if ((int)timeBeforeStart.TotalSeconds > 0)
			{
				if ((int)timeBeforeStart.TotalSeconds <= m_nEarlyLimit)
				{
					result = 100.0 / this.Scale(Math.Abs(timeBeforeStart.TotalSeconds), 70, 80);
				}
				else
				{
					result = 100.0 / this.Scale(timeBeforeStart.TotalSeconds, 70, 90);
				}
			}
			else if ((int)timeBeforeStart.TotalSeconds == 0)
			{
				result = 100.0;
			}
			else if (Math.Abs((int)timeBeforeStart.TotalSeconds) <= m_nLateLimit)
			{
				result = 100.0 / this.Scale(timeBeforeStart.TotalSeconds, 70, 60);
			}
			else
			{
				// More than 30 min late uses 100→80. Example: 40 min late (-2400 s) gives 100 /
				// 133.3 = 0.75.
				result = 100.0 / this.Scale(timeBeforeStart.TotalSeconds, 100, 80);
			}
			return result;
		}
		/// <summary>
		/// Linear interpolation from nStart toward nEnd over 1440 units of dVal. Values beyond 1440
		/// or negative extrapolate past the ends.
		/// </summary>
		private double Scale(double dVal, int nStart, int nEnd)
		{
			return nStart + dVal / 1440.0 * (nEnd - nStart);
		}
		/// <summary>
		/// Adds the seconds worked inside session 1 and, for two-session workdays, inside session
		/// 2.
		/// </summary>
		private double CalculateVariantTime(WorkdayData workday, List<NSSimplePunch> punches)
		{
			double time = 0.0;
			time = this.CheckSessionAndPunches(workday.Session1, punches);
			if (workday.HasTwoSessions)
			{
				time += this.CheckSessionAndPunches(workday.Session2, punches);
			}
			return time;
		}
		/// <summary>
		/// Walks the punches as entry/exit pairs (0-1, 2-3, …) and ignores an unpaired last punch.
		/// A gap between a previous exit and the next entry also counts when the exit's event is
		/// set and counts as work.
		/// </summary>
		private double CheckSessionAndPunches(Session session, List<NSSimplePunch> punches)
		{
			double time = 0.0;
			NSSimplePunch lastExitPunch = null;
			for (int i = 0; i < punches.Count; i += 2)
			{
				if (i + 1 < punches.Count)
				{
					if (lastExitPunch != null && lastExitPunch.EventId != "0000" && base.GetEvent(lastExitPunch.EventId).CountAsWork)
					{
						time += this.SessionTime(lastExitPunch.DateTime, punches[i].DateTime, session.SessionStart, session.SessionEnding);
					}
					time += this.SessionTime(punches[i].DateTime, punches[i + 1].DateTime, session.SessionStart, session.SessionEnding);
					lastExitPunch = punches[i + 1];
				}
			}
			return time;
		}
		/// <summary>
		/// Returns the seconds of [Entry, Exit] that overlap the session, or 0 when there is no
		/// overlap. Example: session 08:00–12:00, punches 07:50–12:10 give 14400; 08:30–11:00 gives
		/// 9000.
		/// </summary>
		private double SessionTime(DateTime Entry, DateTime Exit, DateTime SessionStart, DateTime SessionEnding)
		{
			double result = 0.0;
			if (DateTime.Compare(Entry, SessionStart) >= 0 && DateTime.Compare(Exit, SessionEnding) <= 0)
			{
				result = Exit.Subtract(Entry).TotalSeconds;
			}
			if (DateTime.Compare(Entry, SessionStart) < 0 && DateTime.Compare(Exit, SessionEnding) >= 0)
			{
				result = SessionEnding.Subtract(SessionStart).TotalSeconds;
			}
			if (DateTime.Compare(Entry, SessionStart) < 0 && DateTime.Compare(Exit, SessionStart) >= 0 && DateTime.Compare(Exit, SessionEnding) < 0)
			{
				result = Exit.Subtract(SessionStart).TotalSeconds;
			}
			if (DateTime.Compare(Entry, SessionStart) >= 0 && DateTime.Compare(Entry, SessionEnding) < 0 && DateTime.Compare(Exit, SessionEnding) > 0)
			{
				result = SessionEnding.Subtract(Entry).TotalSeconds;
			}
			return result;
		}
		/// <summary>
		/// Looks up the workday that a calendar variant id maps to under a parent workday in
		/// HORARIO_VARIANTES. An empty id, "0" or no matching row leaves variant as workdayId.
		/// </summary>
		public bool SearchVariant(string workdayId, string variantId, out string variant)
		{
			variant = workdayId;
			bool result;
			using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(this.m_dbId))
			{
				if (variantId != string.Empty && variantId != "0")
				{
					telvoRia.Query(string.Format("SELECT IdHorario FROM HORARIO_VARIANTES{0} WHERE IdVariante = '{1}' AND IdHorarioPadre = '{2}'", telvoRia.CompanyId, EscapeSql(variantId), EscapeSql(workdayId)));
					if (telvoRia.Read())
					{
						variant = telvoRia.GetString("IdHorario");
					}
				}
				result = !telvoRia.HasErrors;
			}
			return result;
		}
		/// <summary>
		/// Wraps the limits for the current closure range (m_dateFrom to m_dateTo) into a
		/// DateTimeRange.
		/// </summary>
		protected override bool GetClosureBounds(string employeeId, out Shared.Common.DateTimeRange range)
		{
			bool result = this.GetClosureBounds(employeeId, out DateTime lowerLimit, out DateTime upperLimit);
			range = Shared.Common.DateTimeRange.Create(lowerLimit, upperLimit);
			return result;
		}
		protected bool GetClosureBounds(string employeeId, out DateTime lowerLimit, out DateTime upperLimit)
		{
			return this.GetClosureBounds(employeeId, this.m_dateFrom, this.m_dateTo, out lowerLimit, out upperLimit);
		}
		protected bool GetClosureBounds(string employeeId, DateTime date, out DateTime lowerLimit, out DateTime upperLimit)
		{
			return this.GetClosureBounds(employeeId, date, date, out lowerLimit, out upperLimit);
		}
		/// <summary>
		/// Takes the earliest lower bound (workday limits set on from_date) and the latest upper
		/// bound (set on to_date) over all the employee's workdays, extending the upper one by
		/// MaxTime/4 hours for extended workdays. With no workdays, lowerLimit stays MaxValue and
		/// upperLimit MinValue.
		/// </summary>
		protected bool GetClosureBounds(string employeeId, DateTime from_date, DateTime to_date, out DateTime lowerLimit, out DateTime upperLimit)
		{
			bool result = this.m_employeeManager.GetEmployeeWorkdays(employeeId, out List<string> employeeWorkdays);
			lowerLimit = DateTime.MaxValue;
			upperLimit = DateTime.MinValue;
			for (int i = 0; i < employeeWorkdays.Count; i++)
			{
				WorkdayData workdayData;
				if (base.GetWorkday(employeeWorkdays[i], out workdayData))
				{
					workdayData.SetLimits(from_date);
					if (lowerLimit > workdayData.LowerBound)
					{
						lowerLimit = workdayData.LowerBound;
					}
					workdayData.SetLimits(to_date);
					DateTime upperBound;
					if (workdayData.ExtendWorkday)
					{
						upperBound = workdayData.UpperBound.AddHours(this.m_punchManager.PunchesSettings.MaxTime / 4);
					}
					else
					{
						upperBound = workdayData.UpperBound;
					}
					if (upperLimit < upperBound)
					{
						upperLimit = upperBound;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Reloads m_punches for the current employee over the closure bounds, ordered by original
		/// date and time, and infers each punch's entry/exit state from the one before.
		/// </summary>
		protected bool GetAllPossiblePunches()
		{
			string CompanyId = TELVORIAProvider.GetDbSettings(this.m_dbId).CompanyId;
			string format = string.Format("SELECT Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, IdTerminal, Cerrado, FechaValor, Estado FROM FICHAJES{0} WHERE IdEmpleado = '{1}'", CompanyId, EscapeSql(this.m_curEmployee.Code));
			DateTime lowerLimit;
			DateTime upperLimit;
			bool result = this.GetClosureBounds(this.m_curEmployee.Code, out lowerLimit, out upperLimit);
			this.m_punches.Clear();
			if (result)
			{
				string sql;
				// The bound strings use yyyyMMddHHmmss and are compared as text against the
				// concatenated original date and time columns. Each server gets its own
				// concatenation syntax, and the default uses the ODBC {fn CONCAT} escape.
				switch (this.m_transaction.CurrentServer)
				{
				case ServerType.Oracle:
					sql = string.Format("{0} AND FechaOriginal || HoraOriginal >= '{1}' AND FechaOriginal || HoraOriginal <= '{2}'", format, lowerLimit.ToString("yyyyMMddHHmmss"), upperLimit.ToString("yyyyMMddHHmmss"));
					break;
				case ServerType.Access:
					sql = string.Format("{0} AND FechaOriginal & HoraOriginal >= '{1}' AND FechaOriginal & HoraOriginal <= '{2}'", format, lowerLimit.ToString("yyyyMMddHHmmss"), upperLimit.ToString("yyyyMMddHHmmss"));
					break;
				default:
					sql = string.Format("{0} AND {3} fn CONCAT(FechaOriginal, HoraOriginal) {4} >= '{1}' AND {3} fn CONCAT(FechaOriginal, HoraOriginal) {4} <= '{2}'", new object[]
					{
						format,
						lowerLimit.ToString("yyyyMMddHHmmss"),
						upperLimit.ToString("yyyyMMddHHmmss"),
						"{",
						"}"
					});
					break;
				}
				this.m_transaction.Query(sql + " ORDER BY FechaOriginal, HoraOriginal", true);
				result = !this.m_transaction.HasErrors;
			}
			while (this.m_transaction.Read())
			{
				NSSimplePunch punch = new NSSimplePunch(this.m_curEmployee.Code, this.m_transaction.GetString("IdTerminal"), Conversor.StringToDateTime(this.m_transaction.GetString("FechaOriginal"), this.m_transaction.GetString("HoraOriginal")));
				punch.Date = Conversor.StringToDate(this.m_transaction.GetString("Fecha"));
				punch.Time = Conversor.StringToTime(this.m_transaction.GetString("Hora"));
				punch.EventId = this.m_transaction.GetString("IdIncidencia");
				punch.Processed = this.m_transaction.GetBool("Cerrado");
				// Alternation rule: after an Exit comes an Entry. After an Entry, the punch is an
				// Exit if it is on the same date, or for night-shift employees within MaxTime
				// hours; otherwise it starts a new Entry. Example: Entry 22:00, next punch 06:00
				// the next day, MaxTime 12 gives 8 h < 12, so Exit.
				if (this.m_punches.Count > 0)
				{
					switch (this.m_punches[this.m_punches.Count - 1].InOutState)
					{
					case InOutState.Entry:
						if (punch.Date == this.m_punches[this.m_punches.Count - 1].Date || (this.m_curEmployee.HasNightShift && (punch.DateTime - this.m_punches[this.m_punches.Count - 1].DateTime).TotalHours < this.m_punchManager.PunchesSettings.MaxTime))
						{
							punch.InOutState = InOutState.Exit;
						}
						else
						{
							punch.InOutState = InOutState.Entry;
						}
						break;
					case InOutState.Exit:
						punch.InOutState = InOutState.Entry;
						break;
					}
				}
				else if (punch.Processed)
				{
					punch.InOutState = (InOutState)this.m_transaction.GetInt("Estado");
				}
				else
				{
					punch.InOutState = InOutState.Entry;
				}
				this.m_punches.Add(punch);
			}
			this.m_transaction.CloseReader();
			return result;
		}
		/// <summary>
		/// Adds to the caller's list the punches inside the closure bounds of one day, marked
		/// Processed with ValueDate set to that day and their Virtual flag read. m_punches is
		/// cleared but not refilled here.
		/// </summary>
		public bool GetAllPossiblePunches(string employeeId, DateTime day, List<NSSimplePunch> punches)
		{
			DbSettings dbSettings = TELVORIAProvider.GetDbSettings(this.m_dbId);
			string CompanyId = dbSettings.CompanyId;
			string format = string.Format("SELECT FechaOriginal, HoraOriginal, IdIncidencia, IdTerminal, [Virtual] FROM FICHAJES{0} WHERE IdEmpleado = '{1}'", CompanyId, EscapeSql(employeeId));
			DateTime lowerLimit;
			DateTime upperLimit;
			bool result = this.GetClosureBounds(employeeId, day, out lowerLimit, out upperLimit);
			this.m_punches.Clear();
			if (result)
			{
				string sql;
				switch (dbSettings.DbServerType)
				{
				case ServerType.Oracle:
					sql = string.Format("{0} AND FechaOriginal || HoraOriginal >= '{1}' AND FechaOriginal || HoraOriginal <= '{2}'", format, lowerLimit.ToString("yyyyMMddHHmmss"), upperLimit.ToString("yyyyMMddHHmmss"));
					break;
				case ServerType.Access:
					sql = string.Format("{0} AND FechaOriginal & HoraOriginal >= '{1}' AND FechaOriginal & HoraOriginal <= '{2}'", format, lowerLimit.ToString("yyyyMMddHHmmss"), upperLimit.ToString("yyyyMMddHHmmss"));
					break;
				default:
					sql = string.Format("{0} AND {3} fn CONCAT(FechaOriginal, HoraOriginal) {4} >= '{1}' AND {3} fn CONCAT(FechaOriginal, HoraOriginal) {4} <= '{2}'", new object[]
					{
						format,
						lowerLimit.ToString("yyyyMMddHHmmss"),
						upperLimit.ToString("yyyyMMddHHmmss"),
						"{",
						"}"
					});
					break;
				}
				this.m_transaction.Query(sql + " ORDER BY FechaOriginal, HoraOriginal", true);
				result = !this.m_transaction.HasErrors;
			}
			while (this.m_transaction.Read())
			{
				NSSimplePunch punch = new NSSimplePunch(employeeId, this.m_transaction.GetString("IdTerminal"), Conversor.StringToDateTime(this.m_transaction.GetString("FechaOriginal"), this.m_transaction.GetString("HoraOriginal")));
				punch.DateTime = DateTime.MinValue;
				punch.DateTime = Conversor.StringToDateTime(this.m_transaction.GetString("FechaOriginal"), this.m_transaction.GetString("HoraOriginal"));
				punch.EventId = this.m_transaction.GetString("IdIncidencia");
				punch.Processed = true;
				punch.ValueDate = day;
				punch.Virtual = this.m_transaction.GetBool("Virtual");
				punches.Add(punch);
			}
			this.m_transaction.CloseReader();
			return result;
		}
		/// <summary>
		/// Assigns value dates to the loaded punches day by day, from m_dateTo back to m_dateFrom.
		/// It chooses each day's workday or variant, stores it in m_logWorkdays, and hands it to
		/// the punch updater, then trims repeated events.
		/// </summary>
		private void SetValueDates()
		{
			WorkdayData workdayData;
			bool result = true;
			string CompanyId = TELVORIAProvider.GetDbSettings(this.m_dbId).CompanyId;
			result = base.GetWorkday(this.m_curEmployee.WorkdayId, out workdayData);
			// Variants are decided from punches only for shift workdays or workdays with variant
			// control.
			bool shouldDecideVariants = workdayData.WorkdayType == WorkdayType.Shifts || workdayData.VariantControl;
			this.m_logWorkdays.Clear();
			NSPunchUpdater punchUpdater = new NSPunchUpdater(this.m_dbId, this.m_punchManager.PunchesSettings.CloseWithEndOfSession, this.m_punchManager.PunchesSettings.MaxTime, (NSCalendarManager)this.m_calendarManager);
			if (result)
			{
				result = punchUpdater.StartFinders(this.m_curEmployee.Code);
			}
			for (DateTime date = this.m_dateTo; result && date >= this.m_dateFrom; date = date.AddDays(-1.0))
			{
				result = this.SetDayVariant(shouldDecideVariants, date, ref workdayData);
				if (result)
				{
					this.m_logWorkdays.Add(date, workdayData.Code);
					punchUpdater.SetEmployeeAndDate(this.m_curEmployee.Code, date, workdayData);
				}
				else
				{
					// The error text uses m_logDate, which is not set by this method, so it holds
					// whatever date was processed last.
					IDB.Err.Description = string.Format(NorreTra.Idioma.WorkdayTexts.DayWorkdayNotExits, this.m_curEmployee.Code, workdayData.Code, this.m_logDate.ValueDateTime.ToShortDateString());
				}
				punchUpdater.UpdatePunches(this.m_punches);
			}
			this.UpdateEventIdPunch();
		}
		/// <summary>
		/// The workday for one day comes from an explicit calendar variant when it has one.
		/// Otherwise it is decided from punches when allowed, and otherwise it is the employee's
		/// base workday. The final GetWorkday result replaces earlier results.
		/// </summary>
		private bool SetDayVariant(bool shouldDecideVariants, DateTime curDate, ref WorkdayData curWorkday)
		{
			DayInfo dayInfo = default(DayInfo);
			string workdayId = this.m_curEmployee.WorkdayId;
			bool result = this.m_calendarManager.GetDayInfo(curDate, this.m_curEmployee.Code, out dayInfo);
			if (dayInfo.VariantId != string.Empty && dayInfo.VariantType == CommonData.EnterpriseRepository.VariantType.Variant)
			{
				this.SearchVariant(this.m_curEmployee.WorkdayId, dayInfo.VariantId, out workdayId);
			}
			else if (shouldDecideVariants)
			{
				result = this.DecideVariant(this.m_curEmployee.Code, curDate, out workdayId);
			}
			result = base.GetWorkday(workdayId, curDate, out curWorkday);
			return result;
		}
		/// <summary>
		/// For each event with TimesAllowed &gt; 0, keeps only the first TimesAllowed punches
		/// carrying it per value date and resets the rest to "0000". Example: TimesAllowed 1 and
		/// three punches with the event on one day resets the second and third.
		/// </summary>
		private void UpdateEventIdPunch()
		{
			string[] eventIds = (from item in this.m_punches
			where item.EventId != "0000"
			select item.EventId).Distinct().ToArray();
			for (int i = 0; i < eventIds.Length; i++)
			{
				string eventId;
				eventId = eventIds[i];
				int timesAllowed = base.GetEvent(eventId).TimesAllowed;
				if (timesAllowed > 0)
				{
					int kept = 0;
					var items = 
				from v in (from item in this.m_punches
				group item by item.ValueDate)
				select new
				{
					Key = v.Key,
					Punches = (from x in v.ToList()
					where x.EventId == eventId
					select x)
				};
					foreach (var day in items)
					{
						kept = 0;
						foreach (NSSimplePunch punch in day.Punches)
						{
							if (timesAllowed == kept)
							{
								punch.EventId = "0000";
							}
							else
							{
								kept++;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns the loaded punches whose ValueDate equals the day, in load order.
		/// </summary>
		protected override List<QUAVEVIOSimplePunch> GetPunches(DateTime date)
		{
			return (from punch in this.m_punches.Cast<QUAVEVIOSimplePunch>()
			where punch.ValueDate == date
			select punch).ToList();
		}
		/// <summary>
		/// Recloses one day from the punches already stored with that value date. It deletes that
		/// day's closure first (keeping virtual punches) and then runs the single-day closure.
		/// </summary>
		public bool ProcessPunches(string employeeId, string workdayId, DateTime date, bool applyCompensation)
		{
			bool result = true;
			List<NSSimplePunch> punches = new List<NSSimplePunch>();
			ExtendedEmployee extendedEmployee = new ExtendedEmployee();
			base.StartTransaction();
			result = ((NSEmployeeManager)this.m_employeeManager).GetExtendedEmployee(employeeId, out extendedEmployee);
			this.m_curEmployee = extendedEmployee;
			TELVORIA transaction = this.m_transaction;
			if (result)
			{
				transaction.Query(string.Format("SELECT * FROM FICHAJES{0} WHERE IdEmpleado = '{1}' AND FechaValor = '{2}'", this.m_transaction.CompanyId, EscapeSql(extendedEmployee.Code), Conversor.DateToString(date)), true);
				result = !transaction.HasErrors;
				while (transaction.Read())
				{
					punches.Add(new NSSimplePunch(transaction.GetString("IdEmpleado"), transaction.GetString("IdTerminal"), Conversor.StringToDateTime(transaction.GetString("FechaOriginal"), transaction.GetString("HoraOriginal")))
					{
						DateTime = Conversor.StringToDateTime(transaction.GetString("Fecha"), transaction.GetString("Hora")),
						EventId = transaction.GetString("IdIncidencia"),
						ValueDate = Conversor.StringToDate(transaction.GetString("FechaValor")),
						Processed = true
					});
				}
				transaction.CloseReader();
			}
			if (result)
			{
				result = this.DeleteClosure(ClosureOverwrite.Force, extendedEmployee.Code, Shared.Common.DateTimeRange.Create(date, date), VirtualPunches.DontRemove);
			}
			if (result)
			{
				result = this.ProcessPunches(extendedEmployee, workdayId, date, applyCompensation, punches);
			}
			return result;
		}
		/// <summary>
		/// Reuses the workday of an existing workday-type closure row (TipoDia starting with "H",
		/// whose Incidencia holds the workday code) for that day. Only when none exists is a
		/// variant decided from the supplied punches.
		/// </summary>
		public bool ProcessPunches(string employeeId, DateTime date, bool applyCompensation, List<NSSimplePunch> punches)
		{
			bool result = true;
			ExtendedEmployee extendedEmployee;
			result = ((NSEmployeeManager)this.m_employeeManager).GetExtendedEmployee(employeeId, out extendedEmployee);
			TELVORIA transaction = this.m_transaction;
			transaction.Query(string.Format("SELECT Incidencia FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Fecha = '{2}' AND TipoDia LIKE 'H%'", transaction.CompanyId, EscapeSql(employeeId), Conversor.DateToString(date)), true);
			string variant = string.Empty;
			if (transaction.Read())
			{
				variant = transaction.GetString("Incidencia");
			}
			else
			{
				result = result && !transaction.HasErrors;
				if (result)
				{
					result = this.DecideVariant(employeeId, date, punches, out variant);
				}
			}
			transaction.CloseReader();
			if (result)
			{
				result = this.ProcessPunches(extendedEmployee, variant, date, applyCompensation, punches);
			}
			return result;
		}
		/// <summary>
		/// Narrows the closure range to the one day and decides a variant from the punches when no
		/// workday is given. It then clears the day's closure through the base class before
		/// processing.
		/// </summary>
		public bool ProcessPunches(string employeeId, string workdayId, DateTime date, bool applyCompensation, List<NSSimplePunch> punches)
		{
			bool result = true;
			ExtendedEmployee extendedEmployee;
			result = ((NSEmployeeManager)this.m_employeeManager).GetExtendedEmployee(employeeId, out extendedEmployee);
			this.m_dateFrom = date;
			this.m_dateTo = date;
			if (string.IsNullOrEmpty(workdayId))
			{
				this.DecideVariant(employeeId, date, punches, out workdayId);
			}
			if (result)
			{
				result = base.DeleteClosure(ClosureOverwrite.Force, employeeId, VirtualPunches.DontRemove);
			}
			if (result)
			{
				result = this.ProcessPunches(extendedEmployee, workdayId, date, applyCompensation, punches);
			}
			return result;
		}
		/// <summary>
		/// Core single-day closure over the given punches. It resets day state, prepares breaks and
		/// terminal events, resolves the no-punch event, processes the day, commits or rolls back,
		/// and applies compensation only after a successful commit.
		/// </summary>
		public bool ProcessPunches(ExtendedEmployee employee, string workdayId, DateTime date, bool applyCompensation, List<NSSimplePunch> punches)
		{
			bool result = true;
			DbSettings dbSettings = TELVORIAProvider.GetDbSettings(this.m_dbId);
			string companyId = dbSettings.CompanyId;
			new NSLastMovementsManager(dbSettings.Id, (NSPunchManager)this.m_punchManager);
			string emptyEventNoPunch = string.Empty;
			this.m_curEmployee = employee;
			emptyEventNoPunch = employee.ProfileMiscellaneous.NoPunchEvent;
			this.CleanDayStatus();
			result = this.GetLogDate(date, out this.m_logDate);
			if (result)
			{
				WorkdayData workdayData;
				base.GetWorkday(workdayId, out workdayData);
				result = this.m_breakFinder.StartBreakList(employee.Code, workdayData, date, dbSettings.Id);
				if (result)
				{
					result = this.m_terminalEventManager.StartManagers();
				}
			}
			DayInfo dayInfo = default(DayInfo);
			if (result)
			{
				List<QUAVEVIOSimplePunch> dayPunches = (from item in punches
				select (QUAVEVIOSimplePunch)item).ToList();
				this.m_dateFrom = date;
				result = this.m_calendarManager.GetDayInfo(date, employee.Code, out dayInfo);
				// A calendar event for the day overrides the employee's no-punch event. Without
				// one, the event comes from the employee's last movements.
				if (result && dayInfo.EventId == string.Empty)
				{
					result = this.GetNoPunchEventId(employee, date, ref emptyEventNoPunch);
				}
				else
				{
					emptyEventNoPunch = dayInfo.EventId;
				}
				if (result)
				{
					result = this.ProcessDay(date, workdayId, emptyEventNoPunch, dayPunches);
				}
			}
			if (result)
			{
				result = this.m_transaction.CommitTransaction();
			}
			if (!result)
			{
				this.m_transaction.RollbackTransaction();
			}
			if (result && applyCompensation)
			{
				result = this.m_payrollManager.ApplyPayrollCompensation(employee.Code, date, date);
			}
			return result;
		}
		/// <summary>
		/// Closes each employee's days in the range, one after the other, and stops at the first
		/// that fails.
		/// </summary>
		public override bool ProcessPunches(List<string> employeeIds, Shared.Common.DateTimeRange limits, ClosureOverwrite forceOverwrite = ClosureOverwrite.Unknown)
		{
			bool result = true;
			for (int i = 0; result && i < employeeIds.Count; i++)
			{
				result = this.ProcessPunches(forceOverwrite, employeeIds[i], limits, null);
			}
			return result;
		}
		/// <summary>
		/// With punches given, closes the first day of the range with them on the workday given;
		/// otherwise closes the employee's days in the range (or the limits set before).
		/// </summary>
		public override bool ProcessPunches(ClosureOverwrite forceOverwrite, string employeeId, Shared.Common.DateTimeRange? limits, string workDayId, bool applyCompensation = true, List<NSSimplePunch> punches = null)
		{
			if (limits.HasValue)
			{
				base.SetClosureLimits(limits.Value, false);
			}
			if (punches != null)
			{
				return this.ProcessPunches(employeeId, workDayId, this.m_dateFrom, applyCompensation, punches);
			}
			return this.ProcessPunches(employeeId);
		}
		/// <summary>
		/// Closes every day in m_dateFrom..m_dateTo for one employee. It first deletes the range's
		/// closure (including virtual punches), reloads punches and value dates, and carries the
		/// extensible no-punch event from day to day.
		/// </summary>
		public bool ProcessPunches(string employeeId)
		{
			bool result = true;
			string noPunchEventId = string.Empty;
			ExtendedEmployee extendedEmployee = null;
			ExtensibleEvent extensibleEvent = default(ExtensibleEvent);
			NSRoundingFinder roundingFinder = new NSRoundingFinder();
			NSAutomaticEventFinder automaticEventFinder = new NSAutomaticEventFinder();
			NSEventsAllowedTimeSlotFinder eventsAllowedTimeSlotFinder = new NSEventsAllowedTimeSlotFinder();
			long movementsToDay = 0L;
			long movementsToClosureEnd = 0L;
			result = this.InitializeProcess(employeeId, ref noPunchEventId, ref extendedEmployee);
			if (result)
			{
				result = this.GetEmployeeMovements(employeeId, ref movementsToDay, ref movementsToClosureEnd);
			}
			// An extensible no-punch event continues from earlier days: TotalTimes starts as the
			// number of days since the last closure row that was not this event.
			if (base.GetEvent(noPunchEventId).IsExtensible)
			{
				extensibleEvent.EventId = noPunchEventId;
				extensibleEvent.AllowedTimes = base.GetEvent(noPunchEventId).ExtensionLimit;
				extensibleEvent.TotalTimes = this.GetExtensiblePrevious(employeeId, this.m_dateFrom, noPunchEventId);
			}
			// When the extension limit is already used up, the employee's default no-punch event
			// takes over.
			if (extensibleEvent.AllowedTimes != 0 && extensibleEvent.AllowedTimes == extensibleEvent.TotalTimes)
			{
				noPunchEventId = extendedEmployee.ProfileMiscellaneous.NoPunchEvent;
				extensibleEvent = default(ExtensibleEvent);
			}
			DateTime curDate = this.m_dateFrom;
			while (result && curDate <= this.m_dateTo)
			{
				// The count of EMPLEADOS_ALTABAJA rows up to the day is requeried only when the
				// range contains such rows. Days with an even count are skipped. Example: rows on
				// the 1st and 15th and closure 10th–20th: the 10th–14th count 1 and are closed,
				// from the 15th the count is 2 and they are skipped.
				if (movementsToDay != movementsToClosureEnd && curDate != this.m_dateFrom)
				{
					string sql = string.Format("SELECT COUNT(Fecha) FROM EMPLEADOS_ALTABAJA{0} WHERE IdEmpleado = '{1}' AND Fecha <= '{2}'", this.m_transaction.CompanyId, EscapeSql(employeeId), Conversor.DateToString(curDate));
					movementsToDay = this.m_transaction.TransactionScalar(sql);
				}
				if (movementsToDay % 2L != 1L)
				{
					curDate = curDate.AddDays(1.0);
				}
				else
				{
					try
					{
						result = this.DayClosure(employeeId, ref curDate, ref noPunchEventId, extendedEmployee, ref extensibleEvent, roundingFinder, automaticEventFinder, eventsAllowedTimeSlotFinder);
					}
					catch (Exception ex)
					{
						this.m_transaction.Err.Description = ex.Message;
						result = false;
					}
					curDate = curDate.AddDays(1.0);
				}
			}
			if (result)
			{
				result = this.m_transaction.CommitTransaction();
			}
			if (!result)
			{
				this.m_transaction.RollbackTransaction();
			}
			if (result)
			{
				result = this.m_payrollManager.ApplyPayrollCompensation(employeeId, this.m_dateFrom, this.m_dateTo);
			}
			return result;
		}
		/// <summary>
		/// Closes one day for ProcessPunches(employeeId). noPunchEventId and extensibleEvent are
		/// passed by ref because a day's result changes the event used for the following days.
		/// </summary>
		private bool DayClosure(string employeeId, ref DateTime curDate, ref string noPunchEventId, ExtendedEmployee curEmployee, ref ExtensibleEvent extensibleEvent, NSRoundingFinder roundingFinder, NSAutomaticEventFinder automaticEventFinder, NSEventsAllowedTimeSlotFinder eventsAllowedTimeSlotFinder)
		{
			this.CleanDayStatus();
			DayInfo dayInfo = default(DayInfo);
			bool result = this.m_calendarManager.GetDayInfo(curDate, employeeId, out dayInfo);
			// A day without a calendar day type cannot be closed, and the exception aborts the
			// range in the caller.
			if (dayInfo.DayTypeId == null)
			{
				throw new NoCalendarException(employeeId, curDate, string.Format(NorreTra.Idioma.CalendarTexts.CalendarNotCreated, employeeId, curDate.ToShortDateString()));
			}
			DayType dayType = DayType.Holiday;
			if (result)
			{
				dayType = this.m_calendarManager.IsWorkingDay(dayInfo.DayTypeId);
			}
			if (result)
			{
				result = this.GetLogDate(curDate, out this.m_logDate);
			}
			if (result)
			{
				WorkdayData workdayData;
				base.GetWorkday(this.m_logWorkdays[curDate], out workdayData);
				result = this.m_breakFinder.StartBreakList(employeeId, workdayData, curDate, this.m_dbId);
				if (result)
				{
					result = this.m_terminalEventManager.StartManagers();
				}
			}
			List<QUAVEVIOSimplePunch> punches = this.GetPunches(curDate);
			if (result)
			{
				string eventId = noPunchEventId;
				// Non-working days use the profile's default no-punch event, and a calendar event
				// for the day replaces both the day's event and the carried one.
				if (dayType != DayType.WorkingDay)
				{
					eventId = curEmployee.ProfileMiscellaneous.NoPunchEvent;
				}
				if (dayInfo.EventId != string.Empty)
				{
					noPunchEventId = dayInfo.EventId;
					eventId = dayInfo.EventId;
				}
				result = this.ProcessDay(curDate, this.m_logWorkdays[curDate], eventId, punches);
			}
			// When punches end with an extensible event, that event becomes the carried no-punch
			// event for the next days.
			if (result && punches.Count > 0)
			{
				noPunchEventId = this.GetExtensibleEvent(curEmployee.ProfileMiscellaneous.NoPunchEvent, punches);
			}
			if (!base.GetEvent(noPunchEventId).IsExtensible)
			{
				noPunchEventId = curEmployee.ProfileMiscellaneous.NoPunchEvent;
			}
			else if (dayType == DayType.WorkingDay)
			{
				if (extensibleEvent.EventId == noPunchEventId)
				{
					extensibleEvent.TotalTimes++;
				}
				else
				{
					extensibleEvent.EventId = noPunchEventId;
					extensibleEvent.TotalTimes = 0;
					extensibleEvent.AllowedTimes = base.GetEvent(noPunchEventId).ExtensionLimit;
				}
				if (extensibleEvent.AllowedTimes != 0 && extensibleEvent.TotalTimes == extensibleEvent.AllowedTimes)
				{
					noPunchEventId = curEmployee.ProfileMiscellaneous.NoPunchEvent;
				}
			}
			return result;
		}
		private void CleanDayStatus()
		{
			this.m_closureBreakdown.Clear();
			this.CleanAccruals();
		}
		/// <summary>
		/// Counts EMPLEADOS_ALTABAJA rows dated up to the start and up to the end of the range.
		/// TransactionScalar returning -1 is treated as failure.
		/// </summary>
		private bool GetEmployeeMovements(string employeeId, ref long movementsBeforeClosureStart, ref long movementsDuringClosure)
		{
			string CompanyId = TELVORIAProvider.GetDbSettings(this.m_dbId).CompanyId;
			movementsBeforeClosureStart = this.m_transaction.TransactionScalar(string.Format("SELECT COUNT(Fecha) FROM EMPLEADOS_ALTABAJA{0} WHERE (IdEmpleado = '{1}') AND (Fecha <= '{2}')", CompanyId, EscapeSql(employeeId), Conversor.DateToString(this.m_dateFrom)));
			bool result = movementsBeforeClosureStart != -1L;
			if (result)
			{
				movementsDuringClosure = this.m_transaction.TransactionScalar(string.Format("SELECT COUNT(Fecha) FROM EMPLEADOS_ALTABAJA{0} WHERE (IdEmpleado = '{1}') AND (Fecha <= '{2}')", CompanyId, EscapeSql(employeeId), Conversor.DateToString(this.m_dateTo)));
				result = (movementsDuringClosure != -1L);
			}
			return result;
		}
		/// <summary>
		/// Adds time to the Total of each rule controlling this event. For the first rule that is
		/// under its Time in Add mode or over it in Exceed mode, time is adjusted by Time − Total
		/// (never below 0) unless UseRealTime, and true is returned. Example: Add, Time 60, Total
		/// 20 after adding time 20 gives time 60.
		/// </summary>
		private bool GetControlledEvents(string eventId, ref int time)
		{
			for (int i = 0; i < this.eventTimes.Count; i++)
			{
				if (this.eventTimes[i].ControlledEvent == eventId)
				{
					this.eventTimes[i].Total += time;
					if ((this.eventTimes[i].Total < this.eventTimes[i].Time && this.eventTimes[i].Mode == Handles.Add) || (this.eventTimes[i].Total > this.eventTimes[i].Time && this.eventTimes[i].Mode == Handles.Exceed))
					{
						if (!this.eventTimes[i].UseRealTime)
						{
							time += this.eventTimes[i].Time - this.eventTimes[i].Total;
							if (time < 0)
							{
								time = 0;
							}
							return true;
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Prepares a range closure. It starts payroll, loads the employee, deletes the range's
		/// closure including virtual punches, reloads punches and value dates, and resolves the
		/// first day's no-punch event. SetValueDates runs even if punch loading failed.
		/// </summary>
		private bool InitializeProcess(string employeeId, ref string noPunchEventId, ref ExtendedEmployee curEmployee)
		{
			bool result = this.m_payrollManager.StartManager();
			if (result)
			{
				result = ((NSEmployeeManager)this.m_employeeManager).GetExtendedEmployee(employeeId, out curEmployee);
				this.m_curEmployee = curEmployee;
			}
			if (result)
			{
				result = base.DeleteClosure(ClosureOverwrite.Force, employeeId, VirtualPunches.ForceRemoval);
			}
			if (result)
			{
				result = this.GetAllPossiblePunches();
				this.SetValueDates();
			}
			if (result)
			{
				result = this.GetNoPunchEventId(curEmployee, this.m_dateFrom, ref noPunchEventId);
			}
			return result;
		}
		/// <summary>
		/// Returns the number of days between date and the latest earlier closure row that is not
		/// this event (or is a workday row). Example: date 10th, last such row on the 6th gives 3.
		/// With no row the result is 0.
		/// </summary>
		private int GetExtensiblePrevious(string employeeId, DateTime date, string noPunchEventId)
		{
			string sql = string.Empty;
			int result = 0;
			DbSettings dbSettings = TELVORIAProvider.GetDbSettings(this.m_dbId);
			switch (dbSettings.DbServerType)
			{
			case ServerType.SqlServer:
				sql = string.Format("SELECT TOP 1 Fecha FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' AND (Incidencia <> '{3}' OR TipoDia LIKE 'H%') ORDER BY Fecha DESC", new object[]
				{
					dbSettings.CompanyId,
					EscapeSql(employeeId),
					Conversor.DateToString(date),
					EscapeSql(noPunchEventId)
				});
				break;
			case ServerType.MySql:
				sql = string.Format("SELECT Fecha FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' AND (Incidencia <> '{3}' OR TipoDia LIKE 'H%') ORDER BY Fecha DESC LIMIT 0, 1", new object[]
				{
					dbSettings.CompanyId,
					EscapeSql(employeeId),
					Conversor.DateToString(date),
					EscapeSql(noPunchEventId)
				});
				break;
			case ServerType.Oracle:
				sql = string.Format("SELECT * FROM (SELECT Fecha FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND Fecha < '{2}' AND (Incidencia <> '{3}' OR TipoDia LIKE 'H%') ORDER BY Fecha DESC) WHERE ROWNUM = 1", new object[]
				{
					dbSettings.CompanyId,
					EscapeSql(employeeId),
					Conversor.DateToString(date),
					EscapeSql(noPunchEventId)
				});
				break;
			}
			this.m_transaction.Query(sql, true);
			if (this.m_transaction.Read())
			{
				result = (date - Conversor.StringToDate(this.m_transaction.GetString("Fecha"))).Days - 1;
			}
			this.m_transaction.CloseReader();
			return result;
		}
		/// <summary>
		/// Returns the last punch's event when it is extensible and the day ended on a completed
		/// pair or with an entry-type event, otherwise the given default.
		/// </summary>
		private string GetExtensibleEvent(string noPunchEventId, List<QUAVEVIOSimplePunch> punches)
		{
			Event @event = base.GetEvent(punches[punches.Count - 1].EventId);
			if (@event.IsExtensible && (punches.Count % 2 == 0 || @event.EventType == CommonData.Enterprise.EventType.Entry))
			{
				noPunchEventId = @event.Code;
			}
			return noPunchEventId;
		}
		/// <summary>
		/// Closes one day. It resets controlled-event totals and deduction, dispatches on 0, 1 or
		/// more punches, checks obligatory attendance, saves the closure rows, and finally saves
		/// each punch as Processed with this value date. A repeated punch fails the day.
		/// </summary>
		private bool ProcessDay(DateTime date, string workdayId, string noPunchEventId, List<QUAVEVIOSimplePunch> punches)
		{
			DayType dayType = this.m_calendarManager.IsWorkingDay(this.m_curEmployee.Code, this.m_curEmployee.CalendarId, date);
			bool ok = dayType != DayType.Error;
			this.m_workdayManager.GetEventAllowedTimes(workdayId, out this.eventTimes);
			this.eventTimes.ForEach(delegate(EventAllowedTimes x)
			{
				x.Total = 0;
			});
			WorkdayData workdayData;
			base.GetWorkday(workdayId, this.m_logDate.ValueDateTime, out workdayData);
			this.m_timeToDeduct = 0;
			DayInfo dayInfo = default(DayInfo);
			if (ok)
			{
				this.m_calendarManager.GetDayInfo(date, this.m_curEmployee.Code, out dayInfo);
				this.m_payrollManager.SetEmployeeAndDate((ExtendedEmployee)this.m_curEmployee, this.m_logDate, dayInfo.DayTypeId, workdayId);
			}
			ClosureResult result = default(ClosureResult);
			bool checkAttendance = false;
			if (ok)
			{
				switch (punches.Count)
				{
				case 0:
					DayInfo noPunchDayInfo = default(DayInfo);
					this.m_calendarManager.GetDayInfo(date, this.m_curEmployee.Code, out noPunchDayInfo);
					// When the calendar sets both an event and a workday for a day without
					// punches, that calendar workday is used instead.
					if (noPunchDayInfo.EventId != string.Empty && noPunchDayInfo.WorkdayId != string.Empty)
					{
						base.GetWorkday(noPunchDayInfo.WorkdayId, out workdayData);
					}
					ok = this.ProcessNoPunchDay(dayType, workdayData, noPunchEventId, out result);
					// Attendance is checked on no-punch days only for working days with event
					// "S004". On days with punches it is checked on working days and on
					// conditional days.
					checkAttendance = (noPunchEventId == "S004" && dayType == DayType.WorkingDay);
					break;
				case 1:
					ok = this.ProcessOnePunchDay(punches[0], workdayData, this.m_punchManager.GetEvent(noPunchEventId), out result);
					checkAttendance = (dayType == DayType.WorkingDay || (dayType == DayType.Conditional && punches.Count > 0));
					break;
				default:
					ok = this.ProcessDayPunches(punches, workdayData, this.m_punchManager.GetEvent(noPunchEventId), out result);
					checkAttendance = (dayType == DayType.WorkingDay || (dayType == DayType.Conditional && punches.Count > 0));
					break;
				}
			}
			WorkdayData curWorkday;
			base.GetWorkday(workdayId, out curWorkday);
			if (ok && checkAttendance)
			{
				ok = this.CheckObligatoryAttendance(curWorkday);
			}
			if (ok)
			{
				ok = this.SaveClosureResult(curWorkday, result);
			}
			for (int i = 0; ok && i < punches.Count; i++)
			{
				punches[i].ValueDate = date;
				punches[i].Processed = true;
				ok = punches[i].SavePunch(null, this.m_transaction, this.m_dbId, false) != SavePunchResult.RepeatedPunch;
			}
			return ok;
		}
		/// <summary>
		/// Zeroes every accrual counter and Save flag so a day only saves what it accumulated
		/// itself.
		/// </summary>
		private void CleanAccruals()
		{
			for (int i = 0; i < this.accruals.Count; i++)
			{
				this.accruals[i].Time = 0;
				this.accruals[i].TimeAllowed = 0;
				this.accruals[i].Save = false;
				this.accruals[i].Occurrences = 0;
				this.accruals[i].OccurrencesAllowed = 0;
			}
		}
		/// <summary>
		/// Resolves the event charged when there are no punches from the employee's last event up
		/// to the date. A last event of "0000" or a non-extensible one falls back to the profile's
		/// default, or "S004" with no profile. No info gives the same fallback. A read error fails.
		/// </summary>
		private bool GetNoPunchEventId(ExtendedEmployee curEmployee, DateTime date, ref string noPunchEventId)
		{
			NSLastMovementsManager lastMovementsManager = new NSLastMovementsManager(this.m_dbId, (NSPunchManager)this.m_punchManager);
			bool result = true;
			GetInfoResult lastEvent = lastMovementsManager.GetLastEvent(curEmployee.Code, date, this.m_transaction, out noPunchEventId);
			switch (lastEvent)
			{
			case GetInfoResult.Ok:
				if (noPunchEventId == "0000" || !this.m_punchManager.GetEvent(noPunchEventId).IsExtensible)
				{
					if (curEmployee.ProfileMiscellaneous != null)
					{
						noPunchEventId = curEmployee.ProfileMiscellaneous.NoPunchEvent;
					}
					else
					{
						noPunchEventId = "S004";
					}
				}
				break;
			case GetInfoResult.Error:
				result = false;
				break;
			case GetInfoResult.NoInfo:
				if (curEmployee.ProfileMiscellaneous != null)
				{
					noPunchEventId = curEmployee.ProfileMiscellaneous.NoPunchEvent;
				}
				else
				{
					noPunchEventId = "S004";
				}
				break;
			}
			return result;
		}
		/// <summary>
		/// Working days, or any day with a non-default event, charge the event over the workday
		/// sessions. Other days are saved as holidays with zero expected and zero total time.
		/// </summary>
		private bool ProcessNoPunchDay(DayType workingDay, WorkdayData workday, string noPunchEventId, out ClosureResult result)
		{
			bool ok = true;
			DayInfo dayInfo = default(DayInfo);
			if (workingDay == DayType.WorkingDay || noPunchEventId != ((ExtendedEmployee)this.m_curEmployee).ProfileMiscellaneous.NoPunchEvent)
			{
				result = default(ClosureResult);
				ok = this.m_calendarManager.GetDayInfo(this.m_logDate.ValueDate, this.m_curEmployee.Code, this.m_curEmployee.CalendarId, out dayInfo);
				// A calendar workday other than "Hora" overrides the workday for the charge.
				if (ok && dayInfo.WorkdayId != string.Empty && dayInfo.WorkdayId != "Hora")
				{
					ok = base.GetWorkday(dayInfo.WorkdayId, out workday);
				}
				if (ok)
				{
					ok = this.ProccessNonHoliday(workingDay, workday, noPunchEventId, out result);
				}
			}
			else
			{
				result = new ClosureResult
				{
					HasPunches = false,
					Code = string.Empty,
					DayType = ClosureDayType.Holiday,
					Month = this.m_logDate.Month,
					Week = this.m_logDate.Week,
					Year = this.m_logDate.Year,
					ValueDate = this.m_logDate.ValueDateTime,
					ExpectedTime = 0,
					TotalTime = 0
				};
			}
			return ok;
		}
		/// <summary>
		/// Charges the no-punch event over session 1 (counting one occurrence and the session
		/// total) and over session 2 when it has an entry time. Expected time is the workday total
		/// on working days unless the event deducts, and the total time is the workday total only
		/// if the event counts as work.
		/// </summary>
		private bool ProccessNonHoliday(DayType workingDay, WorkdayData workday, string noPunchEventId, out ClosureResult result)
		{
			Event @event = this.m_punchManager.GetEvent(noPunchEventId);
			int eventTimeSum;
			int eventTime = eventTimeSum = 0;
			int time = 0;
			workday.SetLimits(this.m_logDate.ValueDateTime);
			eventTime = this.CalculateEventTime(@event, workday.Session1.SessionStart, workday.Session1.SessionEnding, 1, workday.Session1.SessionTotal);
			bool ok = eventTime != ERROR;
			eventTimeSum += eventTime;
			if (ok && workday.Session2.EntryTime != string.Empty)
			{
				eventTime = this.CalculateEventTime(@event, workday.Session2.SessionStart, workday.Session2.SessionEnding, 0, workday.Session2.SessionTotal);
				ok = (eventTime != ERROR);
				eventTimeSum += eventTime;
				eventTime = 0;
			}
			if (workingDay == DayType.WorkingDay && !@event.DeductsFromDutyTime)
			{
				time = workday.WorkdayTotalTime;
			}
			result = new ClosureResult
			{
				HasPunches = false,
				Code = noPunchEventId,
				DayType = ClosureDayType.Event,
				Month = this.m_logDate.Month,
				Week = this.m_logDate.Week,
				Year = this.m_logDate.Year,
				ValueDate = this.m_logDate.ValueDateTime,
				ExpectedTime = time,
				TotalTime = (@event.CountAsWork ? workday.WorkdayTotalTime : 0)
			};
			// On working days the difference between total and duty time (workday total minus
			// deductions) is charged as "S003" when short and as "S005" when over.
			if (workingDay == DayType.WorkingDay)
			{
				DateTime sessionEnding = workday.HasTwoSessions ? workday.Session2.SessionEnding : workday.Session1.SessionEnding;
				int dutyTime = workday.WorkdayTotalTime - this.m_timeToDeduct;
				if (dutyTime < 0)
				{
					dutyTime = 0;
				}
				if (result.TotalTime < dutyTime)
				{
					Event shortfallEvent = this.m_punchManager.GetEvent("S003");
					eventTime = this.CalculateEventTime(shortfallEvent, workday.Session1.SessionStart, sessionEnding, dutyTime - eventTimeSum);
					eventTimeSum += eventTime;
				}
				else if (result.TotalTime > dutyTime)
				{
					Event excessEvent = this.m_punchManager.GetEvent("S005");
					eventTime = this.CalculateEventTime(excessEvent, workday.Session1.SessionStart, sessionEnding, result.TotalTime - dutyTime);
					eventTimeSum += eventTime;
				}
				ok = (eventTime != ERROR);
			}
			return ok;
		}
		/// <summary>
		/// Closes a day with a single punch. When the workday justifies an entry event without an
		/// exit and the punch carries an entry-type event, the event covers the time from the punch
		/// to the end of its session(s). Otherwise the punch is recorded as a zero-length piece and
		/// checked for lateness.
		/// </summary>
		private bool ProcessOnePunchDay(QUAVEVIOSimplePunch punch, WorkdayData curWorkday, Event noPunchEvent, out ClosureResult result)
		{
			bool ok = true;
			int eventTime = 0;
			int totalTime = 0;
			Event @event = this.m_punchManager.GetEvent(punch.EventId);
			DayType dayType = this.m_calendarManager.IsWorkingDay(this.m_curEmployee.Code, this.m_curEmployee.CalendarId, this.m_logDate.ValueDateTime);
			if (curWorkday.JustifyEntryEventIfNoExit && punch.EventId != "0000" && @event.EventType == CommonData.Enterprise.EventType.Entry)
			{
				if (curWorkday.HasTwoSessions)
				{
					// Before the end of session 1, the event covers the rest of session 1 and all
					// of session 2. Otherwise only the rest of session 2 is covered.
					if (punch.DateTime < curWorkday.Session1.SessionEnding)
					{
						eventTime = this.CalculateEventTime(@event, punch.DateTime, curWorkday.Session1.SessionEnding);
						ok = (eventTime != ERROR);
						totalTime = eventTime;
						if (ok)
						{
							eventTime = this.CalculateEventTime(@event, curWorkday.Session2.SessionStart, curWorkday.Session2.SessionEnding);
							totalTime += eventTime;
							ok = (eventTime != ERROR);
						}
					}
					else
					{
						eventTime = this.CalculateEventTime(@event, punch.DateTime, curWorkday.Session2.SessionEnding);
						ok = (eventTime != ERROR);
					}
				}
				else if (punch.DateTime < curWorkday.Session1.SessionEnding)
				{
					eventTime = this.CalculateEventTime(@event, punch.DateTime, curWorkday.Session1.SessionEnding);
				}
			}
			else
			{
				if (@event.EventType != CommonData.Enterprise.EventType.Entry)
				{
					this.GetEvent("0000");
				}
				eventTime = this.CalculateEventTime(@event, punch.DateTime, punch.DateTime);
				ok = (eventTime != ERROR);
				totalTime = eventTime;
				if (dayType != DayType.Holiday || (@event.EventType != CommonData.Enterprise.EventType.Entry && @event.Code != "0000"))
				{
					Event latenessEvent;
					this.GetLatenessEvent(noPunchEvent, curWorkday, punch, out latenessEvent);
					ok = this.LateEarlyEntry(punch.DateTime, curWorkday.Session1, curWorkday.JustifyIncidents, latenessEvent, ref totalTime);
				}
			}
			// Holidays expect nothing and skip the end-of-day settlement, so no shortfall or
			// excess is recorded for them.
			int expectedTime = 0;
			if (dayType != DayType.Holiday)
			{
				expectedTime = curWorkday.WorkdayTotalTime - this.m_timeToDeduct;
				if (expectedTime < 0)
				{
					expectedTime = 0;
				}
				ok = this.EndDayPunchesClosure(null, curWorkday, ref totalTime);
			}
			result = new ClosureResult
			{
				Code = curWorkday.Code,
				ExpectedTime = expectedTime,
				TotalTime = totalTime,
				DayType = ClosureDayType.Workday,
				HasPunches = true,
				Week = this.m_logDate.Week,
				Month = this.m_logDate.Month,
				Year = this.m_logDate.Year,
				ValueDate = this.m_logDate.ValueDateTime
			};
			return ok;
		}
		/// <summary>
		/// Closes a day with two or more punches taken as entry/exit pairs. It applies breaks and
		/// terminal event changes first, then charges lateness, the gaps between pairs and each
		/// pair's time, and settles the day in EndDayPunchesClosure.
		/// </summary>
		private bool ProcessDayPunches(List<QUAVEVIOSimplePunch> punches, WorkdayData curWorkday, Event noPunchEvent, out ClosureResult result)
		{
			DayInfo dayInfo = default(DayInfo);
			DayType dayType = DayType.Error;
			int workTime = 0;
			bool reachedSession2 = false;
			Conversor.StringToDate(this.m_logDate.ValueDate);
			bool ok = this.m_calendarManager.GetDayInfo(this.m_logDate.ValueDate, this.m_curEmployee.Code, this.m_curEmployee.CalendarId, out dayInfo);
			if (ok)
			{
				dayType = this.m_calendarManager.IsWorkingDay(dayInfo.DayTypeId);
				ok = (dayType != DayType.Error);
			}
			if (ok)
			{
				ok = this.m_breakFinder.SearchBreaks(punches, BreakType.CalendarBreak, dayInfo.DayTypeId);
			}
			if (ok)
			{
				ok = this.m_breakFinder.SearchBreaks(punches, BreakType.WorkdayBreak, dayInfo.DayTypeId);
			}
			if (ok)
			{
				this.m_terminalEventManager.ModifyEvents(punches, dayInfo.DayTypeId);
			}
			for (int i = 0; ok && i < punches.Count; i += 2)
			{
				Event previousExitEvent = default(Event);
				QUAVEVIOSimplePunch entry = punches[i];
				QUAVEVIOSimplePunch exit;
				// An odd last punch is paired with itself, giving a zero-length piece.
				if (i == punches.Count - 1)
				{
					exit = punches[i];
				}
				else
				{
					exit = punches[i + 1];
				}
				// Events on the wrong side of a pair are cleared: exit-type events on an entry and
				// entry-type events on an exit become "0000".
				if (this.m_punchManager.GetEvent(entry.EventId).EventType == CommonData.Enterprise.EventType.Exit)
				{
					entry.EventId = "0000";
				}
				if (this.m_punchManager.GetEvent(exit.EventId).EventType == CommonData.Enterprise.EventType.Entry)
				{
					exit.EventId = "0000";
				}
				QUAVEVIOSimplePunch previousExit = null;
				int eventTime = 0;
				Event entryEvent = this.m_punchManager.GetEvent(entry.EventId);
				this.m_punchManager.GetEvent(exit.EventId);
				if (i == 0)
				{
					if (dayType != DayType.Holiday || (entryEvent.EventType != CommonData.Enterprise.EventType.Entry && entryEvent.Code != "0000"))
					{
						Event latenessEvent;
						this.GetLatenessEvent(noPunchEvent, curWorkday, entry, out latenessEvent);
						// First pair: an entry after session 1's latest ending on a two-session
						// day also charges session 1 up to its end with the lateness event (unless
						// it is "S002"), then checks lateness against session 2.
						if (entry.DateTime <= curWorkday.Session1.SessionLatestEnding || !curWorkday.HasTwoSessions)
						{
							ok = this.LateEarlyEntry(entry.DateTime, curWorkday.Session1, curWorkday.JustifyIncidents, latenessEvent, ref workTime);
						}
						else
						{
							if (latenessEvent.Code != "S002")
							{
								ok = this.LateEarlyEntry(curWorkday.Session1.SessionEnding, curWorkday.Session1, curWorkday.JustifyIncidents, latenessEvent, ref workTime);
							}
							ok = this.LateEarlyEntry(entry.DateTime, curWorkday.Session2, curWorkday.JustifyIncidents, latenessEvent, ref workTime);
						}
					}
				}
				else
				{
					previousExit = punches[i - 1];
					previousExitEvent = this.m_punchManager.GetEvent(previousExit.EventId);
					// A gap closed by an exit event is charged with that event when it stays in
					// one session or starts after session 1 ended.
					if (previousExitEvent.Code != "0000" && previousExitEvent.EventType != CommonData.Enterprise.EventType.Entry)
					{
						if (this.SameSession(curWorkday, previousExit.DateTime, entry.DateTime) || previousExit.DateTime >= curWorkday.Session1.SessionEnding)
						{
							DateTime gapEnd = entry.DateTime;
							DateTime gapStart = previousExit.DateTime;
							// reachedSession2 is true once a previous pair reached session 2. When
							// JustifyOnlyInsideSessionTime is set, the charged gap is clipped to
							// session time.
							if (reachedSession2)
							{
								if (curWorkday.JustifyOnlyInsideSessionTime && entry.DateTime > curWorkday.Session2.SessionEnding)
								{
									gapEnd = curWorkday.Session2.SessionEnding;
								}
							}
							else if (curWorkday.JustifyOnlyInsideSessionTime && entry.DateTime > curWorkday.Session1.SessionEnding)
							{
								gapEnd = curWorkday.Session1.SessionEnding;
								if (curWorkday.HasTwoSessions && entry.DateTime > curWorkday.Session2.SessionStart)
								{
									gapStart = curWorkday.Session2.SessionStart;
									gapEnd = entry.DateTime;
								}
							}
							if (gapStart <= gapEnd)
							{
								eventTime = this.CalculateEventTime(previousExitEvent, gapStart, gapEnd);
								workTime += eventTime;
								ok = (eventTime != ERROR);
							}
						}
						else
						{
							// A gap that crosses into session 2 charges the exit event only up to
							// the end of session 1. Session 2 is then checked for lateness, with
							// "S004" as the no-punch event.
							if (previousExit.DateTime < Conversor.StringToDateTime(Conversor.DateToString(curWorkday.Session1.SessionEnding), curWorkday.Session1.ExitTime))
							{
								eventTime = this.CalculateEventTime(previousExitEvent, previousExit.DateTime, curWorkday.Session1.SessionEnding);
							}
							ok = (eventTime != ERROR);
							Event latenessEvent;
							if (ok && curWorkday.HasTwoSessions && entry.DateTime >= curWorkday.Session2.SessionStart)
							{
								this.GetLatenessEvent(this.m_punchManager.GetEvent("S004"), curWorkday, entry, out latenessEvent);
								workTime += eventTime;
								ok = this.LateEarlyEntry(entry.DateTime, curWorkday.Session2, curWorkday.JustifyIncidents, latenessEvent, ref workTime);
							}
						}
					}
					else if (previousExitEvent.Code == "0000")
					{
						ok = (eventTime != ERROR);
						// A plain exit followed by the first entry after session 1 ended only
						// checks session 2 lateness, once per day while reachedSession2 is false.
						if (!reachedSession2 && curWorkday.HasTwoSessions && curWorkday.Session1.SessionEnding < entry.DateTime && (dayType != DayType.Holiday || (entryEvent.EventType != CommonData.Enterprise.EventType.Entry && entryEvent.Code != "0000")))
						{
							Event latenessEvent;
							this.GetLatenessEvent(this.m_punchManager.GetEvent("S004"), curWorkday, entry, out latenessEvent);
							ok = this.LateEarlyEntry(entry.DateTime, curWorkday.Session2, curWorkday.JustifyIncidents, latenessEvent, ref workTime);
						}
					}
				}
				reachedSession2 = (curWorkday.HasTwoSessions && (entry.DateTime >= curWorkday.Session2.SessionStart || exit.DateTime >= curWorkday.Session2.SessionStart));
				if (ok)
				{
					// A pair's time is charged with the entry's event when it is an entry type.
					// Otherwise it is charged as ordinary work "0000".
					if (entryEvent.EventType != CommonData.Enterprise.EventType.Entry && entryEvent.Code != "0000")
					{
						entryEvent = this.m_punchManager.GetEvent("0000");
					}
					eventTime = this.CalculateEventTime(entryEvent, entry.DateTime, exit.DateTime);
					ok = (eventTime != ERROR);
					workTime += eventTime;
				}
			}
			if (ok)
			{
				// The last punch is passed for an exit-event check only when the count is even,
				// because with an odd count the last punch is an unpaired entry.
				QUAVEVIOSimplePunch lastPunch = (punches.Count % 2 == 0) ? punches[punches.Count - 1] : null;
				ok = this.EndDayPunchesClosure(lastPunch, curWorkday, ref workTime);
			}
			int expectedTime = 0;
			if (dayType != DayType.Holiday)
			{
				expectedTime = curWorkday.WorkdayTotalTime - this.m_timeToDeduct;
				if (expectedTime < 0)
				{
					expectedTime = 0;
				}
			}
			result = new ClosureResult
			{
				Code = curWorkday.Code,
				ExpectedTime = expectedTime,
				TotalTime = workTime,
				DayType = ClosureDayType.Workday,
				HasPunches = true,
				Week = this.m_logDate.Week,
				Month = this.m_logDate.Month,
				Year = this.m_logDate.Year,
				ValueDate = this.m_logDate.ValueDateTime
			};
			return ok;
		}
		/// <summary>
		/// Charges the event on the day's last exit over the session time left after it: the rest
		/// of session 1, and the rest of session 2 (or all of it when the exit came before it and
		/// JustifyOnlyInsideSessionTime is set). Entry-type events and "0000" are ignored.
		/// </summary>
		private bool CheckLastExit(WorkdayData curWorkday, QUAVEVIOSimplePunch lastExit, ref int totalTime)
		{
			bool result = true;
			int eventTime = 0;
			Event @event = this.m_punchManager.GetEvent(lastExit.EventId);
			if (@event.EventType == CommonData.Enterprise.EventType.Entry || @event.Code == "0000")
			{
				return true;
			}
			if (lastExit.DateTime < curWorkday.Session1.SessionEnding)
			{
				eventTime = this.CalculateEventTime(@event, lastExit.DateTime, curWorkday.Session1.SessionEnding);
			}
			if (eventTime != ERROR)
			{
				totalTime += eventTime;
			}
			else
			{
				result = false;
			}
			if (curWorkday.HasTwoSessions && result && lastExit.DateTime < curWorkday.Session2.SessionEnding)
			{
				if (lastExit.DateTime >= curWorkday.Session2.SessionStart && lastExit.DateTime < curWorkday.Session2.SessionEnding)
				{
					eventTime = this.CalculateEventTime(@event, lastExit.DateTime, curWorkday.Session2.SessionEnding);
					if (eventTime != ERROR)
					{
						totalTime += eventTime;
					}
					else
					{
						result = false;
					}
				}
				else if (lastExit.DateTime <= curWorkday.Session2.SessionStart && curWorkday.JustifyOnlyInsideSessionTime)
				{
					eventTime = this.CalculateEventTime(@event, curWorkday.Session2.SessionStart, curWorkday.Session2.SessionEnding);
					if (eventTime != ERROR)
					{
						totalTime += eventTime;
					}
					else
					{
						result = false;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Settles the controlled-event rules at day end over the workday span. Exceed rules over
		/// their Time record the excess with EventToUpdate. Add rules under Time (with some time or
		/// ForceMinimum) record the shortfall. Payroll costs are adjusted unless UseRealTime, and
		/// every Total is reset.
		/// </summary>
		private int ControlledEventsLog(DateTime start, DateTime ending)
		{
			bool failed = false;
			int timeAdjustment = 0;
			for (int i = 0; i < this.eventTimes.Count; i++)
			{
				if (this.eventTimes[i].Mode == Handles.Exceed)
				{
					if (this.eventTimes[i].Time < this.eventTimes[i].Total)
					{
						Event @event = this.m_punchManager.GetEvent(this.eventTimes[i].EventToUpdate);
						int eventTime = this.CalculateEventTime(@event, start, ending, this.eventTimes[i].Total - this.eventTimes[i].Time);
						failed = (eventTime == ERROR);
						if (!this.eventTimes[i].UseRealTime)
						{
							timeAdjustment = this.eventTimes[i].Time - this.eventTimes[i].Total;
							this.m_payrollManager.UpdateCosts(timeAdjustment);
						}
					}
				}
				else if (this.eventTimes[i].Time > this.eventTimes[i].Total && (this.eventTimes[i].Total != 0 || this.eventTimes[i].ForceMinimum))
				{
					Event @event = this.m_punchManager.GetEvent(this.eventTimes[i].EventToUpdate);
					if (!this.eventTimes[i].UseRealTime)
					{
						timeAdjustment = this.eventTimes[i].Total - this.eventTimes[i].Time;
					}
					this.m_payrollManager.UpdateCosts(this.eventTimes[i].UseRealTime ? 0 : timeAdjustment);
					int eventTime = this.CalculateEventTime(@event, start, ending, 1, this.eventTimes[i].Time - this.eventTimes[i].Total);
					failed = (eventTime == ERROR);
					if (!failed && this.eventTimes[i].Total == 0 && this.eventTimes[i].ForceMinimum && !this.eventTimes[i].UseRealTime)
					{
						@event = this.m_punchManager.GetEvent(this.eventTimes[i].ControlledEvent);
						@event.CountAsWork = false;
						this.CalculateEventTime(@event, start, ending, 1, this.eventTimes[i].Time - this.eventTimes[i].Total);
						failed = (eventTime == ERROR);
					}
				}
				this.eventTimes[i].Total = 0;
			}
			if (!failed)
			{
				return timeAdjustment;
			}
			return ERROR;
		}
		/// <summary>
		/// Settles a day. It charges the last exit's event, applies controlled events (skipped on
		/// holidays unless forced), trims session overflows, adds the paid pieces to the total, and
		/// records the difference from expected time. Example: total 480, 60 deducted and 400
		/// worked gives expected 420 and a 20-minute "S003" piece.
		/// </summary>
		private bool EndDayPunchesClosure(QUAVEVIOSimplePunch lastPunch, WorkdayData curWorkday, ref int totalTime)
		{
			int eventTime = 0;
			DayType dayType = this.m_calendarManager.IsWorkingDay(this.m_curEmployee.Code, this.m_curEmployee.CalendarId, this.m_logDate.ValueDateTime);
			bool result = true;
			if (lastPunch != null && lastPunch.EventId != "0000")
			{
				result = this.CheckLastExit(curWorkday, lastPunch, ref totalTime);
			}
			if (result && (dayType != DayType.Holiday || curWorkday.ForceMinimumTimeOnHolidays))
			{
				eventTime = this.ControlledEventsLog(curWorkday.Session1.SessionStart, curWorkday.HasTwoSessions ? curWorkday.Session2.SessionEnding : curWorkday.Session1.SessionEnding);
				result = (eventTime != ERROR);
			}
			if (result)
			{
				DateTime sessionEnding = curWorkday.HasTwoSessions ? curWorkday.Session2.SessionEnding : curWorkday.Session1.SessionEnding;
				// CheckOverflows must run before the sum because it trims pieces and recomputes
				// m_timeToDeduct, which the expected time uses.
				this.CheckOverflows(curWorkday);
				totalTime += this.m_closureBreakdown.Where((NSClosureBreakdown paidPiece) => paidPiece.Incident.CountAsWork).Select((NSClosureBreakdown paidPiece) => paidPiece.EventTime).Sum();
				if (totalTime < 0)
				{
					totalTime = 0;
				}
				int expectedTime;
				if (dayType == DayType.Holiday)
				{
					expectedTime = 0;
				}
				else
				{
					expectedTime = curWorkday.WorkdayTotalTime - this.m_timeToDeduct;
				}
				if (expectedTime < 0)
				{
					expectedTime = 0;
				}
				if (totalTime < expectedTime)
				{
					Event shortfallEvent = this.m_punchManager.GetEvent("S003");
					eventTime = this.CalculateEventTime(shortfallEvent, curWorkday.Session1.SessionStart, sessionEnding, expectedTime - totalTime);
					totalTime += eventTime;
				}
				else if (totalTime > expectedTime)
				{
					Event excessEvent = this.m_punchManager.GetEvent("S005");
					eventTime = this.CalculateEventTime(excessEvent, curWorkday.Session1.SessionStart, sessionEnding, totalTime - expectedTime);
					totalTime += eventTime;
				}
				result = (eventTime != ERROR);
			}
			return result;
		}
		/// <summary>
		/// Saves the day. Breakdown pieces and their accrual and cost data go first, then the
		/// CIERRE row, then one CIERRE_ACUMULADORES row per accrual touched that day, then the
		/// payroll log, stopping at the first failure.
		/// </summary>
		private bool SaveClosureResult(WorkdayData workday, ClosureResult processResult)
		{
			string companyId = TELVORIAProvider.GetDbSettings(this.m_dbId).CompanyId;
			string[] columns = new string[]
			{
				"IdEmpleado",
				"Fecha",
				"Incidencia",
				"Total",
				"TipoDia",
				"Semana",
				"Mes",
				"Anho",
				"HorasEstandar",
				"IdUbicacion",
				"IdCentro"
			};
			DayInfo dayInfo = default(DayInfo);
			bool result = this.m_calendarManager.GetDayInfo(this.m_logDate.ValueDate, this.m_curEmployee.Code, this.m_curEmployee.CalendarId, out dayInfo);
			if (result)
			{
				result = this.SaveAccrualBreakdown();
			}
			DayType dayType = DayType.Error;
			if (result)
			{
				dayType = this.m_calendarManager.IsWorkingDay(dayInfo.DayTypeId);
				result = (dayType != DayType.Error);
			}
			// TipoDia is "I" for event days, "D" for holidays and "H" plus the calendar day type
			// for worked days. Other queries find worked days by the "H" prefix.
			string dayTypeCode = "D";
			switch (processResult.DayType)
			{
			case ClosureDayType.Event:
			{
				dayTypeCode = "I";
				break;
			}
			case ClosureDayType.Holiday:
			{
				dayTypeCode = "D";
				break;
			}
			case ClosureDayType.Workday:
			{
				dayTypeCode = "H" + dayInfo.DayTypeId;
				break;
			}
			}
			string[] values = new string[]
			{
				this.m_curEmployee.Code,
				this.m_logDate.ValueDate,
				processResult.Code,
				processResult.TotalTime.ToString(),
				dayTypeCode,
				processResult.Week.ToString(),
				processResult.Month.ToString(),
				processResult.Year.ToString(),
				processResult.ExpectedTime.ToString(),
				this.m_curEmployee.DepartmentId,
				this.m_curEmployee.CenterId
			};
			result = result && this.m_transaction.TransactionSave("CIERRE" + companyId, columns, values);
			columns = new string[]
			{
				"IdCierre",
				"IdEmpleado",
				"Fecha",
				"IdAcumulador",
				"TotalTiempo",
				"TotalVeces",
				"Semana",
				"Mes",
				"Anho"
			};
			for (int i = 0; result && i < this.accruals.Count; i++)
			{
				if (this.accruals[i].Save)
				{
					// The row id hashes employee, date, accrual and period, so the same accrual on
					// the same day always gets the same id.
					string accrualRowId = Encryption.Hash(this.m_curEmployee.Code + this.m_logDate.ValueDate + this.accruals[i].AccrualId + this.m_logDate.Week.ToString() + this.m_logDate.Month.ToString() + this.m_logDate.Year.ToString());
					values = new string[]
					{
						accrualRowId,
						this.m_curEmployee.Code,
						this.m_logDate.ValueDate,
						this.accruals[i].AccrualId,
						this.accruals[i].Time.ToString(),
						this.accruals[i].Occurrences.ToString(),
						this.m_logDate.Week.ToString(),
						this.m_logDate.Month.ToString(),
						this.m_logDate.Year.ToString()
					};
					result = this.m_transaction.TransactionSave("CIERRE_ACUMULADORES" + companyId, columns, values);
				}
			}
			if (result)
			{
				result = this.m_payrollManager.SavePayrollLog(this.m_transaction);
			}
			return result;
		}
		/// <summary>
		/// Picks the event charged for a late entry. A calendar-justified plain entry uses the
		/// day's no-punch event unless that is "S004". Otherwise it uses the entry's own event, or
		/// "S002" when the entry has none or carries an entry-type event.
		/// </summary>
		private void GetLatenessEvent(Event noPunchEvent, WorkdayData curWorkday, QUAVEVIOSimplePunch entry, out Event latenessEvent)
		{
			if (curWorkday.JustifyLateEntryCalendar && entry.EventId == "0000" && noPunchEvent.Code != "S004")
			{
				latenessEvent = noPunchEvent;
				return;
			}
			latenessEvent = this.m_punchManager.GetEvent(entry.EventId);
			if (entry.EventId == "0000" || latenessEvent.EventType == CommonData.Enterprise.EventType.Entry)
			{
				latenessEvent = this.m_punchManager.GetEvent("S002");
			}
		}
		/// <summary>
		/// Charges late entries from session start (or earliest start when justifying from start
		/// with a non-"S002" event) up to the entry, adding to work time only if the event counts
		/// as work. An entry before the earliest start records "S001" from the entry to the session
		/// start.
		/// </summary>
		private bool LateEarlyEntry(DateTime entry, Session session, bool justifyEventFromStart, Event latenessEvent, ref int workTime)
		{
			int eventTime = 0;
			if (session.SessionLatestStart < entry || (justifyEventFromStart && session.SessionEarliestStart < entry) || (latenessEvent.Code != "S002" && session.SessionStart < entry))
			{
				if (session.SessionLatestStart < entry || (latenessEvent.Code != "S002" && entry > session.SessionStart))
				{
					DateTime lateFrom = session.SessionStart;
					if (latenessEvent.Code != "S002" && justifyEventFromStart)
					{
						lateFrom = session.SessionEarliestStart;
					}
					eventTime = this.CalculateEventTime(latenessEvent, lateFrom, entry);
				}
				else if (session.SessionEarliestStart < entry && justifyEventFromStart && latenessEvent.Code != "S002")
				{
					eventTime = this.CalculateEventTime(latenessEvent, session.SessionEarliestStart, entry);
				}
				if (latenessEvent.CountAsWork)
				{
					workTime += eventTime;
				}
			}
			else if (session.SessionEarliestStart > entry)
			{
				eventTime = this.CalculateEventTime(this.m_punchManager.GetEvent("S001"), entry, session.SessionStart);
			}
			return eventTime != ERROR;
		}
		/// <summary>
		/// When the workday justifies session time, trims paid pieces that exceed each session
		/// total. It then sets m_timeToDeduct to the sum of deducting pieces, replacing the running
		/// value that CalculateEventTime accumulated.
		/// </summary>
		private void CheckOverflows(WorkdayData workday)
		{
			IEnumerable<NSClosureBreakdown> paidPieces = from eventPiece in this.m_closureBreakdown
			where eventPiece.Incident.CountAsWork || eventPiece.Incident.DeductsFromDutyTime
			orderby eventPiece.StartTime
			select eventPiece;
			if (paidPieces.Count() > 0 && workday.JustifySessionTime)
			{
				this.CheckSessionTimeOverflow(workday.Session1, paidPieces);
				if (workday.HasTwoSessions)
				{
					this.CheckSessionTimeOverflow(workday.Session2, paidPieces);
				}
			}
			IEnumerable<NSClosureBreakdown> deductingPieces = from eventPiece in this.m_closureBreakdown
			where eventPiece.Incident.DeductsFromDutyTime
			orderby eventPiece.StartTime
			select eventPiece;
			this.m_timeToDeduct = deductingPieces.Sum((NSClosureBreakdown x) => x.EventTime);
		}
		/// <summary>
		/// Saves each breakdown piece with its accruals and cost. After the first failure the
		/// &amp;&amp; skips the remaining pieces.
		/// </summary>
		private bool SaveAccrualBreakdown()
		{
			bool res = true;
			this.m_closureBreakdown.ForEach(delegate(NSClosureBreakdown x)
			{
				res = (res && this.CalculatePayrollAndSaveAccruals(x, this.m_transaction));
			});
			return res;
		}
		/// <summary>
		/// Adds the piece's minutes to each linked accrual (occurrences were counted when the piece
		/// was created). Work-counting pieces get a cost formatted "###0.00", with the database's
		/// thousands separator replaced by its decimal separator.
		/// </summary>
		private bool CalculatePayrollAndSaveAccruals(NSClosureBreakdown closureBreakdown, TELVORIA transaction)
		{
			if (closureBreakdown.Incident.CreateLog)
			{
				for (int i = 0; i < closureBreakdown.Incident.Accruals.Count; i++)
				{
					this.CalculateAccruals(closureBreakdown.Incident.Accruals[i].Code, closureBreakdown.Incident.Accruals[i].Operation, closureBreakdown.EventTime, 0);
				}
			}
			if (closureBreakdown.Incident.CountAsWork)
			{
				double cost = this.m_payrollManager.CalculateCosts(closureBreakdown.StartTime.TimeOfDay, closureBreakdown.EndTime.TimeOfDay, closureBreakdown.StartTime, closureBreakdown.EventTime);
				string decimalSeparator;
				string thousandSeparator;
				if (transaction.GetNumericSeparators(out decimalSeparator, out thousandSeparator))
				{
					closureBreakdown.Prize = cost.ToString("###0.00").Replace(thousandSeparator, decimalSeparator).ToString();
				}
			}
			return closureBreakdown.Save(transaction);
		}
		/// <summary>
		/// If the paid pieces overlapping a session add up to more than SessionTotal, the excess
		/// minutes are cut from the first piece's start, or else from the last piece's end. Pieces
		/// with code "0000" are not trimmed. Example: total 240 and pieces summing 270 move the
		/// first piece's start 30 minutes later.
		/// </summary>
		private void CheckSessionTimeOverflow(Session session, IEnumerable<NSClosureBreakdown> paidEvents)
		{
			if (!session.Workday.JustifySessionTime || paidEvents.Count() == 0)
			{
				return;
			}
			int totalTime = 0;
			IEnumerable<NSClosureBreakdown> sessionPieces = from eventPiece in paidEvents
			where eventPiece.EndTime > session.SessionEarliestStart && eventPiece.StartTime < session.SessionLatestEnding
			select eventPiece;
			foreach (NSClosureBreakdown piece in sessionPieces)
			{
				totalTime += piece.EventTime;
			}
			if (totalTime > session.SessionTotal)
			{
				NSClosureBreakdown firstPiece = sessionPieces.First();
				NSClosureBreakdown lastPiece = sessionPieces.Last();
				if (firstPiece.Incident.Code != "0000")
				{
					DateTime newStart = firstPiece.StartTime.AddMinutes(totalTime - session.SessionTotal);
					// A shifted start outside the earliest/latest start window falls back to the
					// session start, and the end is clamped the same way.
					if (newStart < session.SessionEarliestStart)
					{
						newStart = session.SessionStart;
					}
					if (newStart > session.SessionLatestStart)
					{
						newStart = session.SessionStart;
					}
					firstPiece.StartTime = newStart;
					firstPiece.EventTime = this.DeductTimeIgnoringSeconds(firstPiece.EndTime, firstPiece.StartTime);
					return;
				}
				if (lastPiece.Incident.Code != "0000")
				{
					DateTime newEnd = lastPiece.EndTime.AddMinutes(session.SessionTotal - totalTime);
					if (newEnd < session.SessionEarliestEnding)
					{
						newEnd = session.SessionEnding;
					}
					if (newEnd > session.SessionLatestEnding)
					{
						newEnd = session.SessionEnding;
					}
					lastPiece.EndTime = newEnd;
					lastPiece.EventTime = this.DeductTimeIgnoringSeconds(lastPiece.EndTime, lastPiece.StartTime);
				}
			}
		}
		/// <summary>
		/// Whole minutes between two times after dropping seconds. Example: 10:15:50 − 08:00:30 is
		/// 10:15 − 08:00 = 135.
		/// </summary>
		private int DeductTimeIgnoringSeconds(DateTime firstItem, DateTime secondItem)
		{
			firstItem = firstItem.AddSeconds(-firstItem.Second);
			secondItem = secondItem.AddSeconds(-secondItem.Second);
			return (int)(firstItem - secondItem).TotalMinutes;
		}
		private int CalculateEventTime(Event incident, DateTime start, DateTime ending, int eventTime)
		{
			return this.CalculateEventTime(incident, start, ending, 1, eventTime);
		}
		private int CalculateEventTime(Event incident, DateTime start, DateTime ending)
		{
			return this.CalculateEventTime(incident, start, ending, 1, -1);
		}
		/// <summary>
		/// Records a breakdown piece for the event over [start, ending]. A negative eventTime means
		/// the span's minutes are used, and otherwise the given minutes. It counts sum occurrences
		/// for the event's accruals, adds deducting time to m_timeToDeduct, and applies
		/// controlled-event rules before storing the minutes.
		/// </summary>
		private int CalculateEventTime(Event incident, DateTime start, DateTime ending, int sum, int eventTime)
		{
			int result = 0;
			bool ok = true;
			bool timeOverridden = false;
			double minutes;
			if (eventTime < 0)
			{
				minutes = this.DeductTimeIgnoringSeconds(ending, start);
				eventTime = (int)minutes;
			}
			else
			{
				minutes = eventTime;
				timeOverridden = true;
			}
			if (incident.CreateLog)
			{
				for (int i = 0; i < incident.Accruals.Count; i++)
				{
					this.CalculateAccruals(incident.Accruals[i].Code, incident.Accruals[i].Operation, 0, sum);
				}
			}
			if (incident.DeductsFromDutyTime)
			{
				this.m_timeToDeduct += eventTime;
			}
			if (this.GetControlledEvents(incident.Code, ref eventTime))
			{
				timeOverridden = true;
			}
			if (ok)
			{
				this.m_closureBreakdown.Add(new NSClosureBreakdown
				{
					EmployeeId = this.m_curEmployee.Code,
					LogDate = this.m_logDate,
					StartTime = start,
					EndTime = ending,
					Incident = incident,
					EventTime = eventTime,
					Prize = "0"
				});
			}
			if (!ok)
			{
				result = ERROR;
			}
			return result;
		}
		/// <summary>
		/// Applies an accrual operation. Add/Subtract Time changes only time, the TimeAndOccurrence
		/// forms change both, and OccurrenceReplaceTime changes only occurrences. It marks the
		/// accrual for saving even when the amounts are zero, and unknown accrual codes are
		/// ignored.
		/// </summary>
		private void CalculateAccruals(string accrualId, AccrualOperations method, int total, int sum)
		{
			for (int i = 0; i < this.accruals.Count; i++)
			{
				if (this.accruals[i].AccrualId == accrualId)
				{
					switch (method)
					{
					case AccrualOperations.AddTime:
					case AccrualOperations.AddTimeAndOccurrence:
					case AccrualOperations.AddOccurrenceReplaceTime:
					{
						if (method != AccrualOperations.AddOccurrenceReplaceTime)
						{
							this.accruals[i].Time += total;
						}
						if (method != AccrualOperations.AddTime)
						{
							this.accruals[i].Occurrences += sum;
						}
						break;
					}
					case AccrualOperations.SubstractTime:
					case AccrualOperations.SubstractTimeAndOccurrence:
					case AccrualOperations.SubstractOccurrenceReplaceTime:
					{
						if (method != AccrualOperations.SubstractOccurrenceReplaceTime)
						{
							this.accruals[i].Time -= total;
						}
						if (method != AccrualOperations.SubstractTime)
						{
							this.accruals[i].Occurrences -= sum;
						}
						break;
					}
					}
					this.accruals[i].Save = true;
				}
			}
		}
		/// <summary>
		/// Tells whether a gap stays in one session. It is always true for one-session workdays.
		/// Otherwise it is true when the next entry is before session 2's earliest start or the
		/// previous exit is after it.
		/// </summary>
		private bool SameSession(WorkdayData curWorkday, DateTime lastExit, DateTime entryTime)
		{
			if (!curWorkday.HasTwoSessions)
			{
				return true;
			}
			DateTime session2EarliestStart = curWorkday.Session2.SessionEarliestStart;
			// An earliest start later than the start means it wrapped past midnight, so it is
			// moved back one day.
			if (session2EarliestStart > curWorkday.Session2.SessionStart)
			{
				session2EarliestStart = session2EarliestStart.AddDays(-1.0);
			}
			return entryTime < session2EarliestStart || session2EarliestStart < lastExit;
		}
		/// <summary>
		/// Builds the closure date of a day. Month and year come from the calendar's month period
		/// and are cached per date. Week and ValueDate are set on every call. Example: 2 January
		/// assigned to period month 12 gets the previous year.
		/// </summary>
		protected override bool GetLogDate(DateTime date, out ClosureDate logDate)
		{
			date.ToString("MMdd");
			bool result = true;
			if (!this.m_closureDates.TryGetValue(date.ToDatabaseString(), out logDate))
			{
				logDate = default(ClosureDate);
				string month = "01";
				NSCalendarManager calendarManager = new NSCalendarManager(this.m_dbId);
				result = calendarManager.GetMonthPeriod(ref month, date.ToString("MM"), date.ToString("dd"));
				logDate.Month = Conversor.StringToInt(month);
				if (logDate.Month == 12 && date.Month == 1)
				{
					logDate.Year = date.Year - 1;
				}
				else if (logDate.Month == 1 && date.Month == 12)
				{
					logDate.Year = date.Year + 1;
				}
				else
				{
					logDate.Year = date.Year;
				}
				this.m_closureDates.Add(date.ToDatabaseString(), logDate);
			}
			logDate.Week = CalendarFunctions.GetYearWeek(date);
			logDate.ValueDate = Conversor.DateToString(date);
			return result;
		}
		/// <summary>
		/// Charges the workday's obligatory event for parts of the obligatory slots not covered by
		/// work-counting pieces. It walks the pieces in breakdown order and covers gaps before,
		/// between and after them. Workdays without an obligatory event, or with "0000", pass
		/// unchanged.
		/// </summary>
		private bool CheckObligatoryAttendance(WorkdayData curWorkday)
		{
			if (string.IsNullOrEmpty(curWorkday.ObligatoryIncidentId) || curWorkday.ObligatoryIncidentId == "0000")
			{
				return true;
			}
			int eventTime = 0;
			bool result = true;
			DateTime pieceStart = DateTime.MinValue;
			DateTime pieceEnd = DateTime.MinValue;
			DateTime previousEnd = DateTime.MaxValue;
			bool session1Started = false;
			bool session2Started = false;
			curWorkday.SetLimits(this.m_logDate.ValueDateTime);
			Event @event = this.m_punchManager.GetEvent(curWorkday.ObligatoryIncidentId);
			DateTime curFrom;
			DateTime curTo;
			DateTime curFrom2;
			DateTime curTo2;
			this.GetObligatorySlots(curWorkday, out curFrom, out curTo, out curFrom2, out curTo2);
			session1Started = curFrom == DateTime.MinValue;
			List<NSClosureBreakdown> paidPieces = this.m_closureBreakdown.FindAll((NSClosureBreakdown x) => x.Incident.CountAsWork).ToList();
			for (int i = 0; i < paidPieces.Count; i++)
			{
				if (!result)
				{
					break;
				}
				pieceStart = paidPieces[i].StartTime;
				pieceEnd = paidPieces[i].EndTime;
				if (previousEnd != pieceStart)
				{
					if (result && DateTime.MaxValue != previousEnd)
					{
						if (pieceStart > curTo && previousEnd < curTo)
						{
							eventTime = this.CalculateEventTime(@event, previousEnd, curTo, 1, this.DeductTimeIgnoringSeconds(curTo, previousEnd));
							result = (eventTime != ERROR);
						}
						else if (pieceStart > curTo2 && previousEnd < curTo2)
						{
							eventTime = this.CalculateEventTime(@event, previousEnd, curTo2, 1, this.DeductTimeIgnoringSeconds(curTo2, previousEnd));
							result = (eventTime != ERROR);
						}
					}
					if (result && pieceStart > curFrom && !session1Started)
					{
						if (pieceStart < curTo)
						{
							eventTime = this.CalculateEventTime(@event, curFrom, pieceStart, 1, this.DeductTimeIgnoringSeconds(pieceStart, curFrom));
						}
						else
						{
							eventTime = this.CalculateEventTime(@event, curFrom, curTo, 1, this.DeductTimeIgnoringSeconds(curTo, curFrom));
						}
						result = (eventTime != ERROR);
					}
					if (result && curFrom2 != DateTime.MinValue && pieceStart > curFrom2 && curWorkday.Session2.ObligatoryFrom != string.Empty && !session2Started)
					{
						if (pieceStart > curTo2)
						{
							eventTime = this.CalculateEventTime(@event, curFrom2, curTo2, 1, this.DeductTimeIgnoringSeconds(curTo2, curFrom2));
						}
						else
						{
							eventTime = this.CalculateEventTime(@event, curFrom2, pieceStart, 1, this.DeductTimeIgnoringSeconds(pieceStart, curFrom2));
						}
						result = (eventTime != ERROR);
					}
					session1Started = (pieceEnd > curFrom);
					session2Started = (pieceEnd > curFrom2);
				}
				previousEnd = pieceEnd;
			}
			if (result)
			{
				// With no paid pieces, each configured obligatory slot is charged in full.
				if (paidPieces.Count == 0)
				{
					if (curWorkday.Session1.ObligatoryFrom != string.Empty)
					{
						eventTime = this.CalculateEventTime(@event, curFrom, curTo, 1, this.DeductTimeIgnoringSeconds(curTo, curFrom));
					}
					result = (eventTime != ERROR);
					if (result && curWorkday.Session2.ObligatoryFrom != string.Empty)
					{
						eventTime = this.CalculateEventTime(@event, curFrom2, curTo2, 1, this.DeductTimeIgnoringSeconds(curTo2, curFrom2));
						result = (eventTime != ERROR);
					}
				}
				else
				{
					if (previousEnd < curTo)
					{
						if (previousEnd < curFrom)
						{
							eventTime = this.CalculateEventTime(@event, curFrom, curTo, 1, this.DeductTimeIgnoringSeconds(curTo, curFrom));
						}
						else
						{
							eventTime = this.CalculateEventTime(@event, previousEnd, curTo, 1, this.DeductTimeIgnoringSeconds(curTo, previousEnd));
						}
						result = (eventTime != ERROR);
					}
					if (previousEnd < curTo2 && result && curWorkday.Session2.ObligatoryFrom != string.Empty)
					{
						if (previousEnd < curFrom2)
						{
							eventTime = this.CalculateEventTime(@event, curFrom2, curTo2, 1, this.DeductTimeIgnoringSeconds(curTo2, curFrom2));
						}
						else
						{
							eventTime = this.CalculateEventTime(@event, previousEnd, curTo2, 1, this.DeductTimeIgnoringSeconds(curTo2, previousEnd));
						}
						result = (eventTime != ERROR);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Turns each session's obligatory from/to times into dates on the value date. A slot
		/// starting before its session start moves to the next day, and an end before the start
		/// also moves to the next day. Unset slots stay MinValue. Example: session 22:00 with slot
		/// 23:00–02:00 ends 02:00 the next day.
		/// </summary>
		private void GetObligatorySlots(WorkdayData curWorkday, out DateTime obligFromDate1, out DateTime obligToDate1, out DateTime obligFromDate2, out DateTime obligToDate2)
		{
			obligFromDate1 = DateTime.MinValue;
			obligToDate1 = DateTime.MinValue;
			obligFromDate2 = DateTime.MinValue;
			obligToDate2 = DateTime.MinValue;
			if (curWorkday.Session1.ObligatoryFrom != string.Empty)
			{
				obligFromDate1 = Conversor.StringToDateTime(this.m_logDate.ValueDate, curWorkday.Session1.ObligatoryFrom);
				obligToDate1 = Conversor.StringToDateTime(this.m_logDate.ValueDate, curWorkday.Session1.ObligatoryTo);
			}
			if (curWorkday.Session2.ObligatoryFrom != string.Empty)
			{
				obligFromDate2 = Conversor.StringToDateTime(this.m_logDate.ValueDate, curWorkday.Session2.ObligatoryFrom);
				obligToDate2 = Conversor.StringToDateTime(this.m_logDate.ValueDate, curWorkday.Session2.ObligatoryTo);
			}
			if (curWorkday.Session1.ObligatoryFrom != string.Empty)
			{
				if (curWorkday.Session1.SessionStart > obligFromDate1)
				{
					obligFromDate1 = obligFromDate1.AddDays(1.0);
				}
				if (obligFromDate1 > obligToDate1)
				{
					obligToDate1 = obligToDate1.AddDays(1.0);
				}
			}
			if (curWorkday.Session2.ObligatoryFrom != string.Empty)
			{
				if (curWorkday.Session2.SessionStart > obligFromDate2)
				{
					obligFromDate2 = obligFromDate2.AddDays(1.0);
				}
				if (obligFromDate2 > obligToDate2)
				{
					obligToDate2 = obligToDate2.AddDays(1.0);
				}
			}
		}
		/// <summary>
		/// True after StartManagers failed.
		/// </summary>
		public bool MustStartManager
		{
			get
			{
				return this.m_mustStartManager;
			}
		}
	}
}
