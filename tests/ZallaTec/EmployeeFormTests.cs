using System;
using System.Linq;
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
    }
}
