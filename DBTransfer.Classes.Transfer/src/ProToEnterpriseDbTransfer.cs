/*
 * Moves one or more companies from an origin database into an enterprise database on a
 * BackgroundWorker thread. For each company, it derives origin and destination settings from the
 * base settings using the company's source and target codes and registers them with the provider.
 * It then opens one destination transaction and runs a fixed sequence of IDBTransfer steps, each
 * filled and then saved in that transaction, and commits. If a step throws, the transaction is
 * rolled back, the company row is deleted from the destination and the error ends the whole run.
 * Progress goes out through ProgressChangedEvent, and errors through ErrorEvent in the completion
 * handler.
 */
using BD;
using CommonData.EnterpriseRepository;
using DBTransfer.Classes.Transfer.ProToEnterprise;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Database;
using EnterpriseRepository.Classes.Repository;
using IRepository;
using Shared.Common;
using TelneBex.Database;
using EnterpriseTransfer = DBTransfer.Classes.Transfer.ProToEnterprise;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Threading;

namespace DBTransfer.Classes.Transfer
{
    public class ProToEnterpriseDbTransfer : IToEnterpriseDbTransfer
    {
        /// <summary>
        /// Database manager handed to every transfer step and to the company-delete repository.
        /// </summary>
        private DbManagerBase m_dbManager;
        /// <summary>
        /// Base origin settings. Per-company copies are made from them, changing only the company
        /// code.
        /// </summary>
        private DbSettings m_proDbSettings;
        /// <summary>
        /// Base enterprise settings. Per-company destination settings are copied from them.
        /// </summary>
        private DbSettings m_enterpriseDbSettings;

        /// <summary>
        /// UI culture applied to the worker thread so localized progress and exception texts follow
        /// the caller's culture.
        /// </summary>
        private CultureInfo m_cultureInfo;

        /// <summary>
        /// Isolation level for every per-company destination transaction.
        /// </summary>
        private const IsolationLevel TransactionIsolationLevel = IsolationLevel.ReadCommitted;

        public event ProgressChangedDelegate ProgressChangedEvent;
        public event ErrorDelegate ErrorEvent;

        private BackgroundWorker m_backgroundWorker;
        /// <summary>
        /// Companies to move, each mapping an origin code (CodeFrom) to a destination code
        /// (CodeTo). They are processed in list order.
        /// </summary>
        private List<ConflictedCompany> m_companiesToTransfer;

        internal ProToEnterpriseDbTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings, List<ConflictedCompany> companiesToTransfer, CultureInfo culture)
        {
            m_dbManager = dbManager;
            m_proDbSettings = proDbSettings;
            m_enterpriseDbSettings = enterpriseDbSettings;
            m_companiesToTransfer = companiesToTransfer;
            m_cultureInfo = culture;
        }

        /// <summary>
        /// Returns right away; the work runs in DoWork. Each call builds a new BackgroundWorker, so
        /// handlers are attached to that worker only.
        /// </summary>
        public void TransferAsync()
        {
            InitializeBackGroundWorker();
            m_backgroundWorker.RunWorkerAsync();
        }

        private void InitializeBackGroundWorker()
        {
            m_backgroundWorker = new BackgroundWorker();
            m_backgroundWorker.DoWork += TransferData;
            m_backgroundWorker.RunWorkerCompleted += TransferCompleted;
            m_backgroundWorker.WorkerReportsProgress = true;
        }

        /// <summary>
        /// An exception thrown in DoWork reaches this handler through e.Error. It is forwarded to
        /// ErrorEvent if anyone subscribed, otherwise it is thrown again here. Success produces no
        /// event from this handler.
        /// </summary>
        private void TransferCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                if (ErrorEvent != null)
                    ErrorEvent(this, e.Error);
                else 
                    throw e.Error;
            }
        }

        private void TransferData(object sender, DoWorkEventArgs e)
        {
            int percentageStep = 0;
            // Pool threads do not take on the caller's UI culture, so it is set here before any
            // localized text is read on this thread.
            Thread.CurrentThread.CurrentUICulture = m_cultureInfo;

            // Companies are handled one after another. An exception from TransferCompany leaves
            // the loop, so companies after the failing one are not attempted, while earlier ones
            // stay committed. An empty list goes straight to the final 100% report.
            for (int i = 0; i < m_companiesToTransfer.Count; i++)
            {
                var currentCompany = m_companiesToTransfer[i];
                // Both settings objects are built and registered anew for every company, even when
                // codes repeat.
                var enterpriseDbSettings = GetDestinationDbSettings(currentCompany.CodeTo);
                var liteDbSettings = GetOriginDbSettings(currentCompany.CodeFrom);

                TransferCompany(percentageStep, i, enterpriseDbSettings, liteDbSettings);
            }

            // Reached only if every company in the list completed without an exception.
            ReportProgress(100, TransferTexts.TransferComplete);
        }

        private DbSettings GetOriginDbSettings(string codeFrom)
        {
            // A copy of the origin settings in which only the eighth argument, the company code,
            // is replaced by codeFrom.
            DbSettings settings = new DbSettings(
                                m_proDbSettings.Id,
                                m_proDbSettings.DbServerType,
                                m_proDbSettings.ServerAddress,
                                m_proDbSettings.User,
                                m_proDbSettings.Password,
                                m_proDbSettings.Database,
                                m_proDbSettings.DbAuthentificationSystem,
                                codeFrom,
                                m_proDbSettings.EncryptConnection,
                                m_proDbSettings.AcceptAnyCertificate
                                );
            // The repositories reach the database through the provider, which only connects registered settings.
            TELVORIAProvider.AddTELVORIAConfig(settings);
            return settings;
        }

        private DbSettings GetDestinationDbSettings(string companyId)
        {
            // A copy of the enterprise settings in which only the company code is replaced.
            // DeleteCurrentCompany later reads that value back as CompanyId.
            DbSettings settings = new DbSettings(
                                m_enterpriseDbSettings.Id,
                                m_enterpriseDbSettings.DbServerType,
                                m_enterpriseDbSettings.ServerAddress,
                                m_enterpriseDbSettings.User,
                                m_enterpriseDbSettings.Password,
                                m_enterpriseDbSettings.Database,
                                m_enterpriseDbSettings.DbAuthentificationSystem,
                                companyId,
                                m_enterpriseDbSettings.EncryptConnection,
                                m_enterpriseDbSettings.AcceptAnyCertificate
                                );
            // The repositories reach the database through the provider, which only connects registered settings.
            TELVORIAProvider.AddTELVORIAConfig(settings);
            return settings;
        }

        /// <summary>
        /// Runs every step for company i inside one destination transaction, reporting progress
        /// before each step, and commits only after the last step succeeds. The return value is
        /// this company's share of the list.
        /// </summary>
        private double TransferCompany(int percentage, int i, DbSettings destinationDbSettings, DbSettings proSettings)
        {
            // Every call below is handed this one transaction, so the rollback in the catch block
            // covers whatever the steps saved through it.
            TELVORIA destinationTransaction = TELVORIAProvider.GetTELVORIA(destinationDbSettings, TransactionIsolationLevel, false, true, "TransferCompany");
            try
            {
                // Fraction of the list completed once this company is done. With 4 companies and i
                // = 1 it is 2 / 4 = 0.5, so with percentage 0 the Empleados report is 0 + 20 × 0.5
                // = 10.
                double percentageStep = ((double)i + 1) / m_companiesToTransfer.Count;

                ReportProgress(percentage, TransferTexts.TransferringEmpresas);
                // The company record is transferred first, using the ConflictedCompany that pairs
                // the two codes.
                TransferEmpresas(proSettings, destinationTransaction, m_companiesToTransfer[i]);

                // Attendance-period generation reports the same value and text as the following
                // AccesosFranjas step.
                ReportProgress(percentage + 5 * percentageStep, TransferTexts.TransferringAccesosFranjas);
                // Unlike the transfer steps, this generation is built from the base enterprise
                // settings and takes only the transaction.
                GeneratePeriodosPresencia(destinationTransaction);

                ReportProgress(percentage + 5 * percentageStep, TransferTexts.TransferringAccesosFranjas);
                TransferAccesosFranjas(proSettings, destinationTransaction);

                ReportProgress(percentage + 10 * percentageStep, TransferTexts.TransferringAccesosGrupos);
                TransferAccesosGrupos(proSettings, destinationTransaction);

                ReportProgress(percentage + 15 * percentageStep, TransferTexts.TransferringCentros);
                TransferCentros(proSettings, destinationTransaction);

                ReportProgress(percentage + 20 * percentageStep, TransferTexts.TransferringEmpleados);
                TransferEmpleados(proSettings, destinationTransaction);

                ReportProgress(percentage + 30 * percentageStep, TransferTexts.TransferringFichajes);
                TransferFichajes(proSettings, destinationTransaction);

                ReportProgress(percentage + 40 * percentageStep, TransferTexts.TransferringIncidencias);
                TransferIncidencias(proSettings, destinationTransaction);

                ReportProgress(percentage + 45 * percentageStep, TransferTexts.TransferringTerminales);
                TransferTerminales(proSettings, destinationTransaction);

                ReportProgress(percentage + 50 * percentageStep, TransferTexts.TransferringUbicaciones);
                TransferUbicaciones(proSettings, destinationTransaction);

                ReportProgress(percentage + 55 * percentageStep, TransferTexts.TransferringHorarios);
                TransferHorarios(proSettings, destinationTransaction);

                ReportProgress(percentage + 60 * percentageStep, TransferTexts.TransferringCostes);
                TransferCostes(proSettings, destinationTransaction);

                ReportProgress(percentage + 65 * percentageStep, TransferTexts.TransferringInterrupciones);
                TransferInterrupciones(proSettings, destinationTransaction);

                ReportProgress(percentage + 70 * percentageStep, TransferTexts.TransferringPerfiles);
                TransferPerfiles(proSettings, destinationTransaction);

                ReportProgress(percentage + 75 * percentageStep, TransferTexts.TransferringCalendarios);
                TransferCalendarios(proSettings, destinationTransaction);

                ReportProgress(percentage + 80 * percentageStep, TransferTexts.TransferringCalendarios);
                // Reuses the calendar progress text.
                TransferTiposDia(proSettings, destinationTransaction);

                ReportProgress(percentage + 85 * percentageStep, TransferTexts.TransferringConfiguration);
                TransferFichajesConfiguracion(proSettings, destinationTransaction);

                // Commit happens only after the configuration step. Any earlier exception skips it
                // and goes to the catch block.
                destinationTransaction.CommitTransaction();

                return percentageStep;
            }
            catch
            {
                // Rolls back every step's writes made through the transaction. The company row is
                // then removed separately, because DeleteCurrentCompany does not use this
                // transaction.
                destinationTransaction.RollbackTransaction();
                DeleteCurrentCompany(destinationTransaction.DatabaseSettings);
                // Rethrowing sends the error out of DoWork, so it reaches TransferCompleted as
                // e.Error.
                throw;
            }
        }

        private void TransferFichajesConfiguracion(DbSettings proSettings, TELVORIA transaction)
        {
            // The step is given the transaction's own settings, which are the per-company
            // destination settings.
            FichajesConfiguracionTransfer fichajesConfiguracionTransfer = new FichajesConfiguracionTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, fichajesConfiguracionTransfer);
        }

        private void TransferTiposDia(DbSettings proSettings, TELVORIA transaction)
        {
            TiposDiaTransfer tiposDiaTransfer = new TiposDiaTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, tiposDiaTransfer);
        }

        private void GenerateHorasEstandar(DbSettings proSettings, TELVORIA transaction)
        {
            ExpectedTimeGeneration expectedTimeGeneration = 
                new ExpectedTimeGeneration(proSettings, m_enterpriseDbSettings);
            expectedTimeGeneration.Generate(transaction);
        }

        private void GeneratePeriodosPresencia(TELVORIA transaction)
        {
            var transfer = new Common.PeriodosPresenciaGeneration(m_enterpriseDbSettings);
            transfer.GeneratePeriodsAttendance(transaction);
        }

        private void TransferPerfiles(DbSettings proSettings, TELVORIA transaction)
        {
            var transfer = new PerfilesTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, transfer);
        }

        /// <summary>
        /// Builds an enterprise DbGenerator and EmpresasRepository for the per-company settings and
        /// deletes the Empresas row whose Codigo equals the settings' CompanyId. SaveChanges is
        /// called without a transaction, so the delete is saved on its own.
        /// </summary>
        private void DeleteCurrentCompany(DbSettings dbSettings)
        {
            DbManagerSelector dbManagerSelector = new DbManagerSelector();
            var currentDbGenerator = new DbGenerator(dbSettings, dbManagerSelector.GetDbManager(SoftwareType.Enterprise));
            var empresasRepository = new EmpresasRepository(m_dbManager, currentDbGenerator, dbSettings);
            empresasRepository.Delete(new Empresas { Codigo = dbSettings.CompanyId });
            empresasRepository.SaveChanges();
        }

        private void TransferInterrupciones(DbSettings proSettings, TELVORIA transaction)
        {
            var interrupcionesTransfer =
                new EnterpriseTransfer.InterrupcionesTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, interrupcionesTransfer);
        }

        private void TransferCostes(DbSettings proSettings, TELVORIA transaction)
        {
            var costesTransfer =
                new EnterpriseTransfer.CostesTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, costesTransfer);
        }

        private void TransferHorarios(DbSettings proSettings, TELVORIA transaction)
        {
            var horariosTransfer =
                new EnterpriseTransfer.HorariosTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, horariosTransfer);
        }

        private void TransferAccesosFranjas(DbSettings proSettings, TELVORIA transaction)
        {
            var accesosFranjasTransfer =
                new EnterpriseTransfer.AccesosFranjasTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, accesosFranjasTransfer);
        }

        private void TransferAccesosGrupos(DbSettings proSettings, TELVORIA transaction)
        {
            var accesosGruposTransfer =
                new EnterpriseTransfer.AccesosGruposTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, accesosGruposTransfer);
        }
        
        private void TransferCentros(DbSettings proSettings, TELVORIA transaction)
        {
            var centrosTransfer =
                new EnterpriseTransfer.CentrosTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, centrosTransfer);
        }

        private void TransferEmpleados(DbSettings proSettings, TELVORIA transaction)
        {
            var empleadosTransfer =
                    new EnterpriseTransfer.EmpleadosTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);

            TransferData(transaction, empleadosTransfer);
        }

        private void TransferFichajes(DbSettings proSettings, TELVORIA transaction)
        {
            var fichajesTransfer =
                new EnterpriseTransfer.FichajesTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, fichajesTransfer);
        }

        private void TransferIncidencias(DbSettings proSettings, TELVORIA transaction)
        {
            var incidenciasTransfer =
                new EnterpriseTransfer.IncidenciasTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, incidenciasTransfer);
        }

        private void TransferTerminales(DbSettings proSettings, TELVORIA transaction)
        {
            var terminalesTransfer =
                new EnterpriseTransfer.TerminalesTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, terminalesTransfer);
        }

        private void TransferUbicaciones(DbSettings proSettings, TELVORIA transaction)
        {
            var ubicacionesTransfer =
                new EnterpriseTransfer.UbicacionesTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, ubicacionesTransfer);
        }

        /// <summary>
        /// Unlike the other steps, the company step also receives the ConflictedCompany being moved
        /// and the enterprise software type.
        /// </summary>
        private void TransferEmpresas(DbSettings proSettings, TELVORIA transaction, ConflictedCompany companiesToTransfer)
        {
            var empresasTransfer = 
                new EnterpriseTransfer.EmpresasTransfer(m_dbManager, proSettings, transaction.DatabaseSettings, companiesToTransfer, SoftwareType.Enterprise);
            TransferData(transaction, empresasTransfer);
        }

        private void TransferCalendarios(DbSettings proSettings, TELVORIA transaction)
        {
            var calendarioTransfer =
                new EnterpriseTransfer.CalendariosTransfer(m_dbManager, proSettings, transaction.DatabaseSettings);
            TransferData(transaction, calendarioTransfer);
        }

        /// <summary>
        /// TransferData must come before SaveData: the shown steps create their destination
        /// repositories in TransferData, and SaveData throws TransferException if that has not
        /// happened.
        /// </summary>
        private void TransferData(TELVORIA transaction, IDBTransfer transfer)
        {
            transfer.TransferData();
            transfer.SaveData(transaction);
        }

        /// <summary>
        /// Raises the event directly on the worker thread, so subscribers run there, not on the
        /// thread that called TransferAsync. With no subscriber, the report is dropped.
        /// </summary>
        private void ReportProgress(double percentage, string message)
        {
            if (ProgressChangedEvent != null)
            {
                ProgressChangedEvent(percentage, message);
            }
        }
    }
}
