/*
 * Runs a manual backup and restore against real local PostgreSQL and MySQL servers, once per row
 * of Servers. NewDatabase writes the connection settings, creates a database from the system
 * connection and then points the static IDB connection at it, so every IDB call afterwards acts on
 * the database made last. The backup tests therefore generate the file from source before target
 * is created, and restore and read back on target. The old-format tests write a text backup by
 * hand and restore it into their only database. Dispose drops every database recorded, deletes the
 * files and puts the settings file back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BD;
using Backups;
using CommonData.Class;
using TelneBex.Database;
using Utils;
using Xunit;

namespace Tests.Backups
{
    /// <summary>
    /// A manual backup as the backup form makes it, restored into another, empty database on the
    /// same server, each database set up as ZallaTec.Program sets up a new one (system tables,
    /// then the company's configuration and its centres' table). Each run uses databases of its own on
    /// the PostgreSQL and MariaDB servers of this machine and drops them.
    /// </summary>
    [Collection("BD.IDB")]
    public class ManualBackupTests : IDisposable
    {
        /// <summary>
        /// Suffix of every company table name (CENTROS001), key of the groups dictionaries and code
        /// of the configuration row NewDatabase saves.
        /// </summary>
        private const string Company = "001";
        /// <summary>
        /// Ten hex characters of a GUID; with the suffix, it makes database names such as
        /// bktest_&lt;run&gt;a and bktest_&lt;run&gt;b that differ between runs and within one.
        /// </summary>
        private readonly string m_run = Guid.NewGuid().ToString("N").Substring(0, 10);
        /// <summary>
        /// A database is recorded only after its CREATE DATABASE succeeded, so Dispose drops
        /// exactly those.
        /// </summary>
        private readonly List<string> m_databases = new List<string>();
        /// <summary>
        /// xUnit builds a new instance for each test case, so each theory row has its own file
        /// path.
        /// </summary>
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "backuptest_" + Guid.NewGuid().ToString("N") + ".bak");
        // A settings file already on this machine is put back afterwards.
        private readonly byte[] m_savedSettings = File.Exists(ConnectionSettings.ConnectionSettingsFilePath)
            ? File.ReadAllBytes(ConnectionSettings.ConnectionSettingsFilePath) : null;

        /// <summary>
        /// Each row is the server type, address as "host,port", user and password.
        /// </summary>
        public static TheoryData<ServerType, string, string, string> Servers => new TheoryData<ServerType, string, string, string>
        {
            { ServerType.PostgreSQL, "127.0.0.1,5432", "postgres", "postgres" },
            { ServerType.MySql, "127.0.0.1,3306", "root", "root" },
        };

        [Theory]
        [MemberData(nameof(Servers))]
        public void ABackupFileRestoresTheRowsIntoAnEmptyDatabase(ServerType server, string address, string user, string password)
        {
            // From here on IDB queries go to source.
            var source = NewDatabase(server, address, user, password, "a");
            using (var idb = IDB.Create())
            {
                // The apostrophe in the value checks that a quote survives the backup and the
                // restore unchanged.
                Assert.True(idb.TransactionSave("CENTROS" + Company, new[] { "Codigo", "Descripcion" }, new[] { "C1", "North's yard" }), IDB.Err.Description);
                Assert.True(idb.TransactionSave("CENTROS" + Company, new[] { "Codigo", "Descripcion" }, new[] { "C2", "South" }), IDB.Err.Description);
                // The two saves are committed together before the backup reads the table.
                Assert.True(idb.CommitTransaction(), IDB.Err.Description);
            }

            var backup = BackupManager.GetManualBackup(source);
            string failure = null;
            var progress = new List<BackupProgressEventArgs>();
            // failure stays null on success and becomes the assertion message when GenerateBackup
            // returns false.
            backup.BackupProgressFatalError += (s, e) => failure = e.Message;
            backup.BackupProgressCompany += (s, e) => progress.Add(e);
            var groups = new Dictionary<string, List<DbGroup>> { { Company, new List<DbGroup> { DbGroup.Center } } };
            Assert.True(backup.GenerateBackup(m_file, groups, false), failure);
            Assert.True(backup.IsBakFile(m_file));
            // At least one company progress event must reach 100 and name the company.
            Assert.Contains(progress, p => p.Percentage == 100 && p.Message.Contains(Company));
            // Only the backup file goes on: the working files it was packed from are removed.
            DeleteWorkingFiles();

            // Creating target repoints IDB, so this count and the restore act on the new, empty
            // database.
            var target = NewDatabase(server, address, user, password, "b");
            Assert.Equal(0L, IDB.Scalar("SELECT COUNT(*) FROM CENTROS" + Company));

            var restore = BackupManager.GetManualBackup(target);
            bool? errors = null;
            // If the Finished event never fires, errors stays null and Assert.False on a null
            // bool? fails, so the restore must report that it ended.
            restore.BackupProgressFinished += (s, e) => errors = e.Errors;
            restore.RestoreBackUp(m_file);
            Assert.False(errors, IDB.Err.Description);
            // The restored header lists company 001 only, with the Center group only.
            Assert.Equal(new[] { Company }, restore.Header.GetCompanyGroups().Keys);
            Assert.Equal(new List<DbGroup> { DbGroup.Center }, restore.Header.GetCompanyGroups()[Company]);

            Assert.Equal(new[] { "C1=North's yard", "C2=South" }, ReadCenters());
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void ATableOfMoreThan30000RowsIsRestoredWhole(ServerType server, string address, string user, string password)
        {
            var source = NewDatabase(server, address, user, password, "a");
            // 30001 rows with codes 00000 to 30000, sent as one multi-row INSERT.
            string rows = string.Join(",", Enumerable.Range(0, 30001).Select(i => $"('{i:00000}','C')"));
            Assert.True(IDB.NonQuery("INSERT INTO CENTROS" + Company + " (Codigo, Descripcion) VALUES " + rows), IDB.Err.Description);
            var groups = new Dictionary<string, List<DbGroup>> { { Company, new List<DbGroup> { DbGroup.Center } } };
            Assert.True(BackupManager.GetManualBackup(source).GenerateBackup(m_file, groups, false));
            // The restore below has only m_file to read.
            DeleteWorkingFiles();

            var restore = BackupManager.GetManualBackup(NewDatabase(server, address, user, password, "b"));
            bool? errors = null;
            restore.BackupProgressFinished += (s, e) => errors = e.Errors;
            restore.RestoreBackUp(m_file);
            Assert.False(errors, IDB.Err.Description);
            // The 30000th row fills the first batch; the row read after it starts the next one.
            Assert.Equal(30001L, IDB.Scalar("SELECT COUNT(*) FROM CENTROS" + Company));
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void AnOldFormatBackupRestoresItsTables(ServerType server, string address, string user, string password)
        {
            // One database only: the old file is restored into the same database it was made for.
            var manager = NewDatabase(server, address, user, password, "o");
            // A backup of the former text format: a header, then each table's rows as name and
            // value pairs, and a lone separator after each table.
            char end = (char)1, set = (char)2;
            File.WriteAllText(m_file, "<" + manager.ApplicationName + " backup file>\r\n<Database version=" + manager.CurrentVersionString + ">\r\n<Backup date=01/06/2026>\r\n"
                + "Tabla:CENTROS\r\n"
                + "Codigo" + set + "C7" + end + "Descripcion" + set + "Old[line]yard" + end + "\r\n"
                + "Codigo" + set + "C8" + end + "\r\n" + end + "\r\n");

            var backup = BackupManager.GetManualBackup(manager);
            Assert.False(backup.IsBakFile(m_file));
            Assert.True(backup.IsOldFile(m_file));
            Assert.True(backup.RestoreOldBackup(m_file, Company), IDB.Err.Description);

            // The expected values show that [line] is turned into a line break, and that C8, which
            // has no Descripcion, reads back as empty.
            Assert.Equal(new[] { "C7=Old\r\nyard", "C8=" }, ReadCenters());

            // A file of neither format is refused, and the form is told why.
            string failure = null;
            // The handler is attached after the restore, so only the checks on the foreign file
            // below can set failure.
            backup.BackupProgressFatalError += (s, e) => failure = e.Message;
            File.WriteAllText(m_file, "<Another program backup file>\r\n");
            Assert.False(backup.IsBakFile(m_file));
            Assert.False(backup.IsOldFile(m_file));
            // One of the two format checks raises the fatal error with this text.
            Assert.Equal(global::Backups.Texts.BackupTexts.InvalidBackupFileFormat, failure);
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void AnOldFormatBackupRestoresItsChangeLog(ServerType server, string address, string user, string password)
        {
            var manager = NewDatabase(server, address, user, password, "o");
            char end = (char)1, set = (char)2;
            File.WriteAllText(m_file, "<" + manager.ApplicationName + " backup file>\r\n<Database version=" + manager.CurrentVersionString + ">\r\n<Backup date=01/06/2026>\r\n"
                + "Tabla:HISTORICO_CAMBIOS\r\n"
                + "Codigo" + set + "H1" + end + "TipoMensaje" + set + "13" + end + "ValorNuevo" + set + "New" + end + "\r\n"
                + "Codigo" + set + "H2" + end + "TipoMensaje" + set + "14" + end + "ValorNuevo" + set + "Other" + end + "\r\n" + end + "\r\n");

            Assert.True(BackupManager.GetManualBackup(manager).RestoreOldBackup(m_file, Company), IDB.Err.Description);

            var rows = new List<string>();
            // TipoMensaje reads back as a number, so its text values 13 and 14 were stored as
            // integers.
            using (var read = IDB.Create("SELECT Codigo, TipoMensaje, ValorNuevo FROM HISTORICO_CAMBIOS" + Company + " ORDER BY Codigo"))
            {
                while (read.Read())
                    rows.Add(read.GetString("Codigo") + "=" + read.GetInt("TipoMensaje") + "=" + read.GetString("ValorNuevo", ""));
            }
            Assert.Equal(new[] { "H1=13=New", "H2=14=Other" }, rows);
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void AnOldFormatBackupRestoresATableUnderTheNameItHadAtTheBackupsVersion(ServerType server, string address, string user, string password)
        {
            var manager = NewDatabase(server, address, user, password, "r");
            // The profiles' event limits are named PERF_INC_LIM from 1.5 on, a version older than the backup's.
            char end = (char)1, set = (char)2;
            File.WriteAllText(m_file, "<" + manager.ApplicationName + " backup file>\r\n<Database version=" + manager.CurrentVersionString + ">\r\n<Backup date=01/06/2026>\r\n"
                + "Tabla:PERF_INC_LIM\r\n"
                + "Indice" + set + "1" + end + "IdIncidencia" + set + "E1" + end + "IdHorario" + set + "H1" + end + "\r\n" + end + "\r\n");

            // The table is written under PERF_INC_LIM plus the company suffix, the name the count
            // below reads.
            Assert.True(BackupManager.GetManualBackup(manager).RestoreOldBackup(m_file, Company), IDB.Err.Description);

            Assert.Equal(1, IDB.Scalar("SELECT COUNT(*) FROM PERF_INC_LIM" + Company + " WHERE IdIncidencia = 'E1' AND IdHorario = 'H1'"));
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void AnOldFormatBackupRestoresThePhotoOfAnEmployeeWhoseCodeHasABackslash(ServerType server, string address, string user, string password)
        {
            var manager = NewDatabase(server, address, user, password, "p");
            char end = (char)1, set = (char)2;
            // A 2×2 bitmap encoded as PNG base64 gives a small valid photo value. The code E\1
            // holds a backslash that has to reach the database as written.
            string photo = Shared.Common.Extensions.ImageExtensions.GetBase64(new System.Drawing.Bitmap(2, 2), System.Drawing.Imaging.ImageFormat.Png);
            File.WriteAllText(m_file, "<" + manager.ApplicationName + " backup file>\r\n<Database version=" + manager.CurrentVersionString + ">\r\n<Backup date=01/06/2026>\r\n"
                + "Tabla:EMPLEADOS\r\n"
                + "Codigo" + set + "E\\1" + end + "Foto" + set + photo + end + "\r\n" + end + "\r\n");

            Assert.True(BackupManager.GetManualBackup(manager).RestoreOldBackup(m_file, Company), IDB.Err.Description);

            // The photo goes to the employee's row, found by its code as the file holds it.
            Assert.Equal(1, IDB.Scalar("SELECT COUNT(*) FROM EMPLEADOS" + Company + " WHERE Foto IS NOT NULL"));
        }

        /// <summary>
        /// Rows are listed as "code=description" in code order and trimmed on both sides. A null
        /// Descripcion reads as empty, through GetString's default.
        /// </summary>
        private static List<string> ReadCenters()
        {
            var rows = new List<string>();
            using (var read = IDB.Create("SELECT Codigo, Descripcion FROM CENTROS" + Company + " ORDER BY Codigo"))
            {
                while (read.Read())
                    rows.Add(read.GetString("Codigo").Trim() + "=" + read.GetString("Descripcion", "").Trim());
            }
            return rows;
        }

        /// <summary>
        /// GenerateBackup leaves header.mel and one &lt;company&gt;.mel in the temp folder.
        /// File.Delete does nothing when a file is absent, so this also runs safely in Dispose
        /// after a test that never made them.
        /// </summary>
        private static void DeleteWorkingFiles()
        {
            foreach (var name in new[] { "header.mel", Company + ".mel" })
                File.Delete(Path.Combine(Path.GetTempPath(), name));
        }

        /// <summary>
        /// Creates the database and, on it, what the program's start and the companies form create.
        /// </summary>
        private DbManagerBase NewDatabase(ServerType server, string address, string user, string password, string suffix)
        {
            string database = "bktest_" + m_run + suffix;
            // IniFiles.WriteFile needs this directory to exist.
            Directory.CreateDirectory(ConnectionSettings.ConnectionSettingsDirectory);
            ConnectionSettings.ServerType = server;
            ConnectionSettings.AuthentificationSystem = AuthentificationSystem.DatabaseLogin;
            ConnectionSettings.ServerAddress = address;
            ConnectionSettings.DatabaseUser = user;
            // Stored as it is: Utils.Encryption needs key resources that the project does not hold.
            ConnectionSettings.DatabasePassword = password;
            ConnectionSettings.DatabaseName = database;
            // The settings are written to the file, as the program's connection dialog leaves
            // them.
            IniFiles.WriteFile(ConnectionSettings.ConnectionSettingsFilePath);

            // The new database does not exist yet, so it is created over the system connection,
            // and IDB is then reconnected to it.
            Connect(true);
            Assert.True(IDB.NonQuery("CREATE DATABASE " + database), IDB.Err.Description);
            m_databases.Add(database);
            Connect(false);

            var manager = new EnterpriseDbManager(Shared.Common.SoftwareType.Enterprise, false);
            Assert.True(manager.CreateSystemTables(), IDB.Err.Description);
            // Setting the client version to the current one makes the group tables and the saved
            // UltimaVersion below match this build.
            manager.ClientVersion = manager.CurrentVersion;
            using (var idb = IDB.Create())
            {
                // The company's centres; its other tables are left out, some of them live in an
                // archive schema that a new database does not hold.
                Assert.True(manager.CreateGroupTablesFromVersion(Company, DbGroup.Center, idb, manager.CurrentVersion), IDB.Err.Description);
                Assert.True(idb.CommitTransaction(), IDB.Err.Description);
            }
            // The company's configuration row, with its description and the version it was last
            // updated to.
            Assert.True(manager.SaveCompanyConfiguration(CompanyConfiguration.Create(manager.GetCompanyTable().CompanyField, Company,
                BaseConfiguration.Create("Descripcion", "Backups " + suffix),
                BaseConfiguration.Create("UltimaVersion", manager.CurrentVersionString))), IDB.Err.Description);
            return manager;
        }

        /// <summary>
        /// The steps of ZallaTec.Program.LoadConnectionString, the password apart.
        /// </summary>
        private static void Connect(bool sysDB)
        {
            // The server type is set before the connection string is built. sysDB picks the system
            // connection, without a database name, used to create and drop databases.
            IDB.CurrentServer = ConnectionSettings.ServerType;
            if (sysDB)
                IDB.ObtainConnectionString(ConnectionSettings.DatabaseUser, ConnectionSettings.DatabasePassword, false, false);
            else
                IDB.ObtainConnectionString(ConnectionSettings.DatabaseUser, ConnectionSettings.DatabasePassword, ConnectionSettings.DatabaseName,
                    (int)ConnectionSettings.AuthentificationSystem, ConnectionSettings.ServerAddress, false, false);
        }

        public void Dispose()
        {
            if (m_databases.Count > 0)
            {
                // Pooled connections to the databases would keep them from being dropped.
                Npgsql.NpgsqlConnection.ClearAllPools();
                MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
                // A database cannot be dropped over a connection to itself, so the drops run on
                // the system connection. IF EXISTS lets the loop go on when a database is already
                // gone.
                Connect(true);
                foreach (var database in m_databases)
                    IDB.NonQuery("DROP DATABASE IF EXISTS " + database);
            }
            if (File.Exists(m_file))
                File.Delete(m_file);
            DeleteWorkingFiles();

            // The written settings are released, and then the file found before the test is put
            // back or, if there was none, the new file is deleted.
            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);
            if (m_savedSettings != null)
                File.WriteAllBytes(ConnectionSettings.ConnectionSettingsFilePath, m_savedSettings);
            else if (File.Exists(ConnectionSettings.ConnectionSettingsFilePath))
                File.Delete(ConnectionSettings.ConnectionSettingsFilePath);
        }
    }
}
