/*
 * Starts the application. A named mutex lets only one instance run, and a second launch broadcasts
 * a registered window message and exits. The first instance picks the licensed edition, sets up
 * task schedulers, exception handling and culture, and then tries the configured database. If that
 * fails, it tries a connection string without the database name and has PrepareDatabase create the
 * database. PrepareDatabase and CreateOrUpdateSystemTables build or upgrade the schema, backing up
 * first, and ValidUser demands a root user or a login before the main form runs, once per language
 * change, with automatic backups at start and close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using ZallaTec;
using TelneBex.Database;
using DB.Enums;
using DB.Clases;
using ExtensionMethods;
using DrasaNix;

namespace ZallaTec
{
    static class Program
    {
        #region "Attributes"
        /// <summary>
        /// Caption for most message boxes here; SoftwareName exposes it.
        /// </summary>
        private static string _softwareName = "VelsaFen";

        /// <summary>
        /// Set in Main as soon as a database manager exists, which is always before RunBackups can
        /// be reached, since RunBackups dereferences it.
        /// </summary>
        public static Backups.BackupManager m_backupManager = null;
        /// <summary>
        /// Disposed on exit through ?., so a null value is simply skipped.
        /// </summary>
        public static CommunicationManager commManager = null;

        /// <summary>
        /// Create a new mutex.  This is used to limit that only one instance of the application can be running at one time.
        /// </summary>
        static System.Threading.Mutex mutex = new System.Threading.Mutex(true, "{Hecho_A_Mano_En_Calcutta_Robado_A_Mano_Por_Algunos_Hijos_Puta}");

        private static ExtractorServiceConf m_esConf = null;
        /// <summary>
        /// Built on first read, then switched to the tasks of Template.companyId as it is at that
        /// moment; nothing here resets m_esConf, so that instance is kept for the rest of the
        /// process.
        /// </summary>
        public static ExtractorServiceConf ExtractorServiceConfig
        {
            get
            {
                if (m_esConf == null)
                {
                    m_esConf = new ExtractorServiceConf();
                    m_esConf.SwitchTasks(Template.companyId);
                }

                return m_esConf;
            }
             
        }
        #endregion

        #region Properties
        public static string SoftwareName
        {
            get { return _softwareName; }
        }

        public static string BackupSettingsFile
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "ConfBack.ini";
            }
        }

        /// <summary>
        /// Joined by plain concatenation, so AppPath has to end with a directory separator.
        /// </summary>
        public static string ExtractorTasksFile
        {
            get
            {
                return Utils.IniFiles.AppPath + "ExtractorTasks.ini";
            }
        }

        #endregion


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The mutex is created as owned under a fixed name. In the first instance the calling
            // thread already holds it, so this wait succeeds at once. A later process finds the
            // name taken, waits 200 ms, fails and takes the else branch. Nothing here releases the
            // mutex, so it is held until the process ends.
            if (mutex.WaitOne(TimeSpan.FromMilliseconds(200), true))
            {

                // Enterprise is chosen when that licence is installed and SmallBusiness otherwise;
                // Exists then decides whether anything runs at all.
                Licences.CurrentApp.App = Licences.LicencesInstalled.Enterprise ? Licences.Apps.Enterprise : Licences.Apps.SmallBusiness;
                if (Licences.CurrentApp.Exists)
                {

                    // The app Id is cast directly to SoftwareType, so the two numberings must
                    // agree. The type and the product name are copied into shared settings before
                    // any database work reads them.
                    Template.SoftwareType = (Shared.Common.SoftwareType)Licences.CurrentApp.App.Id;

                    CommonData.ConditionalBehaviours.Software = Template.SoftwareType;

                    BD.ConnectionSettings.ProductName = Application.ProductName;

                    // The terminals' tasks (daylight saving changes, push requests) and the queues
                    // that hold them run on the default scheduler.
                    Shared.Tasks.TaskSchedulers.AddScheduler<Shared.Tasks.Core.MortalTask>(System.Threading.Tasks.TaskScheduler.Default);
                    Shared.Tasks.TaskSchedulers.AddScheduler<Shared.Tasks.Manager.QueuedTaskManager>(System.Threading.Tasks.TaskScheduler.Default);

                    // With CatchException, exceptions on the UI thread go to
                    // Application_ThreadException instead of ending the process. This mode, like
                    // the text-rendering default below, has to be set before the first window is
                    // created.
                    System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                    System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);

                    System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

                    System.Windows.Forms.Application.EnableVisualStyles();

                    // The culture is applied before any dialog, so the database-configuration and
                    // login forms open in the user's language.
                    SetLanguage();

                    bool WithLenght(string[] arr, int lenght) => arr.Length == lenght;

                    // True only for exactly one argument equal to the keyword after ToLower; for
                    // example {"DBConfig"} matches "dbconfig", while {"dbconfig", "x"} does not.
                    bool compare(string[] arr, string cad) => WithLenght(arr, 1) && arr[0].ToLower() == cad;

                    // The configuration dialog opens when there is no settings file, or when
                    // dbconfig is given. Cancelling quits. With dbconfig the application quits
                    // even after OK, so that argument only edits the settings.
                    if (!File.Exists(BD.ConnectionSettings.ConnectionSettingsFilePath) || compare(args, "dbconfig"))
                    {
                        if (frmDBConfig.Open() == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return;
                        }
                        else if (compare(args, "dbconfig"))
                        {
                            return;
                        }
                    }

                    // The outcome of the branches below: OK goes on to the main form, No reports
                    // that the database could not be created, and anything else returns quietly.
                    bool result = true;
                    DialogResult dialogResult = DialogResult.None;

                    TelneBex.Database.DbManagerSelector dMSelector = new TelneBex.Database.DbManagerSelector();

                    BD.DbManagerBase dbManager = null;

                    // First the full connection string, database name included, is tried; success
                    // is taken to mean the database exists, so PrepareDatabase is told not to
                    // create it.
                    LoadConnectionString(false);
                    if (BD.IDB.TestConnection())
                    {
                        dbManager = dMSelector.GetDbManager(Template.SoftwareType, true, null);
                        m_backupManager = new Backups.BackupManager(dbManager);

                        // The test argument opens the punch test form once a connection and
                        // manager exist, and exits without preparing the database or asking for a
                        // login.
                        if (compare(args, "test"))
                        {
                             MivaNor.frmTestPunches.Open(Template.SoftwareType);
                            return;
                        }

                        result = PrepareDatabase(dbManager, false);

                        if (result)
                        {
                            dialogResult = ValidUser(dbManager,Template.SoftwareType);
                        }
                        else
                        {
                            dialogResult = DialogResult.No;
                        }
                    }
                    else
                    {
                        // The full connection failed, so the sysDB string is tried instead. If it
                        // works, the database is taken to be missing: the full string is restored
                        // for the manager, and PrepareDatabase runs with createDatabase set to
                        // true.
                        LoadConnectionString(true);
                        if (BD.IDB.TestConnection())
                        {
                            LoadConnectionString(false);
                            dbManager = dMSelector.GetDbManager(Template.SoftwareType, false, null);
                            m_backupManager = new Backups.BackupManager(dbManager);
                            result = PrepareDatabase(dbManager, true);
                            if (result)
                            {
                                dialogResult = ValidUser(dbManager, Template.SoftwareType);
                            }
                            else
                            {
                                dialogResult = DialogResult.No;
                            }
                        }
                        else
                        {
                            // Neither connection worked: the last error description is shown, and
                            // Cancel makes Main return without a second message.
                            MessageBox.Show(BD.IDB.Err.Description, _softwareName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            dialogResult = DialogResult.Cancel;
                        }
                    }

                    if (dialogResult == DialogResult.OK)
                    {
                        // Raised so that the loop below runs the main form at least once.
                        frmMain.changeLanguage = true;

                        frmMain.GetInstance(dbManager).ShowOrHideControls();

                        // Automatic backups due at start run before the main window, each opened
                        // through frmBackupProgress.
                        RunBackups(ApplicationState.StartingApp);

                        // If this check fails, its message goes into the shared error description
                        // so the report after the loop can show it, and the main form never runs.
                        result = Communication.ZkemkeeperDetector.IsRegistered();

                        if (!result)
                        {
                            BD.IDB.Err.Description = Idioma.Miscelanea.ZKemkeeperNotRegistered;
                        }

                        // Application.Run returns when the main form closes. If changeLanguage is
                        // true again by then, the culture is reapplied and the form runs once
                        // more, so a language switch rebuilds the UI without restarting the
                        // process.
                        while (result && frmMain.changeLanguage)
                        {
                            frmMain.changeLanguage = false;
                            System.Windows.Forms.Application.Run(frmMain.GetInstance(dbManager));
                            SetLanguage();
                        }


                        // Closing backups and disposal run even when the check above failed, and
                        // before its error is shown.
                        RunBackups(ApplicationState.ClosingApp);
                        commManager?.Dispose();

                        if (!result)
                        {
                            MessageBox.Show(BD.IDB.Err.Description, _softwareName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        // Reached when PrepareDatabase returned false on either connection path.
                        MessageBox.Show("Unable to create database", _softwareName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(ZallaTec.Idioma.MessageBoxText.NoLicenceFound);
                    return;
                }
            }
            else
            {
                // send our Win32 message to make the currently running instance
                // jump on top of all the other windows
                NativeMethods.PostMessage(
                    (IntPtr)NativeMethods.HWND_BROADCAST,
                        NativeMethods.GO_EMPACWIN,
                            IntPtr.Zero,
                                IntPtr.Zero);
            }
        }

        /// <summary>
        /// Builds the file name from the client and current version strings and the local time,
        /// with a high-resolution clock supplying the time.
        /// </summary>
        static private bool BackupDatabase(BD.DbManagerBase dbManager)
        {
            string fileName = string.Empty;

            fileName = string.Format("Backup {0} to {1} on {2:yyyMMddHHmmss}.bak", dbManager.ClientVersionString, dbManager.CurrentVersionString, Shared.Common.Extensions.HiResDateTime.UtcNow.ToLocalTime());
            // Places the file in a Backups folder beside the executing assembly.
            fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Backups", fileName);


            // Every table is loaded first and passed with the path to ManualBackup, whose result
            // becomes this method's result.
            var ret = dbManager.LoadAllTables();
            return new Backups.ManualBackup(dbManager).GenerateBackup(fileName, ret, true);
        }

        /// <summary>
        /// Rebuilds the current connection string from the stored settings on every call,
        /// decrypting the password first. With sysDB set, only user, password and the two
        /// encryption flags are passed, which is the form used while the database may not exist
        /// yet. Later queries use whichever string was loaded last, so callers switch back with
        /// false afterwards.
        /// </summary>
        static private void LoadConnectionString(bool sysDB)
        {
            // PrepareDatabase reads CurrentServer, so a connection string must have been loaded
            // before it runs.
            BD.IDB.CurrentServer = BD.ConnectionSettings.ServerType;

            int authType = (int)BD.ConnectionSettings.AuthentificationSystem;
            string dbUser = BD.ConnectionSettings.DatabaseUser;
            string dbPass = Utils.Encryption.Decrypt(BD.ConnectionSettings.DatabasePassword);
            string db = BD.ConnectionSettings.DatabaseName;
            string server = BD.ConnectionSettings.ServerAddress;
            bool encrypt = BD.ConnectionSettings.EncryptConnection;
            bool acceptCert = BD.ConnectionSettings.AcceptAnyCertificate;

            if (sysDB)
            {
                BD.IDB.ObtainConnectionString(dbUser, dbPass, encrypt, acceptCert);
            }
            else
            {
                BD.IDB.ObtainConnectionString(dbUser, dbPass, db, authType, server, encrypt, acceptCert);
            }
        }

        /// <summary>
        /// Asks the backup manager for the automatic backups due at this start or close for the
        /// current local time, and opens each of them in turn.
        /// </summary>
        static private void RunBackups(ApplicationState state)
        {
            List<Backups.AutomaticBackup> backups = m_backupManager.GetAutomaticToProcess(state, DateTime.Now);
            for (int i = 0; i < backups.Count; i++)
            {
                NorreTra.Form.frmBackupProgress.Open(backups[i], true);
            }
        }

        /// <summary>
        /// Shows only the exception message; because of CatchException the application keeps
        /// running afterwards.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Applies the saved culture to both UI resources and formatting on the calling thread; it
        /// runs before the startup dialogs and after each run of the main form, so a changed
        /// setting takes effect.
        /// </summary>
        static private void SetLanguage()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = Utility.UserSettings.UserSettings.CurrentCulture;
        }

        /// <summary>
        /// Reloads the full connection string and then counts root users. A count of 0 forces
        /// creating one through the privilege manager limited to root, then opens the start form. A
        /// count of -1 is treated as a failed query: its error is shown, and Cancel is returned.
        /// </summary>
        static private DialogResult ValidUser(BD.DbManagerBase dbManager, Shared.Common.SoftwareType softwareType)
        {
            LoadConnectionString(false);

            long totaluser = BD.IDB.Scalar("SELECT COUNT(*) FROM users WHERE root<>0");
            if (totaluser != -1 && totaluser == 0)
            {
                MessageBox.Show(ZallaTec.Idioma.MessageBoxText.NoRoot, _softwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                frmPrivilegeManager.GetInstance().OnlyRoot = true;

                if (frmPrivilegeManager.Open() != DialogResult.OK)
                {
                    return DialogResult.Cancel;
                }
                return frmStart.Open(softwareType, dbManager);
            }
            else if (totaluser == -1)
            {
                MessageBox.Show(BD.IDB.Err.Description, _softwareName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return DialogResult.Cancel;
            }

            // A None result from DoLogin falls back to frmStart; any other result, OK included, is
            // returned unchanged and becomes Main's dialogResult.
            DialogResult dr = ADFSMSAL.Library.DoLogin(true);
            if (dr == DialogResult.None)
            {
                dr = frmStart.Open(softwareType, dbManager);
            }

            return dr;
        }

        /// <summary>
        /// Three steps, each run only if the one before succeeded: create the database, create the
        /// archive schemas, then create or update the system tables. CREATE DATABASE runs on the
        /// sysDB string because the target database does not exist yet, and the full string is
        /// restored straight after so the later steps reach the new database.
        /// </summary>
        static private bool PrepareDatabase(BD.DbManagerBase dbManager, bool createDatabase)
        {
            var result = true;

            // FileIndependent servers get neither CREATE DATABASE nor archive schemas; for them
            // only the system-table step runs.
            if ((BD.IDB.CurrentServer != BD.ServerType.FileIndependent) && createDatabase)
            {
                LoadConnectionString(true);
                result = BD.IDB.NonQuery(@"CREATE DATABASE " + BD.ConnectionSettings.DatabaseName);
                LoadConnectionString(false);
            }

            // The archive schemas, as the database generator makes them with a new database (here the
            // connection dialog may have made it): a company's archivable tables are also made in them.
            if (result && BD.IDB.CurrentServer != BD.ServerType.FileIndependent)
            {
                result = new EnterpriseRepository.Classes.Database.DbGenerator(null, dbManager).CreateArchivableSchemas();
            }

            if (result)
            {
                result = CreateOrUpdateSystemTables(dbManager, createDatabase);
            }

            return result;
        }

        /// <summary>
        /// Works out the database version, then creates, refuses or upgrades. If a users table
        /// exists, the system tables are taken to exist too. The version is then the highest
        /// UltimaVersion among the company configurations, starting from 1.0, or the manager's
        /// CurrentVersion when the configuration list comes back null. Without a users table, the
        /// system tables are created and take CurrentVersion.
        /// </summary>
        static private bool CreateOrUpdateSystemTables(BD.DbManagerBase dbManager, bool createDatabase)
        {
            var result = true;
            var dbVersion = 1.0d;

            TelneBex.Database.DbManagerSelector dMSelector = new TelneBex.Database.DbManagerSelector();

            var companiesInfo = new List<CommonData.Class.CompanyConfiguration>();

            LoadConnectionString(false);
            if (BD.IDB.TableExists("users"))
            {
                dbManager.FixDatabaseVersionIfNeeded();
                using (var idb = BD.IDB.Create())
                {
                    companiesInfo = dbManager.GetCompaniesConfiguration(idb, null);
                    result = !idb.HasErrors;
                }

                if (result)
                {
                    if (companiesInfo == null)
                    {
                        dbVersion = dbManager.CurrentVersion;
                        dbManager.ClientVersion = dbVersion;
                    }
                    else
                    {
                        for (int i = 0; i < companiesInfo.Count; i++)
                        {
                            double? companyDbVersion = companiesInfo.ElementAt(i)["UltimaVersion", "Valor"]?.ToString().ReplaceOcurrences(",", ".").ToDouble();

                            // Only a higher value moves dbVersion and ClientVersion, so companies
                            // at 2.1 and 2.3 leave both at 2.3.
                            if (dbVersion < companyDbVersion)
                            {
                                dbVersion = companyDbVersion.Value;
                                dbManager.ClientVersion = dbVersion;
                            }
                        }
                    }
                }
            }
            else
            {
                result = dbManager.CreateSystemTables();
                dbVersion = dbManager.CurrentVersion;
            }

            if (result)
            {
                // If the program is older than the database, it stops with an error rather than
                // touch the database. If it is newer, it backs up and then updates the system
                // tables, but only when createDatabase is false.
                if (dbManager.VersionLowerThan(VersionableExtensions.CurrentVersionSelector, dbVersion, false))
                {
                    result = false;
                    BD.IDB.Err.Description = ZallaTec.Idioma.MessageBoxText.ProgramVersionLowerThanDatabase;
                }
                else if (dbManager.VersionUpperThan(VersionableExtensions.CurrentVersionSelector, dbVersion, false) && !createDatabase)
                {
                    // The backup comes first, through a manager obtained with dbVersion; if it
                    // fails, no update runs, since both the loop condition and the && below test
                    // result.
                    result = BackupDatabase(dMSelector.GetDbManager(Template.SoftwareType, true, dbVersion));

                    if (companiesInfo != null && companiesInfo.Any()) //that means multicompany schema
                    {
                        // Companies are updated one at a time, and the loop stops at the first
                        // failure, leaving the companies after it untouched.
                        for (int i = 0; result && i < companiesInfo.Count; i++)
                        {
                            string companyId = companiesInfo.ElementAt(i).CompanyId;
                            result = dbManager.UpdateSystemTables(companyId, dbVersion);
                        }
                    }
                    else //can be a clean company schema or a schema without multicompany (oldest version)
                    {
                        // With no company configurations, a single update runs with a null company
                        // id.
                        result = result && dbManager.UpdateSystemTables(null, dbVersion);
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// Calls are removed, arguments included, when DEBUG is not defined; member and lineNumber
        /// are filled in from the call site, so callers pass only the message and the icon.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")] //para evitar mensajes en la versión de producción
        private static void ShowMessage(string message, MessageBoxIcon type=MessageBoxIcon.Information, [System.Runtime.CompilerServices.CallerMemberName]string member = null, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            MessageBox.Show($"Line : {lineNumber}{Environment.NewLine}Member : {member}{Environment.NewLine}{message}", Application.ProductName, MessageBoxButtons.OK, type);
        }

    }

    #region "PInvoke"

    #region "NativeMethods"

    /// <summary>
    /// Holds the two user32 calls used to signal a running instance: the message id is registered
    /// once by name, and PostMessage broadcasts it.
    /// </summary>
    internal class NativeMethods
    {
        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);

        /// <summary>
        /// Registered by name so every instance gets the same message id to broadcast and
        /// recognise. Where the system has no user32 (Mono off Windows) no message is registered,
        /// and -1 matches none.
        /// </summary>
        public static readonly int GO_EMPACWIN = RegisterMessage("ADELANTE_ENTeteTerPrisea");

        /// <summary>
        /// Only a missing library or entry point is caught here; a registration the call itself
        /// rejects returns 0, and that value is passed on.
        /// </summary>
        private static int RegisterMessage(string message)
        {
            try { return RegisterWindowMessage(message); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { return -1; }
        }

        /// <summary>
        /// Used as the window handle, this value posts the message to every top-level window, so
        /// whichever one recognises GO_EMPACWIN can act on it.
        /// </summary>
        public const int HWND_BROADCAST = 0xffff;

        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

    }
    #endregion
    #endregion
}
