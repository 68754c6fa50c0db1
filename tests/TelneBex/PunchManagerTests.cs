using System;
using System.Linq;
using BD;
using CommonData.Class;
using CommonData.Enterprise;
using TelneBex.Database;
using TelneBex.Punches;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.TelneBex
{
    /// <summary>
    /// The download of a terminal's punches into the database, as the communication job runs it:
    /// the communication manager creates the classic punch manager (ZallaTec's CommunicationManager:
    /// new PunchManager(companyId, dbManager)) and starts it, then the terminal handler saves each
    /// record it reads through SaveSimplePunchSDK. On an Enterprise database and company of their
    /// own on this machine's MariaDB, made as the program's start and the companies form make them.
    /// </summary>
    [Collection("BD.IDB")]
    public class PunchManagerTests : IDisposable
    {
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly string m_database = "punchtest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly DbManagerBase m_manager;
        private const string Employee = "000000001";
        private const string Day = "20250303";
        private const string NextDay = "20250304";

        public PunchManagerTests()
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

            // An employee on the general calendar, whose day is a working day, and a terminal that
            // gives the event in its work code (not in its in/out state).
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES ('" + Employee + "', 'Ann', 'Smith', '000000000', '000000000', '0001', 0)");
            Execute("INSERT INTO CALENDARIO{0} (IdCalendario, Fecha, Publico, IdTipoDia) VALUES ('000000000', '" + Day + "', 1, '1'), ('000000000', '" + NextDay + "', 1, '1')");
            Execute("INSERT INTO TERMINALES{0} (Codigo, Descripcion, Tipo, Workcode) VALUES ('001', 'Door', " + (int)CommonData.Devices.DeviceType.AttendanceOnly
                + ", " + (int)CommonData.Devices.EventPunchType.Workcode + ")");
        }

        /// <summary>
        /// Two records of the employee, as the terminal gives them (enrol number padded, date
        /// yyyyMMdd, time HHmmss, work code, in/out state), are stored in FICHAJES with their
        /// original date and time; the same punch read again a few seconds later is a repeat and
        /// is not stored twice, also when the seconds between them cross midnight; an unknown
        /// employee's record is refused.
        /// </summary>
        [Fact]
        public void DownloadedPunchesAreSavedOnceAndRepeatsAreSkipped()
        {
            var punchManager = new PunchManager(m_company, m_manager);
            Assert.True(punchManager.StartManager(true), IDB.Err.Description);

            Assert.Equal(SavePunchResult.Ok, Save(punchManager, Employee, "080000", 0));
            Assert.Equal(SavePunchResult.Ok, Save(punchManager, Employee, "170500", 1));
            Assert.Equal(SavePunchResult.Duplicate, Save(punchManager, Employee, "080005", 0));
            Assert.Equal(SavePunchResult.Ok, Save(punchManager, Employee, "235955", 1));
            Assert.Equal(SavePunchResult.Duplicate, Save(punchManager, Employee, "000005", 1, NextDay));
            Assert.Equal(SavePunchResult.EmployeeNotFound, Save(punchManager, "000000099", "090000", 0));
            punchManager.CommitTransacion();

            using (IDB db = IDB.Create())
            {
                db.Query("SELECT IdEmpleado, FechaOriginal, HoraOriginal, IdIncidencia, IdTerminal, Cerrado FROM FICHAJES" + m_company + " ORDER BY HoraOriginal");
                var rows = new System.Collections.Generic.List<string>();
                while (db.Read())
                    rows.Add(string.Join(" ", db.GetString("IdEmpleado"), db.GetString("FechaOriginal"), db.GetString("HoraOriginal"),
                        db.GetString("IdIncidencia"), db.GetString("IdTerminal"), db.GetInt("Cerrado")));
                Assert.False(db.HasErrors, IDB.Err.Description);
                Assert.Equal(new[] { Employee + " " + Day + " 080000 0000 001 0", Employee + " " + Day + " 170500 0000 001 0",
                    Employee + " " + Day + " 235955 0000 001 0" }, rows);
            }
            punchManager.Dispose();
        }

        /// <summary>
        /// The closure that follows a download (automatic closure, CommunicationManager): the
        /// day's two punches are paired as entry and exit, the entry is rounded by the workday's
        /// entry rounding (07:50 to 08:10 becomes 08:00, the original time kept), the day is closed
        /// with the time between them, and the punches are marked closed on that value date.
        /// </summary>
        [Fact]
        public void ClosurePairsTheDaysPunchesAndClosesTheWorkedTime()
        {
            // A workday from 08:00 to 17:00 with an entry rounding, and the employee's hiring.
            Execute("INSERT INTO HORARIOS{0} (Codigo, Descripcion, Desde, Hasta, InicioEntrada1, EntradaTeorica1, FinEntrada1, InicioSalida1, SalidaTeorica1, FinSalida1, TotalPrimera, "
                + "InicioEntrada2, EntradaTeorica2, FinEntrada2, InicioSalida2, SalidaTeorica2, FinSalida2, TotalSegunda, TipoHorario) "
                + "VALUES ('0001', 'Day', '0000', '2359', '0600', '0800', '1000', '1500', '1700', '2000', 540, '', '', '', '', '', '', 0, 0)");
            Execute("INSERT INTO HORARIOS_E_S{0} (IdHorario, Tipo, Desde, Hasta, Redondeada, IdTipoDia) VALUES ('0001', 0, '0750', '0810', '0800', '1')");
            Execute("INSERT INTO EMPLEADOS_ALTABAJA{0} (IdEmpleado, Fecha) VALUES ('" + Employee + "', '20250101')");

            var punchManager = new PunchManager(m_company, m_manager);
            Assert.True(punchManager.StartManager(true), IDB.Err.Description);
            Assert.Equal(SavePunchResult.Ok, Save(punchManager, Employee, "080700", 0));
            Assert.Equal(SavePunchResult.Ok, Save(punchManager, Employee, "170500", 1));

            // As CommunicationManager.ProcessPunches does: the employee's closure starts on its
            // oldest open punch (nothing is closed yet) and ends on the download's day.
            Assert.True(punchManager.GetEmployeeProcessStartLimit(Employee), IDB.Err.Description);
            Assert.Equal(new DateTime(2025, 3, 3), punchManager.ClosureStart);
            punchManager.ClosureEnding = new DateTime(2025, 3, 3);
            Assert.True(punchManager.ProcessPunches(Employee, punchManager.PunchesSettings.OverwriteClosure), IDB.Err.Description);
            punchManager.Dispose();

            Assert.Equal(545, IDB.Scalar("SELECT Total FROM CIERRE" + m_company + " WHERE IdEmpleado = '" + Employee + "' AND Fecha = '" + Day + "'"));
            using (IDB db = IDB.Create())
            {
                db.Query("SELECT HoraOriginal, Hora, FechaValor, Cerrado, Estado FROM FICHAJES" + m_company + " ORDER BY HoraOriginal");
                var rows = new System.Collections.Generic.List<string>();
                while (db.Read())
                    rows.Add(string.Join(" ", db.GetString("HoraOriginal"), db.GetString("Hora"), db.GetString("FechaValor"), db.GetInt("Cerrado"), (InOutState)db.GetInt("Estado")));
                Assert.Equal(new[] { "080700 080000 " + Day + " 1 " + InOutState.In, "170500 170500 " + Day + " 1 " + InOutState.Out }, rows);
            }
        }

        /// <summary>
        /// Under the program's Spanish culture (Program sets the user's, whose decimal separator is
        /// a comma), terminals half an hour off UTC, one of attendance and one of access, give
        /// their punches to the database with that offset, once each: read again, each is a repeat.
        /// </summary>
        [Fact]
        public void PunchesOfAHalfHourOffsetTerminalAreSavedOnceUnderACommaCulture()
        {
            Execute("UPDATE TERMINALES{0} SET UTC = 5.5 WHERE Codigo = '001'");
            Execute("INSERT INTO TERMINALES{0} (Codigo, Descripcion, Tipo, Workcode, UTC) VALUES ('002', 'Gate', " + (int)CommonData.Devices.DeviceType.AccessOnly
                + ", " + (int)CommonData.Devices.EventPunchType.Workcode + ", 5.5)");
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es");
            try
            {
                var punchManager = new PunchManager(m_company, m_manager);
                Assert.True(punchManager.StartManager(true), IDB.Err.Description);
                Assert.Equal(SavePunchResult.Ok, Save(punchManager, Employee, "080000", 0));
                Assert.Equal(SavePunchResult.Duplicate, Save(punchManager, Employee, "080000", 0));
                Assert.Equal(SavePunchResult.Ok, Save(punchManager, Employee, "081000", 0, device: "002"));
                Assert.Equal(SavePunchResult.Duplicate, Save(punchManager, Employee, "081000", 0, device: "002"));
                punchManager.CommitTransacion();
                punchManager.Dispose();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            foreach (var table in new[] { "FICHAJES", "FICHAJES_ACCESO" })
                Assert.Equal(1, IDB.Scalar("SELECT COUNT(*) FROM " + table + m_company + " WHERE UTC = 5.5"));
        }

        private static SavePunchResult Save(PunchManager punchManager, string employeeId, string time, int inOutState, string day = Day, string device = "001") =>
            punchManager.SaveSimplePunchSDK(checkRepeated: true, savePunchesExport: false, employeeId: employeeId,
                punchDate: day, punchTime: time, eventId: "0000", deviceId: device, deviceSN: null, inOutState: inOutState, verifyMode: 1);

        private void Execute(string sql) => Assert.True(IDB.NonQuery(string.Format(sql, m_company)), IDB.Err.Description);

        private System.Collections.Generic.IEnumerable<string> ArchiveSchemas() =>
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
