using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BD;
using DrasaNix;
using TelneBex.Database;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The punches menu's windows as the main window opens them: the closure (frmClosure.Open(true)
    /// to close the punches of a range, Open(false) to undo the closure), the punch management, the
    /// punch creation and the payroll management, on an Enterprise company made on this machine's MariaDB: an employee on
    /// the general calendar, hired, with a workday from 08:00 to 17:00 whose entry is rounded from
    /// 07:50-08:10 to 08:00, and two punches on 2025-03-03.
    /// </summary>
    [Collection("BD.IDB")]
    public class ClosureFormTests : global::Tests.NorreTra.EnterpriseCompanyDatabase
    {
        private const string Employee = "000000001";
        private const string Day = "20250303";
        private readonly List<string> m_messages = new List<string>();

        public ClosureFormTests()
        {
            // What Program.Main sets up once the licence check has passed and the user signed in.
            Licences.CurrentApp.App = Licences.Apps.Enterprise;
            Template.companyId = m_company;
            IDB.CompanyId = m_company;
            UserInfo.Root = true;
            UserInfo.Id = "1";
            Privileges.SetActivePrivileges();
            AddEmployeesDay(m_company, "080700", "170500");
        }

        /// <summary>The employee, the workday, the day on the general calendar and its punches at the given times, in the company.</summary>
        private void AddEmployeesDay(string company, params string[] times)
        {
            Sql("INSERT INTO EMPLEADOS" + company + " (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES ('" + Employee + "', 'Ann', 'Smith', '000000000', '000000000', '0001', 0)");
            Sql("INSERT INTO EMPLEADOS_ALTABAJA" + company + " (IdEmpleado, Fecha) VALUES ('" + Employee + "', '20250101')");
            Sql("DELETE FROM CALENDARIO" + company + " WHERE IdCalendario = '000000000' AND Fecha = '" + Day + "'");
            Sql("INSERT INTO CALENDARIO" + company + " (IdCalendario, Fecha, Publico, IdTipoDia) VALUES ('000000000', '" + Day + "', 1, '1')");
            Sql("INSERT INTO HORARIOS" + company + " (Codigo, Descripcion, Desde, Hasta, InicioEntrada1, EntradaTeorica1, FinEntrada1, InicioSalida1, SalidaTeorica1, FinSalida1, TotalPrimera, "
                + "InicioEntrada2, EntradaTeorica2, FinEntrada2, InicioSalida2, SalidaTeorica2, FinSalida2, TotalSegunda, TipoHorario) "
                + "VALUES ('0001', 'Day', '0000', '2359', '0600', '0800', '1000', '1500', '1700', '2000', 540, '', '', '', '', '', '', 0, 0)");
            Sql("INSERT INTO HORARIOS_E_S" + company + " (IdHorario, Tipo, Desde, Hasta, Redondeada, IdTipoDia) VALUES ('0001', 0, '0750', '0810', '0800', '1')");
            foreach (var time in times)
                Sql("INSERT INTO FICHAJES" + company + " (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, FechaValor, IdTerminal, IdIncidencia, IdIncidenciaOriginal) VALUES ('"
                    + Employee + "', '" + Day + "', '" + time + "', '" + Day + "', '" + time + "', '" + Day + "', '001', '0000', '0000')");
        }

        private static T Field<T>(Form form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Opens the window as the menu does and, once it has loaded, runs the given steps on it and
        /// presses Accept on the range 2025-03-03; the message boxes are closed, their texts kept.
        /// </summary>
        private void RunClosure(bool makeClosure, Action<frmClosure> loaded = null)
        {
            var main = global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, true, null));
            bool driven = false;
            using (var driver = new Timer { Interval = 200 })
            {
                driver.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && !f.InvokeRequired).ToList())
                    {
                        m_messages.Add(string.Join(" / ", box.Controls.Cast<Control>().Select(c => c.Text)));
                        box.Close();
                    }
                    // Once the window has loaded its lists (LoadComplete), as the user sees it.
                    var form = Application.OpenForms.OfType<frmClosure>().FirstOrDefault(f => f.Visible);
                    if (form == null || driven || !Field<bool>(form, "isInit")) return;
                    driven = true;
                    loaded?.Invoke(form);
                    Field<LiteDateTimePicker>(form, "cmbFromDate").Value = new DateTime(2025, 3, 3);
                    Field<LiteDateTimePicker>(form, "cmbToDate").Value = new DateTime(2025, 3, 3);
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<LiteButton>(form, "cmdAccept"), new object[] { EventArgs.Empty });
                };
                driver.Start();
                // Shown as frmClosure.Open(makeClosure) shows it, but without a modal loop of its
                // own (under Mono, a dialog that disposes itself on closing, Template.OnClosed,
                // now and then leaves ShowDialog waiting after it has gone).
                var window = frmClosure.GetInstance();
                typeof(frmClosure).GetField("makeClosure", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, makeClosure);
                window.Show();
                var started = DateTime.Now;
                while (!window.IsDisposed && DateTime.Now - started < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
        }

        [Fact]
        public void TheRangeIsClosedForTheEmployeesAndThenUndone()
        {
            RunClosure(true);

            Assert.Equal(1, m_messages.Count);
            Assert.Equal(545, Count("SELECT Total FROM CIERRE" + m_company + " WHERE IdEmpleado = '" + Employee + "' AND Fecha = '" + Day + "'"));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM FICHAJES" + m_company + " WHERE Cerrado = 1 AND FechaValor = '" + Day + "'"));

            string lastClosure = null;
            RunClosure(false, form => lastClosure = Field<Label>(form, "lblLastClosure").Text);

            Assert.Contains("2025", lastClosure);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CIERRE" + m_company + " WHERE IdEmpleado = '" + Employee + "'"));
        }

        /// <summary>
        /// The punch management window (frmPunchManagement, from the punches menu) shows the chosen
        /// employee's day with its two punches, read through the punch builder from the reader its
        /// query opened.
        /// </summary>
        [Fact]
        public void PunchManagementShowsTheEmployeesDayWithItsPunches()
        {
            var form = OpenPunchManagement();
            try
            {
                var row = Assert.Single(Field<XPTable.Models.TableModel>(form, "m_tmPunches").Rows.Cast<XPTable.Models.Row>());
                var texts = row.Cells.Cast<XPTable.Models.Cell>().Select(c => c.Text ?? string.Empty).ToList();
                Assert.Contains(texts, t => t.Contains("08") && t.Contains("07"));
                Assert.Contains(texts, t => t.Contains("17") && t.Contains("05"));

                // The entry's attendance photo: the punch's context menu offers to view it, the exit's does not.
                Sql("INSERT INTO FICHAJES_FOTOS" + m_company + " (IdFoto, IdEmpleado, FechaOriginal, HoraOriginal, AuthenticationFailed) VALUES ('1', '" + Employee + "', '" + Day + "', '080700', 0)");
                var photo = new List<bool>();
                foreach (int column in new[] { 2, 3 })
                {
                    Select(form, column);
                    typeof(global::ZallaTec.Formularios.frmPunchManagement).GetMethod("m_mnuContextPunch_Opening", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { form, new System.ComponentModel.CancelEventArgs() });
                    photo.Add(Field<ToolStripMenuItem>(form, "m_mnuViewPhoto").Enabled);
                }
                Assert.Equal(new[] { true, false }, photo);
            }
            finally
            {
                form.Close();
                }
        }

        /// <summary>
        /// In the punch management window a punch downloaded from terminal 001 is edited (double
        /// click, a new time typed into the punch editor), the other deleted (Delete key) and one added
        /// (double click on an empty cell); Accept stores them in FICHAJES, and the closure then
        /// run for the day stores its result from the new punches.
        /// </summary>
        [Fact]
        public void PunchesEditedDeletedAndAddedInPunchManagementAreStoredAndClosed()
        {
            var form = OpenPunchManagement();
            try
            {
                WithPunchEditor(new TimeSpan(8, 2, 0), () => DoubleClick(form, 2));   // the entry, 08:07
                Press(form, 3, Keys.Delete);                                            // the exit, 17:05
                WithPunchEditor(new TimeSpan(16, 30, 0), () => DoubleClick(form, 3));  // a new exit
                WithPunchEditor(null, () => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<LiteButton>(form, "m_cmdAccept"), new object[] { EventArgs.Empty }));
            }
            finally
            {
                form.Close();
            }

            Assert.Equal(new[] { "080200", "163000" }, Punches());
            RunClosure(true);
            Assert.Equal(510, Count("SELECT Total FROM CIERRE" + m_company + " WHERE IdEmpleado = '" + Employee + "' AND Fecha = '" + Day + "'"));
        }

        /// <summary>
        /// In the punch management window the exit right-clicked is offered for deletion by the
        /// punch's context menu and deleted, and the entry double-clicked opened in the punch
        /// editor and its new time stored in its place.
        /// </summary>
        [Fact]
        public void APunchClickedWithTheMouseIsTheOneDeletedOrEdited()
        {
            var form = OpenPunchManagement();
            try
            {
                Mouse(form, 3, MouseButtons.Right, "OnMouseDown", "OnMouseUp");   // the exit, 17:05
                typeof(global::ZallaTec.Formularios.frmPunchManagement).GetMethod("m_mnuContextPunch_Opening", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { form, new System.ComponentModel.CancelEventArgs() });
                Assert.True(Field<ToolStripMenuItem>(form, "m_mnuDeletePunch").Enabled);
                Field<ToolStripMenuItem>(form, "m_mnuDeletePunch").PerformClick();
                WithPunchEditor(new TimeSpan(8, 2, 0), () => Mouse(form, 2, MouseButtons.Left, "OnMouseDown", "OnMouseUp", "OnMouseClick", "OnMouseDoubleClick"));   // the entry, 08:07
                WithPunchEditor(null, () => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<LiteButton>(form, "m_cmdAccept"), new object[] { EventArgs.Empty }));
            }
            finally
            {
                form.Close();
            }

            Assert.Equal(new[] { "080200" }, Punches());
        }

        /// <summary>The window as the punches menu opens it, showing the employee's day 2025-03-03.</summary>
        private static Form OpenPunchManagement()
        {
            global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, true, null));
            // Shown on its own: the main window, its MDI parent in the program, stays hidden here.
            var form = global::ZallaTec.Formularios.frmPunchManagement.GetInstance();
            form.Show();
            Application.DoEvents();
            Field<global::TelneBex.Forms.ComboPlusSearchButton>(form, "m_cmbEmployee").SelectItem(Employee);
            Field<LiteDateTimePicker>(form, "m_cmbDateFrom").Value = new DateTime(2025, 3, 3);
            Field<LiteDateTimePicker>(form, "m_cmbDateTo").Value = new DateTime(2025, 3, 3);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<LiteButton>(form, "m_cmdRefresh"), new object[] { EventArgs.Empty });
            return form;
        }

        /// <summary>The mouse on the table (the punches') at the first row's cell in the given column, its handlers run in turn.</summary>
        private static void Mouse(Form form, int column, MouseButtons button, params string[] handlers) => Mouse(form, "m_lvPunches", column, button, handlers);

        private static void Mouse(Form form, string name, int column, MouseButtons button, params string[] handlers)
        {
            var table = Field<XPTable.Models.Table>(form, name);
            int x = table.HeaderRectangle.X + table.ColumnModel.Columns.Take(column).Where(c => c.Visible).Sum(c => c.Width) + 4;
            var args = new MouseEventArgs(button, 1, x, table.HeaderRectangle.Bottom + 4, 0);
            foreach (string handler in handlers)
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { args });
        }

        private List<string> Punches(string company = null)
        {
            var times = new List<string>();
            using (var db = TELVORIAProvider.GetTELVORIA(DbId))
            {
                db.Query("SELECT Hora FROM FICHAJES" + (company ?? m_company) + " WHERE IdEmpleado = '" + Employee + "' ORDER BY Hora");
                while (db.Read()) times.Add(db.GetString("Hora"));
                db.CloseReader();
            }
            return times;
        }

        /// <summary>The punch table's cell of the day's row in the given column, selected as a click selects it.</summary>
        private static XPTable.Models.Cell Select(Form form, int column)
        {
            var table = Field<XPTable.Models.Table>(form, "m_lvPunches");
            table.TableModel.Selections.SelectCell(0, column);
            return table.TableModel[0, column];
        }

        private static void DoubleClick(Form form, int column)
        {
            var cell = Select(form, column);
            var table = Field<XPTable.Models.Table>(form, "m_lvPunches");
            form.GetType().GetMethod("m_lvPunches_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { table,
                new XPTable.Events.CellMouseEventArgs(cell, table, 0, column, System.Drawing.Rectangle.Empty, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
        }

        private static void Press(Form form, int column, Keys key)
        {
            Select(form, column);
            form.GetType().GetMethod("m_lvPunches_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Field<XPTable.Models.Table>(form, "m_lvPunches"), new KeyEventArgs(key) });
        }

        /// <summary>
        /// The time typed into the box key by key, as the message loop hands a user's keys to the
        /// focused box: from the hours (Left), two digits each for hours, minutes and seconds.
        /// </summary>
        private static void Type(Control box, TimeSpan time)
        {
            const int KeyDown = 0x100, KeyUp = 0x101, Char = 0x102;
            var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            var keys = new List<Keys> { Keys.Left, Keys.Left };
            foreach (int part in new[] { time.Hours, time.Minutes, time.Seconds })
                keys.AddRange(new[] { Keys.D0 + part / 10, Keys.D0 + part % 10, Keys.Right });
            foreach (Keys key in keys)
            {
                var messages = new List<Message> { Message.Create(box.Handle, KeyDown, (IntPtr)key, IntPtr.Zero) };
                if (key >= Keys.D0 && key <= Keys.D9)
                    messages.Add(Message.Create(box.Handle, Char, (IntPtr)('0' + (key - Keys.D0)), IntPtr.Zero));
                messages.Add(Message.Create(box.Handle, KeyUp, (IntPtr)key, IntPtr.Zero));
                foreach (Message message in messages)
                {
                    Message m = message;
                    if (!box.PreProcessMessage(ref m))
                        wndProc.Invoke(box, new object[] { m });
                }
            }
        }

        /// <summary>
        /// Runs the action while the punch editor it opens (frmPunchesEdit, a dialog) is given the
        /// time, typed key by key, and accepted, and every message box is answered yes, its text kept.
        /// </summary>
        private void WithPunchEditor(TimeSpan? time, Action action)
        {
            using (var driver = new Timer { Interval = 200 })
            {
                driver.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                    {
                        m_messages.Add(string.Join(" / ", box.Controls.Cast<Control>().Select(c => c.Text)));
                        box.DialogResult = box.Controls.OfType<System.Windows.Forms.Button>().Any(b => b.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                        box.Close();
                    }
                    var editor = Application.OpenForms.OfType<frmPunchesEdit>().FirstOrDefault(f => f.Visible);
                    if (editor == null || time == null) return;
                    Type(editor.m_pickerTime, time.Value);
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<LiteButton>(editor, "m_cmdAccept"), new object[] { EventArgs.Empty });
                };
                driver.Start();
                action();
            }
        }

        /// <summary>
        /// The punch creation window (frmPunchesCreate, from the punches menu) offers each event that
        /// may be punched for single punches, and by its type for entries and exits: an exit event
        /// is no entry.
        /// </summary>
        [Fact]
        public void PunchCreationOffersAnExitEventForExitsOnly()
        {
            Sql("DELETE FROM INCIDENCIAS" + m_company + " WHERE PermiteFichaje = 1");
            Sql("INSERT INTO INCIDENCIAS" + m_company + " (Codigo, Descripcion, Tipo, PermiteFichaje) VALUES ('0101', 'Leaving', 1, 1)");
            var main = global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, true, null));
            var form = frmPunchesCreate.GetInstance();
            try
            {
                Assert.Equal(1, Field<LiteComboBox>(form, "cmbIncident").ItemCount);
                Assert.Equal(1, Field<LiteComboBox>(form, "cmbExitIncident").ItemCount);
                Assert.Equal(0, Field<LiteComboBox>(form, "cmbEntryIncident").ItemCount);
            }
            finally
            {
                form.Show();
                form.Close();
                }
        }

        /// <summary>
        /// The punch creation window, entry and exit for the two ticked employees at 08:00:00 and
        /// 17:15:00, then a single punch for one, Create and Yes: FICHAJES holds each at its time
        /// with its event.
        /// </summary>
        [Fact]
        public void PunchCreationStoresTheTickedEmployeesPunchesAtTheirTimes()
        {
            Sql("INSERT INTO INCIDENCIAS" + m_company + " (Codigo, Descripcion, Tipo, PermiteFichaje) VALUES ('0100', 'Arriving', 0, 1), ('0101', 'Leaving', 1, 1)");
            Sql("INSERT INTO UBICACIONES" + m_company + " (Codigo, Descripcion) VALUES ('00001', 'Office')");
            Sql("INSERT INTO CENTROS" + m_company + " (Codigo, Descripcion) VALUES ('00001', 'Head office')");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES ('000000002', 'Bob', 'Jones', '000000000', '000000000', '0001', 0)");
            Sql("INSERT INTO EMPLEADOS_ALTABAJA" + m_company + " (IdEmpleado, Fecha) VALUES ('000000002', '20250101')");
            Sql("UPDATE EMPLEADOS" + m_company + " SET IdUbicacion = '00001', IdCentro = '00001'");
            global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, true, null));
            var form = frmPunchesCreate.GetInstance();
            Action<string> click = name => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<LiteButton>(form, name), new object[] { EventArgs.Empty });
            try
            {
                form.Show();
                click("cmdRefresh");
                var rows = Field<XPTable.Models.TableModel>(form, "tmItems");
                rows[0, 0].Checked = rows[1, 0].Checked = true;
                Field<RadioButton>(form, "rbMatchedChecks").Checked = true;
                Field<LiteDateTimePicker>(form, "cmbEntryDate").Value = Field<LiteDateTimePicker>(form, "cmbExitDate").Value = Field<LiteDateTimePicker>(form, "cmbDate").Value = new DateTime(2025, 3, 3);
                Field<LiteTimeSpanUpDown>(form, "udEntryTime").Value = new TimeSpan(8, 0, 0);
                Field<LiteTimeSpanUpDown>(form, "udExitTime").Value = new TimeSpan(17, 15, 0);
                WithPunchEditor(null, () => click("cmdAccept"));
                Field<RadioButton>(form, "rbSingleCheck").Checked = true;
                rows[1, 0].Checked = false;
                Field<LiteTimeSpanUpDown>(form, "udTime").Value = new TimeSpan(12, 30, 0);
                WithPunchEditor(null, () => click("cmdAccept"));
            }
            finally
            {
                form.Close();
            }

            var punches = new List<string>();
            using (var db = TELVORIAProvider.GetTELVORIA(DbId))
            {
                db.Query("SELECT IdEmpleado, Hora, IdIncidencia FROM FICHAJES" + m_company + " WHERE IdTerminal = '###' ORDER BY IdEmpleado, Hora");
                while (db.Read()) punches.Add(db.GetString("IdEmpleado") + " " + db.GetString("Hora") + " " + db.GetString("IdIncidencia"));
                db.CloseReader();
            }
            Assert.Equal(new[] { Employee + " 080000 0100", Employee + " 123000 0100", Employee + " 171500 0101", "000000002 080000 0100", "000000002 171500 0101" }, punches);
        }

        /// <summary>
        /// Punches > Correct punches used after a closure in the company chosen at the start, then in
        /// another chosen in the main window's company list, whose day closed holds the entry alone:
        /// Add 16:30:00 and Accept store the exit in that company's FICHAJES and close its day there.
        /// </summary>
        [Fact]
        public void CorrectPunchesStoresThePunchInTheCompanyChosenInTheMainWindow()
        {
            string other = ((int.Parse(m_company) + 1) % 1000).ToString("000");
            CreateCompany(other);
            AddEmployeesDay(other, "080000");
            // The connection settings file, as the connection dialog leaves it: choosing a company writes it there.
            ConnectionSettings.DatabasePassword = global::Utils.Encryption.Encrypt("root");
            global::Utils.IniFiles.WriteFile(ConnectionSettings.ConnectionSettingsFilePath);
            var main = global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, true, null));
            Action<string> choose = code => WithPunchEditor(null, () => main.m_cmbCompanies.SelectedIndex = main.m_cmbCompanies.FindItem(code));
            WithPunchEditor(null, main.LoadCompanies);
            using (var host = new MenuHost())
                try
                {
                    choose(m_company);
                    RunClosure(true);
                    CorrectPunches(main, host, null);
                    choose(other);
                    RunClosure(true);
                    CorrectPunches(main, host, new TimeSpan(16, 30, 0));
                }
                finally
                {
                    // The next test's main window is made anew, as the next start makes it.
                    main.Dispose();
                }

            Assert.Equal(new[] { "080000", "170500" }, Punches());
            Assert.Equal(new[] { "080000", "163000" }, Punches(other));
            Assert.Equal(510, Count("SELECT Total FROM CIERRE" + other + " WHERE IdEmpleado = '" + Employee + "' AND Fecha = '" + Day + "'"));
        }

        /// <summary>
        /// Punches > Modify punches from its menu item, the closure overwritten: 5 minutes added to
        /// the punches of 2025-03-03 to 2025-03-05 leave the closed day between, which has no punch
        /// of its own, closed.
        /// </summary>
        [Fact]
        public void ModifyingPunchesKeepsTheClosureOfTheDayBetween()
        {
            Sql("INSERT INTO FICHAJES" + m_company + " (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, FechaValor, IdTerminal, IdIncidencia, IdIncidenciaOriginal) VALUES ('"
                + Employee + "', '20250305', '080700', '20250305', '080700', '20250305', '001', '0000', '0000')");
            Sql("INSERT INTO CIERRE" + m_company + " (IdEmpleado, Fecha, Incidencia, Total, TipoDia, Semana, Mes, Anho, HorasEstandar) VALUES ('" + Employee + "', '20250304', '', 0, 'L', 10, 3, '2025', 540)");
            var main = global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, true, null));
            Assert.True(main.DbManager.SaveConfiguration<Database.Enterprise.Company.PunchesSettings>(CommonData.Class.CompanyConfiguration.Create(
                main.DbManager.GetTable<Database.Enterprise.Company.PunchesSettings>().CompanyField, m_company, CommonData.Class.BaseConfiguration.Create("SobreescribirCierre", "1"))), IDB.Err.Description);
            using (var host = new MenuHost())
            {
                Field<ToolStripMenuItem>(main, "m_mnuPunchCorrection").PerformClick();
                var form = host.Take(frmPunchesModify.GetInstance());
                Application.DoEvents();
                Field<LiteDateTimePicker>(form, "m_cmbDateFrom").Value = new DateTime(2025, 3, 3);
                Field<LiteDateTimePicker>(form, "m_cmbDateTo").Value = new DateTime(2025, 3, 5);
                Field<LiteTimeSpanUpDown>(form, "m_udCorrection").Value = new TimeSpan(0, 5, 0);
                WithPunchEditor(null, () => Field<LiteButton>(form, "m_cmdAccept").PerformClick());
                form.Close();
            }

            Assert.Equal(new[] { "081200", "081200", "171000" }, Punches());
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM CIERRE" + m_company + " WHERE IdEmpleado = '" + Employee + "' AND Fecha = '20250304'"));
        }

        /// <summary>
        /// Punches > Correct punches from its menu item, the days of 2025-03-03 sought; with a time,
        /// the listed day's Add given a punch at it; with edits, those made in the window; then
        /// Accept and the windows closed.
        /// </summary>
        private void CorrectPunches(frmMain main, MenuHost host, TimeSpan? time, Action<frmPunchesFix> edit = null)
        {
            Field<ToolStripMenuItem>(main, "m_mnuCorrectPunches").PerformClick();
            var search = host.Take((global::ZallaTec.Formularios.frmBadPunches)typeof(global::ZallaTec.Formularios.frmBadPunches)
                .GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
            Application.DoEvents();
            Field<LiteDateTimePicker>(search, "m_cmbDateFrom").Value = Field<LiteDateTimePicker>(search, "m_cmbDateTo").Value = new DateTime(2025, 3, 3);
            WithPunchEditor(null, () => Field<LiteButton>(search, "m_cmdAccept").PerformClick());
            var fix = frmPunchesFix.GetInstance();
            if (time != null)
                using (var user = new Timer { Interval = 200 })
                {
                    user.Tick += (sender, e) =>
                    {
                        var add = Application.OpenForms.OfType<frmPunchesAdd>().FirstOrDefault(f => f.Visible);
                        if (add == null) return;
                        add.m_udTime.Value = time.Value;
                        Field<LiteButton>(add, "m_cmdAccept").PerformClick();
                    };
                    user.Start();
                    WithPunchEditor(null, () => Field<LiteButton>(fix, "m_cmdAdd").PerformClick());
                }
            edit?.Invoke(fix);
            if (time != null || edit != null)
                WithPunchEditor(null, () => Field<LiteButton>(fix, "m_cmdAccept").PerformClick());
            WithPunchEditor(null, () => { fix.Close(); search.Close(); });
        }

        /// <summary>
        /// Punches > Correct punches after a closure of a day with three punches (08:07, 12:00,
        /// 17:05): 12:00 deleted and 16:30 added leave the day odd, so Accept refuses it and
        /// stores nothing.
        /// </summary>
        [Fact]
        public void CorrectPunchesRefusesADayLeftWithAnOddNumberOfPunches()
        {
            CorrectPunchesOfADayWithThreePunches(fix => DeleteRow(fix, new TimeSpan(12, 0, 0)));

            Assert.Equal(new[] { "080000", "120000", "170500" }, Punches());
        }

        /// <summary>
        /// Punches > Correct punches after a closure of a day with three punches (08:07, 12:00,
        /// 17:05): 12:00 and 17:05 deleted, and 16:30 added and its time changed to 17:00 in the
        /// grid, the day is closed from 08:00 to 17:00.
        /// </summary>
        [Fact]
        public void CorrectPunchesClosesTheDayFromThePunchesLeftAndAsEdited()
        {
            CorrectPunchesOfADayWithThreePunches(fix =>
            {
                DeleteRow(fix, new TimeSpan(12, 0, 0));
                DeleteRow(fix, new TimeSpan(17, 5, 0));
                var table = Field<XPTable.Models.Table>(fix, "m_lvFixedChecks");
                int row = table.TableModel.Rows.Cast<XPTable.Models.Row>().Single(r => r.Cells[0].Tag == null).Index;
                int x = table.HeaderRectangle.X + table.ColumnModel.Columns.Take(2).Where(c => c.Visible).Sum(c => c.Width) + 4;
                int y = table.HeaderRectangle.Bottom + row * table.TableModel.RowHeight + 4;
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 2, x, y, 0) });
                var box = table.Controls.OfType<TextBox>().First(c => c.Visible);
                box.Text = "17:00:00";
                var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (int message in new[] { 0x100, 0x101 })
                {
                    Message m = Message.Create(box.Handle, message, (IntPtr)Keys.Enter, IntPtr.Zero);
                    if (!box.PreProcessMessage(ref m)) wndProc.Invoke(box, new object[] { m });
                }
            });

            Assert.Equal(new[] { "080000", "170000" }, Punches());
            Assert.Equal(540, Count("SELECT Total FROM CIERRE" + m_company + " WHERE IdEmpleado = '" + Employee + "' AND Fecha = '" + Day + "'"));
        }

        /// <summary>
        /// Punches > Correct punches after a closure of a day with three punches (08:00, 12:00,
        /// 17:05): the 08:00 punch's real date changed in the grid to the next day, every punch
        /// keeps the colour of its value date, the one day they share.
        /// </summary>
        [Fact]
        public void CorrectPunchesGroupsThePunchesByValueDateWhenARealDateIsEdited()
        {
            System.Drawing.Color[] colours = null;
            CorrectPunchesOfADayWithThreePunches(fix =>
            {
                var table = Field<XPTable.Models.Table>(fix, "m_lvFixedChecks");
                int row = table.TableModel.Rows.Cast<XPTable.Models.Row>().Single(r => new TimeSpan(8, 0, 0).Equals(r.Cells[2].Data)).Index;
                int x = table.HeaderRectangle.X + table.ColumnModel.Columns.Take(1).Where(c => c.Visible).Sum(c => c.Width) + 4;
                int y = table.HeaderRectangle.Bottom + row * table.TableModel.RowHeight + 4;
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 2, x, y, 0) });
                var picker = table.Controls.OfType<DateTimePicker>().First(c => c.Visible);
                picker.Value = new DateTime(2025, 3, 4);
                var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (int message in new[] { 0x100, 0x101 })
                {
                    Message m = Message.Create(picker.Handle, message, (IntPtr)Keys.Enter, IntPtr.Zero);
                    if (!picker.PreProcessMessage(ref m)) wndProc.Invoke(picker, new object[] { m });
                }
                colours = table.TableModel.Rows.Cast<XPTable.Models.Row>().Select(r => r.BackColor).Distinct().ToArray();
            });

            Assert.Single(colours);
        }

        /// <summary>The day given a 12:00 punch and closed; then the company chosen in the main window and, in Correct punches, the edits made and a punch added at 16:30 before Accept.</summary>
        private void CorrectPunchesOfADayWithThreePunches(Action<frmPunchesFix> edit)
        {
            Sql("INSERT INTO FICHAJES" + m_company + " (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, FechaValor, IdTerminal, IdIncidencia, IdIncidenciaOriginal) VALUES ('"
                + Employee + "', '" + Day + "', '120000', '" + Day + "', '120000', '" + Day + "', '001', '0000', '0000')");
            RunClosure(true);
            // The connection settings file, as the connection dialog leaves it: choosing a company writes it there.
            ConnectionSettings.DatabasePassword = global::Utils.Encryption.Encrypt("root");
            global::Utils.IniFiles.WriteFile(ConnectionSettings.ConnectionSettingsFilePath);
            var main = global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, true, null));
            try
            {
                WithPunchEditor(null, main.LoadCompanies);
                WithPunchEditor(null, () => main.m_cmbCompanies.SelectedIndex = main.m_cmbCompanies.FindItem(m_company));
                using (var host = new MenuHost())
                    CorrectPunches(main, host, new TimeSpan(16, 30, 0), edit);
            }
            finally
            {
                main.Dispose();
            }
        }

        /// <summary>The row of the punch at the time deleted with its row's button.</summary>
        private void DeleteRow(frmPunchesFix fix, TimeSpan time)
        {
            var cell = Field<XPTable.Models.TableModel>(fix, "m_tmFixChecks").Rows.Cast<XPTable.Models.Row>().Single(r => time.Equals(r.Cells[2].Data)).Cells[6];
            WithPunchEditor(null, () => typeof(frmPunchesFix).GetMethod("m_lvFixedChecks_CellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(fix, new object[] { fix, new XPTable.Events.CellButtonEventArgs(cell, cell.Row.Index, 6) }));
        }

        /// <summary>
        /// Punches > Payroll management: the day closed with payroll items 01/02/03 and a payroll in
        /// time bands (01 until 12:00, 02 after), Refresh lists 01 first; its "Mover" offers the other
        /// payroll items, and 00:30 moved to 03, then the window's Accept, leaves 01 30 minutes less
        /// and a new 03 row of 30 minutes at price 0 in CIERRE_COSTES.
        /// </summary>
        [Fact]
        public void TimeMovedInPayrollManagementGoesToTheChosenPayrollItem()
        {
            foreach (var item in new[] { "01", "02", "03" })
                Sql("INSERT INTO COSTES_CONCEPTOS" + m_company + " (Codigo, Descripcion, TiempoReal, Tiempo, Accion, TiempoAccion, Minimo, TiempoMinimo, Peso) VALUES ('" + item + "', 'Item " + item + "', 1, 0, 0, 0, 0, 0, 0)");
            Sql("INSERT INTO COSTES" + m_company + " (Codigo, Descripcion, Redondeo, Metodo) VALUES ('0001', 'Day payroll', 0, 0)");
            Sql("INSERT INTO COSTES_LINEAS" + m_company + " (IdCoste, Desde, Hasta, IdCosteConcepto, TipoPrecio, Precio) VALUES ('0001', '0000', '1200', '01', 0, '10'), ('0001', '1200', '2359', '02', 0, '10')");
            Sql("INSERT INTO PERFILES_COSTES" + m_company + " (IdPerfil, Publico, IdCoste, IdTipoDia) VALUES ('" + Employee + "', 0, '0001', '1')");
            RunClosure(true);
            string row = "SELECT COUNT(*) FROM CIERRE_COSTES" + m_company + " WHERE IdEmpleado = '" + Employee + "' AND Fecha = '" + Day + "' AND IdCosteConcepto = ";
            Assert.Equal(1, Count(row + "'01' AND Tiempo = 240"));
            Assert.Equal(1, Count(row + "'02' AND Tiempo = 305"));

            var main = global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, true, null));
            List<string> offered = null;
            using (var host = new MenuHost())
            using (var user = new Timer { Interval = 200 })
            {
                Field<ToolStripMenuItem>(main, "m_mnuPayrollManagement").PerformClick();
                var form = host.Take(global::ZallaTec.Formularios.frmPayrollManagement.GetInstance());
                Application.DoEvents();
                Field<global::TelneBex.Forms.ComboPlusSearchButton>(form, "m_cmbEmployee").SelectItem(Employee);
                Field<LiteDateTimePicker>(form, "m_cmbDateFrom").Value = new DateTime(2025, 3, 3);
                Field<LiteDateTimePicker>(form, "m_cmbDateTo").Value = new DateTime(2025, 3, 3);
                Field<LiteButton>(form, "m_cmdRefresh").PerformClick();
                user.Tick += (sender, e) =>
                {
                    var editor = Application.OpenForms.OfType<global::ZallaTec.Formularios.Payroll.frmPayrollEditing>().FirstOrDefault(f => f.Visible);
                    // Once its lists have loaded (LoadComplete).
                    if (editor == null || offered != null || Field<LiteComboBox>(editor, "m_cmbAction").ItemCount == 0) return;
                    Field<LiteComboBox>(editor, "m_cmbAction").SelectedIndex = 1;
                    Field<LiteTimeSpanUpDown>(editor, "m_udTimeTaken").Value = new TimeSpan(0, 30, 0);
                    var items = Field<LiteComboBox>(editor, "m_cmbPayrollItem");
                    offered = items.ItemKeys.Keys.ToList();
                    items.SelectItem("03");
                    Field<LiteButton>(editor, "m_cmdAccept").PerformClick();
                    // A refused Accept leaves the dialog open: it is closed, moving nothing.
                    if (editor.Visible) editor.Close();
                };
                user.Start();
                Mouse(form, "m_lvPayrolls", 3, MouseButtons.Left, "OnMouseDown", "OnMouseUp", "OnMouseClick");
                Field<LiteButton>(form, "m_cmdAccept").PerformClick();
                form.Close();
            }

            Assert.Equal(new[] { "02", "03" }, offered);
            Assert.Equal(1, Count(row + "'01' AND Tiempo = 210"));
            Assert.Equal(1, Count(row + "'02' AND Tiempo = 305"));
            Assert.Equal(1, Count(row + "'03' AND Tiempo = 30 AND Precio = 0"));
        }

        /// <summary>
        /// Punches > Payroll management: 00:30 moved from 01 to 03 on the listed employee's day, then
        /// another employee picked in the combo before Accept, is stored for the listed employee: 01
        /// 30 minutes less and a new 03 row of 30 minutes, and nothing for the other employee.
        /// </summary>
        [Fact]
        public void TimeMovedInPayrollManagementStaysWithTheListedEmployee()
        {
            const string other = "000000002";
            foreach (var item in new[] { "01", "03" })
                Sql("INSERT INTO COSTES_CONCEPTOS" + m_company + " (Codigo, Descripcion, TiempoReal, Tiempo, Accion, TiempoAccion, Minimo, TiempoMinimo, Peso) VALUES ('" + item + "', 'Item " + item + "', 1, 0, 0, 0, 0, 0, 0)");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES ('" + other + "', 'Bob', 'Jones', '000000000', '000000000', '0001', 0)");
            Sql("INSERT INTO EMPLEADOS_ALTABAJA" + m_company + " (IdEmpleado, Fecha) VALUES ('" + other + "', '20250101')");
            Sql("INSERT INTO CIERRE_COSTES" + m_company + " (IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Precio, Semana, Mes, Anho) VALUES ('" + Employee + "', '" + Day + "', '01', 240, 10, 10, 3, '2025')");

            var main = global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, true, null));
            using (var host = new MenuHost())
            using (var user = new Timer { Interval = 200 })
            {
                Field<ToolStripMenuItem>(main, "m_mnuPayrollManagement").PerformClick();
                var form = host.Take(global::ZallaTec.Formularios.frmPayrollManagement.GetInstance());
                Application.DoEvents();
                var employees = Field<global::TelneBex.Forms.ComboPlusSearchButton>(form, "m_cmbEmployee");
                employees.SelectItem(Employee);
                Field<LiteDateTimePicker>(form, "m_cmbDateFrom").Value = new DateTime(2025, 3, 3);
                Field<LiteDateTimePicker>(form, "m_cmbDateTo").Value = new DateTime(2025, 3, 3);
                Field<LiteButton>(form, "m_cmdRefresh").PerformClick();
                user.Tick += (sender, e) =>
                {
                    var editor = Application.OpenForms.OfType<global::ZallaTec.Formularios.Payroll.frmPayrollEditing>().FirstOrDefault(f => f.Visible);
                    if (editor == null || Field<LiteComboBox>(editor, "m_cmbAction").ItemCount == 0) return;
                    Field<LiteComboBox>(editor, "m_cmbAction").SelectedIndex = 1;
                    Field<LiteTimeSpanUpDown>(editor, "m_udTimeTaken").Value = new TimeSpan(0, 30, 0);
                    Field<LiteComboBox>(editor, "m_cmbPayrollItem").SelectItem("03");
                    Field<LiteButton>(editor, "m_cmdAccept").PerformClick();
                    if (editor.Visible) editor.Close();
                };
                user.Start();
                Mouse(form, "m_lvPayrolls", 3, MouseButtons.Left, "OnMouseDown", "OnMouseUp", "OnMouseClick");
                employees.SelectItem(other);
                Assert.Equal(other, employees.SelectedKey);
                Field<LiteButton>(form, "m_cmdAccept").PerformClick();
                form.Close();
            }

            string row = "SELECT COUNT(*) FROM CIERRE_COSTES" + m_company + " WHERE Fecha = '" + Day + "' AND IdEmpleado = ";
            Assert.Equal(1, Count(row + "'" + Employee + "' AND IdCosteConcepto = '01' AND Tiempo = 210"));
            Assert.Equal(1, Count(row + "'" + Employee + "' AND IdCosteConcepto = '03' AND Tiempo = 30"));
            Assert.Equal(0, Count(row + "'" + other + "'"));
        }

        /// <summary>
        /// Choosing only employees of another centre leaves this employee's days open.
        /// </summary>
        [Fact]
        public void AnEmployeeOutsideTheChosenCentreIsNotClosed()
        {
            Sql("INSERT INTO CENTROS" + m_company + " (Codigo, Descripcion) VALUES ('999', 'Elsewhere')");

            RunClosure(true, form => Field<LiteComboBox>(form, "cmbCenter").SelectItem("999"));

            Assert.Equal(0, Count("SELECT COUNT(*) FROM CIERRE" + m_company + " WHERE IdEmpleado = '" + Employee + "'"));
        }
    }
}
