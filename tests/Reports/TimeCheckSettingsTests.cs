/*
 * Integration tests that run the report settings windows against a MariaDB database created for
 * each test, signed in as user "1" with root rights. The constructor creates the database, the
 * system tables, every schema the tables name, the company's configuration and the company's
 * tables, then seeds two active employees. Each test opens a window, calls its private click and
 * worker handlers by name through Invoke, and reads private controls through Field. It then checks
 * the saved list, the current report screen and the viewer. Dispose drops the company's tables in
 * each schema and then the database. The "BD.IDB" collection keeps these tests from running in
 * parallel with others that share IDB's static connection and company id.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BD;
using CommonData.Class;
using TelneBex.Database;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.Reports
{
    /// <summary>
    /// The time check report windows as the reports menu opens them, on an Enterprise company of
    /// its own on this machine's MariaDB, signed in as the administrator.
    /// </summary>
    [Collection("BD.IDB")]
    public class TimeCheckSettingsTests : IDisposable
    {
        /// <summary>
        /// Three hex characters of a new Guid, so 4096 possible ids. Execute appends it to every
        /// table name through {0}.
        /// </summary>
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a database of its own.
        /// </summary>
        private readonly string m_database = "timechecktest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        /// <summary>
        /// Built in the constructor; Dispose walks its Tables to drop the company's tables.
        /// </summary>
        private readonly DbManagerBase m_manager;

        public TimeCheckSettingsTests()
        {
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            Connect("mysql");
            // Arguments are evaluated left to right, so the message reads IDB.Err after NonQuery
            // has run and shows that call's error.
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);

            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            // Many tables can share a schema, so the schemas are gathered, with nulls dropped and
            // repeats removed, before the tables are created inside them.
            foreach (var schema in m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct())
                Assert.True(IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema), IDB.Err.Description);
            // The company row carries the manager's current version string, saved in the same
            // transaction that creates the company's tables.
            var configuration = CompanyConfiguration.Create(m_manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Test company"),
                BaseConfiguration.Create("UltimaVersion", m_manager.CurrentVersionString));
            using (IDB transaction = IDB.Create())
            {
                Assert.True(m_manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(m_manager.CreateTables(m_company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
            // What the main window sets when a company is chosen.
            IDB.CompanyId = m_company;
            // The same id goes into each static holder the windows read, so queries and the saved
            // setups all point at this company's tables.
            global::Utils.Functions.CompanyId = m_company;
            global::Utils.ZallaTecFunctions.CompanyId = m_company;
            DrasaNix.Template.companyId = m_company;
            // User "1" matches the IdUsuario values the sharing test writes and counts; privileges
            // are loaded only after the user is set.
            global::ZallaTec.UserInfo.Id = "1";
            global::ZallaTec.UserInfo.Root = true;
            Assert.True(global::ZallaTec.Privileges.SetActivePrivileges());

            // Codes are nine-digit strings; tests refer to employees by these exact keys.
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000001', 'Ann', 'Smith', '11', 1)");
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000002', 'Bob', 'Jones', '22', 1)");
            // A hire record dated 20250101 for each employee, ahead of any closure the tests add
            // for today.
            Execute("INSERT INTO EMPLEADOS_ALTABAJA{0} (IdEmpleado, Fecha) VALUES ('000000001', '20250101')");
            Execute("INSERT INTO EMPLEADOS_ALTABAJA{0} (IdEmpleado, Fecha) VALUES ('000000002', '20250101')");
        }

        /// <summary>
        /// The "ERV ispis" type of the time check window: its screen saves a setup that the list
        /// then shows, and viewing it builds this month's report from the closure of the employee
        /// closed this month and opens it in the time check viewer.
        /// </summary>
        [Fact]
        public void ErvSetupIsSavedListedAndViewedFromThisMonthsClosure()
        {
            // A closure row for today gives this month's report data, which HasRows checks below.
            CloseEmployeeToday("000000002");

            var form = global::ZallaTec.frmTimeCheckSettings.GetInstance();
            try
            {
                form.Show();
                // The window opens on TimeCheckReport; choosing index 1 of the type combo swaps in
                // TimeCheckReport2, report type "33".
                Assert.IsType<CroatianTimeCheck.TimeCheckReport>(form.CurrentReport);
                Field<DrasaNix.LiteComboBox>(form, "m_cmbType").SelectedIndex = 1;
                var screen = Assert.IsType<CroatianTimeCheck.TimeCheckReport2>(form.CurrentReport);
                Assert.Equal("33", screen.ReportTypeId);

                // The handler is called directly with a null sender, as a click would run it.
                Invoke(form, "m_cmdSave_Click");
                var rows = Field<DrasaNix.LiteTable>(form, "m_reportList").TableModel.Rows;
                Assert.Equal(1, rows.Count);
                Assert.Equal("Izvještaj ERV ispis", rows[0].Cells[0].Text);

                // DoWork and RunWorkerCompleted run on the test thread instead of through a
                // BackgroundWorker, so the report is built before HasRows is read.
                Invoke(form, "bw_DoWork");
                Assert.True(screen.HasRows, IDB.Err.Description);
                Invoke(form, "bw_RunWorkerCompleted");
                var viewer = CroatianTimeCheck.frmTimeCheckReportViewer.GetInstance();
                Assert.True(viewer.Visible);
                Assert.Equal("Izvještaj ERV ispis", viewer.Text);
                viewer.Close();
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// An "ERV ispis" setup saved for one employee and month comes back with them when it is
        /// picked in the list after the screen was cleared.
        /// </summary>
        [Fact]
        public void ErvSetupPickedInTheListRestoresItsEmployeeAndMonth()
        {
            var form = global::ZallaTec.frmTimeCheckSettings.GetInstance();
            try
            {
                form.Show();
                Field<DrasaNix.LiteComboBox>(form, "m_cmbType").SelectedIndex = 1;
                var screen = Assert.IsType<CroatianTimeCheck.TimeCheckReport2>(form.CurrentReport);
                var from = Field<global::TelneBex.Forms.ComboPlusSearchButton>(screen, "m_cmbEmployeeFrom");
                var month = Field<DrasaNix.LiteComboBox>(screen, "m_cmbMonth");
                // The month after this one, wrapping December to January, e.g. 12 % 12 + 1 = 1 and
                // 3 % 12 + 1 = 4. It always differs from the current month, so getting it back
                // proves the saved value was read.
                string otherMonth = (DateTime.Today.Month % 12 + 1).ToString();
                from.SelectItem("000000002");
                month.SelectItem(otherMonth);

                Invoke(form, "m_cmdSave_Click");
                // After a save the screen resets the employee to "All"; selecting row 0 then has
                // to reload employee and month from the stored setup.
                Assert.Equal("All", from.SelectedKey);
                Field<DrasaNix.LiteTable>(form, "m_reportList").TableModel.Selections.SelectRow(0);

                Assert.False(screen.NewRecord);
                Assert.Equal("000000002", from.SelectedKey);
                Assert.Equal(otherMonth, month.SelectedKey);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// The law report window opens on its first screen (TimeCheckReport3); a setup saved there
        /// is listed and viewed in the time check viewer from this month's closure.
        /// </summary>
        [Fact]
        public void LawReportSetupIsSavedAndViewedFromThisMonthsClosure()
        {
            CloseEmployeeToday("000000001");

            // This window opens straight on TimeCheckReport3, report type "30", with no type
            // change needed.
            var form = global::ZallaTec.frmTimeCheckSettings34.GetInstance();
            try
            {
                form.Show();
                var screen = Assert.IsType<CroatianTimeCheck.TimeCheckReport3>(form.CurrentReport);
                Assert.Equal("30", screen.ReportTypeId);

                Invoke(form, "m_cmdSave_Click");
                Assert.Equal(1, Field<DrasaNix.LiteTable>(form, "m_reportList").TableModel.Rows.Count);

                Invoke(form, "bw_DoWork");
                Assert.True(screen.HasRows, IDB.Err.Description);
                Invoke(form, "bw_RunWorkerCompleted");
                var viewer = CroatianTimeCheck.frmTimeCheckReportViewer.GetInstance();
                Assert.True(viewer.Visible);
                Assert.Equal(screen.Title, viewer.Text);
                viewer.Close();
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// The "ERV ispis" window with two saved setups: Next and Previous step from the picked
        /// setup to the other, wrapping at the ends.
        /// </summary>
        [Fact]
        public void LawReportNextAndPreviousStepThroughTheSavedSetups()
        {
            var form = global::ZallaTec.frmTimeCheckSettings34.GetInstance();
            try
            {
                form.Show();
                var screen = Assert.IsType<CroatianTimeCheck.TimeCheckReport3>(form.CurrentReport);
                // Save, New, Save stores two separate setups, so the list holds two rows.
                Invoke(form, "m_cmdSave_Click");
                Invoke(form, "m_cmdNew_Click");
                Invoke(form, "m_cmdSave_Click");
                var list = Field<DrasaNix.LiteTable>(form, "m_reportList").TableModel;
                Assert.Equal(2, list.Rows.Count);

                // Column 1 of each row holds the setup id. Next goes from row 0 to row 1, Next
                // again wraps to row 0, and Previous wraps back to row 1.
                list.Selections.SelectCell(0, 0);
                Invoke(form, "m_cmdNext_Click");
                Assert.Equal(list.Rows[1].Cells[1].Text, screen.SelectedReportId);
                Invoke(form, "m_cmdNext_Click");
                Assert.Equal(list.Rows[0].Cells[1].Text, screen.SelectedReportId);
                Invoke(form, "m_cmdPrevious_Click");
                Assert.Equal(list.Rows[1].Cells[1].Text, screen.SelectedReportId);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// The "ERV ispis" window showing a setup that another user shares with this one, which it
        /// may not save: New gives a setup of this user's own, which Save stores.
        /// </summary>
        [Fact]
        public void LawReportNewAfterAnotherUsersSetupCanBeSaved()
        {
            // A first window saves a setup and is closed, so its id can be reassigned in the
            // database before a fresh window lists it.
            var form = global::ZallaTec.frmTimeCheckSettings34.GetInstance();
            form.Show();
            Invoke(form, "m_cmdSave_Click");
            string shared = Field<DrasaNix.LiteTable>(form, "m_reportList").TableModel.Rows[0].Cells[1].Text;
            form.Close();
            Execute("UPDATE LISTADOS{0} SET IdUsuario = 2 WHERE IdListado = " + shared);
            Execute("INSERT INTO LISTADOS_VISIBILIDAD{0} (IdConfiguracion, IdUsuario) VALUES (" + shared + ", 1)");
            form = global::ZallaTec.frmTimeCheckSettings34.GetInstance();
            try
            {
                form.Show();
                Field<DrasaNix.LiteTable>(form, "m_reportList").TableModel.Selections.SelectCell(0, 0);
                Assert.False(Field<DrasaNix.LiteButton>(form, "m_cmdSave").Enabled);

                Invoke(form, "m_cmdNew_Click");
                Assert.True(Field<DrasaNix.LiteButton>(form, "m_cmdSave").Enabled);
                Invoke(form, "m_cmdSave_Click");
                // The shared setup now belongs to user 2, so exactly one row for user 1 means the
                // new setup was stored.
                Assert.Equal(1L, Convert.ToInt64(IDB.Scalar(string.Format("SELECT COUNT(*) FROM LISTADOS{0} WHERE IdUsuario = 1", m_company))));
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// The change log window: a setup saved on its screen is listed, and viewing it lists the
        /// logged change of the employee in the log report viewer.
        /// </summary>
        [Fact]
        public void ChangeLogSetupIsSavedAndViewedInTheLogViewer()
        {
            Execute("INSERT INTO HISTORICO_CAMBIOS{0} (Codigo, IdEmpleado, Fecha, Hora, TipoMensaje, ValorViejo, ValorNuevo, Observaciones, IdUsuario) VALUES (1, '000000001', '"
                + DateTime.Today.ToString("yyyyMMdd") + "', '0900', 1, '0800', '0900', 'moved', '1')");

            var form = global::ZallaTec.frmLogReportSettings.GetInstance();
            try
            {
                form.Show();
                var screen = Assert.IsType<global::ZallaTec.LogNotesReport>(form.CurrentReport);

                Invoke(form, "m_cmdSave_Click");
                Assert.Equal(1, Field<DrasaNix.LiteTable>(form, "m_reportList").TableModel.Rows.Count);

                Invoke(form, "bw_DoWork");
                Assert.True(screen.HasRows, IDB.Err.Description);
                Invoke(form, "bw_RunWorkerCompleted");
                var viewer = global::ZallaTec.frmLogReportView.GetInstance();
                Assert.True(viewer.Visible);
                Assert.Equal(screen.Title, viewer.Text);
                Assert.Equal(new[] { "000000001" }, screen.DataSet.Tables[0].Rows.Cast<DataRow>().Select(row => row["Codigo"].ToString()).ToArray());
                viewer.Close();
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// The antipanic report window: Accept lists the employee whose last punch of today left
        /// them inside, and, with no shared report data set, shows the report in its own dialog.
        /// </summary>
        [Fact]
        public void AntipanicAcceptShowsWhoIsInsideInItsDialog()
        {
            // Now is read once, so the date and the time of the punch cannot fall on different
            // days around midnight.
            DateTime now = DateTime.Now;
            string today = now.ToString("yyyyMMdd"), time = now.ToString("HHmmss");
            // A workday of the whole day, which the employee's closure of today names.
            Execute("INSERT INTO HORARIOS{0} (Codigo, Descripcion, Desde, Hasta, InicioEntrada1, EntradaTeorica1, FinEntrada1, InicioSalida1, SalidaTeorica1, FinSalida1) " +
                "VALUES ('0001', 'All day', '0000', '2359', '0000', '0000', '2359', '0000', '2359', '2359')");
            // The closure names schedule "0001" from the row above as today's incidence.
            Execute("INSERT INTO CIERRE{0} (IdEmpleado, Fecha, Incidencia, Total, TipoDia, Semana, Mes, Anho, HorasEstandar) VALUES ('000000001', '"
                + today + "', '0001', 0, 'H', 1, " + now.Month + ", '" + now.Year + "', 480)");
            // A single punch at the current time for employee 1; Virtual is quoted because VIRTUAL
            // is a reserved word in MySQL and MariaDB.
            Execute("INSERT INTO FICHAJES{0} (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, IdIncidenciaOriginal, IdTerminal, Cerrado, FechaValor, Estado, `Virtual`) " +
                "VALUES ('000000001', '" + today + "', '" + time + "', '" + today + "', '" + time + "', '0000', '0000', '001', 0, '" + today + "', 0, 0)");

            // Start values that fail the final asserts if no report dialog was ever seen.
            string shown = null;
            int rows = -1;
            // AcceptMethod blocks in a modal dialog, whose message loop raises Application.Idle.
            // The handler records the report dialog's title and row count and closes it. Any other
            // modal form is closed with its type name recorded, so the assert shows what appeared
            // instead.
            EventHandler idle = (sender, e) =>
            {
                // ToArray takes a snapshot, because closing forms changes OpenForms while it is
                // being walked.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (open is global::ZallaTec.Formularios.AnviseHabilitacyDBForStimulsoft dialog)
                    {
                        shown = dialog.Text;
                        rows = dialog.DataSet.Tables[0].Rows.Count;
                        dialog.Close();
                    }
                    else if (open.Modal)
                    {
                        shown = "modal " + open.GetType().Name;
                        open.Close();
                    }
                }
            };
            // What the main window (an EnterpriseTemplate) sets up before this plain input form opens.
            Tests.LiteControls.FormStyles.Ensure();
            // The combo manager is a static that the form template reads when the input form
            // builds its combos.
            global::LiteControls.Forms.FormattedFormTemplate.ComboManager = new global::TelneBex.ZallaTecComboManager();
            var form = global::ZallaTec.frmAntiPanicReportSettings.GetInstance();
            // Subscribed before AcceptMethod opens the dialog, and removed in finally so the
            // handler cannot fire during later tests.
            Application.Idle += idle;
            try
            {
                form.Show();
                form.AcceptMethod();
            }
            finally
            {
                Application.Idle -= idle;
                form.Close();
            }
            // Checked after the window is closed, using the values the Idle handler captured.
            Assert.Equal(global::TelneBex.Idioma.Reporte.AntipanicReport, shown);
            Assert.Equal(1, rows);
        }

        /// <summary>
        /// Writes a closure for today with an empty incidence, day type 'L', 480 total and
        /// standard, week 1, and this month and year. The month goes in unquoted and the year as a
        /// string.
        /// </summary>
        private void CloseEmployeeToday(string employee)
        {
            DateTime today = DateTime.Today;
            Execute("INSERT INTO CIERRE{0} (IdEmpleado, Fecha, Incidencia, Total, TipoDia, Semana, Mes, Anho, HorasEstandar) VALUES ('" + employee + "', '"
                + today.ToString("yyyyMMdd") + "', '', 480, 'L', 1, " + today.Month + ", '" + today.Year + "', 480)");
        }

        /// <summary>
        /// Finds public or non-public instance fields declared on the owner's runtime type; private
        /// fields declared only on a base class are not found. A missing name then throws, because
        /// GetField returns null.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        /// <summary>
        /// Sender is always null. Names starting with bw_RunWorkerCompleted get completed args with
        /// no result or error and no cancel, other bw_ names get DoWorkEventArgs, and the rest get
        /// EventArgs.Empty. The completed check must come first, since that name also starts with
        /// bw_. Only non-public instance methods are found.
        /// </summary>
        private static void Invoke(object owner, string handler) =>
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(owner, new object[] { null, handler.StartsWith("bw_RunWorkerCompleted") ? new System.ComponentModel.RunWorkerCompletedEventArgs(null, null, false) : handler.StartsWith("bw_") ? (object)new System.ComponentModel.DoWorkEventArgs(null) : EventArgs.Empty });

        /// <summary>
        /// {0} becomes the company suffix, so SQL passed here cannot hold literal braces without
        /// breaking string.Format.
        /// </summary>
        private void Execute(string sql) => Assert.True(IDB.NonQuery(string.Format(sql, m_company)), IDB.Err.Description);

        /// <summary>
        /// Logs in as root with database login on the local server at port 3306, without encryption
        /// or certificate acceptance.
        /// </summary>
        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            // Results are not asserted, so cleanup carries on past a failed drop. Each table is
            // dropped in every schema it names, under its company-suffixed name, before the
            // database itself.
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
