using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BD;
using DrasaNix;
using Utils;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// Companies made from the companies form (frmCompanies) on a new MariaDB database, the program
    /// started as Program.Main starts it once the licence check has passed, and started again on
    /// that database.
    /// </summary>
    [Collection("BD.IDB")]
    public class CompanyCreationTests : IDisposable
    {
        private static readonly Type Program = typeof(frmMain).Assembly.GetType("ZallaTec.Program");
        private readonly string m_database = "companies_" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly string[] m_codes = { Guid.NewGuid().ToString("N").Substring(0, 3), Guid.NewGuid().ToString("N").Substring(0, 3) };
        private readonly List<string> m_messages = new List<string>();
        private readonly byte[] m_savedSettings = File.Exists(ConnectionSettings.ConnectionSettingsFilePath)
            ? File.ReadAllBytes(ConnectionSettings.ConnectionSettingsFilePath) : null;

        public CompanyCreationTests()
        {
            Application.ThreadException += OnThreadException;
            // What the connection dialog saves.
            Directory.CreateDirectory(ConnectionSettings.ConnectionSettingsDirectory);
            ConnectionSettings.ServerType = ServerType.MySql;
            ConnectionSettings.AuthentificationSystem = AuthentificationSystem.DatabaseLogin;
            ConnectionSettings.ServerAddress = "127.0.0.1,3306";
            ConnectionSettings.DatabaseUser = "root";
            ConnectionSettings.DatabasePassword = Encryption.Encrypt("root");
            ConnectionSettings.DatabaseName = m_database;
            IniFiles.WriteFile(ConnectionSettings.ConnectionSettingsFilePath);
            DropArchiveTables();
        }

        // The plain layouts leave some of the windows' toolbars without height, whose painting fails:
        // those are not this job's.
        private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            if (!e.Exception.StackTrace.Contains("WmPaint"))
                m_messages.Add(e.Exception.ToString());
        }

        [Fact]
        public void CompaniesMadeInTheFormAreListedChosenAndListedAgainOnTheNextStart()
        {
            frmMain main = Start();
            // Asked to make the first company, the user answered yes: the companies form opened.
            var form = (frmCompanies)typeof(frmCompanies).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Assert.NotNull(form);
            Assert.Same(main, form.MdiParent);
            Save(form, m_codes[0], "First company");
            Save(form, m_codes[1], "Second company");
            // A code entered and then emptied is refused by the form's own check.
            WithMessagesAnswered(() => Raise(form, "m_cmdNew_Click"));
            var codeBox = Field<LiteTextBox>(form, "m_txtCode");
            codeBox.Text = "zz";
            WithMessagesAnswered(() => Raise(form, "m_txtCode_Leave"));
            codeBox.Text = string.Empty;
            WithMessagesAnswered(() => Raise(form, "m_cmdSave_Click"));
            Assert.Equal(2L, IDB.Scalar("SELECT COUNT(DISTINCT Codigo) FROM empresa_configuracion"));
            foreach (var code in m_codes)
            {
                Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM empresa_configuracion WHERE Codigo = '" + code + "' AND Nombre = 'UltimaVersion'"));
                Assert.True(IDB.TableExists("EMPLEADOS" + code), code);
                Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'archivo' AND table_name = 'fichajes_acceso" + code + "'"));
            }
            Choose(main, m_codes[1]);
            string before = Configuration();
            form.Dispose();
            main.Dispose();

            main = Start();
            Choose(main, m_codes[0]);
            Assert.Equal(before, Configuration());
            main.Dispose();
        }

        /// <summary>
        /// Program.Main's steps after the licence check, to the main window's Load: the database
        /// made or prepared, the main window made and loaded.
        /// </summary>
        private frmMain Start()
        {
            Licences.CurrentApp.App = Licences.Apps.Enterprise;
            Template.SoftwareType = (Shared.Common.SoftwareType)Licences.CurrentApp.App.Id;
            CommonData.ConditionalBehaviours.Software = Template.SoftwareType;
            Call("SetLanguage");
            var selector = new global::TelneBex.Database.DbManagerSelector();
            DbManagerBase manager;
            Call("LoadConnectionString", false);
            if (IDB.TestConnection())
            {
                manager = selector.GetDbManager(Template.SoftwareType, true, null);
                Program.GetField("m_backupManager").SetValue(null, new global::Backups.BackupManager(manager));
                Assert.True((bool)Call("PrepareDatabase", manager, false), IDB.Err.Description);
            }
            else
            {
                Call("LoadConnectionString", true);
                Assert.True(IDB.TestConnection(), IDB.Err.Description);
                Call("LoadConnectionString", false);
                manager = selector.GetDbManager(Template.SoftwareType, false, null);
                Program.GetField("m_backupManager").SetValue(null, new global::Backups.BackupManager(manager));
                Assert.True((bool)Call("PrepareDatabase", manager, true), IDB.Err.Description);
            }
            UserInfo.Root = true;
            UserInfo.Id = "1";
            frmMain.changeLanguage = true;
            frmMain main = MainWindow.Open(manager);
            main.ShowOrHideControls();
            frmMain.changeLanguage = false;
            WithMessagesAnswered(() => Raise(main, "frmPrincipal_Load"));
            return main;
        }

        private void Save(frmCompanies form, string code, string description)
        {
            WithMessagesAnswered(() => Raise(form, "m_cmdNew_Click"));
            Field<LiteTextBox>(form, "m_txtCode").Text = code;
            WithMessagesAnswered(() => Raise(form, "m_txtCode_Leave"));
            Field<LiteTextBox>(form, "m_txtDescription").Text = description;
            WithMessagesAnswered(() => Raise(form, "m_cmdSave_Click"));
        }

        private void Choose(frmMain main, string code)
        {
            var companies = main.m_cmbCompanies;
            Assert.Equal(m_codes.OrderBy(c => c), companies.ItemKeys.Keys.OrderBy(c => c));
            m_messages.Clear();
            WithMessagesAnswered(() => companies.SelectedIndex = companies.FindItem(code));
            Assert.Equal(code, Template.companyId);
            Assert.Empty(m_messages);
        }

        private static string Configuration()
        {
            var rows = new List<string>();
            using (var read = IDB.Create("SELECT Codigo, Nombre, Valor FROM empresa_configuracion ORDER BY Codigo, Nombre"))
                while (read.Read())
                    rows.Add(read.GetString("Codigo") + "/" + read.GetString("Nombre") + "=" + read.GetString("Valor"));
            return string.Join("\n", rows);
        }

        private static object Call(string name, params object[] args) =>
            Program.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);

        private void WithMessagesAnswered(Action action)
        {
            using (var closer = new Timer { Interval = 200 })
            {
                closer.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && !f.InvokeRequired).ToList())
                    {
                        m_messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                        box.DialogResult = box.Controls.OfType<System.Windows.Forms.Button>().Any(b => b.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                        box.Close();
                    }
                };
                closer.Start();
                action();
                for (int i = 0; i < 10; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        private static T Field<T>(object form, string name)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>Runs a handler of the window as its event runs it.</summary>
        private static void Raise(object form, string handler)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (method != null) { method.Invoke(form, new object[] { form, EventArgs.Empty }); return; }
            }
            throw new MissingMethodException(form.GetType().Name, handler);
        }

        private static void Admin(string sql)
        {
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand(sql, connection)) { connection.Open(); command.ExecuteNonQuery(); }
        }

        /// <summary>The archive copies of the companies' tables, which MariaDB keeps outside the database.</summary>
        private void DropArchiveTables()
        {
            var tables = new List<string>();
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand("SELECT table_name FROM information_schema.tables WHERE table_schema = 'archivo'", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        tables.Add(reader.GetString(0));
            }
            foreach (var table in tables.Where(t => m_codes.Any(c => t.EndsWith(c, StringComparison.OrdinalIgnoreCase))))
                Admin("DROP TABLE IF EXISTS archivo." + table);
        }

        public void Dispose()
        {
            Application.ThreadException -= OnThreadException;
            typeof(frmMain).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            Admin("DROP DATABASE IF EXISTS " + m_database);
            DropArchiveTables();
            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);
            if (m_savedSettings != null)
                File.WriteAllBytes(ConnectionSettings.ConnectionSettingsFilePath, m_savedSettings);
            else if (File.Exists(ConnectionSettings.ConnectionSettingsFilePath))
                File.Delete(ConnectionSettings.ConnectionSettingsFilePath);
        }
    }
}
