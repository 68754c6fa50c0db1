/*
 * Copies data from a lite source database into enterprise company databases on a BackgroundWorker
 * thread, and reports progress and failures through its two events. TransferAsync starts the
 * worker. TransferData first writes the company rows in one transaction under code "001", then for
 * each ConflictedCompany opens a transaction on the destination code and runs a fixed sequence of
 * table copies and generators that read from the source code. Each table copy is an IDBTransfer
 * that reads with TransferData and then writes with SaveData into the shared transaction. Every
 * DbSettings used is cloned from the two base settings with only the company code swapped, and is
 * registered with TELVORIAProvider before use.
 */
using BD;

using CommonData.DbTransfer;

using DBTransfer.Language;

using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Threading;

using Shared.Common;

namespace DBTransfer.Classes.Transfer
{
    public class LiteToEnterpriseDbTransfer : IToEnterpriseDbTransfer
    {
        private DbManagerBase m_dbManager;
        private DbSettings m_liteDbSettings;
        private DbSettings m_enterpriseDbSettings;
        /// <summary>
        /// Recreated by each TransferAsync call, so it only refers to the most recently started
        /// run.
        /// </summary>
        private BackgroundWorker m_backgroundWorker;
        private string m_defaultCalendarId;
        private string m_defaultWorkdayId;
        private string m_defaultProfileId;
        /// <summary>
        /// This is the caller's list itself, not a copy. It drives both the company rows written
        /// under code "001" and the per-company loop.
        /// </summary>
        private List<ConflictedCompany> m_companiesToTransfer;
        private SoftwareType m_destinationSoftwareType;
        /// <summary>
        /// UI culture of the thread that built the transfer, applied to the worker thread when
        /// TransferData starts.
        /// </summary>
        private CultureInfo m_cultureInfo;

        /// <summary>
        /// Only stores its arguments. Nothing is checked or opened until TransferAsync, so bad
        /// settings or a null list surface as a worker error.
        /// </summary>
        internal LiteToEnterpriseDbTransfer(DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings, string defaultCalendarId, string defaultWorkdayId, string defaultProfileId, List<ConflictedCompany> companiesToTransfer, SoftwareType destinationSoftwareType, CultureInfo currentCulture)
        {
            this.m_dbManager = dbManager;
            this.m_cultureInfo = currentCulture;
            this.m_liteDbSettings = liteDbSettings;
            this.m_enterpriseDbSettings = enterpriseDbSettings;
            this.m_defaultCalendarId = defaultCalendarId;
            this.m_defaultProfileId = defaultProfileId;
            this.m_defaultWorkdayId = defaultWorkdayId;
            this.m_companiesToTransfer = companiesToTransfer;
            this.m_destinationSoftwareType = destinationSoftwareType;
        }

        /// <summary>
        /// Invoked without a null check, so a handler must be attached before TransferAsync. It
        /// receives a percentage and a TransferTexts message.
        /// </summary>
        public event ProgressChangedDelegate ProgressChangedEvent;

        /// <summary>
        /// Receives any exception that escaped the worker. When nobody is subscribed, the exception
        /// is rethrown from the completion handler instead.
        /// </summary>
        public event ErrorDelegate ErrorEvent;

        /// <summary>
        /// Returns at once. Because a new worker is built per call, calling again while a run is
        /// active starts a second concurrent transfer rather than failing the way a busy
        /// BackgroundWorker would.
        /// </summary>
        public void TransferAsync()
        {
            this.InitializeBackGroundWorker();
            this.m_backgroundWorker.RunWorkerAsync();
        }

        private void InitializeBackGroundWorker()
        {
            this.m_backgroundWorker = new BackgroundWorker();
            this.m_backgroundWorker.DoWork += new DoWorkEventHandler(this.TransferData);
            this.m_backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.TransferCompleted);
            this.m_backgroundWorker.WorkerReportsProgress = true;
        }

        /// <summary>
        /// Runs where BackgroundWorker raises RunWorkerCompleted: on the synchronization context
        /// current when RunWorkerAsync ran, or on a thread-pool thread if there was none. Success
        /// is not signalled here; the 100 percent progress report from TransferData is the only
        /// completion notice.
        /// </summary>
        private void TransferCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                if (this.ErrorEvent != null)
                {
                    this.ErrorEvent(this, e.Error);
                }
                else
                {
                    throw e.Error;
                }
            }
        }

        /// <summary>
        /// DoWork handler. Company rows go first in their own transaction, then each
        /// ConflictedCompany is copied in a separate transaction on its destination code, so a run
        /// commits company by company rather than all at once.
        /// </summary>
        private void TransferData(object sender, DoWorkEventArgs e)
        {
            // Starts at 5 because TransferCompanies has already reported 5 percent when the loop
            // begins.
            int percentage = 5;
            // We are using the worker as a thread and we need to set the culture
            Thread.CurrentThread.CurrentUICulture = this.m_cultureInfo;

            this.TransferCompanies();

            for (int i = 0; i < m_companiesToTransfer.Count; i++)
            {
                ConflictedCompany empresa = this.m_companiesToTransfer[i];

                // Opened outside the try block, so a failure while obtaining it propagates without
                // any rollback call.
                TELVORIA transaction = TELVORIAProvider.GetTELVORIA(this.GetEnterpriseDbSettings(empresa.CodeTo),
                    IsolationLevel.Snapshot, false, true, "TransferData");
                transaction.TransactionIsolationLevel = IsolationLevel.ReadCommitted;

                // Source rows are read under CodeFrom while writes go to CodeTo, which lets a
                // source company land under a different destination code.
                DbSettings liteSettings = GetLiteDbSettings(empresa.CodeFrom);

                try
                {
                    percentage = this.TransferTables(percentage, i, transaction, liteSettings);
                    transaction.CommitTransaction();
                }
                catch
                {
                    // Rolls back only the current company and rethrows. With companies A to X and
                    // B to Y, a failure in B leaves X and the company rows committed, and any
                    // company after B is never attempted.
                    transaction.RollbackTransaction();
                    throw;
                }
            }

            // Reached only when every company has committed; an exception anywhere skips it.
            this.ReportProgress(100, TransferTexts.TransferComplete);
        }

        /// <summary>
        /// Runs every copy and generator for one company in a fixed order on the same transaction,
        /// so the whole company commits or rolls back together.
        /// </summary>
        private int TransferTables(int percentage, int i, TELVORIA transaction, DbSettings liteSettings)
        {
            int percentageStep = i + 1 / this.m_companiesToTransfer.Count;

            this.ReportProgress(percentage + 5 * percentageStep, TransferTexts.TransferringAccesosFranjas);
            // Unlike the table copies, this generator and GenerateGeneralWorkday are built from
            // the base enterprise settings, not the per-company ones, and receive the company's
            // transaction only as a method argument.
            this.GeneratePeriodosPresencia(transaction);

            this.ReportProgress(percentage + 10 * percentageStep, TransferTexts.TransferringAccesosFranjas);
            this.TransferAccesosFranjas(liteSettings, transaction);

            this.ReportProgress(percentage + 15 * percentageStep, TransferTexts.TransferringAccesosGrupos);
            this.TransferAccesosGrupos(liteSettings, transaction);

            this.ReportProgress(percentage + 20 * percentageStep, TransferTexts.TransferringCentros);
            this.TransferCentros(liteSettings, transaction);

            this.ReportProgress(percentage + 25 * percentageStep, TransferTexts.TransferringEmpleados);
            this.TransferEmpleados(liteSettings, transaction);

            this.ReportProgress(percentage + 40 * percentageStep, TransferTexts.TransferringFichajes);
            this.TransferFichajes(liteSettings, transaction);

            this.ReportProgress(percentage + 60 * percentageStep, TransferTexts.TransferringIncidencias);
            this.TransferIncidencias(liteSettings, transaction);

            this.ReportProgress(percentage + 65 * percentageStep, TransferTexts.TransferringTerminales);
            this.TransferTerminales(liteSettings, transaction);

            this.ReportProgress(percentage + 70 * percentageStep, TransferTexts.TransferringUbicaciones);
            this.TransferUbicaciones(liteSettings, transaction);

            this.ReportProgress(percentage + 75 * percentageStep, TransferTexts.GeneratingWorkday);
            this.GenerateGeneralWorkday(transaction);

            this.ReportProgress(percentage + 80 * percentageStep, TransferTexts.GeneratingCalendar);
            // The calendar step is the only generator that also receives the source company's
            // settings.
            this.GenerateCalendars(liteSettings, transaction);

            return percentageStep;
        }

        private void GeneratePeriodosPresencia(TELVORIA transaction)
        {
            Common.PeriodosPresenciaGeneration periodoPresenciaGeneration = new Common.PeriodosPresenciaGeneration(this.m_enterpriseDbSettings);
            periodoPresenciaGeneration.GeneratePeriodsAttendance(transaction);
        }

        private void GenerateCalendars(DbSettings liteSettings, TELVORIA transaction)
        {
            LiteToEnterprise.CalendarGeneration calendarGenerator = new LiteToEnterprise.CalendarGeneration(liteSettings, this.m_enterpriseDbSettings);
            calendarGenerator.GenerateCalendars(transaction);
        }

        private void GenerateGeneralWorkday(TELVORIA transaction)
        {
            LiteToEnterprise.WorkdayGeneration workDayGenerator = new LiteToEnterprise.WorkdayGeneration(this.m_enterpriseDbSettings);
            workDayGenerator.GenerateWorkday(transaction);
        }

        /// <summary>
        /// Settings for one source company: the shared lite connection with the company code
        /// swapped in, keeping its encryption and certificate acceptance settings.
        /// </summary>
        private DbSettings GetLiteDbSettings(string codeFrom)
        {
            DbSettings settings = new DbSettings(this.m_liteDbSettings.Id, this.m_liteDbSettings.DbServerType,
                this.m_liteDbSettings.ServerAddress, this.m_liteDbSettings.User,
                this.m_liteDbSettings.Password, this.m_liteDbSettings.Database,
                this.m_liteDbSettings.DbAuthentificationSystem, codeFrom,
                this.m_liteDbSettings.EncryptConnection, this.m_liteDbSettings.AcceptAnyCertificate);
            // The repositories reach the database through the provider, which only connects registered settings.
            TELVORIAProvider.AddTELVORIAConfig(settings);
            return settings;
        }

        /// <summary>
        /// Same as the lite variant but for the destination company code; encryption flags are also
        /// kept.
        /// </summary>
        private DbSettings GetEnterpriseDbSettings(string codeTo)
        {
            DbSettings settings = new DbSettings(this.m_enterpriseDbSettings.Id, this.m_enterpriseDbSettings.DbServerType,
                this.m_enterpriseDbSettings.ServerAddress, this.m_enterpriseDbSettings.User,
                this.m_enterpriseDbSettings.Password, this.m_enterpriseDbSettings.Database,
                this.m_enterpriseDbSettings.DbAuthentificationSystem, codeTo,
                this.m_enterpriseDbSettings.EncryptConnection, this.m_enterpriseDbSettings.AcceptAnyCertificate);
            // The repositories reach the database through the provider, which only connects registered settings.
            TELVORIAProvider.AddTELVORIAConfig(settings);
            return settings;
        }

        private void TransferCompanies()
        {
            // Same values as GetEnterpriseDbSettings("001"). Company rows are written under code
            // "001" whatever the destination codes are.
            DbSettings enterpriseDbSettingsCompany001 = new DbSettings(this.m_enterpriseDbSettings.Id, this.m_enterpriseDbSettings.DbServerType,
                   this.m_enterpriseDbSettings.ServerAddress, this.m_enterpriseDbSettings.User,
                   this.m_enterpriseDbSettings.Password, this.m_enterpriseDbSettings.Database,
                   this.m_enterpriseDbSettings.DbAuthentificationSystem, "001",
                   this.m_enterpriseDbSettings.EncryptConnection, this.m_enterpriseDbSettings.AcceptAnyCertificate);

            TELVORIAProvider.AddTELVORIAConfig(enterpriseDbSettingsCompany001);
            TELVORIA transaction = TELVORIAProvider.GetTELVORIA(enterpriseDbSettingsCompany001,
                IsolationLevel.Snapshot, false, true, "TransferCompanies");
            transaction.TransactionIsolationLevel = IsolationLevel.ReadCommitted;

            // The source connection also uses code "001" here. Which companies are copied is
            // decided by the list passed to EmpresasTransfer.
            DbSettings liteDbSettings = new DbSettings(this.m_liteDbSettings.Id, this.m_liteDbSettings.DbServerType,
                   this.m_liteDbSettings.ServerAddress, this.m_liteDbSettings.User,
                   this.m_liteDbSettings.Password, this.m_liteDbSettings.Database,
                   this.m_liteDbSettings.DbAuthentificationSystem, "001",
                   this.m_liteDbSettings.EncryptConnection, this.m_liteDbSettings.AcceptAnyCertificate);
            TELVORIAProvider.AddTELVORIAConfig(liteDbSettings);
            try
            {
                this.TransferEmpresas(liteDbSettings, transaction, this.m_companiesToTransfer);

                // Progress is reported before the commit, so 5 percent can be shown even if the
                // commit then fails.
                this.ReportProgress(5, TransferTexts.TransferringEmpresas);
                transaction.CommitTransaction();
            }
            catch
            {
                transaction.RollbackTransaction();
                throw;
            }
        }

        private void TransferAccesosFranjas(DbSettings liteDbSettings, TELVORIA transaction)
        {
            // The destination settings come from the transaction itself, which keeps the copy's
            // target aligned with the connection it saves through.
            LiteToEnterprise.AccesosFranjasTransfer transfer = new LiteToEnterprise.AccesosFranjasTransfer(this.m_dbManager, liteDbSettings, transaction.DatabaseSettings);
            this.TransferData(transaction, transfer);
        }

        private void TransferAccesosGrupos(DbSettings liteDbSettings, TELVORIA transaction)
        {
            LiteToEnterprise.AccesosGruposTransfer transfer = new LiteToEnterprise.AccesosGruposTransfer(this.m_dbManager, liteDbSettings, transaction.DatabaseSettings);
            this.TransferData(transaction, transfer);
        }

        private void TransferCentros(DbSettings liteDbSettings, TELVORIA transaction)
        {
            LiteToEnterprise.CentrosTransfer transfer = new LiteToEnterprise.CentrosTransfer(this.m_dbManager, liteDbSettings, transaction.DatabaseSettings);
            this.TransferData(transaction, transfer);
        }

        private void TransferEmpleados(DbSettings liteDbSettings, TELVORIA transaction)
        {
            // Employees are the only copy that gets the default calendar, workday and profile ids.
            LiteToEnterprise.EmpleadosTransfer transfer = new LiteToEnterprise.EmpleadosTransfer(
                this.m_dbManager, liteDbSettings, transaction.DatabaseSettings, this.m_defaultCalendarId,
                this.m_defaultWorkdayId, this.m_defaultProfileId);

            this.TransferData(transaction, transfer);
        }

        private void TransferFichajes(DbSettings liteDbSettings, TELVORIA transaction)
        {
            LiteToEnterprise.FichajesTransfer transfer = new LiteToEnterprise.FichajesTransfer(this.m_dbManager, liteDbSettings, transaction.DatabaseSettings);
            this.TransferData(transaction, transfer);
        }

        private void TransferIncidencias(DbSettings liteDbSettings, TELVORIA transaction)
        {
            LiteToEnterprise.IncidenciasTransfer transfer = new LiteToEnterprise.IncidenciasTransfer(this.m_dbManager, liteDbSettings, transaction.DatabaseSettings);
            this.TransferData(transaction, transfer);
        }

        private void TransferTerminales(DbSettings liteDbSettings, TELVORIA transaction)
        {
            LiteToEnterprise.TerminalesTransfer transfer = new LiteToEnterprise.TerminalesTransfer(this.m_dbManager, liteDbSettings, transaction.DatabaseSettings);
            this.TransferData(transaction, transfer);
        }

        private void TransferUbicaciones(DbSettings liteDbSettings, TELVORIA transaction)
        {
            LiteToEnterprise.UbicacionesTransfer transfer = new LiteToEnterprise.UbicacionesTransfer(this.m_dbManager, liteDbSettings, transaction.DatabaseSettings);
            this.TransferData(transaction, transfer);
        }

        private void TransferEmpresas(DbSettings liteDbSettings, TELVORIA transaction, List<ConflictedCompany> companiesToTransfer)
        {
            // Receives the full pair list and the destination software type instead of working
            // from a single company code.
            LiteToEnterprise.EmpresasTransfer transfer = new LiteToEnterprise.EmpresasTransfer(
                this.m_dbManager, liteDbSettings, transaction.DatabaseSettings, companiesToTransfer,
                this.m_destinationSoftwareType);

            this.TransferData(transaction, transfer);
        }

        /// <summary>
        /// Shares its name with the DoWork handler. Every table step first reads with TransferData
        /// and then writes with SaveData into the given transaction, and an exception from either
        /// stops the remaining steps.
        /// </summary>
        private void TransferData(TELVORIA transaction, IDBTransfer transfer)
        {
            transfer.TransferData();
            transfer.SaveData(transaction);
        }

        /// <summary>
        /// Calls the handlers directly rather than through BackgroundWorker.ReportProgress, so they
        /// run synchronously on the worker thread before the next step continues, and UI handlers
        /// must marshal to their own thread.
        /// </summary>
        private void ReportProgress(int percentage, string message)
        {
            this.ProgressChangedEvent.Invoke(percentage, message);
        }
    }
}
