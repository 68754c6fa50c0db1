using System;
using System.Data;
using System.Linq;
using BD;
using CommonData.Class;
using TelneBex.Database;
using TelneBex.Reports;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.Reports
{
    /// <summary>
    /// The report settings window (frmMasterReportSettings) as the reports menu opens it, on an
    /// Enterprise company of its own on this machine's MariaDB, signed in as the administrator:
    /// a saved setup is opened on its type's screen and its report is built from what the screen
    /// shows.
    /// </summary>
    [Collection("BD.IDB")]
    public class MasterReportSettingsTests : IDisposable
    {
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly string m_database = "reporttest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly DbManagerBase m_manager;

        public MasterReportSettingsTests()
        {
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            Connect("mysql");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);

            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            foreach (var schema in m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct())
                Assert.True(IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema), IDB.Err.Description);
            var configuration = CompanyConfiguration.Create(m_manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Test company"),
                BaseConfiguration.Create("UltimaVersion", m_manager.CurrentVersionString));
            using (IDB transaction = IDB.Create())
            {
                Assert.True(m_manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(m_manager.CreateTables(m_company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
            // As the main window sets them when a company is chosen (frmMain.SelectCompany).
            IDB.CompanyId = m_company;
            DrasaNix.Template.companyId = m_company;
            global::ZallaTec.UserInfo.Id = "1";
            global::ZallaTec.UserInfo.Root = true;
            Assert.True(global::ZallaTec.Privileges.SetActivePrivileges());

            // As Program.Main does, an error in a window's message goes to a handler instead of
            // ending the program (and with it every open window); the program shows it, the test
            // keeps it.
            System.Windows.Forms.Application.ThreadException += KeepThreadException;

            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000001', 'Ann', 'Smith', '11', 1)");
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000002', 'Bob', 'Jones', '22', 0)");
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000003', 'Cid', 'Brown', '33', 1)");
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000004', 'Dan', 'White', '44', 1)");
            // Hired on their first day; Bob has left since. The screens list the hired ones.
            Execute("INSERT INTO EMPLEADOS_ALTABAJA{0} (IdEmpleado, Fecha) VALUES ('000000001', '20200101'), ('000000002', '20200101'), " +
                "('000000002', '20210101'), ('000000003', '20200101'), ('000000004', '20200101')");
        }

        /// <summary>
        /// The window opens on the employee report; a setup of the hired employees from the first
        /// to the third code, opened on that screen and viewed, lists the hired ones in that range.
        /// </summary>
        [Fact]
        public void EmployeeSetupOpenedOnItsScreenListsTheEmployeesItsFiltersSelect()
        {
            string id = SaveSetup(new Employee(m_company, string.Empty, "1"), "Hired staff",
                ("Desde", "000000001"), ("Hasta", "000000003"), ("Departamento", "All"), ("Centro", "All"),
                ("SituacionEmpleado", "Hired"), ("OrdenarPor", "Name"));

            var form = global::ZallaTec.frmMasterReportSettings.GetInstance();
            try
            {
                form.Show();
                var screen = Assert.IsType<global::ZallaTec.EmployeeReport>(form.CurrentReport);
                screen.LoadReport(id);
                Assert.Equal("Hired staff", screen.Title);

                Assert.True(screen.ShowReport(), IDB.Err.Description);
                Assert.True(screen.HasRows);
                Assert.Equal(new[] { "000000001", "000000003" }, Codes(screen.DataSet));

                // The viewer as the window's View button hands the built report to it.
                var viewer = global::ZallaTec.frmMasterReportView.GetInstance();
                try
                {
                    viewer.Report = screen.Report;
                    viewer.Text = screen.Title;
                    viewer.SetOrientationMethod = screen.SetOrientation;
                    viewer.RedrawMethod = screen.RedrawReport;
                    viewer.RenderReport(screen.DataSet);
                    global::ZallaTec.frmMasterReportView.Open(null);
                    Assert.True(viewer.Visible);
                    Assert.Same(screen.Report, viewer.Report);
                    viewer.RedrawMethod();
                }
                finally
                {
                    viewer.Close();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            finally
            {
                form.Close();
                // The close runs through the window's messages, which the program's loop would
                // handle; the next test then gets a new window.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// The access report screen: a setup of one terminal lists each employee's private access
        /// to it, by employee, and leaves out the public profiles and the other terminal.
        /// </summary>
        [Fact]
        public void AccessSetupListsThePrivateAccessesOfItsTerminal()
        {
            Execute("INSERT INTO TERMINALES{0} (Codigo, Descripcion, Tipo) VALUES ('001', 'Door', 0)");
            Execute("INSERT INTO TERMINALES{0} (Codigo, Descripcion, Tipo) VALUES ('002', 'Gate', 0)");
            Execute("INSERT INTO PERFILES_ACCESOS{0} (IdPerfil, Publico, IdTerminal, Acceso, Tipo, Opcion1, Opcion2, Opcion3) VALUES ('000000001', 0, '001', 1, 0, '', '', '')");
            Execute("INSERT INTO PERFILES_ACCESOS{0} (IdPerfil, Publico, IdTerminal, Acceso, Tipo, Opcion1, Opcion2, Opcion3) VALUES ('000000003', 0, '002', 1, 0, '', '', '')");
            Execute("INSERT INTO PERFILES_ACCESOS{0} (IdPerfil, Publico, IdTerminal, Acceso, Tipo, Opcion1, Opcion2, Opcion3) VALUES ('000000002', 1, '001', 1, 0, '', '', '')");
            string id = SaveSetup(new EmployeeAccess(m_company, string.Empty, "1"), "Door access",
                ("Desde", "All"), ("Hasta", "None"), ("Departamento", "All"), ("Centro", "All"),
                ("Terminal", "001"), ("OrdenarPor", "Employee"));

            var form = global::ZallaTec.frmMasterReportSettings.GetInstance();
            try
            {
                form.Show();
                var screen = form.m_employeeAccessReport;
                screen.LoadReport(id);
                Assert.Equal("28", screen.ReportTypeId);

                Assert.True(screen.ShowReport(), IDB.Err.Description);
                Assert.True(screen.HasRows);
                Assert.Equal(new[] { "000000001" }, Codes(screen.DataSet));
            }
            finally
            {
                form.Close();
                // The close runs through the window's messages, which the program's loop would
                // handle; the next test then gets a new window.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// The payroll report screen's From filter lists the payrolls (COSTES) it filters by, not
        /// the payroll items.
        /// </summary>
        [Fact]
        public void ThePayrollScreenFiltersByThePayrolls()
        {
            Execute("INSERT INTO COSTES{0} (Codigo, Descripcion, Redondeo, Metodo) VALUES ('0001', 'Day payroll', 0, 0)");
            Execute("INSERT INTO COSTES_CONCEPTOS{0} (Codigo, Descripcion, TiempoReal, Tiempo, Accion, TiempoAccion, Minimo, TiempoMinimo, Peso) VALUES ('01', 'Overtime', 1, 0, 0, 0, 0, 0, 0)");

            var form = global::ZallaTec.frmMasterReportSettings.GetInstance();
            try
            {
                form.Show();
                Func<object, string, object> field = (owner, name) => owner.GetType()
                    .GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
                var from = (DrasaNix.LiteComboBox)field(field(form, "m_payrollReport"), "m_cmbFromPayroll");
                Assert.Equal(new[] { "All", "0001" }, from.ItemKeys.Keys);
            }
            finally
            {
                form.Close();
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// The calendar report screen, public listing: a setup from one calendar to another lists
        /// both, and one whose 'To' is left at "None" lists only the 'From' calendar.
        /// </summary>
        [Fact]
        public void CalendarSetupListsTheCalendarsOfItsRange()
        {
            Execute("INSERT INTO CALENDARIO_PERFIL{0} (Codigo, Descripcion) VALUES ('000000001', 'Office'), ('000000002', 'Plant'), ('000000003', 'Store')");
            // Each calendar's days of the year, all working days on no workday.
            Execute("INSERT INTO CALENDARIO{0} (IdCalendario, Fecha, Publico, IdTipoDia, IdVariante, IdIncidencia, IdHorario) " +
                "WITH RECURSIVE d (n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM d WHERE n < 364) " +
                "SELECT c.Codigo, DATE_FORMAT(DATE_ADD('2025-01-01', INTERVAL n DAY), '%Y%m%d'), 1, '1', '', '', '' FROM d, CALENDARIO_PERFIL{0} c");
            var form = global::ZallaTec.frmMasterReportSettings.GetInstance();
            try
            {
                form.Show();
                var screen = (global::ZallaTec.CalendarReport)form.GetType()
                    .GetField("m_calendarReport", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                foreach (var (to, listed) in new[] { ("000000002", new[] { "000000001", "000000002" }), ("None", new[] { "000000001" }) })
                {
                    string id = SaveSetup(new Calendar(m_company, string.Empty, "1"), "Calendars to " + to,
                        ("TipoListado", "Public"), ("Anho", "2025"), ("VistaAnual", "0"), ("DesdeCalendario", "000000001"),
                        ("HastaCalendario", to), ("Desde", "All"), ("Hasta", "None"));
                    screen.LoadReport(id);

                    Assert.True(screen.ShowReport(), IDB.Err.Description);
                    Assert.Equal(listed, Codes(screen.DataSet).Distinct());
                }
            }
            finally
            {
                form.Close();
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// The workday report screen: the session 2 early exit, picked from the workday columns the
        /// column choice lists, shows the workday's second early exit, not its first.
        /// </summary>
        [Fact]
        public void WorkdayScreenShowsTheSecondEarlyExitPickedForItsColumn()
        {
            Execute("INSERT INTO HORARIOS{0} (Codigo, Descripcion, Desde, Hasta, TipoHorario, InicioEntrada1, EntradaTeorica1, FinEntrada1, InicioSalida1, SalidaTeorica1, FinSalida1, " +
                "InicioEntrada2, EntradaTeorica2, FinEntrada2, InicioSalida2, SalidaTeorica2, FinSalida2) " +
                "VALUES ('0001', 'Split', '0000', '2359', 0, '0750', '0800', '0810', '1250', '1300', '1310', '1450', '1500', '1510', '1850', '1900', '1910')");
            var form = global::ZallaTec.frmMasterReportSettings.GetInstance();
            try
            {
                form.Show();
                Func<object, string, object> field = (owner, name) => owner.GetType()
                    .GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
                var screen = (global::ZallaTec.WorkdayReport)field(form, "m_scheduleReport");
                ((DrasaNix.LiteComboBox)field(form, "m_cmbType")).SelectItem(screen.ReportTypeId);
                var columns = (GeneralColumnModel)((GeneralReport)field(screen, "m_currentReport")).GetColumnModel();
                ReportColumn earlyExit2 = default(ReportColumn);
                UpdateColumnListHandler listed = (s, e) => earlyExit2 = e.Columns.Single(c => c.Name == global::TelneBex.Idioma.Reporte.EarlyExit + " 2");
                columns.onLoadColumnsFromType += listed;
                columns.LoadColumnsFromType(ReportColumnType.Workday);
                columns.onLoadColumnsFromType -= listed;
                columns.AddColumn(earlyExit2);

                Assert.True(screen.ShowReport(), IDB.Err.Description);
                Assert.Equal("18:50", screen.DataSet.Tables[0].Rows.Cast<DataRow>().Single(row => row["Codigo"].ToString() == "0001")["3"].ToString());
            }
            finally
            {
                form.Close();
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private readonly System.Collections.Generic.List<Exception> m_threadExceptions = new System.Collections.Generic.List<Exception>();

        private void KeepThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) => m_threadExceptions.Add(e.Exception);

        private string SaveSetup(GeneralReport report, string title, params (string Field, string Value)[] settings)
        {
            report.Title = title;
            foreach (var setting in settings)
                report.Settings.AddSetting(new SingleReportSetting(setting.Field, setting.Value));
            Assert.True(report.SaveReport(), IDB.Err.Description);
            return report.ReportId;
        }

        private static string[] Codes(DataSet data) =>
            data.Tables[0].Rows.Cast<DataRow>().Select(row => row["Codigo"].ToString()).ToArray();

        private void Execute(string sql) => Assert.True(IDB.NonQuery(string.Format(sql, m_company)), IDB.Err.Description);

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            System.Windows.Forms.Application.ThreadException -= KeepThreadException;
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
            IDB.CompanyId = null;
        }
    }
}
