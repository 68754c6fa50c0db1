using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using BD;
using CommonData.DbTransfer;
using DbTransferUserInterface;
using DbTransferUserInterface.Classes.View;
using DbTransferUserInterface.Classes.View.Pages;
using EnterpriseRepository.Classes.Database;
using EnterpriseRepository.Classes.Repository;
using TelneBex.Database;
using Utils;
using Wizard;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.DbTransfer
{
    /// <summary>
    /// The transfer wizard as the main program's menu opens it (a model on the program's database
    /// manager and settings, the controller's window), gone through page by page as the user does,
    /// moving a small Lite or Pro database (its company, employees and punches in the layout that
    /// LiteRepository.Classes.Repository's and ProRepository.Classes's repositories read) into an Enterprise database, read back through EnterpriseRepository.Classes's
    /// repositories. The databases are made on this machine's MariaDB server and dropped after.
    /// </summary>
    [Collection("BD.IDB")]
    public class TransferWizardTests : IDisposable
    {
        private readonly string m_origin = "origintr_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string m_enterprise = "enttr_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly byte[] m_savedSettings = File.Exists(ConnectionSettings.ConnectionSettingsFilePath)
            ? File.ReadAllBytes(ConnectionSettings.ConnectionSettingsFilePath) : null;
        private readonly SoftwareType m_savedSoftware = CommonData.ConditionalBehaviours.Software;
        private DbSettings m_originSettings;


        /// <summary>
        /// Lite is chosen, the Lite database's settings typed in, its company ticked, its code,
        /// which the Enterprise database already holds, changed, and the transfer followed to the
        /// end page; the employee and the punches are then read from the Enterprise database.
        /// </summary>
        [Fact]
        public void TheWizardMovesTheLiteCompanysEmployeesAndPunches()
        {
            var manager = CreateEnterpriseDatabase();
            CreateLiteDatabase();
            Origin("INSERT INTO EMPLEADOS001 (Codigo, Nombre, Apellidos, Privilegios, TipoCorte) VALUES ('42', 'Ana', 'Ruiz', 0, 0)");
            Origin("INSERT INTO FICHAJES001 VALUES ('42', '" + DateTime.Today.Year + "0302', '080530', '', '', '', '', '', 0, 1, 'E')");
            Origin("INSERT INTO FICHAJES001 VALUES ('42', '" + DateTime.Today.Year + "0302', '171500', '', '', '', '', '', 0, 2, 'S')");

            var end = RunWizard(manager);
            Assert.True(end is WizardPage8, (end as WizardPage9)?.DataSource?.ToString());

            var employee = Assert.Single(ReadEmployees());
            Assert.Equal("42", employee.Codigo.TrimStart('0'));
            Assert.Equal("Ana", employee.Nombre);
            var punchRepository = new FichajesRepository(Enterprise(m_company));
            punchRepository.GetContext();
            var punches = punchRepository.Select().OrderBy(p => p.Hora).ToList();
            Assert.Equal(new[] { new TimeSpan(8, 5, 30), new TimeSpan(17, 15, 0) }, punches.Select(p => p.Hora));
            Assert.All(punches, p => Assert.Equal(new DateTime(DateTime.Today.Year, 3, 2), p.Fecha));
            Assert.All(punches, p => Assert.Equal(employee.Codigo, p.IdEmpleado));
        }

        /// <summary>
        /// A company whose punches cannot be read ends the wizard on its error page, which shows
        /// the failure; what had been copied of the company is rolled back.
        /// </summary>
        [Fact]
        public void AFailingTransferEndsOnTheErrorPageAndIsRolledBack()
        {
            var manager = CreateEnterpriseDatabase();
            CreateLiteDatabase();
            Origin("INSERT INTO EMPLEADOS001 (Codigo, Nombre, Apellidos, Privilegios, TipoCorte) VALUES ('42', 'Ana', 'Ruiz', 0, 0)");
            Origin("DROP TABLE FICHAJES001");

            var errorPage = Assert.IsType<WizardPage9>(RunWizard(manager));
            Assert.IsType<IRepository.Exceptions.RepositoryException>(errorPage.DataSource);
            Assert.Contains("FICHAJES001", errorPage.TextDescription);
            Assert.Empty(ReadEmployees());
        }

        /// <summary>
        /// The same with a Pro database: Pro is chosen on page 1, and the Pro company's employee
        /// and punches reach the Enterprise database.
        /// </summary>
        [Fact]
        public void TheWizardMovesAProCompanysEmployeesAndPunches()
        {
            var manager = CreateEnterpriseDatabase();
            CreateProDatabase();
            Origin("INSERT INTO EMPLEADOS001 (Codigo, Nombre, Apellidos, Privilegios, TurnoNoche) VALUES ('42', 'Ana', 'Ruiz', 0, 0)");
            Origin("INSERT INTO FICHAJES001 (IdEmpleado, Fecha, Hora, IdIncidencia, IdTerminal, Manual) VALUES ('42', '" + DateTime.Today.Year + "0302', '080530', '', '', 1)");
            Origin("INSERT INTO FICHAJES001 (IdEmpleado, Fecha, Hora, IdIncidencia, IdTerminal, Manual) VALUES ('42', '" + DateTime.Today.Year + "0302', '171500', '', '', 1)");

            var end = RunWizard(manager, Software.ZKTimePro);
            Assert.True(end is WizardPage8, (end as WizardPage9)?.DataSource?.ToString());

            var employee = Assert.Single(ReadEmployees());
            Assert.Equal("42", employee.Codigo.TrimStart('0'));
            Assert.Equal("Ana", employee.Nombre);
            var punchRepository = new FichajesRepository(Enterprise(m_company));
            punchRepository.GetContext();
            var punches = punchRepository.Select().OrderBy(p => p.Hora).ToList();
            Assert.Equal(new[] { new TimeSpan(8, 5, 30), new TimeSpan(17, 15, 0) }, punches.Select(p => p.Hora));
            Assert.All(punches, p => Assert.Equal(employee.Codigo, p.IdEmpleado));
        }

        /// <summary>
        /// A Pro profile's incident window of type 1 reaches the Enterprise database with its type.
        /// </summary>
        [Fact]
        public void TheWizardKeepsTheTypeOfAProProfilesIncidentWindow()
        {
            var manager = CreateEnterpriseDatabase();
            CreateProDatabase();
            Origin("ALTER TABLE PERFILES_INCIDENCIAS001 MODIFY Publico SMALLINT, MODIFY Tipo SMALLINT");
            Origin("INSERT INTO PERFILES_INCIDENCIAS001 (Desde, Hasta, IdPerfil, IdTipoDia, Publico, IdIncidencia, Tipo) VALUES ('0800', '0900', '1', '1', 1, '7', 1)");

            var end = RunWizard(manager, Software.ZKTimePro);
            Assert.True(end is WizardPage8, (end as WizardPage9)?.DataSource?.ToString());

            var windows = new PerfilesIncidenciasRepository(Enterprise(m_company));
            windows.GetContext();
            var window = Assert.Single(windows.Select());
            Assert.Equal("0007", window.IdIncidencia);
            Assert.Equal(1, window.Tipo);
        }

        /// <summary>
        /// A Pro profile's balance limit reaches the Enterprise database with its limits.
        /// </summary>
        [Fact]
        public void TheWizardMovesAProProfilesBalanceLimit()
        {
            var manager = CreateEnterpriseDatabase();
            CreateProDatabase();
            Origin("ALTER TABLE PERFILES_SALDOS001 MODIFY Publico SMALLINT");
            Origin("INSERT INTO PERFILES_SALDOS001 (Anho, IdAcumulador, IdPerfil, Periodo, Publico, TiempoPermitido, VecesPermitidas) VALUES ('', '0001', '1', '1', 1, '150', '2')");

            var end = RunWizard(manager, Software.ZKTimePro);
            Assert.True(end is WizardPage8, (end as WizardPage9)?.DataSource?.ToString());

            var limits = new PerfilesSaldosRepository(Enterprise(m_company));
            limits.GetContext();
            var limit = Assert.Single(limits.Select());
            Assert.Equal("S001", limit.IdAcumulador);
            Assert.Equal(150, limit.TiempoPermitido);
            Assert.Equal(2, limit.VecesPermitidas);
        }

        /// <summary>
        /// A Pro database with one company: each table that ProRepository.Classes's repositories read, with the
        /// columns they name, all as text.
        /// </summary>
        private void CreateProDatabase()
        {
            Admin("CREATE DATABASE " + m_origin);
            m_originSettings = new DbSettings("OriginDbId", ServerType.MySql, "127.0.0.1,3306", "root", "root", m_origin,
                AuthentificationSystem.DatabaseLogin, "001", false, false);
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            foreach (var type in typeof(ProRepository.Classes.ProEmpresasRepository).Assembly.GetTypes()
                .Where(t => t.Namespace == "ProRepository.Classes" && !t.IsAbstract && t.GetMethod("GetColumnNames", flags) != null))
            {
                var repository = Activator.CreateInstance(type, m_originSettings);
                var table = (string)type.GetMethod("GetTableName", flags).Invoke(repository, new object[] { "001" });
                string[] columns;
                try { columns = (string[])type.GetMethod("GetColumnNames", flags).Invoke(repository, null); }
                // Those that name no columns read every column there is: theirs stay empty.
                catch (System.Reflection.TargetInvocationException e) when (e.InnerException is NotImplementedException || e.InnerException is NotSupportedException) { columns = new[] { "Codigo" }; }
                Origin("CREATE TABLE IF NOT EXISTS " + table + " (" + string.Join(", ", columns.Select(c => c + " VARCHAR(100)")) + ")");
            }
            Origin("INSERT INTO EMPRESAS (Codigo, Descripcion, EtiquetaCentro, EtiquetaUbicacion, FormatoNombre) VALUES ('001', 'Pro company', 'Centre', 'Department', 0)");
            // Read by the punches' repository, though not among the columns it names; it and the
            // night shift mark are read as booleans.
            Origin("ALTER TABLE FICHAJES001 ADD Manual SMALLINT");
            Origin("ALTER TABLE EMPLEADOS001 MODIFY TurnoNoche SMALLINT");
        }

        /// <summary>
        /// The wizard keeps the user on a page whose entries it refuses, with a message: page 3
        /// with no company ticked, page 5 with a new code that the Enterprise database already holds.
        /// </summary>
        [Fact]
        public void TheWizardStaysOnAPageWhoseEntriesItRefuses()
        {
            var manager = CreateEnterpriseDatabase();
            CreateLiteDatabase();
            AddEnterpriseCompany001(manager);
            var messages = new List<string>();
            // Closes each message box (Mono's MessageBoxForm) the wizard opens on this thread, keeping
            // its caption; other tests' boxes, on their own threads, are left alone.
            using (var closer = new Timer { Interval = 200 })
            using (var wizard = OpenWizardOnTheCompanies(manager))
            {
                closer.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && !f.InvokeRequired).ToList())
                    {
                        messages.Add(box.Text);
                        box.Close();
                    }
                };
                closer.Start();
                Next(wizard);
                Assert.IsType<WizardPage3>(wizard.CurrentPage);
                Assert.Equal("Information", Assert.Single(messages));
                var tree = (TreeViewAdv)wizard.CurrentPage.Controls["m_tvCompanies"];
                ((CompanyNode)tree.Model.Nodes[0]).Selected = true;
                Next(wizard);
                Assert.IsType<WizardPage5>(wizard.CurrentPage);
                Next(wizard);
                Assert.IsType<WizardPage5>(wizard.CurrentPage);
                Assert.Equal(2, messages.Count);
            }
        }

        /// <summary>
        /// Goes through the wizard with Next, as the user does, and gives the page it ends on. The
        /// Enterprise database is given a company 001 first, so the Lite company's code clashes and
        /// is changed to m_company on the conflicts page.
        /// </summary>
        private WizardPage RunWizard(DbManagerBase manager, Software software = Software.ZKTimeLite)
        {
            AddEnterpriseCompany001(manager);
            using (var wizard = OpenWizardOnTheCompanies(manager, software))
            {
                var tree = (TreeViewAdv)Assert.IsType<WizardPage3>(wizard.CurrentPage).Controls["m_tvCompanies"];
                var company = (CompanyNode)Assert.Single(tree.Model.Nodes);
                Assert.Equal("001", company.Code);
                company.Selected = true;
                Next(wizard);
                var conflicts = (XPTable.Models.Table)Assert.IsType<WizardPage5>(wizard.CurrentPage).Controls["m_lvCodeConflicts"];
                conflicts.TableModel.Rows[0].Cells[1].Text = m_company;
                Next(wizard);
                Assert.IsType<WizardPage6>(wizard.CurrentPage);
                Next(wizard);
                var progress = Assert.IsType<WizardPage7>(wizard.CurrentPage);
                var clock = Stopwatch.StartNew();
                while (progress.StateNext != WizardButtonState.Enabled && clock.Elapsed < TimeSpan.FromMinutes(3))
                    Application.DoEvents();
                Next(wizard);
                return wizard.CurrentPage;
            }
        }

        private void AddEnterpriseCompany001(DbManagerBase manager)
        {
            var companies = manager.GetCompanyTable();
            Assert.True(manager.TryGetTableName(null, companies, out string companiesTable, true));
            Admin("INSERT INTO " + m_enterprise + "." + companiesTable + " (" + companies.CompanyField + ", Nombre) VALUES ('001', 'Enterprise company')");
        }

        /// <summary>
        /// Opens the wizard as the menu does and goes to its companies page: Lite chosen, the Lite
        /// database's settings typed in.
        /// </summary>
        private WizardBase OpenWizardOnTheCompanies(DbManagerBase manager, Software software = Software.ZKTimeLite)
        {
            // Messages still queued from the windows of the tests before are handled first: in some
            // orders of a full run, one of them left this wizard closed after its first page.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            var model = new DBTransferModelProvider(manager, SoftwareType.Enterprise, Enterprise("001"));
            var wizard = (WizardBase)new WizardMainController(model).GetWizard();
            wizard.Show();
            Next(wizard);
            ((WizardPage1)wizard.CurrentPage).SelectedSoftware = software;
            Next(wizard);
            var page2 = (WizardPage2)wizard.CurrentPage;
            var typed = page2.DataSource;
            page2.DataSource = new DbSettings(typed.Id, ServerType.MySql, "127.0.0.1,3306", "root", "root", m_origin,
                AuthentificationSystem.DatabaseLogin, typed.CompanyId, false, false);
            Next(wizard);
            return wizard;
        }

        private List<CommonData.EnterpriseRepository.Empleados> ReadEmployees()
        {
            var settings = Enterprise(m_company);
            TELVORIAProvider.AddTELVORIAConfig(settings);
            var employees = new EmpleadosRepository(settings);
            // The photo's CONVERT_FROM is PostgreSQL's: on MariaDB the plain columns are read.
            employees.GetContext(selectFieldsOverride: false);
            return employees.Select().ToList();
        }

        private static void Next(WizardBase wizard)
        {
            ((IButtonControl)wizard.CurrentPage.Controls["btnNext"]).PerformClick();
            Application.DoEvents();
        }

        private DbSettings Enterprise(string company) => new DbSettings("EnterpriseDbId", ServerType.MySql, "127.0.0.1,3306", "root", "root", m_enterprise,
            AuthentificationSystem.DatabaseLogin, company, false, false);

        /// <summary>
        /// The Enterprise database with its archive schema and system tables, made by EnterpriseRepository.Classes's DbGenerator.
        /// </summary>
        private DbManagerBase CreateEnterpriseDatabase()
        {
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            Directory.CreateDirectory(ConnectionSettings.ConnectionSettingsDirectory);
            ConnectionSettings.ServerType = ServerType.MySql;
            ConnectionSettings.AuthentificationSystem = AuthentificationSystem.DatabaseLogin;
            ConnectionSettings.ServerAddress = "127.0.0.1,3306";
            ConnectionSettings.DatabaseUser = "root";
            ConnectionSettings.DatabasePassword = "root";
            ConnectionSettings.DatabaseName = m_enterprise;
            IDB.CurrentServer = ServerType.MySql;
            var manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            new DbGenerator(Enterprise("001"), manager).GenerateDatabase(false, (CommonData.Class.CompanyConfiguration)null);
            Assert.True(IDB.TableExists("users"), IDB.Err.Description);
            return manager;
        }

        /// <summary>
        /// A Lite database with one company; its other tables are there but empty.
        /// </summary>
        private void CreateLiteDatabase()
        {
            Admin("CREATE DATABASE " + m_origin);
            m_originSettings = new DbSettings("OriginDbId", ServerType.MySql, "127.0.0.1,3306", "root", "root", m_origin,
                AuthentificationSystem.DatabaseLogin, "001", false, false);
            Origin("CREATE TABLE EMPRESAS (Codigo VARCHAR(3), Descripcion VARCHAR(50), EtiquetaCentro VARCHAR(20), EtiquetaUbicacion VARCHAR(20), BorrarFichajes SMALLINT)");
            Origin("INSERT INTO EMPRESAS VALUES ('001', 'Lite company', 'Centre', 'Department', 0)");
            Origin("CREATE TABLE EMPLEADOS001 (Codigo VARCHAR(10), Nombre VARCHAR(50), Apellidos VARCHAR(50), Alias VARCHAR(20), CP VARCHAR(10), Direccion VARCHAR(50), " +
                "DNI VARCHAR(15), Foto BLOB, HoraCorte VARCHAR(6), IdCentro VARCHAR(4), IdUbicacion VARCHAR(4), Mail VARCHAR(50), Movil VARCHAR(20), Nacimiento VARCHAR(8), " +
                "Password VARCHAR(10), Poblacion VARCHAR(30), Privilegios INT, Provincia VARCHAR(30), Tarjeta VARCHAR(20), Telefono VARCHAR(20), TipoCorte INT)");
            Origin("CREATE TABLE FICHAJES001 (IdEmpleado VARCHAR(10), Fecha VARCHAR(8), Hora VARCHAR(6), IdIncidencia VARCHAR(3), IdTerminal VARCHAR(3), " +
                "Tarjeta VARCHAR(20), IdUbicacion VARCHAR(4), IdCentro VARCHAR(4), Denegado SMALLINT, Movimiento INT, TipoFichaje VARCHAR(2))");
            foreach (var table in new[] { "ACCESOS_FRANJAS", "ACCESOS_GRUPOS", "CENTROS", "EMPLEADOS_ACCESO", "EMPLEADOS_HUELLAS", "EMPLEADOS_SIN_ACCESO", "FICHAJES_ACCESO", "INCIDENCIAS", "TERMINALES", "TERMINALES_SIN_ACCESO", "UBICACIONES" })
                Origin("CREATE TABLE " + table + "001 (Codigo VARCHAR(4))");
        }

        private void Origin(string sql)
        {
            TELVORIAProvider.AddTELVORIAConfig(m_originSettings);
            using (var db = TELVORIAProvider.GetTELVORIA(m_originSettings))
                Assert.True(db.NonQuery(sql), db.Err.Description);
        }

        private static void Admin(string sql)
        {
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand(sql, connection)) { connection.Open(); command.ExecuteNonQuery(); }
        }

        public void Dispose()
        {
            TELVORIAProvider.DeleteTELVORIA("OriginDbId");
            TELVORIAProvider.DeleteTELVORIA("EnterpriseDbId");
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            Admin("DROP DATABASE IF EXISTS " + m_origin);
            Admin("DROP DATABASE IF EXISTS " + m_enterprise);
            // The archive copies of the new company's tables, which MariaDB keeps outside its database.
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand(
                "SELECT table_name FROM information_schema.tables WHERE table_schema = 'archivo' AND table_name LIKE @suffix", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@suffix", "%" + m_company);
                var tables = new List<string>();
                using (var reader = command.ExecuteReader()) while (reader.Read()) tables.Add(reader.GetString(0));
                foreach (var table in tables) Admin("DROP TABLE IF EXISTS archivo." + table);
                command.CommandText = "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'archivo'";
                if (Convert.ToInt64(command.ExecuteScalar()) == 0) Admin("DROP DATABASE IF EXISTS archivo");
            }
            CommonData.ConditionalBehaviours.Software = m_savedSoftware;
            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);
            if (m_savedSettings != null)
                File.WriteAllBytes(ConnectionSettings.ConnectionSettingsFilePath, m_savedSettings);
            else if (File.Exists(ConnectionSettings.ConnectionSettingsFilePath))
                File.Delete(ConnectionSettings.ConnectionSettingsFilePath);
        }
    }
}
