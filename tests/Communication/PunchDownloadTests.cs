using System;
using System.Collections.Generic;
using System.Linq;
using BD;
using CommonData.Class;
using CommonData.Devices;
using Communication;
using NorreTra.Communication;
using TelneBex.Database;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DrasaNix;
using TelneBex.Communication;
using ZallaTec;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.Communication
{
    /// <summary>
    /// The main program's "download punches" job: the main window, made as Program.Main makes it,
    /// starts its communication manager (ZallaTec's CommunicationManager) on the company, and its menu
    /// runs the order on the terminal the user selected. Against the terminal stand-in of this
    /// machine and an Enterprise database and company of their own on its MariaDB.
    /// </summary>
    [Collection("BD.IDB")]
    public class PunchDownloadTests : IDisposable
    {
        private const int Port = 14604;
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly string m_database = "downloadtest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly DbManagerBase m_manager;
        private readonly List<string> m_messages = new List<string>();
        private readonly System.Windows.Forms.Timer m_boxes = new System.Windows.Forms.Timer { Interval = 200 };

        public PunchDownloadTests()
        {
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            Connect("mysql");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);
            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            foreach (var schema in ArchiveSchemas())
                Assert.True(IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema), IDB.Err.Description);
            var configuration = CompanyConfiguration.Create(m_manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Test company"),
                BaseConfiguration.Create("UltimaVersion", m_manager.CurrentVersionString));
            using (IDB transaction = IDB.Create())
            {
                Assert.True(m_manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(m_manager.CreateTables(m_company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
        }

        /// <summary>
        /// Each record the terminal holds is stored as a punch of the employee its enrol number pads
        /// to, on its date and time, with the event its in/out state gives on a terminal that punches
        /// by status; a second record of the same second is a repeat, and an unknown enrol number's
        /// record is not stored. The download is logged.
        /// </summary>
        [Fact]
        public void DownloadsTheTerminalsPunchesIntoTheDatabase()
        {
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES ('000000042', 'Ann', 'Smith', '000000000', '000000000', '0001', 0)");
            Execute("INSERT INTO CALENDARIO{0} (IdCalendario, Fecha, Publico, IdTipoDia) VALUES ('000000000', '20250303', 1, '1')");
            Execute("INSERT INTO TERMINALES{0} (Codigo, Descripcion, Tipo, Modelo, IP, Puerto, Ethernet, Workcode) VALUES ('001', 'Door', "
                + (int)DeviceType.AttendanceOnly + ", " + (int)DeviceModel.ZkIClockFingerprint + ", '127.0.0.1', '" + Port + "', 1, " + (int)EventPunchType.PunchByStatus + ")");
            var terminal = zkemkeeper.StandInTerminal.At("127.0.0.1", Port);
            terminal.Punch("42", new DateTime(2025, 3, 3, 8, 0, 0), inOutMode: 0, workCode: 7);
            terminal.Punch("42", new DateTime(2025, 3, 3, 8, 0, 0), inOutMode: 1);
            terminal.Punch("42", new DateTime(2025, 3, 3, 17, 5, 30), inOutMode: 1);
            terminal.Punch("99", new DateTime(2025, 3, 3, 9, 0, 0));

            var main = Start();
            var menu = (ToolStripMenuItem)typeof(frmMain).GetField("m_mnuCommunicationsDownload", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            menu.PerformClick();
            // The download runs on the window's worker; it is over once it is logged.
            for (var wait = DateTime.Now.AddSeconds(60); Rows("SELECT Correctos FROM TERMINALES_HISTORICO{0}").Count == 0 && DateTime.Now < wait; Thread.Sleep(200))
                Application.DoEvents();
            Stop(main);

            Assert.Equal(new[] { "000000042 20250303 080000 0000 001", "000000042 20250303 170530 0001 001" },
                Rows("SELECT IdEmpleado, FechaOriginal, HoraOriginal, IdIncidencia, IdTerminal FROM FICHAJES{0} ORDER BY HoraOriginal"));
            Assert.Equal(new[] { "2 0" }, Rows("SELECT Correctos, Ignorados FROM TERMINALES_HISTORICO{0}"));
            Assert.Empty(m_messages);
        }

        /// <summary>
        /// The communications menu's "load employees" puts the employees ticked in its window on
        /// the selected terminal, once each one's settings are read (the company's punch settings
        /// among them); its "delete employees" takes the ticked one off it again.
        /// </summary>
        [Fact]
        public void LoadsTwoEmployeesOntoTheTerminalAndDeletesOne()
        {
            foreach (var employee in new[] { "'000000042', 'Ann'", "'000000043', 'Bob'" })
                Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES (" + employee + ", 'Smith', '000000000', '000000000', '0001', 0)");
            Execute("INSERT INTO TERMINALES{0} (Codigo, Descripcion, Tipo, Modelo, IP, Puerto, Ethernet, Workcode) VALUES ('001', 'Door', "
                + (int)DeviceType.AttendanceOnly + ", " + (int)DeviceModel.ZkIClockFingerprint + ", '127.0.0.1', '" + (Port + 1) + "', 1, " + (int)EventPunchType.PunchByStatus + ")");
            var main = Start();
            RunEmployeesWindow(main, "m_mnuCommunicationsLoadEmployees", null);
            Assert.Equal(new[] { "42", "43" }, TerminalUsers(Port + 1));
            RunEmployeesWindow(main, "m_mnuCommunicationsDeleteEmployees", "000000043");
            Assert.Equal(new[] { "42" }, TerminalUsers(Port + 1));
            Stop(main);
            Assert.True(m_messages.Count == 1, string.Join("\n", m_messages));  // the deletion's question
        }

        /// <summary>
        /// Clicks the menu item, which opens the employee selection window under the main window
        /// (not shown here: its LoadComplete, which lists the employees ticked, runs as showing it
        /// runs it), ticks only <paramref name="only"/> when given, presses Accept and waits for
        /// the window's order to end on the main window's worker.
        /// </summary>
        private static void RunEmployeesWindow(frmMain main, string menu, string only)
        {
            ((ToolStripMenuItem)typeof(frmMain).GetField(menu, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main)).PerformClick();
            var form = frmTerminalEmployeeSelection.GetInstance();
            const BindingFlags instance = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(frmTerminalEmployeeSelection).GetMethod("frmTerminalEmployeeSelection_LoadComplete", instance).Invoke(form, new object[] { form, EventArgs.Empty });
            foreach (XPTable.Models.Row row in ((XPTable.Models.TableModel)typeof(frmTerminalEmployeeSelection).GetField("tmEmployees", instance).GetValue(form)).Rows)
                row.Cells[0].Checked = only == null || row.Cells[0].Text == only;
            ((LiteButton)typeof(frmTerminalEmployeeSelection).GetField("cmdAccept", instance).GetValue(form)).PerformClick();
            var worker = (System.ComponentModel.BackgroundWorker)typeof(frmMain).GetField("bw", instance).GetValue(main);
            for (var wait = DateTime.Now.AddSeconds(60); worker.IsBusy && DateTime.Now < wait; Thread.Sleep(100))
                Application.DoEvents();
        }

        /// <summary>The enrol numbers of the users the terminal holds, read as a program connected to it reads them.</summary>
        private static List<string> TerminalUsers(int port)
        {
            var users = new List<string>();
            var terminal = new zkemkeeper.CZKEMClass();
            Assert.True(terminal.Connect_Net("127.0.0.1", port));
            Assert.True(terminal.ReadAllUserID(1));
            while (terminal.SSR_GetAllUserInfo(1, out string number, out _, out _, out _, out _))
                users.Add(number);
            terminal.Disconnect();
            return users;
        }

        /// <summary>
        /// As Program.Main makes the main window after the login (it creates the program's
        /// communication manager), and as the window starts its managers once the company is
        /// chosen; the user has the terminal selected. (Choosing the company on the window itself
        /// reads the connection's password, which Utils.Encryption decodes with resources that are
        /// not here.) A message box the program shows on the way is answered yes and its text kept.
        /// </summary>
        private frmMain Start()
        {
            UserInfo.Root = true;
            UserInfo.User = "root";
            // The company chosen, as the main window's SelectCompany sets it.
            Template.companyId = IDB.CompanyId = global::Utils.Functions.CompanyId = global::Utils.ZallaTecFunctions.CompanyId = m_company;
            DevicesToCommunicate.SetTerminalToCommunicate(m_company, UserInfo.User, "001", DeviceSelection.Communicate);
            global::Utils.IniFiles.WriteFile(DevicesToCommunicate.DeviceSettingsFile);
            m_boxes.Tick += (sender, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    m_messages.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                    // Mono's message box buttons carry no DialogResult: the answer is set on the box.
                    box.DialogResult = box.Controls.OfType<System.Windows.Forms.Button>().Any(b => b.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                    box.Close();
                }
            };
            m_boxes.Start();
            var main = global::Tests.ZallaTec.MainWindow.Open(m_manager);
            Assert.NotEqual(IntPtr.Zero, main.Handle);
            typeof(frmMain).GetMethod("StartManagers", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
            return main;
        }

        private void Stop(frmMain main)
        {
            main.Dispose();
            m_boxes.Dispose();
            // As Program.Main ends.
            ((CommunicationManager)typeof(frmMain).Assembly.GetType("ZallaTec.Program").GetField("commManager").GetValue(null)).Dispose();
        }

        private List<string> Rows(string sql)
        {
            var columns = sql.Substring(7, sql.IndexOf(" FROM ") - 7).Split(',').Select(c => c.Trim()).ToArray();
            var rows = new List<string>();
            using (IDB db = IDB.Create())
            {
                db.Query(string.Format(sql, m_company));
                while (db.Read())
                    rows.Add(string.Join(" ", columns.Select(c => db.GetString(c))));
                Assert.False(db.HasErrors, IDB.Err.Description);
            }
            return rows;
        }

        private void Execute(string sql) => Assert.True(IDB.NonQuery(string.Format(sql, m_company)), IDB.Err.Description);

        private IEnumerable<string> ArchiveSchemas() =>
            m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct();

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            // The archive copies of this company's tables live outside its database on MariaDB.
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
