using System.IO;
using System.Reflection;
using CommonData.Enterprise;
using DrasaNix;
using TelneBex.Database;
using TelneBex.Punches;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The import of the punch file that a terminal writes to a USB drive (frmPunchesUSB, as the
    /// main window's menu opens it), on an Enterprise company made on this machine's MariaDB as the
    /// program makes it.
    /// </summary>
    [Collection("BD.IDB")]
    public class PunchesUSBTests : global::Tests.NorreTra.EnterpriseCompanyDatabase
    {
        private readonly string m_file = Path.GetTempFileName();

        public PunchesUSBTests()
        {
            // What Program.Main sets up once the licence check has passed and the user signed in.
            Licences.CurrentApp.App = Licences.Apps.Enterprise;
            Template.companyId = m_company;
            UserInfo.Root = true;
        }

        /// <summary>
        /// Each line (employee, date and time, terminal, two fields not read, event) is saved as a
        /// punch of the employee on that terminal, padded to the codes' lengths, and stays saved.
        /// </summary>
        [Fact]
        public void ThePunchesOfTheFileAreSaved()
        {
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES ('000000001', 'Ann', 'Smith', '000000000', '000000000', '0001', 0)");
            Sql("INSERT INTO CALENDARIO" + m_company + " (IdCalendario, Fecha, Publico, IdTipoDia) VALUES ('000000000', '20250303', 1, '1')");
            Sql("INSERT INTO TERMINALES" + m_company + " (Codigo, Descripcion, Tipo, Workcode) VALUES ('001', 'Door', " + (int)CommonData.Devices.DeviceType.AttendanceOnly + ", 0)");
            File.WriteAllText(m_file, "SN=123\r\n1\t2025-03-03 08:00:00\t1\t0\t0\t0\r\n1\t2025-03-03 17:05:00\t1\t1\t0\t0\r\n");

            var main = global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, true, null));
            var form = frmPunchesUSB.GetInstance();
            try
            {
                // The main window's handle is made, as the window that shows the progress is up.
                Assert.NotEqual(System.IntPtr.Zero, main.Handle);
                // As Import does before it reads the chosen file in the background.
                var punchManager = (PunchManager)typeof(frmPunchesUSB).GetField("m_punchManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.True(punchManager.StartManager(true), global::BD.IDB.Err.Description);
                var arguments = new object[] { m_file, SavePunchResult.OK };
                int read = (int)typeof(frmPunchesUSB).GetMethod("SaveChecks", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, arguments);

                Assert.Equal(2, read);
                Assert.NotEqual(SavePunchResult.Failure, (SavePunchResult)arguments[1]);
                Assert.Equal(2L, Count("SELECT COUNT(*) FROM FICHAJES" + m_company + " WHERE IdEmpleado = '000000001' AND FechaOriginal = '20250303' AND IdTerminal = '001' AND HoraOriginal IN ('080000', '170500')"));
            }
            finally
            {
                form.Dispose();
                main.Dispose();
                File.Delete(m_file);
            }
        }
    }
}
