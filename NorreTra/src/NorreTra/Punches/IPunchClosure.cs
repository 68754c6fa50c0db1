/*
 * Abstract base for closing an employee's punches over a date range: derived classes supply punch
 * loading, closure bounds, log dates and the processing and deletion logic, while this class holds
 * the shared managers, the date limits and an optional database transaction. The Delete, Save and
 * NonQuery helpers send each write either straight to IDB or through the current transaction, so
 * calling StartTransaction before processing places a subclass's writes in one unit that
 * RollbackTransaction can undo. SetClosureLimits fixes the day range that the short DeleteClosure
 * overload reuses, and Dispose drops the references and disposes the employee manager.
 */
using System;
using System.Collections.Generic;
using BD;
using CommonData;
using CommonData.Punches;
using static CommonData.ConditionalBehaviours;
using Database.Enterprise.Punches;
using Shared.Common;
using Shared.Common.Extensions;
using Utils;
using NorreTra;
using NorreTra.EmployeeSpace;
using NorreTra.Idioma;
using PunchManagementTexts = Database.Enterprise.Language.PunchManagementTexts;
using NorreTra.Punches;
using NorreTra.Workday;

namespace NorreTra.Punches
{
    /// <summary>
    /// Closure period stamp: week, month and year numbers, a total time, and the date kept as a
    /// string that is parsed through Conversor on each read.
    /// </summary>
    public struct ClosureDate
    {
        public int    Week;
        public int    Month;
        public string ValueDate;
        public int    Year;
        public long   TotalTime;

        public bool IsNull()
        {
            // A default-constructed value reports true, since all three numbers start at zero;
            // ValueDate and TotalTime are not checked.
            return Week == 0 && Month == 0 && Year == 0;
        }

        public DateTime ValueDateTime
        {
            // Parsed again on every access; nothing is cached.
            get { return Conversor.StringToDate(ValueDate); }
        }

        public override string ToString()
        {
            // The {0:d} format gives the short date pattern of the current culture.
            return string.Format("{0:d}", Conversor.StringToDate(ValueDate));
        }
    }


    public abstract class IPunchClosure
    {
        #region Members

        protected IComparer<ISimplePunch>  m_punchesSorter;
        protected TimeTracker              m_timeTracker;
        protected string                   m_companyId;
        protected IDB                      m_transaction;
        protected PunchManagerBase         m_punchManager;
        protected DateTime                 m_dateFrom;
        protected DateTime                 m_dateTo;
        protected IEmployeeManager         m_employeeManager;
        public    Employee                 m_curEmployee;
        protected ICalendarManager         m_calendarManager;
        protected WorkdayManager           m_workdayManager;
        protected DbManagerBase            m_dbManager;

        #region Closure dates

        protected Dictionary<string,ClosureDate> m_closureDates;

        #endregion

        #region Hire-fire

        protected IList<Tuple<bool, DateTimeRange>> m_hiredFiredRanges;

        #endregion

        #endregion


        public abstract bool StartManagers(bool startTransaction=true);


        /// <param name="employeeId">The employee who performed the punch</param>
        /// <param name="deletionRange">Range of closure deletion</param>
        public abstract bool DeleteClosure(ClosureOverwrite forceOverwrite, string employeeId, DateTimeRange deletionRange,
                                           VirtualPunches keepPunches);

        protected abstract List<ISimplePunch> GetPunches(DateTime date);
        protected abstract bool GetClosureBounds(string employeeId, out DateTimeRange range);
        protected abstract bool GetLogDate(DateTime date, out ClosureDate logDate);

        public abstract bool ProcessPunches(List<string> employeeIds, DateTimeRange limits,
                                            ClosureOverwrite forceOverwrite = ClosureOverwrite.UseGeneralSetting);

        public abstract bool ProcessPunches(ClosureOverwrite forceOverwrite, string employeeId, DateTimeRange? limits, string workDayId = null,
                                            bool applyCompensation = true, List<SimplePunch> punches = null);


        protected IPunchClosure(string companyId, PunchManagerBase punchManager, IEmployeeManager employeeManager,
                                ICalendarManager calendarManager, DbManagerBase dbManager)
        {
            // The tracker is created only when the standalone TimeTrackClosureProcess switch is
            // on; otherwise m_timeTracker stays null.
            if(Standalone.TimeTrackClosureProcess) { m_timeTracker = new TimeTracker(); }

            // Orders punches by timestamp, earliest first; two punches with the same DateTime
            // compare as equal.
            m_punchesSorter = new ComparisonComparer<ISimplePunch>((p1, p2) => DateTime.Compare(p1.DateTime, p2.DateTime));

            m_companyId = companyId;
            m_punchManager = punchManager;
            m_employeeManager = employeeManager;
            m_calendarManager = calendarManager;
            m_dbManager = dbManager;
        }
        public void Dispose()
        {
            // Only the employee manager is disposed; the transaction and punch manager are just
            // released, so an open transaction is neither committed nor rolled back here.
            m_transaction = null;
            m_punchManager = null;
            if(m_employeeManager != null)
            {
                m_employeeManager.Dispose();
                m_employeeManager = null;
            }
        }

        public void StartTransaction() => StartTransaction(transaction: null);
        public virtual void StartTransaction(IDB transaction)
        {
            // With no transaction given a fresh IDB is created, and the punch manager is pointed
            // at the same one so that its work shares the transaction used by this class's write
            // helpers.
            m_transaction = transaction ?? IDB.Create();
            m_punchManager?.UseTransaction(m_transaction);
        }
        public void RollbackTransaction()
        {
            // Any open reader is closed before rolling back; both calls are skipped when no
            // transaction was started.
            m_transaction?.CloseReader();
            m_transaction?.RollbackTransaction();
        }

        public IEmployeeManager EmployeeManager => m_employeeManager;
        /// <summary>
        /// Uses the limits stored by SetClosureLimits, so those must be set first; until then both
        /// are default DateTime values.
        /// </summary>
        public bool DeleteClosure(ClosureOverwrite forceOverwrite, string employeeId, VirtualPunches keepPunches) =>
            DeleteClosure(forceOverwrite, employeeId, DateTimeRange.Create(m_dateFrom, m_dateTo), keepPunches);


        /// <summary>
        /// When the ObviLix plugin is active, overwriting is always refused. Otherwise
        /// UseGeneralSetting is replaced by the company punch setting. Only Allow keeps actual
        /// punches; every other result yields virtual punches.
        /// </summary>
        protected void SetClosureDeletionFlags(ref ClosureOverwrite forceOverwrite, out VirtualPunches virtualPunches)
        {
            if(NorreTra.Plugins.Plugin.ObviLix.Activated) { forceOverwrite = ClosureOverwrite.NotAllow; }
            else { forceOverwrite = forceOverwrite == ClosureOverwrite.UseGeneralSetting ? m_punchManager.PunchesSettings.OverwriteClosure : forceOverwrite; }
            // Example: UseGeneralSetting with a company setting of Allow becomes Allow and yields
            // ActualPunches; with ObviLix active the same input becomes NotAllow and yields
            // VirtualPunches.
            virtualPunches = forceOverwrite == ClosureOverwrite.Allow ? VirtualPunches.ActualPunches : VirtualPunches.VirtualPunches;
        }



        #region Limits

        public DateTime DateFrom { get { return m_dateFrom; } }
        public DateTime DateTo   { get { return m_dateTo; } }

        public void SetClosureLimits(DateTimeRange limits, bool loadClosureDates) =>
            SetClosureLimits(limits.Start, limits.End, loadClosureDates);

        public void SetClosureLimits(DateTime lowerLimit, DateTime upperLimit, bool loadClosureDates)
        {
            // Only the date parts are kept, e.g. 10:30 on the 3rd and 08:00 on the 5th are stored
            // as midnight of the 3rd and of the 5th.
            m_dateFrom = lowerLimit.Date;
            m_dateTo   = upperLimit.Date;

            // Closure dates are reloaded through the punch manager only when the caller asks for
            // it.
            if(loadClosureDates) { m_punchManager.LoadClosureDates(); }
        }

        #endregion


        public bool GetWorkday(string workdayId, out WorkdayData workday)
        {
            bool result = m_workdayManager.GetWorkday(workdayId, out workday);
            // A missing workday raises an exception with the id in its message, so whenever this
            // method returns, the result is true.
            if(!result) { throw new Exception(string.Format(PunchManagementTexts.WrongWorkday, workdayId)); }
            return result;
        }
        public bool GetWorkday(string workdayId, DateTime day, out WorkdayData workday)
        {
            bool result = GetWorkday(workdayId, out workday);
            // The day is applied to the workday's limits only after a successful lookup; the inner
            // call already throws on failure, so result is true at this point.
            if(result) { workday.SetLimits(day); }
            if(!result) { throw new Exception(string.Format(PunchManagementTexts.WrongWorkday, workdayId)); }
            return result;
        }


        public Event GetEvent(string eventId) => m_punchManager.GetEvent(eventId);

        public global::Communication.Terminal GetTerminal(string terminalId) => m_punchManager.GetTerminal(terminalId);

        public Employee GetEmployee(string code)
        {
            // The lookup's bool result is ignored; the caller gets whatever the manager leaves in
            // the out parameter when no employee matches the code.
            m_employeeManager.GetEmployee(code, out Employee value);
            return value;
        }

        public PunchesSettingsInfo GetPunchesSettings()
        {
            // Settings are loaded on first request and reused afterwards, so later changes are not
            // seen until the punch manager reloads them.
            if (m_punchManager.PunchesSettings == null)
                m_punchManager.LoadPunchesSettings();
            return m_punchManager.PunchesSettings;
        }


        protected bool Delete(string table)
        {
            bool result;
            // Without a started transaction the delete runs directly through IDB; otherwise it
            // joins the transaction and is undone by RollbackTransaction.
            if (m_transaction == null)
            {
                result = IDB.Delete(table);
            }
            else
            {
                result = m_transaction.TransactionDelete(table);
            }

            return result;
        }

        /// <summary>
        /// Same routing as the table-wide delete, with the conditions string passed through
        /// unchanged to limit the rows.
        /// </summary>
        protected bool Delete(string table, string conditions)
        {
            bool result;
            if (m_transaction == null)
            {
                result = IDB.Delete(table, conditions);
            }
            else
            {
                result = m_transaction.TransactionDelete(table, conditions);
            }

            return result;
        }

        protected bool Save(string table, string[] fields, string[] values)
        {
            bool result;
            // Saves follow the same rule: direct through IDB when no transaction exists, otherwise
            // part of the open transaction.
            if(m_transaction == null) { result = IDB.Save(table, fields, values, false); }
            else { result = m_transaction.TransactionSave(table, fields, values, false); }

            return result;
        }

        protected bool Save(string table, string[] fields, string[] values, string conditions)
        {
            bool result;
            if(m_transaction == null) { result = IDB.Save(table, fields, values, conditions, false); }
            else { result = m_transaction.TransactionSave(table, fields, values, conditions, false); }

            return result;
        }

        /// <summary>
        /// Raw query text also goes through the transaction when one is open, so it is rolled back
        /// together with the other writes.
        /// </summary>
        protected bool NonQuery(string query)
        {
            bool result;
            if(m_transaction == null) { result = IDB.NonQuery(query); }
            else { result = m_transaction.TransactionalNonQuery(query); }

            return result;
        }
    }
}
