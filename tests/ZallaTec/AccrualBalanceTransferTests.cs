using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZallaTec.Formularios;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The accrual balance transfer window, started from its menu item of the main window, on a
    /// company with an employee's yearly allowance of an accrual and its use.
    /// </summary>
    [Collection("BD.IDB")]
    public class AccrualBalanceTransferTests : CompanyWindowTest
    {
        /// <summary>
        /// With the negative balance left out, an employee who used more than last year's
        /// allowance keeps this year's allowance when the transfer is accepted.
        /// </summary>
        [Fact]
        public void AnExcludedNegativeBalanceKeepsTheYearsAllowance()
        {
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, Activo) VALUES ('000000001', 'Ann', 'Smith', 1)");
            Sql("INSERT INTO ACUMULADORES" + m_company + " (Codigo, Descripcion) VALUES ('0001', 'Holidays')");
            Sql("INSERT INTO PERFILES_SALDOS" + m_company + " (IdPerfil, Publico, IdAcumulador, VecesPermitidas, TiempoPermitido, Periodo, Anho) VALUES "
                + "('000000001', 0, '0001', 0, 600, " + (int)global::Utils.Period.Year + ", '2025'), ('000000001', 0, '0001', 0, 480, " + (int)global::Utils.Period.Year + ", '2026')");
            Sql("INSERT INTO CIERRE_ACUMULADORES" + m_company + " (IdCierre, IdEmpleado, IdAcumulador, Fecha, TotalTiempo, Semana, Mes, Anho) VALUES ('a', '000000001', '0001', '20251210', 720, 50, 12, '2025')");

            var menu = Field<ToolStripMenuItem>(m_main, "m_mnuAccrualBalanceTransfer");
            WithMessagesAnswered(() => { m_main.Show(); Settle(); });
            WithMessagesAnswered(() => { menu.PerformClick(); Settle(); });
            var form = frmAccrualBalanceTransfer.GetInstance();
            try
            {
                Assert.True(form.Visible, string.Join(" | ", m_messages));
                Field<global::DrasaNix.LiteComboBox>(form, "m_cmbTransfer").SelectItem("2025");
                Field<global::DrasaNix.LiteCheckBox>(form, "m_chkTransferNegativeBalance").Checked = false;
                WithMessagesAnswered(() =>
                {
                    Raise(form, "m_cmdRefresh_Click");
                    Raise(form, "m_cmdTransfer_Click");
                    form.AcceptMethod();
                });

                Assert.Equal(480L, global::BD.IDB.Scalar("SELECT TiempoPermitido FROM PERFILES_SALDOS" + m_company + " WHERE IdPerfil = '000000001' AND Anho = '2026'"));
            }
            finally
            {
                form.Close();
                if (!form.IsDisposed)
                {
                    form.GetType().GetMethod("ClearInstance", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, null);
                    form.Dispose();
                }
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(open => open != m_main).ToList())
                    open.Dispose();
            }
        }
    }
}
