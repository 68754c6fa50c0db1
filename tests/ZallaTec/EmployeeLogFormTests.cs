using System;
using System.Linq;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>The employee log window (frmEmployeeLogs), as the employees window's Log button opens it.</summary>
    [Collection("BD.IDB")]
    public class EmployeeLogFormTests : CompanyWindowTest
    {
        /// <summary>
        /// The log of an employee lists this month's closed days from the closure breakdown, with
        /// the event of each interval.
        /// </summary>
        [Fact]
        public void TheLogListsTheEmployeesClosedDaysOfTheMonth()
        {
            var today = DateTime.Today;
            string day = today.ToString("yyyyMMdd");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Privilegios, Activo) VALUES ('000000041', 'Ana', 0, 1)");
            Sql("INSERT INTO INCIDENCIAS" + m_company + " (Codigo, Descripcion) VALUES ('0999', 'Test event')");
            Sql("INSERT INTO CIERRE_DESGLOSE_DIAS" + m_company + " (IdEmpleado, Fecha, FechaReal, HoraInicio, HoraFin, IdIncidencia, Total, Mes, Anho, Semana) " +
                "VALUES ('000000041', '" + day + "', '" + day + "', '080000', '160000', '0999', 480, " + today.Month + ", '" + today.Year + "', 1)");
            var form = frmEmployeeLogs.GetInstance();
            typeof(frmEmployeeLogs).GetField("employeeId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, "000000041");
            form.Show();
            try
            {
                WithMessagesAnswered(Settle);

                var log = Field<XPTable.Models.TableModel>(form, "tmLog");
                Assert.True(log.Rows.Count == 1, string.Join(" | ", m_messages.Where(m => m != null && !m.Contains("GDI+"))));
                Assert.Contains(log.Rows[0].Cells.Cast<XPTable.Models.Cell>(), c => c.Text.Contains("Test event"));
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
