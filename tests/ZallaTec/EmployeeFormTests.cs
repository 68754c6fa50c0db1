using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>The employees window (frmEmployee), as the main window's menu opens it.</summary>
    [Collection("BD.IDB")]
    public class EmployeeFormTests : CompanyWindowTest
    {
        // The X server's own pointer (XTest), moved and clicked as a user's mouse.
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, ulong delay);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        private static readonly IntPtr s_display = XOpenDisplay(IntPtr.Zero);

        public EmployeeFormTests()
        {
            // What a new employee is given, as their windows save them: a profile, department,
            // centre and workday.
            Sql("INSERT INTO PERFILES" + m_company + " (Codigo, Descripcion) VALUES ('000000001', 'General')");
            Sql("INSERT INTO UBICACIONES" + m_company + " (Codigo, Descripcion) VALUES ('00001', 'Office')");
            Sql("INSERT INTO CENTROS" + m_company + " (Codigo, Descripcion) VALUES ('00001', 'Head office')");
            Sql("INSERT INTO HORARIOS" + m_company + " (Codigo, Descripcion) VALUES ('0001', 'Day shift')");
        }

        /// <summary>
        /// A new employee, typed in and saved, is written to the company's EMPLEADOS with the
        /// hiring date the window offers, and the window goes on to the next new code.
        /// </summary>
        [Fact]
        public void ANewEmployeeIsSavedToTheCompany()
        {
            var form = frmEmployee.GetInstance();
            frmEmployee.Open();
            try
            {
                Settle();
                // Xvfb has no window manager to activate the window: its Activated handler, which
                // loads the lists and starts a new record, is run as activation runs it.
                WithMessagesAnswered(() => Raise(form, "frmEmployee_Activated"));
                Field<LiteButton>(form, "cmdNew").PerformClick();
                // The fields typed into are shown apart on the window, each with its size.
                var typed = new Control[] { Field<LiteTextBox>(form, "txtCode"), Field<LiteTextBox>(form, "txtName"), Field<LiteTextBox>(form, "txtSurname"), Field<LiteComboBox>(form, "cmbDepartment") };
                var bounds = typed.Select(c => form.RectangleToClient(c.RectangleToScreen(c.ClientRectangle))).ToList();
                Assert.All(typed, c => Assert.True(c.Visible && c.Width > 20 && c.Height > 10, c.Name));
                Assert.All(bounds, a => Assert.Single(bounds, b => b.IntersectsWith(a)));
                Assert.All(bounds, b => Assert.True(form.ClientRectangle.Contains(b), b.ToString()));
                string code = Field<LiteTextBox>(form, "txtCode").Text;
                Field<LiteTextBox>(form, "txtName").Text = "Ana";
                Field<LiteTextBox>(form, "txtSurname").Text = "Lopez";
                WithMessagesAnswered(() => Field<LiteButton>(form, "cmdSave").PerformClick());

                Assert.Equal(1L, Count("SELECT COUNT(*) FROM EMPLEADOS" + m_company + " WHERE Codigo = '" + code + "' AND Nombre = 'Ana' AND Apellidos = 'Lopez'"));
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM EMPLEADOS_ALTABAJA" + m_company + " WHERE IdEmpleado = '" + code + "'"));
                Assert.NotEqual(code, Field<LiteTextBox>(form, "txtCode").Text);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// An employee who has a user is deleted with that user's privileges in the company; another
        /// user's privileges stay.
        /// </summary>
        [Fact]
        public void DeletingAnEmployeeWithAUserKeepsAnotherUsersPrivileges()
        {
            var manager = new global::TelneBex.Database.DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, false, null);
            string code;
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    Field<LiteButton>(form, "cmdNew").PerformClick();
                    code = Field<LiteTextBox>(form, "txtCode").Text;
                    Field<LiteTextBox>(form, "txtName").Text = "Ana";
                    WithMessagesAnswered(() => Field<LiteButton>(form, "cmdSave").PerformClick());
                    // User 2 is this employee's, user 3 another employee's.
                    Assert.True(manager.SaveConfiguration<global::TelneBex.Database.SystemTables.UserPrivilegesCompaniesTable>(global::CommonData.Class.CompanyGroupConfiguration.Create(null, m_company,
                        global::CommonData.Class.GroupConfiguration.Create(2L, "employee", code), global::CommonData.Class.GroupConfiguration.Create(3L, "employee", "000000099"))), global::BD.IDB.Err.Description);
                    Field<LiteTextBox>(form, "txtCode").Text = code;
                    WithMessagesAnswered(() => Raise(form, "txtCode_Leave"));
                    WithMessagesAnswered(() => Field<LiteButton>(form, "cmdDelete").PerformClick());
                }
                finally
                {
                    form.Close();
                }
            }
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM EMPLEADOS" + m_company + " WHERE Codigo = '" + code + "'"));
            var users = manager.GetGroupConfiguration<global::TelneBex.Database.SystemTables.UserPrivilegesCompaniesTable>(m_company).Select(g => g.Grupo.ToString()).Distinct();
            Assert.Equal(new[] { "3" }, users);
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// An employee without a department is refused with the missing data named, and nothing
        /// is written.
        /// </summary>
        [Fact]
        public void AnEmployeeWithoutADepartmentIsRefused()
        {
            var form = frmEmployee.GetInstance();
            frmEmployee.Open();
            try
            {
                Settle();
                WithMessagesAnswered(() => Raise(form, "frmEmployee_Activated"));
                Field<LiteButton>(form, "cmdNew").PerformClick();
                Field<LiteTextBox>(form, "txtName").Text = "Ana";
                Field<LiteComboBox>(form, "cmbDepartment").SelectedIndex = -1;
                m_messages.Clear();
                WithMessagesAnswered(() => Field<LiteButton>(form, "cmdSave").PerformClick());

                Assert.Contains(m_messages, m => m != null && m.Contains("Required data is missing"));
                Assert.Equal(0L, Count("SELECT COUNT(*) FROM EMPLEADOS" + m_company));
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// In the Enterprise edition Staff > Employees shows the profile, expected time,
        /// hirings/dismissals and notes tabs and the profile, payroll, employee in charge, user and
        /// notes fields, each clear of the others; a profile, a payroll cost, a dismissal and a note
        /// given to a new employee are saved and shown again in the window opened anew.
        /// </summary>
        [Fact]
        public void TheEnterpriseTabsKeepAnEmployeesProfilePayrollDismissalAndNote()
        {
            Sql("INSERT INTO PERFILES" + m_company + " (Codigo, Descripcion) VALUES ('000000002', 'Night')");
            DateTime dismissal = DateTime.Today.AddDays(30);
            string code;
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    var tabs = Field<TabControl>(form, "tcEmployee").TabPages.Cast<TabPage>().ToList();
                    Assert.All(new[] { "tpProfile", "tpExpectedTime", "tpHiringsDismissals", "tpNotes" }, tab => Assert.Contains(Field<TabPage>(form, tab), tabs));
                    foreach (var shown in new[] { "lblProfile", "cmbProfile", "gbPayroll", "gbEmployeeInCharge", "lblEmployee", "cmbEmployeeInCharge", "m_cmdCreateUser", "m_cmdNotes" }.Select(name => Field<Control>(form, name)))
                    {
                        Assert.True(shown.Visible && new Rectangle(Point.Empty, shown.Parent.ClientSize).Contains(shown.Bounds), shown.Name);
                        Assert.DoesNotContain(shown.Parent.Controls.Cast<Control>(), other => other != shown && other.Visible && other.Bounds.IntersectsWith(shown.Bounds));
                    }
                    Field<LiteButton>(form, "cmdNew").PerformClick();
                    code = Field<LiteTextBox>(form, "txtCode").Text;
                    Field<LiteTextBox>(form, "txtName").Text = "Ana";
                    Field<LiteComboBox>(form, "cmbProfile").SelectItem("000000002");
                    Field<LiteTextBox>(form, "txtCost1").Text = "12.5";
                    Field<LiteTextBox>(form, "txtNotes").Text = "Keys returned";
                    // The hiring row's add button, then the new row's date typed in its cell editor.
                    var hirings = Field<XPTable.Models.TableModel>(form, "tmHiringsDismissals");
                    typeof(frmEmployee).GetMethod("lvHiringsDismissals_CellButtonClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { form, new XPTable.Events.CellButtonEventArgs(hirings[0, 1], 0, 1) });
                    var table = Field<LiteTable>(form, "m_lvHiringsDismissals");
                    typeof(XPTable.Models.Table).GetMethod("EditCell", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { 1, 0 });
                    ((XPTable.Editors.DateTimeCellEditor)table.ColumnModel.Columns[0].Editor).calendar.Value = dismissal;
                    typeof(XPTable.Models.Table).GetMethod("StopEditing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { true });
                    WithMessagesAnswered(() => Field<LiteButton>(form, "cmdSave").PerformClick());
                }
                finally
                {
                    form.Close();
                }
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM EMPLEADOS" + m_company + " WHERE Codigo = '" + code + "' AND IdPerfil = '000000002' AND Coste1 = '12.5' AND Observaciones = 'Keys returned'"));

                form = Open(host);
                try
                {
                    Field<LiteTextBox>(form, "txtCode").Text = code;
                    WithMessagesAnswered(() => Raise(form, "txtCode_Leave"));
                    Assert.Equal("000000002", Field<LiteComboBox>(form, "cmbProfile").SelectedKey);
                    Assert.Equal("12.5", Field<LiteTextBox>(form, "txtCost1").Text);
                    Assert.Equal("Keys returned", Field<LiteTextBox>(form, "txtNotes").Text);
                    Assert.Equal(new object[] { DateTime.Today, dismissal }, Field<XPTable.Models.TableModel>(form, "tmHiringsDismissals").Rows.Cast<XPTable.Models.Row>().Select(r => r.Cells[0].Data));
                }
                finally
                {
                    form.Close();
                }
            }
            // Loading an employee as root leaves its reader's transaction open (LoadData hands the
            // reader to GetGroupConfiguration, which reads in a transaction) until its connection is
            // collected, and the company database's drop waits for it.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Two employees typed in one after the other, each given a centre, department, workday and
        /// calendar picked from its list with the mouse, are saved with all four: the second one's
        /// lists drop down as the first one's did, and each pick outlives its click's mouse-up with
        /// the window keeping the focus.
        /// </summary>
        [Fact]
        public void TwoEmployeesKeepTheListItemsPickedWithTheMouse()
        {
            Sql("INSERT INTO UBICACIONES" + m_company + " (Codigo, Descripcion) VALUES ('00002', 'Store')");
            Sql("INSERT INTO CENTROS" + m_company + " (Codigo, Descripcion) VALUES ('00002', 'Branch')");
            Sql("INSERT INTO HORARIOS" + m_company + " (Codigo, Descripcion) VALUES ('0002', 'Night shift')");
            Sql("INSERT INTO CALENDARIO_PERFIL" + m_company + " (Codigo, Descripcion) VALUES ('000000001', 'Shop')");
            var codes = new List<string>();
            using (var host = new MenuHost { Bounds = Screen.PrimaryScreen.Bounds })
            {
                var form = Open(host);
                try
                {
                    foreach (string name in new[] { "Ana", "Luis" })
                    {
                        Field<LiteButton>(form, "cmdNew").PerformClick();
                        codes.Add(Field<LiteTextBox>(form, "txtCode").Text);
                        Field<LiteTextBox>(form, "txtName").Text = name;
                        Pick(Field<LiteComboBox>(form, "cmbCenter"), "00002");
                        Pick(Field<LiteComboBox>(form, "cmbDepartment"), "00002");
                        Pick(Field<LiteComboBox>(form, "cmbWorkday"), "0002");
                        Pick(Field<LiteComboBox>(form, "cmbCalendar"), "000000001");
                        WithMessagesAnswered(() => Field<LiteButton>(form, "cmdSave").PerformClick());
                    }
                }
                finally
                {
                    form.Close();
                }
            }
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM EMPLEADOS" + m_company + " WHERE Codigo IN ('" + string.Join("', '", codes) + "') AND IdCentro = '00002' AND IdUbicacion = '00002' AND IdHorario = '0002' AND IdCalendario = '000000001'"));
        }

        /// <summary>
        /// Escape pressed on a list dropped down with the mouse closes the list only: the window
        /// stays open, its combo keeping its value and the focus.
        /// </summary>
        [Fact]
        public void EscapeClosesAnOpenListAndNotTheWindow()
        {
            using (var host = new MenuHost { Bounds = Screen.PrimaryScreen.Bounds })
            {
                var form = Open(host);
                try
                {
                    Field<LiteButton>(form, "cmdNew").PerformClick();
                    var center = Field<LiteComboBox>(form, "cmbCenter");
                    Pick(center, "00001");
                    ClickAt(center, new Point(10, center.Height / 2));
                    Assert.True(center.DroppedDown);
                    // Escape (keysym 0xff1b), pressed and let go as the user's key.
                    uint escape = XKeysymToKeycode(s_display, (IntPtr)0xff1b);
                    foreach (bool press in new[] { true, false })
                    {
                        XTestFakeKeyEvent(s_display, escape, press, 0);
                        XFlush(s_display);
                        Settle();
                    }
                    Assert.False(center.DroppedDown);
                    Assert.True(form.Visible && !form.IsDisposed);
                    Assert.True(center.Focused);
                    Assert.Equal("00001", center.SelectedKey);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// An employee saved without a name gets the name box's error mark; the mouse resting on the
        /// mark shows its message, and the program goes on.
        /// </summary>
        [Fact]
        public void TheMarkOfAnEmployeeSavedWithoutANameShowsItsMessageToTheMouse()
        {
            using (var host = new MenuHost { Bounds = Screen.PrimaryScreen.Bounds })
            {
                var form = Open(host);
                try
                {
                    Field<LiteButton>(form, "cmdNew").PerformClick();
                    WithMessagesAnswered(() => Field<LiteButton>(form, "cmdSave").PerformClick());
                    var name = Field<LiteTextBox>(form, "txtName");
                    Assert.True(name.HasError);
                    Control shown = null;
                    Field<ToolTip>(name, "error").Popup += (sender, e) => shown = e.AssociatedControl;
                    // The mark is drawn at the box's right end; the message shows 250 ms after.
                    PointAt(name, new Point(name.Width - 12, name.Height / 2));
                    for (int i = 0; i < 5; i++)
                        Settle();
                    Assert.Same(name, shown);
                    Assert.True(form.Visible);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Staff > Employees, Hirings/dismissals: a new employee's hiring shows its whole date and
        /// status, and every column (the delete buttons' too) lies inside the table.
        /// </summary>
        [Fact]
        public void TheHiringsTableShowsAWholeDateAndStatus()
        {
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    Field<LiteButton>(form, "cmdNew").PerformClick();
                    var table = Field<LiteTable>(form, "m_lvHiringsDismissals");
                    var columns = table.ColumnModel.Columns.Cast<XPTable.Models.Column>().ToList();
                    var hiring = table.TableModel.Rows[0].Cells;
                    string date = ((DateTime)hiring[0].Data).ToString(((XPTable.Models.DateTimeColumn)columns[0]).CustomDateTimeFormat);

                    Assert.True(columns.Sum(c => c.Width) <= table.ClientSize.Width, columns.Sum(c => c.Width) + " > " + table.ClientSize.Width);
                    // The date beside its drop-down arrow (16), the status beside its image, each within the cell's margins.
                    Assert.True(TextRenderer.MeasureText(date, table.Font).Width + 16 + 6 <= columns[0].Width, date);
                    Assert.True(TextRenderer.MeasureText(hiring[2].Text, table.Font).Width + (hiring[2].Image?.Width + 4 ?? 0) + 6 <= columns[2].Width, hiring[2].Text);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Staff > Employees, an employee's Calendar tab, "Annual view": the annual calendar stands
        /// clear of the window's other parts and its table shows the Month and all 31 day columns
        /// whole on the screen.
        /// </summary>
        [Fact]
        public void TheAnnualViewShowsTheMonthAndEveryDayColumn()
        {
            Sql("INSERT INTO CALENDARIO_PERFIL" + m_company + " (Codigo, Descripcion) VALUES ('000000001', 'Shop')");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, Activo, IdCalendario) VALUES ('000000001', 'Ann', 'Smith', 1, '000000001')");
            using (var host = new MenuHost { Bounds = Screen.PrimaryScreen.Bounds })
            {
                var form = Open(host);
                try
                {
                    Field<LiteTextBox>(form, "txtCode").Text = "000000001";
                    WithMessagesAnswered(() => Raise(form, "txtCode_Leave"));
                    Field<TabControl>(form, "tcEmployee").SelectedTab = Field<TabPage>(form, "tpCalendar");
                    WithMessagesAnswered(() => { Field<LiteButton>(form, "m_cmdAnnualView").PerformClick(); Settle(); });
                    var annual = host.MdiChildren.OfType<frmCalendarAnual>().Single();
                    var calendar = Field<Control>(annual, "m_cexAnualCalendar");
                    var table = Field<LiteTable>(calendar, "m_lvExtendedCalendar");
                    Rectangle header = table.HeaderRectangle;
                    header.Width = table.ColumnModel.Columns.Cast<XPTable.Models.Column>().Sum(c => c.Width);
                    Rectangle columns = table.RectangleToScreen(header);

                    Assert.Equal(32, table.ColumnModel.Columns.Count);
                    for (Control c = table; c != null; c = c.Parent)
                        Assert.True(c.RectangleToScreen(c.ClientRectangle).Contains(columns), c.Name + " " + c.RectangleToScreen(c.ClientRectangle) + " cuts " + columns);
                    foreach (var other in new[] { "m_gbOptions", "m_gbDayData", "m_cdkCalendarKey", "m_cmdAccept", "m_cmdCancel" }.Select(name => Field<Control>(annual, name)))
                        Assert.False(other.Bounds.IntersectsWith(calendar.Bounds), other.Name + " " + other.Bounds + " meets the calendar " + calendar.Bounds);
                    annual.Close();
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>Drops the combo's list down with the mouse and clicks the key's item in it.</summary>
        private void Pick(LiteComboBox combo, string key)
        {
            WithMessagesAnswered(() =>
            {
                ClickAt(combo, new Point(10, combo.Height / 2));
                var list = Field<DropDownContainer>(combo, "container").Control;
                ClickAt(list, new Point(10, list.ItemHeight * combo.FindItem(key) + list.ItemHeight / 2));
            });
            Assert.Equal(key, combo.SelectedKey);
            Assert.False(combo.DroppedDown, combo.Name);
            Assert.True(combo.Focused, combo.Name);
        }

        private static void PointAt(Control control, Point at)
        {
            Point p = control.PointToScreen(at);
            XTestFakeMotionEvent(s_display, -1, p.X, p.Y, 0);
            XFlush(s_display);
            Settle();
        }

        private static void ClickAt(Control control, Point at)
        {
            PointAt(control, at);
            foreach (bool press in new[] { true, false })
            {
                XTestFakeButtonEvent(s_display, 1, press, 0);
                XFlush(s_display);
                Settle();
            }
        }

        /// <summary>The employees window as the Staff > Employees menu item opens it, its lists loaded.</summary>
        private frmEmployee Open(MenuHost host)
        {
            WithMessagesAnswered(() => { Field<ToolStripMenuItem>(m_main, "m_mnuEmployeeManagement").PerformClick(); Settle(); });
            frmEmployee form = null;
            WithMessagesAnswered(() => { form = host.Take(frmEmployee.GetInstance()); Settle(); Raise(form, "frmEmployee_Activated"); });
            return form;
        }
    }
}
