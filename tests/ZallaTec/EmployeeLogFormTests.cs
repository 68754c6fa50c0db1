/*
 * Opens the employee log window for an employee created directly in the company's tables and
 * checks what the window's tables show. Each test inserts the employee and the closure rows it
 * needs, then sets the window's private employeeId by reflection before Show so the load uses that
 * employee. It lets the window settle with every message box answered and reads the XPTable model
 * from a private field. The window comes from GetInstance and is disposed in finally, so a failed
 * assertion doesn't leave it open for the next test.
 */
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
            // Dates are built from today, since the window shows the current month.
            var today = DateTime.Today;
            string day = today.ToString("yyyyMMdd");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Privilegios, Activo) VALUES ('000000041', 'Ana', 0, 1)");
            Sql("INSERT INTO INCIDENCIAS" + m_company + " (Codigo, Descripcion) VALUES ('0999', 'Test event')");
            // One closed interval today from 08:00 to 16:00, which is 480 minutes, with the test
            // event, in this month and year.
            Sql("INSERT INTO CIERRE_DESGLOSE_DIAS" + m_company + " (IdEmpleado, Fecha, FechaReal, HoraInicio, HoraFin, IdIncidencia, Total, Mes, Anho, Semana) " +
                "VALUES ('000000041', '" + day + "', '" + day + "', '080000', '160000', '0999', 480, " + today.Month + ", '" + today.Year + "', 1)");
            var form = frmEmployeeLogs.GetInstance();
            typeof(frmEmployeeLogs).GetField("employeeId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, "000000041");
            form.Show();
            try
            {
                // Message boxes raised while the window loads are answered and collected in
                // m_messages.
                WithMessagesAnswered(Settle);

                var log = Field<XPTable.Models.TableModel>(form, "tmLog");
                // On failure, the collected messages explain why the log is empty; nulls and GDI+
                // drawing errors are left out.
                Assert.True(log.Rows.Count == 1, string.Join(" | ", m_messages.Where(m => m != null && !m.Contains("GDI+"))));
                Assert.Contains(log.Rows[0].Cells.Cast<XPTable.Models.Cell>(), c => c.Text.Contains("Test event"));
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// The monthly payroll costs show this month's closed time with this year's monthly
        /// corrections only: a correction of the same month a year before is left out.
        /// </summary>
        [Fact]
        public void TheMonthsPayrollTimeTakesOnlyThisYearsCorrections()
        {
            var today = DateTime.Today;
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Privilegios, Activo) VALUES ('000000041', 'Ana', 0, 1)");
            // A single hiring two years back keeps the employee hired through both this year and
            // last year.
            Sql("INSERT INTO EMPLEADOS_ALTABAJA" + m_company + " (IdEmpleado, Fecha) VALUES ('000000041', '" + today.AddYears(-2).ToString("yyyyMMdd") + "')");
            // Concept 01 counts real time and has no action, minimum or weight.
            Sql("INSERT INTO COSTES_CONCEPTOS" + m_company + " (Codigo, Descripcion, TiempoReal, Tiempo, Accion, TiempoAccion, Minimo, TiempoMinimo, Peso) VALUES ('01', 'Item 01', 1, 0, 0, 0, 0, 0, 0)");
            // 240 minutes closed today under concept 01.
            Sql("INSERT INTO CIERRE_COSTES" + m_company + " (IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Precio, Semana, Mes, Anho) " +
                "VALUES ('000000041', '" + today.ToString("yyyyMMdd") + "', '01', 240, 10, 1, " + today.Month + ", '" + today.Year + "')");
            // A monthly correction of 60 minutes for the same month last year. If it were counted,
            // the cell would show 5 hours instead of 4.
            Sql("INSERT INTO CIERRE_COSTES" + m_company + " (IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Precio, Semana, Mes, Anho, Correccion, TipoCorreccion) " +
                "VALUES ('000000041', '" + today.AddYears(-1).ToString("yyyyMMdd") + "', '01', 0, 0, 1, " + today.Month + ", '" + (today.Year - 1) + "', 60, 'M')");
            var form = frmEmployeeLogs.GetInstance();
            typeof(frmEmployeeLogs).GetField("employeeId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, "000000041");
            form.Show();
            try
            {
                WithMessagesAnswered(Settle);

                var costs = Field<XPTable.Models.TableModel>(form, "tmAttCosts");
                Assert.True(costs.Rows.Count == 1, string.Join(" | ", m_messages.Where(m => m != null && !m.Contains("GDI+"))));
                // 240 minutes with no correction gives 4 hours.
                Assert.Equal(new TimeSpan(4, 0, 0), costs.Rows[0].Cells[1].Data);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
