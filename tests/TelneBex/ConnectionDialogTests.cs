using System;
using System.IO;
using System.Reflection;
using BD;
using DrasaNix;
using Utils;
using Xunit;
using ZallaTec;

namespace Tests.TelneBex
{
    /// <summary>
    /// The connection dialog the main program's start opens (ZallaTec.frmDBConfig, on
    /// TelneBex.EnterpriseTemplate): it shows the saved connection settings, and its test, run
    /// before every save, creates a database that does not exist yet on the MariaDB server of this
    /// machine. The settings are stored as tests/BD stores them, with an empty password in the
    /// file: Utils.Encryption, which the dialog's save runs, needs key resources the project does
    /// not hold.
    /// </summary>
    [Collection("BD.IDB")]
    public class ConnectionDialogTests : IDisposable
    {
        private readonly string m_database = "tbdlg_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly byte[] m_savedSettings = File.Exists(ConnectionSettings.ConnectionSettingsFilePath)
            ? File.ReadAllBytes(ConnectionSettings.ConnectionSettingsFilePath) : null;
        private readonly frmDBConfig m_form = new frmDBConfig();

        [Fact]
        public void DialogShowsTheSavedSettingsAndItsTestCreatesTheMissingDatabase()
        {
            Directory.CreateDirectory(ConnectionSettings.ConnectionSettingsDirectory);
            ConnectionSettings.ServerType = ServerType.MySql;
            ConnectionSettings.AuthentificationSystem = AuthentificationSystem.DatabaseLogin;
            ConnectionSettings.ServerAddress = "127.0.0.1,3306";
            ConnectionSettings.DatabaseUser = "root";
            ConnectionSettings.DatabasePassword = string.Empty;
            ConnectionSettings.DatabaseName = m_database;
            IniFiles.WriteFile(ConnectionSettings.ConnectionSettingsFilePath);
            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);

            Call("frmDBConfig_Load", null, EventArgs.Empty);

            // MySQL is the second item, under the key the settings file stores for it.
            Assert.Equal(1, Field<LiteComboBox>("cmbServerType").SelectedIndex);
            Assert.Equal(((int)ServerType.MySql).ToString(), Field<LiteComboBox>("cmbServerType").SelectedKey);
            Assert.Equal(ServerType.MySql, IDB.CurrentServer);
            Assert.Equal(0, Field<LiteComboBox>("cmbAuthentification").SelectedIndex);
            Assert.Equal("127.0.0.1,3306", Field<LiteTextBox>("txtAddress").Text);
            Assert.Equal("root", Field<LiteTextBox>("txtUser").Text);
            Assert.Equal(m_database, Field<LiteTextBox>("txtDatabase").Text);

            Field<LiteTextBox>("txtPassword").Text = "root";
            Assert.True((bool)Call("TestConnection"), IDB.Err.Description);

            // The database the dialog created is the one the start then connects to.
            IDB.ObtainConnectionString("root", "root", ConnectionSettings.DatabaseName, (int)ConnectionSettings.AuthentificationSystem,
                ConnectionSettings.ServerAddress, ConnectionSettings.EncryptConnection, ConnectionSettings.AcceptAnyCertificate);
            Assert.True(IDB.TestConnection(), IDB.Err.Description);
        }

        [Fact]
        public void EmptyAddressOrDatabaseIsRefused()
        {
            Field<LiteTextBox>("txtAddress").Text = "127.0.0.1,3306";
            Field<LiteTextBox>("txtDatabase").Text = string.Empty;
            Assert.False((bool)Call("IsValid"));

            Field<LiteTextBox>("txtAddress").Text = string.Empty;
            Field<LiteTextBox>("txtDatabase").Text = m_database;
            Assert.False((bool)Call("IsValid"));

            Field<LiteTextBox>("txtAddress").Text = "127.0.0.1,3306";
            Assert.True((bool)Call("IsValid"));
        }

        private T Field<T>(string name) =>
            (T)typeof(frmDBConfig).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_form);

        private object Call(string name, params object[] args) =>
            typeof(frmDBConfig).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_form, args);

        public void Dispose()
        {
            m_form.Dispose();
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            IDB.CurrentServer = ServerType.MySql;
            IDB.ObtainConnectionString("root", "root", "mysql", 0, "127.0.0.1,3306", false, false);
            IDB.NonQuery("DROP DATABASE IF EXISTS `" + m_database + "`");

            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);
            if (m_savedSettings != null)
                File.WriteAllBytes(ConnectionSettings.ConnectionSettingsFilePath, m_savedSettings);
            else if (File.Exists(ConnectionSettings.ConnectionSettingsFilePath))
                File.Delete(ConnectionSettings.ConnectionSettingsFilePath);
        }
    }
}
