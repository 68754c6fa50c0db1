using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BD;
using DB.Enums;
using DrasaNix;
using Utils;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// ZallaTec.Program.Main from behind its licence check, on an STA thread as Main runs: what Main
    /// sets up once Licences.CurrentApp.Exists, then its own steps in its order (the connection
    /// dialog when no settings are saved, LoadConnectionString, TestConnection, GetDbManager,
    /// PrepareDatabase, ValidUser, the main window run by Application.Run), Program's private steps
    /// called through reflection; where Main would show that it cannot go on, this fails instead.
    /// The windows are driven by the steps given to When, each run once its window is the top one;
    /// every message box is answered with its first button (OK / Yes) or the answer Answers gives
    /// for its text, its text kept in Messages. A machine where the program is installed: the
    /// Installer's regsvr32 of the terminal SDK registers HKEY_CLASSES_ROOT\AppID\zkemkeeper.DLL,
    /// which Communication.ZkemkeeperDetector looks for; under Mono the key is made in Mono's own
    /// registry (~/.mono/registry), as the installation would make it.
    /// </summary>
    internal sealed class ProgramStart : IDisposable
    {
        private static readonly Type Program = typeof(frmMain).Assembly.GetType("ZallaTec.Program");
        private const string SdkKey = "AppID\\zkemkeeper.DLL";
        // A user's files: the connection settings, the last user and company, the backup schedules.
        private static readonly string[] UserFiles = { ConnectionSettings.ConnectionSettingsFilePath, Utility.UserSettings.UserSettings.UserSettingsFile,
            Utility.UserSettings.UserSettings.UserSettingsDirectory + "\\Backup.mel" };
        private readonly Dictionary<string, byte[]> m_savedFiles = new Dictionary<string, byte[]>();
        private readonly bool m_sdkRegistered = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(SdkKey) != null;
        private readonly Queue<KeyValuePair<Type, Action<Form>>> m_steps = new Queue<KeyValuePair<Type, Action<Form>>>();
        private readonly System.Threading.ThreadExceptionEventHandler m_onThreadException =
            (System.Threading.ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(System.Threading.ThreadExceptionEventHandler),
                Program.GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic));
        private bool m_stepStarted = true;
        private Form m_seen;
        private Exception m_failure;

        public readonly List<string> Messages = new List<string>();
        /// <summary>The window under each message box of Messages.</summary>
        public readonly List<Type> MessageWindows = new List<Type>();
        /// <summary>The answers other than the first button, by the message's text.</summary>
        public readonly Dictionary<string, DialogResult> Answers = new Dictionary<string, DialogResult>();
        public DialogResult Login { get; private set; } = DialogResult.None;

        /// <summary>
        /// A new user's machine: none of the user's files is there yet, but for the connection
        /// settings when settingsSaved (saved before, they are read as a next start reads them).
        /// The files are put back after.
        /// </summary>
        public ProgramStart(bool settingsSaved = false)
        {
            foreach (string file in UserFiles)
            {
                IniFiles.Dispose(file);
                if (File.Exists(file))
                    m_savedFiles[file] = File.ReadAllBytes(file);
                if (File.Exists(file) && !(settingsSaved && file == ConnectionSettings.ConnectionSettingsFilePath))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
            }
            if (!m_sdkRegistered)
                Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(SdkKey).Close();
        }

        /// <summary>The step a user takes on the window T, once it is the top window.</summary>
        public void When<T>(Action<T> step) where T : Form =>
            m_steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), form => step((T)form)));

        /// <summary>Program.Main's start after the licence check; it fails on a step's exception or a hang.</summary>
        public void Run()
        {
            var thread = new Thread(() =>
            {
                MainWindow.RunOnThisThread();
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += Tick;
                    timer.Start();
                    try { Main(); }
                    catch (Exception ex) { m_failure = m_failure ?? ex; }
                }
            });
            // A start that hangs does not keep the test run alive.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(3)))
                throw new TimeoutException("the start did not end; steps left: " + m_steps.Count + "; messages: " + string.Join(" | ", Messages));
            if (m_failure != null)
                throw new Exception("the start failed; messages: " + string.Join(" | ", Messages), m_failure);
        }

        private static object Step(string name, params object[] args) =>
            Program.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);

        /// <summary>Program.Main's lines after Licences.CurrentApp.Exists, as they stand there.</summary>
        private void Main()
        {
            Licences.CurrentApp.App = Licences.Apps.Enterprise;
            Template.SoftwareType = (Shared.Common.SoftwareType)Licences.CurrentApp.App.Id;
            CommonData.ConditionalBehaviours.Software = Template.SoftwareType;
            ConnectionSettings.ProductName = Application.ProductName;
            foreach (Type task in new[] { typeof(Shared.Tasks.Core.MortalTask), typeof(Shared.Tasks.Manager.QueuedTaskManager) })
            {
                try { Shared.Tasks.TaskSchedulers.AddScheduler(task, System.Threading.Tasks.TaskScheduler.Default); }
                catch (InvalidOperationException) { } // an earlier start in this process registered it
            }
            Application.ThreadException += m_onThreadException;
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.SetCompatibleTextRenderingDefault(false);
            Application.EnableVisualStyles();
            Step("SetLanguage");

            if (!File.Exists(ConnectionSettings.ConnectionSettingsFilePath) && frmDBConfig.Open() == DialogResult.Cancel)
                return;

            DialogResult dialogResult;
            var selector = new global::TelneBex.Database.DbManagerSelector();
            DbManagerBase dbManager = null;
            Step("LoadConnectionString", false);
            if (IDB.TestConnection())
            {
                dbManager = selector.GetDbManager(Template.SoftwareType, true, null);
                Program.GetField("m_backupManager").SetValue(null, new global::Backups.BackupManager(dbManager));
                dialogResult = (bool)Step("PrepareDatabase", dbManager, false)
                    ? (DialogResult)Step("ValidUser", dbManager, Template.SoftwareType) : DialogResult.No;
            }
            else
            {
                Step("LoadConnectionString", true);
                if (!IDB.TestConnection())
                    throw new Exception(IDB.Err.Description);
                Step("LoadConnectionString", false);
                dbManager = selector.GetDbManager(Template.SoftwareType, false, null);
                Program.GetField("m_backupManager").SetValue(null, new global::Backups.BackupManager(dbManager));
                dialogResult = (bool)Step("PrepareDatabase", dbManager, true)
                    ? (DialogResult)Step("ValidUser", dbManager, Template.SoftwareType) : DialogResult.No;
            }
            Login = dialogResult;
            if (dialogResult != DialogResult.OK)
                return;

            frmMain.changeLanguage = true;
            frmMain.GetInstance(dbManager).ShowOrHideControls();
            Step("RunBackups", ApplicationState.StartingApp);
            bool result = global::Communication.ZkemkeeperDetector.IsRegistered();
            if (!result)
                throw new Exception("the terminal SDK is not registered");
            while (result && frmMain.changeLanguage)
            {
                frmMain.changeLanguage = false;
                Application.Run(frmMain.GetInstance(dbManager));
                Step("SetLanguage");
            }
            Step("RunBackups", ApplicationState.ClosingApp);
            (Program.GetField("commManager").GetValue(null) as CommunicationManager)?.Dispose();
        }

        /// <summary>
        /// Answers the message box on top, or runs the next step once its window is the top one
        /// (MDI children apart) and the step before it has begun.
        /// </summary>
        private void Tick(object sender, EventArgs e)
        {
            // The start's own windows: a window another thread left open (an earlier test's) is not its.
            Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !f.IsMdiChild && !f.InvokeRequired).ToArray();
            Form box = open.LastOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box != null)
            {
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box);
                Messages.Add(text);
                MessageWindows.Add(open.LastOrDefault(f => f != box && f.GetType().Name != "MessageBoxForm")?.GetType());
                // Mono's message box buttons carry no DialogResult: the answer is set on the box.
                box.DialogResult = Answers.ContainsKey(text ?? string.Empty) ? Answers[text]
                    : box.Controls.OfType<System.Windows.Forms.Button>().Any(b => b.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                box.Close();
                return;
            }
            // A window is used from the tick after the one that first saw it on top, once its own
            // message loop runs (DrasaNix.Template's Shown pumps messages before that loop starts).
            Form top = open.LastOrDefault();
            bool seen = top == m_seen;
            m_seen = top;
            if (!seen || !m_stepStarted || top == null || m_steps.Count == 0 || m_steps.Peek().Key != top.GetType())
                return;
            Action<Form> step = m_steps.Dequeue().Value;
            m_stepStarted = false;
            top.BeginInvoke((Action)(() =>
            {
                m_stepStarted = true;
                try { step(top); }
                catch (Exception ex)
                {
                    m_failure = m_failure ?? ex;
                    top.Close();
                }
            }));
        }

        public static T Field<T>(object form, string name)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>
        /// The first start's steps as a new user takes them: the connection dialog filled for a new
        /// database on this machine's MariaDB and accepted, then the root user made with its password.
        /// </summary>
        public void MakeDatabaseAndRootUser(string database, string user, string password)
        {
            When<frmDBConfig>(dialog =>
            {
                Field<LiteComboBox>(dialog, "cmbServerType").SelectItem(((int)ServerType.MySql).ToString());
                Field<LiteTextBox>(dialog, "txtAddress").Text = "127.0.0.1,3306";
                Field<LiteTextBox>(dialog, "txtUser").Text = "root";
                Field<LiteTextBox>(dialog, "txtPassword").Text = "root";
                Field<LiteTextBox>(dialog, "txtDatabase").Text = database;
                Click(Field<Control>(dialog, "cmdAccept"));
            });
            When<frmPrivilegeManager>(users =>
            {
                Field<TextBox>(users, "m_txtName").Text = user;
                Click(Button(users, "Password..."));
            });
            When<frmPrivilegesPassword>(dialog =>
            {
                Field<LiteTextBox>(dialog, "txtPassword").Text = password;
                Field<LiteTextBox>(dialog, "txtConfirmPassword").Text = password;
                Click(Field<Control>(dialog, "cmdAccept"));
            });
            When<frmPrivilegeManager>(users => Click(Button(users, "Save")));
        }

        /// <summary>The button of the window with the text.</summary>
        public static Control Button(Form form, string text) =>
            Descendants(form).OfType<System.Windows.Forms.Button>().Single(b => b.Text == text);

        private static IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>A click on a button the user sees and can use.</summary>
        public static void Click(Control button)
        {
            if (!button.Visible || !button.Enabled)
                throw new InvalidOperationException(button.Name + " " + button.Text + " cannot be clicked");
            ((IButtonControl)button).PerformClick();
        }

        public void Dispose()
        {
            Application.ThreadException -= m_onThreadException;
            if (!m_sdkRegistered)
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKey(SdkKey, false);
            foreach (string file in UserFiles)
            {
                IniFiles.Dispose(file);
                if (File.Exists(file))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                if (m_savedFiles.ContainsKey(file))
                    File.WriteAllBytes(file, m_savedFiles[file]);
            }
            // A database reader the program left to the collector holds its tables (and the
            // database's drop after the test) until collected.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
