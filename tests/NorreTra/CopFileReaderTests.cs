using System;
using System.IO;
using System.Linq;
using BD;
using CommonData.Class;
using TelneBex.Database;
using TelneBex.Punches;
using Utils;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.NorreTra
{
    /// <summary>
    /// The reading of a terminal's copy file (.cop) into punches, as the COP import screen
    /// (frmPunchesCop) reads the file it is given: CopFileReader.CreateReader on the file with a
    /// classic PunchManager, StartManager, LoadCopFile, then its headers (the transmissions) and
    /// the punches of all or of one transmission. On an Enterprise database and company of their
    /// own on this machine's MariaDB.
    /// </summary>
    [Collection("BD.IDB")]
    public class CopFileReaderTests : IDisposable
    {
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly string m_database = "coptest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "coptest_" + Guid.NewGuid().ToString("N") + ".cop");
        private readonly DbManagerBase m_manager;

        public CopFileReaderTests()
        {
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            Connect("mysql");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);
            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            foreach (var schema in m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct())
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
            Assert.True(IDB.NonQuery("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES ('000000001', 'Ann', 'Smith', '000000000', '000000000', '0001', 0)"), IDB.Err.Description);
            Assert.True(IDB.NonQuery("INSERT INTO TERMINALES" + m_company + " (Codigo, Descripcion, Tipo) VALUES ('001', 'Door', " + (int)CommonData.Devices.DeviceType.AttendanceOnly + ")"), IDB.Err.Description);
        }

        /// <summary>
        /// A file of the current format: the version line, then each transmission's header
        /// (ddMMyyyyHHmm, as the writer's default header) and its tab-separated punches (employee,
        /// date, time, terminal, event, mask, temperature). Each punch belongs to the header before
        /// it, numbered from 1 as the screen's transmissions list; an unknown employee's line gives
        /// an empty punch, which the screen leaves out.
        /// </summary>
        [Fact]
        public void TheFilesPunchesAreReadUnderTheirTransmission()
        {
            File.WriteAllLines(m_file, new[] { "<PSD Copy File v.2.0>", "030320250800",
                "1\t20250303\t080000\t1\t0\t0\t365", "99\t20250303\t090000\t1\t0",
                "040320251800", "000000001\t20250304\t170500\t001\t0000" });

            var reader = CopFileReader.CreateReader(m_file, m_company, new PunchManager(m_company, m_manager));
            Assert.True(reader.StartManager(false), IDB.Err.Description);
            Assert.True(reader.LoadCopFile(m_file), IDB.Err.Description);

            Assert.Equal(new[] { Conversor.ToDateFormat("20250303") + " " + Conversor.ToTimeFormat("0800", false),
                Conversor.ToDateFormat("20250304") + " " + Conversor.ToTimeFormat("1800", false) }, reader.Headers);
            Assert.Equal(3, reader.GetAll().Count);
            Assert.Single(reader.GetAll(), punch => punch.Code == null);

            var first = reader.GetRange(1).Single();
            Assert.Equal(new object[] { "000000001", "20250303", "080000", "0000", "001", "365", "0" },
                new object[] { first.Code, Conversor.FromDateFormat(first.Date), Conversor.FromTimeFormat(first.Time), first.Incident.Code, first.TerminalId, first.Temperature, first.IsMasked });
            Assert.Equal("Ann", first.Name.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(n => n == "Ann"));
            var second = reader.GetRange(2).Single();
            Assert.Equal("20250304 170500", Conversor.FromDateFormat(second.Date) + " " + Conversor.FromTimeFormat(second.Time));
            reader.Manager.Dispose();
        }

        /// <summary>
        /// The current format's reader is chosen by the version line alone; without it the file is
        /// read as the old fixed-width format, and a file that starts with it is refused by the
        /// old reader.
        /// </summary>
        [Fact]
        public void TheVersionLineChoosesTheFormat()
        {
            File.WriteAllLines(m_file, new[] { "030320250800", "0000120250303080000010000" });
            var old = CopFileReader.CreateReader(m_file, m_company, new PunchManager(m_company, m_manager));
            Assert.IsType<OldCopFileReader>(old);
            Assert.True(old.StartManager(false), IDB.Err.Description);
            Assert.True(old.LoadCopFile(m_file), IDB.Err.Description);
            Assert.Equal("000000001", old.GetAll().Single().Code);

            File.WriteAllLines(m_file, new[] { "<PSD Copy File v.2.0>" });
            Assert.False(CopFileReader.CreateReader(m_company, CopReader.OldReader, old.Manager).LoadCopFile(m_file));
            old.Manager.Dispose();
        }

        /// <summary>
        /// A blank line in a file, of either format, is passed over: the file's punches are still
        /// read.
        /// </summary>
        [Fact]
        public void ABlankLineLosesNoneOfTheFilesPunches()
        {
            File.WriteAllLines(m_file, new[] { "<PSD Copy File v.2.0>", "030320250800", "", "1\t20250303\t080000\t1\t0" });
            var reader = CopFileReader.CreateReader(m_file, m_company, new PunchManager(m_company, m_manager));
            Assert.True(reader.StartManager(false), IDB.Err.Description);
            Assert.True(reader.LoadCopFile(m_file), IDB.Err.Description);
            Assert.Single(reader.GetAll(), punch => punch.Code == "000000001");

            File.WriteAllLines(m_file, new[] { "030320250800", "", "0000120250303080000010000" });
            reader.Manager.Dispose();
            var old = CopFileReader.CreateReader(m_file, m_company, new PunchManager(m_company, m_manager));
            Assert.True(old.StartManager(false), IDB.Err.Description);
            Assert.True(old.LoadCopFile(m_file), IDB.Err.Description);
            Assert.Equal("000000001", old.GetAll().Single().Code);
            old.Manager.Dispose();
        }

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            if (File.Exists(m_file)) File.Delete(m_file);
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
