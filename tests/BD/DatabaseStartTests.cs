using System;
using System.IO;
using BD;
using Utils;
using Xunit;

namespace Tests.BD
{
    /// <summary>
    /// Goes through BD.IDB as ZallaTec.Program's start does: the connection settings saved by the
    /// connection dialog are read back from their file, a server-level connection creates the
    /// database, and the database's own connection creates, fills and reads a table. Each run
    /// uses a database of its own on the PostgreSQL and MariaDB servers of this machine and drops it.
    /// </summary>
    [Collection("BD.IDB")]
    public class DatabaseStartTests : IDisposable
    {
        private readonly string m_database = "bdtest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private bool m_created;
        // A settings file already on this machine is put back afterwards.
        private readonly byte[] m_savedSettings = File.Exists(ConnectionSettings.ConnectionSettingsFilePath)
            ? File.ReadAllBytes(ConnectionSettings.ConnectionSettingsFilePath) : null;

        public static TheoryData<ServerType, string, string, string> Servers => new TheoryData<ServerType, string, string, string>
        {
            { ServerType.PostgreSQL, "127.0.0.1,5432", "postgres", "postgres" },
            { ServerType.MySql, "127.0.0.1,3306", "root", "root" },
        };

        [Theory]
        [MemberData(nameof(Servers))]
        public void StartCreatesTheDatabaseAndReadsBackWhatItStores(ServerType server, string address, string user, string password)
        {
            SaveSettings(server, address, user, password, m_database);

            // The database does not exist yet: only the server-level connection works.
            LoadConnectionString(false);
            Assert.False(IDB.TestConnection());
            LoadConnectionString(true);
            Assert.True(IDB.TestConnection(), IDB.Err.Description);
            Assert.True(IDB.NonQuery("CREATE DATABASE " + ConnectionSettings.DatabaseName), IDB.Err.Description);
            m_created = true;

            LoadConnectionString(false);
            Assert.True(IDB.TestConnection(), IDB.Err.Description);

            // Company tables carry the company id in place of [c].
            IDB.CompanyId = "007";
            Assert.False(IDB.TableExists("punches[c]"));
            Assert.True(IDB.NonQuery("CREATE TABLE punches[c] (code VARCHAR(10) NOT NULL, minutes INT NOT NULL)"), IDB.Err.Description);
            Assert.True(IDB.TableExists("punches007"));
            Assert.True(IDB.NonQuery("INSERT INTO punches[c] (code, minutes) VALUES ('A1', 480)"), IDB.Err.Description);
            Assert.True(IDB.NonQuery("INSERT INTO punches[c] (code, minutes) VALUES ('A2', 15)"), IDB.Err.Description);

            Assert.Equal(495, IDB.Scalar("SELECT SUM(minutes) FROM punches[c]"));
            Assert.Equal(2, IDB.Scalar("SELECT COUNT(*) FROM punches007"));
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void FailingConnectionLeavesItsDescriptionInErr(ServerType server, string address, string user, string password)
        {
            SaveSettings(server, address, user, password + "-wrong", m_database);
            IDB.Err.Description = null;

            LoadConnectionString(true);

            Assert.False(IDB.TestConnection());
            Assert.False(string.IsNullOrEmpty(IDB.Err.Description));
            Assert.Contains(user, IDB.Err.Description);
            Assert.Equal(-1, IDB.Scalar("SELECT 1"));
        }

        /// <summary>
        /// The employees window's previous and next buttons (frmEmployee.cmdPrevious_Click,
        /// cmdNext_Click) on PostgreSQL: IDB.Previous and IDB.Next give the neighbouring code.
        /// </summary>
        [Fact]
        public void PreviousAndNextGiveTheNeighbouringCodeOnPostgreSQL()
        {
            SaveSettings(ServerType.PostgreSQL, "127.0.0.1,5432", "postgres", "postgres", m_database);
            LoadConnectionString(true);
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            m_created = true;
            LoadConnectionString(false);
            IDB.CompanyId = "007";
            Assert.True(IDB.NonQuery("CREATE TABLE EMPLEADOS[c] (Codigo VARCHAR(10) NOT NULL)"), IDB.Err.Description);
            Assert.True(IDB.NonQuery("INSERT INTO EMPLEADOS[c] (Codigo) VALUES ('0001'), ('0002'), ('0003')"), IDB.Err.Description);

            IDB previous = IDB.Previous("EMPLEADOS[c]", "0002");
            Assert.True(previous.Read(), IDB.Err.Description);
            Assert.Equal("0001", previous.GetString("Codigo"));
            previous.CloseReader();
            IDB next = IDB.Next("EMPLEADOS[c]", "0002");
            Assert.True(next.Read(), IDB.Err.Description);
            Assert.Equal("0003", next.GetString("Codigo"));
            next.CloseReader();
        }

        /// <summary>
        /// With "encrypt connection" set in the connection dialog, both the server's and the
        /// database's connections to PostgreSQL are made over SSL.
        /// </summary>
        [Fact]
        public void AnEncryptedConnectionToPostgreSQLUsesSSL()
        {
            SaveSettings(ServerType.PostgreSQL, "127.0.0.1,5432", "postgres", "postgres", m_database);
            ConnectionSettings.EncryptConnection = true;
            ConnectionSettings.AcceptAnyCertificate = true;
            string ssl = "SELECT COUNT(*) FROM pg_stat_ssl WHERE pid = pg_backend_pid() AND ssl";

            LoadConnectionString(true);
            Assert.Equal(1, IDB.Scalar(ssl));
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            m_created = true;
            LoadConnectionString(false);
            Assert.Equal(1, IDB.Scalar(ssl));
        }

        /// <summary>
        /// Stores the settings as the connection dialog does, writes the file and drops the cached
        /// copy, so the next read comes from the file.
        /// </summary>
        private static void SaveSettings(ServerType server, string address, string user, string password, string database)
        {
            Directory.CreateDirectory(ConnectionSettings.ConnectionSettingsDirectory);

            ConnectionSettings.ServerType = server;
            ConnectionSettings.AuthentificationSystem = AuthentificationSystem.DatabaseLogin;
            ConnectionSettings.ServerAddress = address;
            ConnectionSettings.DatabaseUser = user;
            // Stored as it is: Utils.Encryption, which the dialog and the start use, needs key
            // resources that the project does not hold.
            ConnectionSettings.DatabasePassword = password;
            ConnectionSettings.DatabaseName = database;

            IniFiles.WriteFile(ConnectionSettings.ConnectionSettingsFilePath);
            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);
        }

        /// <summary>
        /// The steps of ZallaTec.Program.LoadConnectionString, the password apart.
        /// </summary>
        private static void LoadConnectionString(bool sysDB)
        {
            IDB.CurrentServer = ConnectionSettings.ServerType;

            int authType = (int)ConnectionSettings.AuthentificationSystem;
            string dbUser = ConnectionSettings.DatabaseUser;
            string dbPass = ConnectionSettings.DatabasePassword;
            string db = ConnectionSettings.DatabaseName;
            string server = ConnectionSettings.ServerAddress;
            bool encrypt = ConnectionSettings.EncryptConnection;
            bool acceptCert = ConnectionSettings.AcceptAnyCertificate;

            if (sysDB)
                IDB.ObtainConnectionString(dbUser, dbPass, encrypt, acceptCert);
            else
                IDB.ObtainConnectionString(dbUser, dbPass, db, authType, server, encrypt, acceptCert);
        }

        public void Dispose()
        {
            IDB.CompanyId = null;

            if (m_created)
            {
                // Pooled connections to the database would keep it from being dropped.
                Npgsql.NpgsqlConnection.ClearAllPools();
                MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
                LoadConnectionString(true);
                IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
            }

            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);
            if (m_savedSettings != null)
                File.WriteAllBytes(ConnectionSettings.ConnectionSettingsFilePath, m_savedSettings);
            else if (File.Exists(ConnectionSettings.ConnectionSettingsFilePath))
                File.Delete(ConnectionSettings.ConnectionSettingsFilePath);
        }
    }
}
