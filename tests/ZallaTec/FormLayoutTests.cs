using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The windows the main window's menu items open, laid out from their .resx: each opens from
    /// its menu item without an error and shows its fields with a size and its tables' column
    /// headers with a text; and the jobs of the
    /// payroll items, relocation and organisation chart windows.
    /// </summary>
    [Collection("BD.IDB")]
    public class FormLayoutTests : CompanyWindowTest
    {
        public FormLayoutTests()
        {
            Sql("INSERT INTO UBICACIONES" + m_company + " (Codigo, Descripcion) VALUES ('00001', 'Office')");
            Sql("INSERT INTO UBICACIONES" + m_company + " (Codigo, Descripcion) VALUES ('00002', 'Store')");
            Sql("INSERT INTO CENTROS" + m_company + " (Codigo, Descripcion) VALUES ('00001', 'Head office')");
            // A window an earlier test disposed without closing it is dropped, so the menu item
            // makes it anew, as a new start does.
            foreach (Type type in typeof(frmMain).Assembly.GetTypes().Where(t => typeof(Form).IsAssignableFrom(t) && !t.ContainsGenericParameters))
            {
                FieldInfo instance = type.GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic);
                if ((instance?.GetValue(null) as Form)?.IsDisposed == true) instance.SetValue(null, null);
            }
        }

        /// <summary>Clicks the main window's menu item and gives back the window it opened.</summary>
        private Form OpenFromMenu(string menuItem)
        {
            var before = m_main.MdiChildren.ToList();
            WithMessagesAnswered(() => Field<ToolStripMenuItem>(m_main, menuItem).PerformClick());
            WithMessagesAnswered(Settle);
            return m_main.MdiChildren.Except(before).Single();
        }

        /// <summary>
        /// Closes the window. Its handle is never made here (the main window is not shown), so
        /// its FormClosed, which drops the window's single instance, does not come: the instance
        /// is dropped as it would, and the next test's window is made anew.
        /// </summary>
        private static void Close(Form form)
        {
            form.Close();
            form.Dispose();
            form.GetType().GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, null);
        }

        // The window's own show flag: the main window is not shown here, so Visible, which asks
        // the parents too, is false for every control of its children.
        private static readonly FieldInfo OwnVisible = typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic);

        private static bool Shown(Control control, Form form) =>
            control == form || (OwnVisible == null ? control.Visible : (bool)OwnVisible.GetValue(control)) && control.Parent != null && Shown(control.Parent, form);

        [Theory]
        [InlineData("m_mnuEmployeeManagement")]
        [InlineData("m_mnuEmployeeLog")]
        [InlineData("m_mnuOrganizationChart")]
        [InlineData("m_mnuRelocateEmployees")]
        [InlineData("m_mnuCalendars")]
        [InlineData("m_mnuCalendarComparedView")]
        [InlineData("toolStripMenuItem6")]
        [InlineData("m_mnuTerminalToCommunicate")]
        [InlineData("m_mnuSettingsPunches")]
        [InlineData("m_mnuSettingsDayTypes")]
        [InlineData("mnuPayrollItems")]
        [InlineData("m_mnuMailClientSettings")]
        [InlineData("mnuPayroll")]
        [InlineData("m_mnuProfiles")]
        public void TheMenuItemsWindowOpensWithEveryShownFieldSized(string menuItem)
        {
            Form form = OpenFromMenu(menuItem);
            try
            {
                // The window's own controls (its fields, made by it or its base forms).
                var fields = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .Concat(form.GetType().BaseType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                    .Where(f => typeof(Control).IsAssignableFrom(f.FieldType))
                    .Select(f => (Control)f.GetValue(form)).Where(c => c != null && !c.IsDisposed && Shown(c, form)).Distinct().ToList();

                Assert.NotEmpty(fields);
                Assert.Empty(m_messages);
                Assert.Empty(fields.Where(c => c.Width <= 1 || c.Height <= 1).Select(c => c.Name));
                Assert.True(form.ClientSize.Width > 100 && form.ClientSize.Height > 100);
                Assert.Empty(WindowLayoutTests.BlankHeaders(form));
            }
            finally
            {
                Close(form);
            }
        }

        /// <summary>
        /// A new payroll item, typed into the window its menu item opens, is saved to
        /// COSTES_CONCEPTOS with its rounding.
        /// </summary>
        [Fact]
        public void APayrollItemIsMadeAndSaved()
        {
            var form = OpenFromMenu("mnuPayrollItems");
            try
            {
                // Its LoadComplete (a new record, then the form's fields), which showing runs.
                WithMessagesAnswered(() => Raise(form, "StandardFormTemplate_LoadComplete"));
                Field<LiteButton>(form, "m_cmdNew").PerformClick();
                Field<LiteTextBox>(form, "m_txtCode").Text = "3";
                WithMessagesAnswered(() => Raise(form, "m_txtCode_Leave"));
                // The code as the window completes it to the payroll items' length.
                string code = Field<LiteTextBox>(form, "m_txtCode").Text;
                Field<LiteTextBox>(form, "m_txtDescription").Text = "Overtime";
                Field<RadioButton>(form, "rbApplyRoundings").Checked = true;
                Field<LiteComboBox>(form, "cmbAction").SelectedIndex = 2;
                Field<LiteNumericUpDown>(form, "udTime").Value = 15;
                Field<LiteNumericUpDown>(form, "udValue").Value = 5;
                WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());

                Assert.Equal(1L, Count("SELECT COUNT(*) FROM COSTES_CONCEPTOS" + m_company + " WHERE Codigo = '" + code + "' AND Descripcion = 'Overtime' AND TiempoReal = 0 AND Accion = 2 AND Tiempo = 15 AND TiempoAccion = 5"));
            }
            finally
            {
                Close(form);
            }
        }

        /// <summary>Two employees ticked in the relocation window are moved to the new department.</summary>
        [Fact]
        public void TwoEmployeesAreRelocated()
        {
            foreach (string code in new[] { "000000001", "000000002" })
                Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, IdUbicacion, IdCentro) VALUES ('" + code + "', 'Ana', 'Lopez', '00001', '00001')");
            var form = OpenFromMenu("m_mnuRelocateEmployees");
            try
            {
                WithMessagesAnswered(() => Field<LiteButton>(form, "cmdRefresh").PerformClick());
                var table = Field<LiteTable>(form, "lvItems");
                Assert.Equal(2, table.TableModel.Rows.Count);
                for (int i = 0; i < 2; i++) table.TableModel[i, 0].Checked = true;
                var department = Field<LiteComboBox>(form, "cmbNewDepartment");
                department.SelectedIndex = Enumerable.Range(0, department.Items.Count).First(i => ((ImageComboItem)department.Items[i]).Key == "00002");
                WithMessagesAnswered(() => Field<LiteButton>(form, "cmdAccept").PerformClick());

                Assert.Equal(2L, Count("SELECT COUNT(*) FROM EMPLEADOS" + m_company + " WHERE IdUbicacion = '00002' AND IdCentro = '00001'"));
            }
            finally
            {
                Close(form);
            }
        }

        /// <summary>The organisation chart shows each employee under the one in charge of them.</summary>
        [Fact]
        public void TheOrganisationChartShowsTheEmployees()
        {
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, IdUbicacion, IdCentro, IdResponsable) VALUES ('000000001', 'Ana', 'Lopez', '00001', '00001', 'None')");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, IdUbicacion, IdCentro, IdResponsable) VALUES ('000000002', 'Luis', 'Perez', '00001', '00001', '000000001')");
            // Hired: the chart lists the employees with a hiring.
            Sql("INSERT INTO EMPLEADOS_ALTABAJA" + m_company + " (IdEmpleado, Fecha) VALUES ('000000001', '20200101'), ('000000002', '20200101')");
            var form = OpenFromMenu("m_mnuOrganizationChart");
            try
            {
                var tree = Field<Aga.Controls.Tree.TreeViewAdv>(form, "tvChart");
                var root = (EmployeeInCharge)Assert.Single(((Aga.Controls.Tree.TreeModel)tree.Model).Nodes);
                Assert.Contains("Ana", root.FullName);
                Assert.Contains("Luis", ((EmployeeInCharge)Assert.Single(root.Nodes)).FullName);
                Assert.True(tree.Width > 200 && tree.Height > 100);
            }
            finally
            {
                Close(form);
            }
        }
    }
}
