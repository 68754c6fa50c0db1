using System;
using System.IO;
using System.Linq;
using BD;
using CommonData.Class;
using DB.Clases;
using ExtensionMethods;
using TelneBex.Database;
using Utils;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.DatabaseSchemas
{
    /// <summary>
    /// Creates the Enterprise (and Small Business) schema as ZallaTec.Program's start does
    /// (PrepareDatabase, CreateOrUpdateSystemTables) and a company as the companies form does
    /// (SaveCompanyConfiguration, CreateTables), then reads it back. Each run uses a database of its
    /// own on the PostgreSQL and MariaDB servers of this machine and drops it.
    /// </summary>
    [Collection("BD.IDB")]
    public class EnterpriseSchemaTests : IDisposable
    {
        // A company of its own, as MariaDB keeps the archive schema for the whole server.
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private DbManagerBase m_manager;
        private readonly string m_database = "schematest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private bool m_created;
        private readonly byte[] m_savedSettings = File.Exists(ConnectionSettings.ConnectionSettingsFilePath)
            ? File.ReadAllBytes(ConnectionSettings.ConnectionSettingsFilePath) : null;
        private readonly SoftwareType m_savedSoftware = CommonData.ConditionalBehaviours.Software;

        public static TheoryData<ServerType, string, string, string> Servers => new TheoryData<ServerType, string, string, string>
        {
            { ServerType.PostgreSQL, "127.0.0.1,5432", "postgres", "postgres" },
            { ServerType.MySql, "127.0.0.1,3306", "root", "root" },
        };

        [Theory]
        [MemberData(nameof(Servers))]
        public void StartCreatesTheSystemTablesAndACompanysTables(ServerType server, string address, string user, string password)
        {
            CreateDatabase(server, address, user, password, SoftwareType.Enterprise);
            var manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);

            Assert.False(IDB.TableExists("users"));
            Assert.True(manager.CreateSystemTables(), IDB.Err.Description);
            Assert.All(manager.SystemTables, table => Assert.True(IDB.TableExists(table.TableName, false), table.TableName));

            CreateCompany(manager, manager.CurrentVersionString);

            var company = Assert.Single(manager.GetCompaniesConfiguration(null, null));
            Assert.Equal(m_company, company.CompanyId);
            Assert.Equal("Test company", company["Descripcion", "Valor"]?.ToString());
            // The privilege manager's company list reads the companies from EMPRESAS.
            var companies = new DrasaNix.LiteComboBox();
            Assert.True(global::ZallaTec.Privileges.EnterpriseList(null, companies), IDB.Err.Description);
            Assert.Equal(m_company + " - Test company", companies.Text);
            // A caller's list gets the companies too.
            var enterprises = new System.Collections.Generic.List<global::ZallaTec.EnterpriseInfo>();
            Assert.True(global::ZallaTec.Privileges.EnterpriseList(enterprises, companies), IDB.Err.Description);
            Assert.Equal("Test company", Assert.Single(enterprises).Description);
            // The companies form saves the company again: its settings are changed, not added twice.
            Assert.True(manager.SaveCompanyConfiguration(CompanyConfiguration.Create(manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Renamed company"))), IDB.Err.Description);
            Assert.Equal("Renamed company", Assert.Single(manager.GetCompaniesConfiguration(null, null))["Descripcion", "Valor"]?.ToString());
            Assert.All(manager.Tables.Where(table => !table.IsObsolete), table => Assert.True(IDB.TableExists(table.TableName + m_company, false), table.TableName));
            // The day types a new company gets.
            Assert.Equal(5, IDB.Scalar("SELECT COUNT(*) FROM TIPO_DIA" + m_company));
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void SmallBusinessCompanyGetsItsOwnDayTypes(ServerType server, string address, string user, string password)
        {
            CreateDatabase(server, address, user, password, SoftwareType.SmallBusiness);
            var manager = new DbManagerSelector().GetDbManager(SoftwareType.SmallBusiness, false, null);

            Assert.True(manager.CreateSystemTables(), IDB.Err.Description);
            CreateCompany(manager, manager.CurrentVersionString);

            Assert.Equal(3, IDB.Scalar("SELECT COUNT(*) FROM TIPO_DIA" + m_company));
            Assert.Equal(2, IDB.Scalar("SELECT COUNT(*) FROM TIPO_DIA" + m_company + " WHERE Laborable = 0"));
        }

        /// <summary>
        /// MariaDB runs with lower_case_table_names=1 (.ci/databases), as on Windows: the key of a
        /// rebuilt table is looked up under its lower-cased name (MySQL.GetConstraintExistsQuery), as
        /// PostgreSQL keeps unquoted names (PostgreSQL.TransactionConstraintExists).
        /// </summary>
        [Theory]
        [MemberData(nameof(Servers))]
        public void StartUpgradesTheSystemTablesOfAnOlderDatabase(ServerType server, string address, string user, string password)
        {
            CreateDatabase(server, address, user, password, SoftwareType.Enterprise);
            // A database left by version 1.808 of the program: its system tables as that version
            // made them, and a company that records it.
            var old = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, 1.808);
            using (IDB transaction = IDB.Create())
            {
                foreach (var table in old.SystemTables)
                    Assert.True(table.CreateFromVersionTable(string.Empty, 1.808, false, transaction, table.GetTableSchemas(old.Software)), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
            CreateCompany(old, "1.808");

            // The steps of ZallaTec.Program.CreateOrUpdateSystemTables on an existing database.
            var manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, true, null);
            Assert.True(IDB.TableExists("users"));
            Assert.True(manager.FixDatabaseVersionIfNeeded(), IDB.Err.Description);
            var dbVersion = Assert.Single(manager.GetCompaniesConfiguration(null, null))["UltimaVersion", "Valor"].ToString().ToDouble();
            Assert.Equal(1.808, dbVersion);
            manager.ClientVersion = dbVersion;
            Assert.False(manager.VersionLowerThan(VersionableExtensions.CurrentVersionSelector, dbVersion, false));
            Assert.True(manager.VersionUpperThan(VersionableExtensions.CurrentVersionSelector, dbVersion, false));
            Assert.True(manager.UpdateSystemTables(m_company, dbVersion), IDB.Err.Description);

            // The upgraded system tables still hold the company.
            var company = Assert.Single(manager.GetCompaniesConfiguration(null, null));
            Assert.Equal("Test company", company["Descripcion", "Valor"]?.ToString());
            // The key of EXTRACTOR_TAREAS is a 3-character string from 1.809 on: its primary key is
            // dropped, the column changed and the key made again in the upgrade's one transaction.
            Assert.Equal(1, IDB.Scalar("SELECT COUNT(*) FROM information_schema.columns WHERE table_schema = " + (server == ServerType.MySql ? "schema()" : "current_schema()") +
                " AND LOWER(table_name) = 'extractor_tareas' AND LOWER(column_name) = 'codigo' AND character_maximum_length = 3"));

            // frmMain then upgrades the company's tables (on PostgreSQL also its newer stored procedures and
            // scripts, Database.Enterprise/Scripts), and EMPRESAS stands again for its older readers.
            if (server == ServerType.MySql)
            {
                // FORMULAS_VISIBILIDAD as 1.808 made it, its formula ids of up to 8 characters.
                var visibility = manager.Tables.Single(table => table.TableName == "FORMULAS_VISIBILIDAD");
                Assert.True(IDB.NonQuery("DROP TABLE FORMULAS_VISIBILIDAD" + m_company), IDB.Err.Description);
                using (IDB transaction = IDB.Create())
                {
                    Assert.True(visibility.CreateFromVersionTable(m_company, 1.808, false, transaction, visibility.GetTableSchemas(manager.Software)), IDB.Err.Description);
                    Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
                }
                Assert.True(IDB.NonQuery("INSERT INTO FORMULAS_VISIBILIDAD" + m_company + " (IdConfiguracion, IdUsuario) VALUES ('5', '12')"), IDB.Err.Description);
            }
            Assert.True(manager.UpdateDatabase(null, false), IDB.Err.Description);
            Assert.Equal(1, IDB.Scalar("SELECT COUNT(*) FROM EMPRESAS WHERE Descripcion = 'Test company'"));
            if (server == ServerType.MySql)
            {
                // A formula's visibility is keyed by the formula's id, 32 characters from 1.819 on;
                // the rows kept.
                Assert.Equal(1, IDB.Scalar("SELECT COUNT(*) FROM FORMULAS_VISIBILIDAD" + m_company + " WHERE IdConfiguracion = '5' AND IdUsuario = '12'"));
                Assert.Equal(1, IDB.Scalar("SELECT COUNT(*) FROM information_schema.columns WHERE table_schema = schema() AND LOWER(table_name) = 'formulas_visibilidad" + m_company.ToLower() + "' AND LOWER(column_name) = 'idconfiguracion' AND character_maximum_length = 32"));
            }
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void StartRewritesTheShortVersionOfEveryCompany(ServerType server, string address, string user, string password)
        {
            CreateDatabase(server, address, user, password, SoftwareType.Enterprise);
            var manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(manager.CreateSystemTables(), IDB.Err.Description);
            // Two companies whose last version was stored in the older, shorter format.
            foreach (var code in new[] { "A" + m_company.Substring(1), "B" + m_company.Substring(1) })
                Assert.True(manager.SaveCompanyConfiguration(CompanyConfiguration.Create(manager.GetCompanyTable().CompanyField, code,
                    BaseConfiguration.Create("Descripcion", "Company " + code), BaseConfiguration.Create("UltimaVersion", "1.81"))), IDB.Err.Description);

            // The step of ZallaTec.Program.CreateOrUpdateSystemTables on an existing database.
            manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, true, null);
            Assert.True(manager.FixDatabaseVersionIfNeeded(), IDB.Err.Description);

            Assert.Equal(new[] { "1.810", "1.810" }, manager.GetCompaniesConfiguration(null, null).Select(c => c["UltimaVersion", "Valor"].ToString()));
        }

        /// <summary>
        /// What ZallaTec.Program.Main sets up once the licence is found (the edition), then
        /// PrepareDatabase with a database that does not exist yet.
        /// </summary>
        private void CreateDatabase(ServerType server, string address, string user, string password, SoftwareType software)
        {
            DrasaNix.Template.SoftwareType = software;
            CommonData.ConditionalBehaviours.Software = software;

            Directory.CreateDirectory(ConnectionSettings.ConnectionSettingsDirectory);
            ConnectionSettings.ServerType = server;
            ConnectionSettings.AuthentificationSystem = AuthentificationSystem.DatabaseLogin;
            ConnectionSettings.ServerAddress = address;
            ConnectionSettings.DatabaseUser = user;
            ConnectionSettings.DatabasePassword = password;
            ConnectionSettings.DatabaseName = m_database;
            IniFiles.WriteFile(ConnectionSettings.ConnectionSettingsFilePath);
            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);

            LoadConnectionString(true);
            Assert.True(IDB.NonQuery("CREATE DATABASE " + ConnectionSettings.DatabaseName), IDB.Err.Description);
            m_created = true;
            LoadConnectionString(false);
        }

        /// <summary>
        /// As the companies form saves a new company.
        /// </summary>
        private void CreateCompany(DbManagerBase manager, string version)
        {
            m_manager = manager;
            // The schemas of the archived tables, made as DbGenerator.CreateArchivableSchemas (EnterpriseRepository.Classes) makes them.
            foreach (var schema in ArchiveSchemas())
                Assert.True(IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema), IDB.Err.Description);

            var configuration = CompanyConfiguration.Create(manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Test company"),
                BaseConfiguration.Create("EtiquetaUbicacion", "Department"),
                BaseConfiguration.Create("EtiquetaCentro", "Centre"),
                BaseConfiguration.Create("UltimaVersion", version));
            using (IDB transaction = IDB.Create())
            {
                Assert.True(manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(manager.CreateTables(m_company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
        }

        /// <summary>
        /// The steps of ZallaTec.Program.LoadConnectionString, the password apart.
        /// </summary>
        private static void LoadConnectionString(bool sysDB)
        {
            IDB.CurrentServer = ConnectionSettings.ServerType;
            if (sysDB)
                IDB.ObtainConnectionString(ConnectionSettings.DatabaseUser, ConnectionSettings.DatabasePassword,
                    ConnectionSettings.EncryptConnection, ConnectionSettings.AcceptAnyCertificate);
            else
                IDB.ObtainConnectionString(ConnectionSettings.DatabaseUser, ConnectionSettings.DatabasePassword, ConnectionSettings.DatabaseName,
                    (int)ConnectionSettings.AuthentificationSystem, ConnectionSettings.ServerAddress,
                    ConnectionSettings.EncryptConnection, ConnectionSettings.AcceptAnyCertificate);
        }

        private System.Collections.Generic.IEnumerable<string> ArchiveSchemas() =>
            m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct();

        public void Dispose()
        {
            if (m_created)
            {
                // The archive copies of this company's tables, outside its database on MariaDB.
                if (m_manager != null && IDB.CurrentServer == ServerType.MySql)
                    foreach (var table in m_manager.Tables)
                        foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                            IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
                // The archive schema goes too once no other company has tables in it.
                if (m_manager != null && IDB.CurrentServer == ServerType.MySql)
                    using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;Uid=root;Pwd=root"))
                    using (var command = new MySql.Data.MySqlClient.MySqlCommand("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = @schema", connection))
                    {
                        connection.Open();
                        foreach (var schema in ArchiveSchemas().ToList())
                        {
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@schema", schema);
                            if (Convert.ToInt64(command.ExecuteScalar()) == 0)
                                IDB.NonQuery("DROP DATABASE IF EXISTS " + schema);
                        }
                    }
                Npgsql.NpgsqlConnection.ClearAllPools();
                MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
                LoadConnectionString(true);
                // The managers leave connections of their own open, which would keep the database.
                if (IDB.CurrentServer == ServerType.PostgreSQL)
                    using (var connection = new Npgsql.NpgsqlConnection("Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Database=postgres"))
                    using (var command = new Npgsql.NpgsqlCommand("SELECT pg_terminate_backend(pid) FROM pg_stat_activity WHERE datname = @database", connection))
                    {
                        connection.Open();
                        command.Parameters.AddWithValue("database", m_database);
                        command.ExecuteNonQuery();
                    }
                IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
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
