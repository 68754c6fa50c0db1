using System;
using System.IO;
using BD;
using EnterpriseRepository.Classes.Database;
using TelneBex.Database;
using Utils;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.NorreTra
{
    /// <summary>
    /// An Enterprise database on this machine's MariaDB, made as the program's start makes it
    /// (EnterpriseRepository.Classes's DbGenerator), with one company saved as the companies form saves it (its default
    /// day types, rotation, events and calendar "000000000"); dropped after.
    /// </summary>
    public abstract class EnterpriseCompanyDatabase : IDisposable
    {
        protected const string Calendar = "000000000";
        protected const string DbId = "NSCalendarDbId";
        /// <summary>
        /// Each instance gets a fresh name: "nscal_" plus the first 12 hex digits of a Guid, so
        /// runs do not share a database.
        /// </summary>
        private readonly string m_database = "nscal_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the settings file
        /// before ConnectionSettings is changed. Null means there was no file, and Dispose then
        /// deletes the one the test made.
        /// </summary>
        private readonly byte[] m_savedSettings = File.Exists(ConnectionSettings.ConnectionSettingsFilePath)
            ? File.ReadAllBytes(ConnectionSettings.ConnectionSettingsFilePath) : null;
        /// <summary>
        /// Kept so Dispose can restore the global software type that the constructor replaces.
        /// </summary>
        private readonly SoftwareType m_savedSoftware = CommonData.ConditionalBehaviours.Software;
        // Digits only, as the companies form's code box takes them.
        protected readonly string m_company = (BitConverter.ToUInt16(Guid.NewGuid().ToByteArray(), 0) % 1000).ToString("000");
        protected readonly DbSettings m_settings;
        private readonly DbManagerBase m_manager;
        /// <summary>
        /// The last extra company made by CreateCompany, whose archive tables Dispose also drops.
        /// It stays null when only m_company exists.
        /// </summary>
        private string m_otherCompany;

        protected EnterpriseCompanyDatabase()
        {
            // The settings name m_company, which is three digits taken from two Guid bytes modulo
            // 1000; for example, 51345 gives "345" and 7 gives "007".
            m_settings = new DbSettings(DbId, ServerType.MySql, "127.0.0.1,3306", "root", "root", m_database,
                AuthentificationSystem.DatabaseLogin, m_company, false, false);
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            Directory.CreateDirectory(ConnectionSettings.ConnectionSettingsDirectory);
            ConnectionSettings.ServerType = ServerType.MySql;
            ConnectionSettings.AuthentificationSystem = AuthentificationSystem.DatabaseLogin;
            ConnectionSettings.ServerAddress = "127.0.0.1,3306";
            ConnectionSettings.DatabaseUser = "root";
            ConnectionSettings.DatabasePassword = "root";
            ConnectionSettings.DatabaseName = m_database;
            IDB.CurrentServer = ServerType.MySql;
            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            new DbGenerator(m_settings, m_manager).GenerateDatabase(false, (CommonData.Class.CompanyConfiguration)null);
            CreateCompany(m_company);
            TELVORIAProvider.AddTELVORIAConfig(m_settings);
        }

        /// <summary>A company as the companies form saves one, its tables made; dropped after.</summary>
        protected void CreateCompany(string code)
        {
            if (code != m_company)
                m_otherCompany = code;
            // A run that ended early may have left archive tables under this company's code.
            DropArchiveTables(code);
            var configuration = CommonData.Class.CompanyConfiguration.Create(m_manager.GetCompanyTable().CompanyField, code,
                CommonData.Class.BaseConfiguration.Create("Descripcion", "Test company"),
                CommonData.Class.BaseConfiguration.Create("UltimaVersion", m_manager.CurrentVersionString));
            // Saving the configuration and creating the tables share one transaction. Each failed
            // step ends the test with IDB.Err.Description as the message, and nothing is committed
            // unless both succeed.
            using (IDB transaction = IDB.Create())
            {
                Assert.True(m_manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(m_manager.CreateTables(code, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
        }

        protected long Count(string sql)
        {
            using (var db = TELVORIAProvider.GetTELVORIA(DbId))
                return db.Scalar(sql);
        }

        protected void Sql(string sql)
        {
            using (var db = TELVORIAProvider.GetTELVORIA(DbId))
                Assert.True(db.NonQuery(sql), db.Err.Description);
        }

        /// <summary>
        /// Runs on a connection with no database selected, so it can create and drop databases and
        /// reach tables in any schema by qualified name.
        /// </summary>
        private static void Admin(string sql)
        {
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand(sql, connection)) { connection.Open(); command.ExecuteNonQuery(); }
        }

        /// <summary>The archive copies of the company's tables, which MariaDB keeps outside its database.</summary>
        private void DropArchiveTables(string code)
        {
            // archivo is made to exist before the drops. Dispose removes it again only when it
            // holds no tables.
            Admin("CREATE DATABASE IF NOT EXISTS archivo");
            // For every table of the manager and each non-null schema it names, drops the table
            // whose name has the company code appended; for example, table X of company "345"
            // becomes X345.
            foreach (var table in m_manager.Tables)
                foreach (var schema in table.GetTableSchemas(m_manager.Software))
                    if (schema != null)
                        Admin("DROP TABLE IF EXISTS " + schema + "." + table.TableName + code);
        }

        public void Dispose()
        {
            TELVORIAProvider.DeleteTELVORIA(DbId);
            // Pooled connections are cleared so that none stays open on the database being
            // dropped.
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            Admin("DROP DATABASE IF EXISTS " + m_database);
            DropArchiveTables(m_company);
            if (m_otherCompany != null)
                DropArchiveTables(m_otherCompany);
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'archivo'", connection))
            {
                connection.Open();
                // archivo may also hold tables of other databases on the server, so it is dropped
                // only when this run's drops left it empty.
                if (Convert.ToInt64(command.ExecuteScalar()) == 0) Admin("DROP DATABASE IF EXISTS archivo");
            }
            CommonData.ConditionalBehaviours.Software = m_savedSoftware;
            // The settings file is released through IniFiles before it is overwritten or deleted.
            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);
            if (m_savedSettings != null)
                File.WriteAllBytes(ConnectionSettings.ConnectionSettingsFilePath, m_savedSettings);
            else if (File.Exists(ConnectionSettings.ConnectionSettingsFilePath))
                File.Delete(ConnectionSettings.ConnectionSettingsFilePath);
        }
    }
}
