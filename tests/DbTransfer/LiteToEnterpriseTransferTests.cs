using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BD;
using DBTransfer.Classes;
using DBTransfer.Classes.Transfer;
using EnterpriseRepository.Classes.Database;
using EnterpriseRepository.Classes.Repository;
using TelneBex.Database;
using Utils;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.DbTransfer
{
    /// <summary>
    /// Moves a small Lite database (its company list, employees and punches in the layout that
    /// 026's repositories read) into an Enterprise database as the transfer wizard starts it
    /// (TransferAsync, then its progress and error events), and reads the result back through 037's
    /// repositories. Both databases are made on this machine's MariaDB server and dropped after.
    /// </summary>
    [Collection("BD.IDB")]
    public class LiteToEnterpriseTransferTests : IDisposable
    {
        private readonly string m_lite = "litetr_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string m_enterprise = "enttr_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly byte[] m_savedSettings = File.Exists(ConnectionSettings.ConnectionSettingsFilePath)
            ? File.ReadAllBytes(ConnectionSettings.ConnectionSettingsFilePath) : null;
        private readonly SoftwareType m_savedSoftware = CommonData.ConditionalBehaviours.Software;
        private DbSettings m_liteSettings;

        [Fact]
        public void TheLiteCompanysEmployeesAndPunchesReachTheEnterpriseDatabase()
        {
            var manager = CreateEnterpriseDatabase();
            CreateLiteDatabase();
            Lite("INSERT INTO EMPLEADOS001 (Codigo, Nombre, Apellidos, Privilegios, TipoCorte) VALUES ('42', 'Ana', 'Ruiz', 0, 0)");
            Lite("INSERT INTO FICHAJES001 VALUES ('42', '" + DateTime.Today.Year + "0302', '080530', '', '', '', '', '', 0, 1, 'E')");
            Lite("INSERT INTO FICHAJES001 VALUES ('42', '" + DateTime.Today.Year + "0302', '171500', '', '', '', '', '', 0, 2, 'S')");

            var errors = Transfer(manager, Enterprise("001"), new ConflictedCompany("001", m_company));
            Assert.Empty(errors);

            var settings = Enterprise(m_company);
            TELVORIAProvider.AddTELVORIAConfig(settings);
            var employees = new EmpleadosRepository(settings);
            // The photo's CONVERT_FROM is PostgreSQL's: on MariaDB the plain columns are read.
            employees.GetContext(selectFieldsOverride: false);
            var employee = Assert.Single(employees.Select());
            Assert.Equal("42", employee.Codigo.TrimStart('0'));
            Assert.Equal("Ana", employee.Nombre);
            var punchRepository = new FichajesRepository(settings);
            punchRepository.GetContext();
            var punches = punchRepository.Select().OrderBy(p => p.Hora).ToList();
            Assert.Equal(new[] { new TimeSpan(8, 5, 30), new TimeSpan(17, 15, 0) }, punches.Select(p => p.Hora));
            Assert.All(punches, p => Assert.Equal(new DateTime(DateTime.Today.Year, 3, 2), p.Fecha));
            Assert.All(punches, p => Assert.Equal(employee.Codigo, p.IdEmpleado));
        }

        /// <summary>
        /// A company whose punches cannot be read reports the failure through ErrorEvent, and what
        /// had been copied of it is rolled back.
        /// </summary>
        [Fact]
        public void AFailingCompanyIsReportedAndRolledBack()
        {
            var manager = CreateEnterpriseDatabase();
            CreateLiteDatabase();
            Lite("INSERT INTO EMPLEADOS001 (Codigo, Nombre, Apellidos, Privilegios, TipoCorte) VALUES ('42', 'Ana', 'Ruiz', 0, 0)");
            Lite("DROP TABLE FICHAJES001");

            var error = Assert.Single(Transfer(manager, Enterprise("001"), new ConflictedCompany("001", m_company)));
            Assert.IsType<IRepository.Exceptions.RepositoryException>(error);
            Assert.Contains("FICHAJES001", error.Message);

            var settings = Enterprise(m_company);
            TELVORIAProvider.AddTELVORIAConfig(settings);
            var employees = new EmpleadosRepository(settings);
            employees.GetContext(selectFieldsOverride: false);
            Assert.Empty(employees.Select());
        }

        /// <summary>
        /// As TransferDbProcess.StartDBTransferProcess: the wizard's default codes, the events, then
        /// TransferAsync; waits for the 100 % report or an error.
        /// </summary>
        private List<Exception> Transfer(DbManagerBase manager, DbSettings enterprise, params ConflictedCompany[] companies)
        {
            var transfer = (IToEnterpriseDbTransfer)Activator.CreateInstance(typeof(LiteToEnterpriseDbTransfer),
                BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { manager, m_liteSettings, enterprise,
                    string.Empty.PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0'),
                    "1".PadLeft(CommonData.CodeLenghts.CodeLengths.WorkdayId, '0'),
                    string.Empty.PadLeft(CommonData.CodeLenghts.CodeLengths.ProfileId, '0'),
                    companies.ToList(), SoftwareType.Enterprise, Thread.CurrentThread.CurrentUICulture }, null);
            var errors = new List<Exception>();
            var done = new ManualResetEventSlim();
            transfer.ProgressChangedEvent += (percentage, message) => { if (percentage >= 100) done.Set(); };
            transfer.ErrorEvent += (sender, e) => { errors.Add(e); done.Set(); };
            transfer.TransferAsync();
            Assert.True(done.Wait(TimeSpan.FromMinutes(3)), "the transfer did not end");
            return errors;
        }

        private DbSettings Enterprise(string company) => new DbSettings("EnterpriseDbId", ServerType.MySql, "127.0.0.1,3306", "root", "root", m_enterprise,
            AuthentificationSystem.DatabaseLogin, company, false, false);

        /// <summary>
        /// The Enterprise database with its archive schema and system tables, made by 037's DbGenerator.
        /// </summary>
        private DbManagerBase CreateEnterpriseDatabase()
        {
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            Directory.CreateDirectory(ConnectionSettings.ConnectionSettingsDirectory);
            ConnectionSettings.ServerType = ServerType.MySql;
            ConnectionSettings.AuthentificationSystem = AuthentificationSystem.DatabaseLogin;
            ConnectionSettings.ServerAddress = "127.0.0.1,3306";
            ConnectionSettings.DatabaseUser = "root";
            ConnectionSettings.DatabasePassword = "root";
            ConnectionSettings.DatabaseName = m_enterprise;
            IDB.CurrentServer = ServerType.MySql;
            var manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            new DbGenerator(Enterprise("001"), manager).GenerateDatabase(false, (CommonData.Class.CompanyConfiguration)null);
            Assert.True(IDB.TableExists("users"), IDB.Err.Description);
            return manager;
        }

        /// <summary>
        /// A Lite database with one company; its other tables are there but empty.
        /// </summary>
        private void CreateLiteDatabase()
        {
            Admin("CREATE DATABASE " + m_lite);
            m_liteSettings = new DbSettings("OriginDbId", ServerType.MySql, "127.0.0.1,3306", "root", "root", m_lite,
                AuthentificationSystem.DatabaseLogin, "001", false, false);
            Lite("CREATE TABLE EMPRESAS (Codigo VARCHAR(3), Descripcion VARCHAR(50), EtiquetaCentro VARCHAR(20), EtiquetaUbicacion VARCHAR(20), BorrarFichajes SMALLINT)");
            Lite("INSERT INTO EMPRESAS VALUES ('001', 'Lite company', 'Centre', 'Department', 0)");
            Lite("CREATE TABLE EMPLEADOS001 (Codigo VARCHAR(10), Nombre VARCHAR(50), Apellidos VARCHAR(50), Alias VARCHAR(20), CP VARCHAR(10), Direccion VARCHAR(50), " +
                "DNI VARCHAR(15), Foto BLOB, HoraCorte VARCHAR(6), IdCentro VARCHAR(4), IdUbicacion VARCHAR(4), Mail VARCHAR(50), Movil VARCHAR(20), Nacimiento VARCHAR(8), " +
                "Password VARCHAR(10), Poblacion VARCHAR(30), Privilegios INT, Provincia VARCHAR(30), Tarjeta VARCHAR(20), Telefono VARCHAR(20), TipoCorte INT)");
            Lite("CREATE TABLE FICHAJES001 (IdEmpleado VARCHAR(10), Fecha VARCHAR(8), Hora VARCHAR(6), IdIncidencia VARCHAR(3), IdTerminal VARCHAR(3), " +
                "Tarjeta VARCHAR(20), IdUbicacion VARCHAR(4), IdCentro VARCHAR(4), Denegado SMALLINT, Movimiento INT, TipoFichaje VARCHAR(2))");
            foreach (var table in new[] { "ACCESOS_FRANJAS", "ACCESOS_GRUPOS", "CENTROS", "EMPLEADOS_ACCESO", "EMPLEADOS_HUELLAS", "EMPLEADOS_SIN_ACCESO", "FICHAJES_ACCESO", "INCIDENCIAS", "TERMINALES", "TERMINALES_SIN_ACCESO", "UBICACIONES" })
                Lite("CREATE TABLE " + table + "001 (Codigo VARCHAR(4))");
        }

        private void Lite(string sql)
        {
            TELVORIAProvider.AddTELVORIAConfig(m_liteSettings);
            using (var db = TELVORIAProvider.GetTELVORIA(m_liteSettings))
                Assert.True(db.NonQuery(sql), db.Err.Description);
        }

        private static void Admin(string sql)
        {
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand(sql, connection)) { connection.Open(); command.ExecuteNonQuery(); }
        }

        public void Dispose()
        {
            TELVORIAProvider.DeleteTELVORIA("OriginDbId");
            TELVORIAProvider.DeleteTELVORIA("EnterpriseDbId");
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            Admin("DROP DATABASE IF EXISTS " + m_lite);
            Admin("DROP DATABASE IF EXISTS " + m_enterprise);
            // The archive copies of the new company's tables, which MariaDB keeps outside its database.
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand(
                "SELECT table_name FROM information_schema.tables WHERE table_schema = 'archivo' AND table_name LIKE @suffix", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@suffix", "%" + m_company);
                var tables = new List<string>();
                using (var reader = command.ExecuteReader()) while (reader.Read()) tables.Add(reader.GetString(0));
                foreach (var table in tables) Admin("DROP TABLE IF EXISTS archivo." + table);
                command.CommandText = "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'archivo'";
                if (Convert.ToInt64(command.ExecuteScalar()) == 0) Admin("DROP DATABASE IF EXISTS archivo");
            }
            CommonData.ConditionalBehaviours.Software = m_savedSoftware;
            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);
            if (m_savedSettings != null)
                File.WriteAllBytes(ConnectionSettings.ConnectionSettingsFilePath, m_savedSettings);
            else if (File.Exists(ConnectionSettings.ConnectionSettingsFilePath))
                File.Delete(ConnectionSettings.ConnectionSettingsFilePath);
        }
    }
}
