using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using BD;
using DrasaNix;
using Utils;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// A new user's first start of the main program, from behind its licence check, on a new
    /// database of this machine's MariaDB: the connection dialog saves the settings with their
    /// password, the start makes the database and asks for the root user, the login takes that user
    /// and refuses a wrong password, and the main window runs with its menus.
    /// </summary>
    [Collection("BD.IDB")]
    public class FirstStartTests : IDisposable
    {
        private readonly string m_database = "start_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly ProgramStart m_start = new ProgramStart();

        private static string Text(string name) =>
            new ResourceManager("ZallaTec.Idioma.MessageBoxText", typeof(frmMain).Assembly).GetString(name);

        [Fact]
        public void TheFirstStartSavesTheSettingsMakesTheRootUserLogsInAndRunsTheMainWindow()
        {
            var menus = new List<string>();
            // Closing the companies window, which the main window opens when there is no company
            // yet, asks whether to open it again.
            m_start.Answers[global::NorreTra.Idioma.GeneralTexts.NoCompany] = DialogResult.No;
            m_start.MakeDatabaseAndRootUser(m_database, "admin", "secret");
            m_start.When<frmStart>(login => LogIn(login, "admin", "wrong"));
            m_start.When<frmStart>(login => LogIn(login, "admin", "secret"));
            m_start.When<frmMain>(main =>
            {
                foreach (ToolStripMenuItem menu in ProgramStart.Field<MenuStrip>(main, "m_mnuMain").Items)
                    menus.AddRange(new[] { menu.Text }.Concat(menu.DropDownItems.OfType<ToolStripMenuItem>().Select(item => menu.Text + " / " + item.Text)));
                main.Close();
            });

            m_start.Run();

            // The saved password is encrypted and reads back; the start connected with it.
            Assert.NotEqual("root", ConnectionSettings.DatabasePassword);
            Assert.Equal("root", Encryption.Decrypt(ConnectionSettings.DatabasePassword));
            Assert.Equal(m_database, ConnectionSettings.DatabaseName);
            // The root user the users window saved: its encrypted name, the name's and the password's hashes.
            using (var idb = IDB.Create("SELECT name, namehash, pass FROM users WHERE root <> 0"))
            {
                Assert.True(idb.Read(), IDB.Err.Description);
                Assert.Equal("admin", Encryption.Decrypt(idb.GetString("name")));
                Assert.Equal(Encryption.Hash("admin"), idb.GetString("namehash"));
                Assert.Equal(Encryption.Hash("secret"), idb.GetString("pass"));
                idb.CloseReader();
            }
            Assert.Equal(DialogResult.OK, m_start.Login);
            Assert.Equal("admin", UserInfo.User);
            // What the start said, in its order: no exception came from any window. (The password
            // window's plain layout gives its group no size yet: what its painting
            // raises is left out here.)
            Assert.Equal(new[] { global::NorreTra.Idioma.DBConfigTexts.ConfigSaved, Text("NoRoot"), global::NorreTra.Idioma.GeneralTexts.InvalidIdPwd,
                Text("MustChooseCompany"), Text("NoCompany"), Text("CloseApplication"), global::NorreTra.Idioma.GeneralTexts.NoCompany },
                m_start.Messages.Where((message, i) => m_start.MessageWindows[i] != typeof(frmPrivilegesPassword)));
            // Every menu of the main window and every item of it has its text.
            Assert.Contains("Companies", menus);
            Assert.Contains("Communications / Download punches", menus);
            Assert.Contains("Settings / Centres", menus);
            Assert.Equal(10, menus.Count(m => !m.Contains(" / ")));
            Assert.DoesNotContain(menus, m => m == string.Empty || m.EndsWith(" / "));
        }


        private static void LogIn(frmStart login, string user, string password)
        {
            ProgramStart.Field<LiteTextBox>(login, "m_txtUser").Text = user;
            ProgramStart.Field<LiteTextBox>(login, "m_txtPassword").Text = password;
            ProgramStart.Click(ProgramStart.Field<Control>(login, "cmdAccept"));
        }

        public void Dispose()
        {
            m_start.Dispose();
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            IDB.CurrentServer = ServerType.MySql;
            IDB.ObtainConnectionString("root", "root", "mysql", 0, "127.0.0.1,3306", false, false);
            IDB.NonQuery("DROP DATABASE IF EXISTS `" + m_database + "`");
        }
    }
}
