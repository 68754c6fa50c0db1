using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.ZallaTec;
using Xunit;
using ZallaTec;
using ZallaTec.Formularios.Reports;

namespace Tests.Reports
{
    /// <summary>
    /// The reports of the main window's Reports menu, each started from its menu item on a company
    /// with two hired employees, their punches and closed accruals.
    /// </summary>
    [Collection("BD.IDB")]
    public class ReportsMenuTests : CompanyWindowTest
    {
        public ReportsMenuTests()
        {
            foreach (var (code, name) in new[] { ("000000001", "Ann"), ("000000002", "Bob") })
            {
                Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, Activo) VALUES ('" + code + "', '" + name + "', 'Smith', 1)");
                Sql("INSERT INTO EMPLEADOS_ALTABAJA" + m_company + " (IdEmpleado, Fecha) VALUES ('" + code + "', '20250101')");
            }
            Sql("INSERT INTO TERMINALES" + m_company + " (Codigo, Descripcion) VALUES ('001', 'Door')");
            foreach (var punch in new[] { "00000000120251210080000", "00000000120251210160000", "00000000220251211090000" })
                Sql("INSERT INTO FICHAJES" + m_company + " (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, IdIncidenciaOriginal, IdTerminal, Cerrado, FechaValor, Estado, `Virtual`) VALUES ('"
                    + punch.Substring(0, 9) + "', '" + punch.Substring(9, 8) + "', '" + punch.Substring(17) + "', '" + punch.Substring(9, 8) + "', '" + punch.Substring(17) + "', '0000', '0000', '001', 0, '', 0, 0)");
            Sql("INSERT INTO ACUMULADORES" + m_company + " (Codigo, Descripcion) VALUES ('0001', 'Overtime')");
            Sql("INSERT INTO CIERRE_ACUMULADORES" + m_company + " (IdCierre, IdEmpleado, IdAcumulador, Fecha, TotalTiempo, Semana, Mes, Anho) VALUES "
                + "('a', '000000001', '0001', '20251210', 60, 50, 12, '2025'), ('b', '000000001', '0001', '20251211', 30, 50, 12, '2025')");
            Sql("INSERT INTO CIERRE" + m_company + " (IdEmpleado, Fecha, Incidencia, Total, TipoDia, Semana, Mes, Anho, HorasEstandar) VALUES "
                + "('000000001', '20251210', '', 480, 'L', 50, 12, '2025', 480), ('000000001', '20251211', '', 480, 'L', 50, 12, '2025', 480)");
        }

        private T OpenFromMenu<T>(string item) where T : Form
        {
            var menu = Field<ToolStripMenuItem>(m_main, item);
            WithMessagesAnswered(() => { m_main.Show(); Settle(); });
            WithMessagesAnswered(() => { menu.PerformClick(); Settle(); });
            var form = (T)typeof(T).GetField("m_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            Assert.True(form != null, item + ": " + string.Join(" | ", m_messages));
            Assert.True(form.Visible, "not shown: " + string.Join(" | ", m_messages));
            return form;
        }

        /// <summary>
        /// The windows the test opened (the report's, its editors and viewer) and the ones the main
        /// window opened as it showed (the companies window, with no company chosen there), closed
        /// after it with their questions answered No, so the next test's windows are made anew.
        /// </summary>
        private void CloseWindows(Form form)
        {
            using (var answer = new Timer { Interval = 200 })
            {
                answer.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                    {
                        box.DialogResult = box.Controls.OfType<Button>().Any(b => b.Text == "No") ? DialogResult.No : DialogResult.OK;
                        box.Close();
                    }
                };
                answer.Start();
                foreach (Form open in Application.OpenForms.Cast<Form>().Concat(new[] { form }).Where(open => open != m_main).Distinct().ToList())
                {
                    open.Close();
                    // Mono leaves a child of the main window open on Close: it is let go as its
                    // closing lets it go.
                    if (!open.IsDisposed)
                    {
                        open.GetType().GetMethod("ClearInstance", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.Invoke(open, null);
                        open.Dispose();
                    }
                }
            }
            // A database reader the windows left to the collector holds its tables until collected.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private static void Dates(object screen, string from, string to, DateTime start, DateTime end)
        {
            Field<DrasaNix.LiteDateTimePicker>(screen, from).Value = start;
            Field<DrasaNix.LiteDateTimePicker>(screen, to).Value = end;
        }

        private Exception m_failure;

        /// <summary>Runs the steps on the dialog once its loop runs, then ends its loop.</summary>
        private void WhenShown(Form dialog, Action steps)
        {
            EventHandler shown = null;
            shown = (s, e) =>
            {
                dialog.Shown -= shown;
                var timer = new Timer { Interval = 300 };
                timer.Tick += (t, a) =>
                {
                    timer.Dispose();
                    try { steps(); }
                    catch (Exception ex) { m_failure = m_failure ?? ex; }
                    finally { if (!dialog.IsDisposed) dialog.DialogResult = DialogResult.Cancel; }
                };
                timer.Start();
            };
            dialog.Shown += shown;
        }

        private static void Click(Form form, string button) => ((IButtonControl)form.Controls.Find(button, true).Single()).PerformClick();

        /// <summary>
        /// The accruals and payroll report, with the accrual chosen as its column in the column
        /// editor, totals the employee's closed accrual of the dates; a second run in the same
        /// window takes its own dates.
        /// </summary>
        [Fact]
        public void PayrollReportTotalsTheChosenAccrualOfTheDates()
        {
            var form = OpenFromMenu<frmTimePayrollSettings>("m_mnuReportsAccrualsPayroll");
            try
            {
                var screen = (TimePayrollReport)form.CurrentReport;
                Field<DrasaNix.LiteButton>(screen, "m_cmdCustomCols").PerformClick();
                var order = (Form)global::ZallaTec.Formularios.Reports.View.Implementations.frmTimePayrollColumnOrder.GetInstance();
                var choice = (Form)frmColumnChoice.GetInstance();
                WhenShown(choice, () =>
                {
                    choice.Controls.Find("m_cmbColumnType", true).OfType<DrasaNix.LiteComboBox>().Single().SelectItem(global::TelneBex.Reports.ReportColumnType.Accruals.ToString());
                    var accruals = choice.Controls.Find("m_lvColumnsToSelect", true).OfType<DrasaNix.LiteTable>().Single().TableModel;
                    accruals.Selections.SelectRow(accruals.Rows.Cast<global::XPTable.Models.Row>().ToList().FindIndex(row => row.Cells[0].Text == "Overtime"));
                    choice.Controls.Find("m_tbColumnName", true).OfType<DrasaNix.LiteTextBox>().Single().Text = "Overtime";
                    WithMessagesAnswered(() => Click(choice, "m_cmdAccept"));
                });
                Click(order, "m_cmdAdd");
                Assert.True(m_failure == null, m_failure + " " + string.Join(" | ", m_messages));
                Click(order, "m_cmdAccept");

                var totals = new System.Collections.Generic.List<string>();
                foreach (var day in new[] { 31, 10 })
                {
                    Dates(screen, "m_dtPickerFrom", "m_dtPickerTo", new DateTime(2025, 12, 1), new DateTime(2025, 12, day));
                    WithMessagesAnswered(() => Raise(form, "m_cmdShow_Click"));
                    Assert.True(frmPayrollReportViewer.GetInstance().Visible, string.Join(" | ", m_messages));
                    // The column's value of each closed day, then the employee's running total.
                    var rows = screen.DataSet.Tables[0].Rows.Cast<DataRow>().ToList();
                    totals.Add(string.Join(" ", rows.Select(row => row["4"])) + " / " + rows.Last()["68"]);
                }
                Assert.Equal(new[] { "01:00 00:30 / 01:30", "01:00 / 01:00" }, totals);
            }
            finally
            {
                CloseWindows(form);
            }
        }

        /// <summary>
        /// The time check report: a slot of its column window given the accrual in the column
        /// choice is the column the report reads, and viewing it builds the report of the month.
        /// </summary>
        [Fact]
        public void TimeCheckReportReadsTheColumnPickedForASlot()
        {
            var form = OpenFromMenu<frmTimeCheckSettings>("m_mnuTimeCheckReport");
            try
            {
                var screen = Assert.IsType<CroatianTimeCheck.TimeCheckReport>(form.CurrentReport);
                Field<DrasaNix.LiteComboBox>(screen, "m_cmbMonth").SelectItem("12");
                Field<DrasaNix.LiteComboBox>(screen, "m_cmbYear").SelectItem("2025");
                Field<DrasaNix.LiteButton>(screen, "m_cmdCustomColumns").PerformClick();
                var order = (Form)frmCroatianColumnOrder.GetInstance();
                var slots = order.Controls.Find("m_lvSelectedColumns", true).OfType<DrasaNix.LiteTable>().Single().TableModel;
                // Its slots are fixed: one is given a column through Edit, none is added.
                Assert.Equal(18, slots.Rows.Count);
                Assert.False(order.Controls.Find("m_cmdAdd", true).Single().Enabled);
                slots.Selections.SelectRow(0);
                var choice = (Form)frmColumnChoice.GetInstance();
                WhenShown(choice, () =>
                {
                    choice.Controls.Find("m_cmbColumnType", true).OfType<DrasaNix.LiteComboBox>().Single().SelectItem(global::TelneBex.Reports.ReportColumnType.Accruals.ToString());
                    var accruals = choice.Controls.Find("m_lvColumnsToSelect", true).OfType<DrasaNix.LiteTable>().Single().TableModel;
                    accruals.Selections.SelectRow(accruals.Rows.Cast<global::XPTable.Models.Row>().ToList().FindIndex(row => row.Cells[0].Text == "Overtime"));
                    WithMessagesAnswered(() => Click(choice, "m_cmdAccept"));
                });
                WithMessagesAnswered(() => Click(order, "m_cmdEdit"));
                Assert.True(m_failure == null, m_failure + " " + string.Join(" | ", m_messages));
                Assert.Equal(global::TelneBex.Reports.ReportColumnType.Accruals, slots.Rows[0].Cells[2].Data);
                Click(order, "m_cmdAccept");

                WithMessagesAnswered(() =>
                {
                    typeof(frmTimeCheckSettings).GetMethod("bw_DoWork", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(form, new object[] { null, new System.ComponentModel.DoWorkEventArgs(null) });
                });
                Assert.True(Field<bool>(form, "reportOk"), string.Join(" | ", m_messages) + " " + global::BD.IDB.Err.Description);
                Assert.True(screen.HasRows, string.Join(" | ", m_messages) + " " + global::BD.IDB.Err.Description);
            }
            finally
            {
                CloseWindows(form);
            }
        }

        /// <summary>
        /// Formula visibility: a formula (its id the ticks of its making) is stored as used by the
        /// two users ticked for it.
        /// </summary>
        [Fact]
        public void FormulaVisibilityIsStoredForTheTwoUsersTicked()
        {
            string formula = new DateTime(2025, 12, 10).Ticks.ToString();
            Sql("INSERT INTO users (id, name, root, companyId) VALUES (11, 'ann', 0, '" + m_company + "'), (12, 'bob', 0, '" + m_company + "')");
            Sql("INSERT INTO LISTADOS_FOR" + m_company + " (Id, Valor, Nombre, Tipo, IdUsuario) VALUES ('" + formula + "', 'a*2', 'Double', 'Arithmetic', 1)");
            var form = OpenFromMenu<frmFormulaVisibility>("m_mnuReportFormulasVisibility");
            try
            {
                form.Controls.Find("m_lvFormulas", true).OfType<DrasaNix.LiteTable>().Single().TableModel.Selections.SelectRow(0);
                foreach (var user in form.Controls.Find("m_lvUsers", true).OfType<DrasaNix.LiteTable>().Single().TableModel.Rows.Cast<global::XPTable.Models.Row>())
                    user.Cells[0].Checked = user.Cells[0].SelectedKey == "11" || user.Cells[0].SelectedKey == "12";
                WithMessagesAnswered(() => Click(form, "m_cmdAccept"));

                Assert.Equal(2L, Count("SELECT COUNT(*) FROM FORMULAS_VISIBILIDAD" + m_company + " WHERE IdConfiguracion = '" + formula + "' AND IdUsuario IN ('11', '12')"));
            }
            finally
            {
                CloseWindows(form);
            }
        }

        /// <summary>
        /// The MivaNor export window shows its selection boxes and its export options table, each
        /// laid out apart inside the window.
        /// </summary>
        [Fact]
        public void MivaNorExportWindowShowsItsSelectionAndOptions()
        {
            var form = OpenFromMenu<global::MivaNor.frmMegaExport>("m_mnuMivaNor");
            try
            {
                var parts = new[] { "m_cmbEmployeeFrom", "m_cmbEmployeeTo", "m_cmbDepartment", "m_cmbCentre", "m_cmbDateFrom", "m_cmbDateTo", "m_rbExportToExcel", "m_lvExportOptions" }
                    .Select(name => form.Controls.Find(name, true).Single()).ToList();
                Assert.All(parts, part => Assert.True(part.Width > 20 && part.Height > 10 && form.ClientRectangle.Contains(form.RectangleToClient(part.RectangleToScreen(part.ClientRectangle))), part.Name + " " + part.Bounds));
                Assert.Equal(parts.Count, parts.Select(part => form.RectangleToClient(part.RectangleToScreen(part.ClientRectangle)).Location).Distinct().Count());
            }
            finally
            {
                CloseWindows(form);
            }
        }

        /// <summary>
        /// The change log with its punch dates ticked lists the change of the punch of those dates
        /// only; the dates the other way round give the screen's "no data" message.
        /// </summary>
        [Fact]
        public void ChangeLogListsTheChangesOfThePunchesOfTheDates()
        {
            // Each employee's punch deleted, logged as the punches' window logs a deletion.
            foreach (var (code, date) in new[] { ("000000001", "20251210"), ("000000002", "20251211") })
            {
                var punch = global::Database.Enterprise.Punches.Builder.PunchBuilderManager.CreateSimplePunch(code, "001", null, date, "0800").Build();
                Assert.True(LogManager.Save(code, m_company, DateTime.Now, global::BrabeTro.LogMsg.UpdatePunch, punch.ToXml(false), punch.ToXml(true), string.Empty));
            }
            var form = OpenFromMenu<frmLogReportSettings>("m_mnuReportsChangeLog");
            try
            {
                var screen = (LogNotesReport)form.CurrentReport;
                Action view = () => WithMessagesAnswered(() => typeof(frmLogReportSettings).GetMethod("bw_DoWork", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(form, new object[] { null, new System.ComponentModel.DoWorkEventArgs(null) }));
                Field<DrasaNix.LiteCheckBox>(screen, "m_chkPunchDateFrom").Checked = true;
                Dates(screen, "m_dtpPunchDateFrom", "m_dtpPunchDateTo", new DateTime(2025, 12, 1), new DateTime(2025, 12, 10));
                view();
                Assert.True(screen.HasRows, string.Join(" | ", m_messages));
                Assert.Equal(new[] { "000000001" }, screen.DataSet.Tables[0].Rows.Cast<DataRow>().Select(row => row["Codigo"]));

                Dates(screen, "m_dtpPunchDateFrom", "m_dtpPunchDateTo", new DateTime(2025, 12, 31), new DateTime(2025, 12, 1));
                view();
                Assert.False(screen.HasRows);
                Assert.Contains(global::NorreTra.Idioma.ReportTexts.NoSelectedData, m_messages);
            }
            finally
            {
                CloseWindows(form);
            }
        }

        /// <summary>
        /// The punches report lists each punch of the dates with its employee, day and terminal; the
        /// dates the other way round give the screen's "no data" message and no report.
        /// </summary>
        [Fact]
        public void PunchesReportListsThePunchesOfTheDates()
        {
            var form = OpenFromMenu<frmCheckReportSettings>("m_mnuReportsPunches");
            try
            {
                var screen = (global::ZallaTec.AccessBreakdown)form.CurrentReport;
                Dates(screen, "m_timePickerFrom", "m_timePickerTo", new DateTime(2025, 12, 1), new DateTime(2025, 12, 31));
                WithMessagesAnswered(() => Raise(form, "m_cmdShow_Click"));
                Assert.True(screen.HasRows, string.Join(" | ", m_messages));
                // A row an employee, day and terminal: the granted punches and the total.
                Assert.Equal(new[] { "000000001 001 - Door 2 2", "000000002 001 - Door 1 1" },
                    screen.DataSet.Tables[0].Rows.Cast<DataRow>().Select(row => row["Codigo"] + " " + row["3"] + " " + row["4"] + " " + row["6"]));
                // Each day is shown with its short day name.
                Assert.All(screen.DataSet.Tables[0].Rows.Cast<DataRow>(), row => Assert.EndsWith(
                    "<" + global::Utils.Conversor.StringToDate(row["70"].ToString()).ToString("ddd", System.Globalization.CultureInfo.InvariantCulture) + ">", row["2"].ToString()));

                m_messages.Clear();
                Dates(screen, "m_timePickerFrom", "m_timePickerTo", new DateTime(2025, 12, 31), new DateTime(2025, 12, 1));
                WithMessagesAnswered(() => Raise(form, "m_cmdShow_Click"));
                Assert.False(screen.HasRows);
                Assert.Contains(global::NorreTra.Idioma.ReportTexts.NoSelectedData, m_messages);
            }
            finally
            {
                CloseWindows(form);
            }
        }

        /// <summary>
        /// A user who may see only their own records (no employees' access granted) loads a
        /// punches report setup saved for all employees: the report lists only their own punches.
        /// </summary>
        [Fact]
        public void ASetupForAllEmployeesListsOnlyTheirOwnPunchesToAUserWhoSeesOnlyThemselves()
        {
            var setup = new global::TelneBex.Reports.AccessBreakdown(m_company, string.Empty, "1") { Title = "Everyone" };
            foreach (var (field, value) in new[] { ("Desde", "All"), ("Hasta", "None"), ("Centro", "All"), ("Departamento", "All"),
                ("FechaDesde", "20251201"), ("FechaHasta", "20251231"), ("Desglose", "Breakdown"), ("VerTotal", "1"), ("AgruparPor", "Employee") })
                setup.Settings.AddSetting(new global::TelneBex.Reports.SingleReportSetting(field, value));
            Assert.True(setup.SaveReport(), global::BD.IDB.Err.Description);
            // Employee 000000001's user with the punches report and no employees' access, as the
            // users window keeps them.
            Assert.True(new global::TelneBex.Database.DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, false, null)
                .SaveConfiguration<global::TelneBex.Database.SystemTables.UserPrivilegesCompaniesTable>(global::CommonData.Class.CompanyGroupConfiguration.Create(null, m_company,
                    global::CommonData.Class.GroupConfiguration.Create(2L, "employee", "000000001"), global::CommonData.Class.GroupConfiguration.Create(2L, "reports_checks", true))));
            UserInfo.Root = false;
            UserInfo.Id = "2";
            try
            {
                Assert.True(Privileges.SetActivePrivileges(), global::BD.IDB.Err.Description);
                var form = OpenFromMenu<frmCheckReportSettings>("m_mnuReportsPunches");
                try
                {
                    var screen = (global::ZallaTec.AccessBreakdown)form.CurrentReport;
                    screen.LoadReport(setup.ReportId);
                    WithMessagesAnswered(() => Raise(form, "m_cmdShow_Click"));
                    Assert.True(screen.HasRows, string.Join(" | ", m_messages));
                    Assert.Equal(new[] { "000000001" }, screen.DataSet.Tables[0].Rows.Cast<DataRow>().Select(row => row["Codigo"].ToString()).Distinct());
                }
                finally
                {
                    CloseWindows(form);
                }
            }
            finally
            {
                UserInfo.Root = true;
                UserInfo.Id = "1";
                Privileges.SetActivePrivileges();
            }
        }
    }
}
