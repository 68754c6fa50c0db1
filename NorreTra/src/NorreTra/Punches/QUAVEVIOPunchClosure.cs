/*
 * Base for closing employee punches over a date range. It keeps the shared state for a closure
 * run: database id, an optional shared TELVORIA transaction, the owning punch manager, the
 * processing range and the employee, calendar and workday managers. Event, terminal and settings
 * lookups go back to the punch manager. Workday lookups go to m_workdayManager, and failures are
 * reported through CaptureException. The Delete, Save, NonQuery and Query helpers use
 * m_transaction once StartTransaction has set it; otherwise each call opens its own temporary
 * transaction. SubscribeEvents links the punch manager's exception events to this instance, and
 * Dispose unlinks them before dropping the manager.
 */
using ExtensionMethods;
using Shared.Common;
using Shared.Exceptions;
using System;
using System.Collections.Generic;
using Utils;

using BD;
using CommonData.Punches;
using Database.Enterprise.Punches;

using TelneBex.Punches;
using NorreTra.EmployeeSpace;
using NorreTra.Workday;
using NorreTra.Idioma;
using PunchManagementTexts = Database.Enterprise.Language.PunchManagementTexts;

namespace NorreTra.Punches
{
    /// <summary>
    /// Clase base para clases que realizan el cierre de marcajes
    /// </summary>
    public abstract class QUAVEVIOPunchClosure : TraceableProcess, IDisposable
    {
        #region campos

        // Db
        protected string m_dbId;
        protected DbManagerBase m_dbManager;
        /// <summary>
        /// Shared transaction set by StartTransaction and null until then. Every data helper checks
        /// it for null to choose between this transaction and a temporary one.
        /// </summary>
        protected TELVORIA m_transaction;

        /// <summary>
        /// Owning manager that supplies events, terminals and punch settings. Its exception events
        /// are wired to this instance by SubscribeEvents.
        /// </summary>
        protected NSPunchManagerBase m_punchManager;

        /// <summary>
        /// Processing range set by SetClosureLimits and truncated to whole days. It is
        /// DateTime.MinValue until then, and the three-argument DeleteClosure overload relies on
        /// it.
        /// </summary>
        protected DateTime m_dateFrom;
        protected DateTime m_dateTo;

        protected QUAVEVIOEmployeeManager m_employeeManager;
        protected QUAVEVIOCalendarManager m_calendarManager;

        /// <summary>
        /// Not assigned by the constructor. GetWorkday dereferences it, so it has to be set before
        /// any workday lookup.
        /// </summary>
        protected NSWorkdayManager m_workdayManager;

        protected IDictionary<string, ClosureDate> m_closureDates;
        protected IList<Tuple<bool, DateTimeRange>> m_hiredFiredRanges;

        /// <summary>
        /// Empleado actual
        /// </summary>
        public Employee m_curEmployee;

        #endregion

        #region métodos abstractos

        /// <summary>
        /// Inicializa los managers necesarios convenientemente
        /// </summary>
        /// <returns>true si se han iniciado todos los managers correctamente, false en caso contrario</returns>
        public abstract bool StartManagers();

        /// <summary>
        /// Deletes the closure of one employee over an explicit range. The non-abstract overload
        /// below calls this with m_dateFrom to m_dateTo.
        /// </summary>
        public abstract bool DeleteClosure(ClosureOverwrite forceOverwrite, string employeeId, DateTimeRange deletionRange, VirtualPunches keepPunches);

        protected abstract List<QUAVEVIOSimplePunch> GetPunches(DateTime date);

        protected abstract bool GetClosureBounds(string employee, out DateTimeRange range);

        protected abstract bool GetLogDate(DateTime date, out ClosureDate logDate);

        public abstract bool ProcessPunches(List<string> employeeIds, DateTimeRange limits, ClosureOverwrite forceOverwrite = ClosureOverwrite.Unknown);

        /// <summary>
        /// Single-employee processing. NSPunchManagerBase calls it with ClosureOverwrite.Preserve,
        /// a null workday id, compensation on and no preset punches.
        /// </summary>
        public abstract bool ProcessPunches(ClosureOverwrite forceOverwrite, string employeeId, DateTimeRange? limits, string workDayId, bool applyCompensation = true, List<NSSimplePunch> punches = null);

        #endregion

        protected ExceptionDataProvider<ClosureProviderInfo> m_exceptionProvider;

        /// <summary>
        /// Only stores its collaborators. It does not open a transaction or subscribe to events,
        /// and m_workdayManager stays null. NSPunchManagerBase.StartManager later calls
        /// StartManagers and then SubscribeEvents on the closure.
        /// </summary>
        protected QUAVEVIOPunchClosure(string dbId, NSPunchManagerBase punchManager, QUAVEVIOEmployeeManager employeeManager, QUAVEVIOCalendarManager calendarManager, DbManagerBase dbManager)
        {
            m_dbId = dbId;
            m_punchManager = punchManager;
            m_employeeManager = employeeManager;
            m_calendarManager = calendarManager;
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<ClosureExceptionDataProvider, ClosureProviderInfo>(null);
            m_dbManager = dbManager;
        }

        /// <summary>
        /// Desecha los objetos usados por la clase
        /// </summary>
        public void Dispose()
        {
            // A transaction passed into StartTransaction is disposed here too, because it becomes
            // m_transaction.
            m_transaction?.Dispose();
            m_transaction = null;
            // The handlers attached through SubscribeEvents are detached before the punch
            // manager is dropped, as UnsubscribeEvents needs m_punchManager.
            UnsubscribeEvents();
            m_punchManager = null;
            m_employeeManager = null;
        }

        /// <summary>
        /// Exceptions raised inside the punch manager are routed to this instance's handlers. With
        /// standard event semantics, a second call attaches the handlers again, and each error is
        /// then reported twice.
        /// </summary>
        public override void SubscribeEvents()
        {
            if (m_punchManager != null)
            {
                m_punchManager.BuildExceptionEvent += BuildConcreteException;
                m_punchManager.CaptureExceptionEvent += CaptureException;
            }
        }

        /// <summary>
        /// The null check lets this run after Dispose has already cleared m_punchManager.
        /// </summary>
        public override void UnsubscribeEvents()
        {
            if (m_punchManager != null)
            {
                m_punchManager.BuildExceptionEvent -= BuildConcreteException;
                m_punchManager.CaptureExceptionEvent -= CaptureException;
            }
        }



        /// <summary>
        /// Comienza la transaccion en curso
        /// </summary>
        public void StartTransaction()
        {
            // The call omits memberName, so CallerMemberName fills it with "StartTransaction". The
            // new transaction is then tagged as, for example, "<TypeName>.StartTransaction".
            StartTransaction(null);
        }

        /// <summary>
        /// Comienza la transaccion en curso
        /// </summary>
        public void StartTransaction(TELVORIA transaction, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "")
        {
            // A given transaction is adopted as the shared one. With null, a new snapshot
            // transaction is opened and named after the type and calling member, for example
            // "<TypeName>.ProcessPunches".
            m_transaction = transaction ?? TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, GetType().Name + "." + memberName);
        }

        /// <summary>
        /// Deshace la transacción y restaura los datos a su estado inicial
        /// </summary>
        public void RollbackTransaction()
        {
            // Any open reader is closed before rolling back. Both calls are skipped when no
            // transaction has been started.
            m_transaction?.CloseReader();
            m_transaction?.RollbackTransaction();
        }

        public bool DeleteClosure(ClosureOverwrite forceOverwrite, string employeeId, VirtualPunches keepPunches)
        {
            return DeleteClosure(forceOverwrite, employeeId, DateTimeRange.Create(m_dateFrom, m_dateTo), keepPunches);
        }

        /// <summary>
        /// Método para desatar los flags de borrado de marcajes de cierres y fichadas virtuales
        /// al mismo valor que el del campo Sobreescribir cierre del mantenimiento de cierres de marcajes
        /// </summary>
        /// <param name="forceOverwrite"></param>
        /// <param name="virtualPunches"></param>
        protected void SetClosureDeletionFlags(ref ClosureOverwrite forceOverwrite, out VirtualPunches virtualPunches)
        {
            // Unknown is replaced by the company setting OverwriteClosure, so PunchesSettings must
            // already be loaded. Only CompleteOverwrite leads to virtual punches being deleted;
            // every other value keeps them. For example, Unknown with a setting of
            // CompleteOverwrite yields Delete.
            forceOverwrite = forceOverwrite == ClosureOverwrite.Unknown ? m_punchManager.PunchesSettings.OverwriteClosure : forceOverwrite;
            virtualPunches = forceOverwrite == ClosureOverwrite.CompleteOverwrite ? VirtualPunches.Delete : VirtualPunches.Keep;
        }

        /// <summary>
        /// Establece el límite de procesado
        /// </summary>
        /// <param name="limits">Límites acotados de las fechas</param>
        /// <param name="loadClosureDates"></param>
        public void SetClosureLimits(DateTimeRange limits, bool loadClosureDates)
        {
            SetClosureLimits(limits.Start, limits.End, loadClosureDates);
        }

        /// <summary>
        /// Establece el límite de procesado
        /// </summary>
        /// <param name="lowerLimit">Fecha acotada inferior</param>
        /// <param name="upperLimit">Fecha acotada superior</param>
        /// <param name="loadClosureDates"></param>
        public void SetClosureLimits(DateTime lowerLimit, DateTime upperLimit, bool loadClosureDates)
        {
            // Times are dropped, so a limit at 17:30 becomes midnight of the same day and the
            // range covers whole days.
            m_dateFrom = lowerLimit.Date;
            m_dateTo = upperLimit.Date;
            if (loadClosureDates)
            {
                // The manager's abstract LoadClosureDates is called, and its boolean result is
                // ignored here.
                m_punchManager.LoadClosureDates();
            }
        }

        /// <summary>
        /// Devuelve el horario perteneciente a un identificador
        /// </summary>
        /// <param name="workdayId"></param>
        /// <param name="workday">Datos del horario consultado</param>
        /// <returns></returns>
        public bool GetWorkday(string workdayId, out WorkdayData workday)
        {
            // Success needs both a true result and a non-empty workday code. An empty code counts
            // as failure and is reported with the current employee, if there is one.
            bool result = m_workdayManager.GetWorkday(workdayId, out workday);

            if (!result || string.IsNullOrEmpty(workday.Code))
            {
                result = false;

                m_exceptionProvider.Configure(new ClosureProviderInfo(m_transaction.DatabaseSettings.GetCompanyInfo(), m_curEmployee?.AsTraceable()));
                var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(GetWorkday), new Exception(string.Format(PunchManagementTexts.WrongWorkday, workdayId)));
                CaptureException(eData);
            }

            return result;
        }

        /// <summary>
        /// Devuelve el horario para la fecha y el identificador indicados
        /// </summary>
        /// <param name="workdayId">Identificador del horario</param>
        /// <param name="day">Fecha dentro del horario</param>
        /// <param name="workday">Datos devueltos</param>
        /// <returns></returns>
        public bool GetWorkday(string workdayId, DateTime day, out WorkdayData workday)
        {
            // On failure the error is captured twice: once inside the call below without the day,
            // and again in the else branch with the day.
            bool result = GetWorkday(workdayId, out workday);

            if (result)
            {
                // On success the workday is bound to the requested day through SetLimits.
                workday.SetLimits(day);
            }
            else
            {
                m_exceptionProvider.Configure(new ClosureProviderInfo(m_transaction.DatabaseSettings.GetCompanyInfo(), m_curEmployee?.AsTraceable(), day));
                var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(GetWorkday), new Exception(string.Format(PunchManagementTexts.WrongWorkday, workdayId)));
                CaptureException(eData);
            }

            return result;
        }

        /// <summary>
        /// Devuelve la información de un evento
        /// </summary>
        /// <param name="eventId">Identificador del evento solicitado</param>
        /// <returns></returns>
        public Event GetEvent(string eventId)
        {
            // An unknown id falls back to the manager's WorkEvent ("0000") entry, so it throws
            // only when that entry is missing too.
            return m_punchManager.GetEvent(eventId);
        }

        /// <summary>
        /// Devuelve la información de un terminal
        /// </summary>
        /// <param name="terminalId">Identificador del terminal solicitado</param>
        /// <returns></returns>
        public global::Communication.Terminal GetTerminal(string terminalId)
        {
            // An unknown id never fails. The manager returns a new terminal with that code and the
            // unknown-terminal description.
            return m_punchManager.GetTerminal(terminalId);
        }

        /// <summary>
        /// Devuelve la información de un empleado
        /// </summary>
        /// <param name="code">Código del empleado buscado</param>
        /// <returns></returns>
        public Employee GetEmployee(string code)
        {
            // The manager's boolean result is discarded, so a miss returns whatever it leaves in
            // the out parameter.
            m_employeeManager.GetEmployee(code, out Employee employee);
            return employee;
        }

        public PunchesSettingsInfo GetPunchesSettings()
        {
            // Settings are loaded lazily on first use. LoadPunchesSettings leaves them null on
            // failure, so this can still return null.
            if (m_punchManager.PunchesSettings == null)
            {
                m_punchManager.LoadPunchesSettings();
            }

            return m_punchManager.PunchesSettings;
        }

        #region métodos con ExceptionBuilder

        /// <summary>
        /// Deletes all rows of the table. Unlike the other helpers, neither path reports a failure
        /// to CaptureException; the caller only sees false.
        /// </summary>
        protected bool Delete(string table)
        {
            bool result;

            if (m_transaction == null)
            {
                // Usamos uno temporal
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, "Delete"))
                {
                    result = transaction.TransactionDelete(table);
                }
            }
            else
            {
                result = m_transaction.TransactionDelete(table);
            }

            return result;
        }

        /// <summary>
        /// The temporary path calls Delete, while the shared path calls TransactionDelete. On
        /// failure, both report the table name as the method in the exception data.
        /// </summary>
        protected bool Delete(string table, string conditions)
        {
            bool result;

            if (m_transaction == null)
            {
                // Usamos uno temporal
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, "Delete"))
                {
                    result = transaction.Delete(table, conditions);
                    if (!result)
                    {
                        m_exceptionProvider.Configure(new ClosureProviderInfo(transaction.DatabaseSettings.GetCompanyInfo()));
                        var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, table, transaction.DBException, transaction.Err);
                        CaptureException(eData);
                    }
                }
            }
            else
            {
                result = m_transaction.TransactionDelete(table, conditions);
                if (!result)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(m_transaction.DatabaseSettings.GetCompanyInfo()));
                    var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, table, m_transaction.DBException, m_transaction.Err);
                    CaptureException(eData);
                }
            }

            return result;
        }

        /// <summary>
        /// Same routing as Delete: Save on a temporary transaction, TransactionSave on the shared
        /// one. Failures are captured with the table name.
        /// </summary>
        protected bool Save(string table, string[] fields, string[] values)
        {
            bool result;

            if (m_transaction == null)
            {
                // Usamos uno temporal
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, "Save"))
                {
                    result = transaction.Save(table, fields, values);
                    if (!result)
                    {
                        m_exceptionProvider.Configure(new ClosureProviderInfo(transaction.DatabaseSettings.GetCompanyInfo()));
                        var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, table, transaction.DBException, transaction.Err);
                        CaptureException(eData);
                    }
                }
            }
            else
            {
                result = m_transaction.TransactionSave(table, fields, values);
                if (!result)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(m_transaction.DatabaseSettings.GetCompanyInfo()));
                    var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, table, m_transaction.DBException, m_transaction.Err);
                    CaptureException(eData);
                }
            }

            return result;
        }

        /// <summary>
        /// Conditional variant of Save. The conditions string is passed through unchanged to the
        /// underlying save.
        /// </summary>
        protected bool Save(string table, string[] fields, string[] values, string conditions)
        {
            bool result;

            if (m_transaction == null)
            {
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, "Save"))
                {
                    result = transaction.Save(table, fields, values, conditions);
                    if (!result)
                    {
                        m_exceptionProvider.Configure(new ClosureProviderInfo(transaction.DatabaseSettings.GetCompanyInfo()));
                        var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, table, transaction.DBException, transaction.Err);
                        CaptureException(eData);
                    }
                }
            }
            else
            {
                result = m_transaction.TransactionSave(table, fields, values, conditions);
                if (!result)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(m_transaction.DatabaseSettings.GetCompanyInfo()));
                    var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, table, m_transaction.DBException, m_transaction.Err);
                    CaptureException(eData);
                }
            }

            return result;
        }

        /// <summary>
        /// The temporary path passes 30 to NonQuery, while the shared path uses
        /// TransactionalNonQuery without that argument.
        /// </summary>
        protected bool NonQuery(string query)
        {
            bool result;

            if (m_transaction == null)
            {
                // Usamos uno temporal
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, "NonQuery"))
                {
                    result = transaction.NonQuery(query, 30);
                    if (!result)
                    {
                        m_exceptionProvider.Configure(new ClosureProviderInfo(transaction.DatabaseSettings.GetCompanyInfo()));
                        var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(NonQuery), transaction.DBException, transaction.Err);
                        CaptureException(eData);
                    }
                }
            }
            else
            {
                result = m_transaction.TransactionalNonQuery(query);
                if (!result)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(m_transaction.DatabaseSettings.GetCompanyInfo()));
                    var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(NonQuery), m_transaction.DBException, m_transaction.Err);
                    CaptureException(eData);
                }
            }

            return result;
        }

        /// <summary>
        /// The out parameter is either a new temporary transaction or m_transaction itself. In the
        /// temporary case the caller receives the only reference and must dispose it. In the shared
        /// case, disposing it would dispose the shared transaction.
        /// </summary>
        protected bool Query(string query, out TELVORIA transation)
        {
            if (m_transaction == null)
            {
                transation = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, "Query");
                transation.Query(query);
            }
            else
            {
                transation = m_transaction;
                transation.Query(query, true);
            }

            // Errors are checked on whichever transaction ran the query, and are captured under
            // the Query name.
            if (transation.HasErrors)
            {
                m_exceptionProvider.Configure(new ClosureProviderInfo(transation.DatabaseSettings.GetCompanyInfo()));
                var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(Query), transation.DBException, transation.Err);
                CaptureException(eData);
            }

            return !transation.HasErrors;
        }

        #endregion métodos con ExceptionBuilder


        #region propiedades

        /// <summary>
        /// Shared with the punch manager. Dispose clears only this reference.
        /// </summary>
        public QUAVEVIOEmployeeManager EmployeeManager
        {
            get { return m_employeeManager; }
        }

        /// <summary>
        /// Exposes the day-truncated limits from the last SetClosureLimits call.
        /// </summary>
        public DateTime DateFrom
        {
            get { return m_dateFrom; }
        }
        public DateTime DateTo
        {
            get { return m_dateTo; }
        }

        /// <summary>
        /// Null until StartTransaction is called, and again after Dispose.
        /// </summary>
        public TELVORIA Transaction
        {
            get { return m_transaction; }
        }

        #endregion
    }
}
