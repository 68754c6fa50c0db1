/*
 * Checks per-user privileges across two full program starts. The first start creates the database
 * and a root user and logs in. It makes a company in the companies form, then creates user clerk
 * in the users window with a password and three grants. The second start logs in as clerk and
 * records which governed menus and buttons are enabled. Handlers registered with When run as each
 * form appears, in the order given, and Run plays them out. Dispose closes the starts newest
 * first, clears pooled connections, then drops the company's tables and the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// A second user made by root in the users window (toolbar Users, frmPrivilegeManager) of a
    /// chosen company, on a new MariaDB database, logs in on the next start with the menus and
    /// toolbar buttons of what was granted (Privileges.SetActivePrivileges, frmMain.ChangeMenu).
    /// </summary>
    [Collection("BD.IDB")]
    public class UserPrivilegesTests : IDisposable
    {
        private readonly string m_database = "users_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string m_code = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly List<ProgramStart> m_starts = new List<ProgramStart>();

        // What ChangeMenu sets for a user who is not root: toolbar buttons, then menus and items.
        private static readonly string[] Governed = { "m_cmdEmployees", "m_cmdWorkdays", "m_cmdTerminal", "m_cmdDownloadPunches", "m_cmdPunches",
            "m_cmdClosure", "m_cmdEvents", "m_cmdPayroll", "m_mnuCompanies", "m_mnuStaffManagement", "m_mnuRelocateEmployees", "m_mnuTerminals",
            "m_mnuCommunications", "m_mnuPunches", "m_mnuReports", "m_mnuReportsMaster", "m_mnuReportsPunches", "m_mnuSettings",
            "m_mnuSettingsCenters", "m_mnuSettingsBackup", "m_mnuRestoreBackup" };

        public UserPrivilegesTests()
        {
            // Called here as well as in Dispose, so tables left under the same company code do not
            // get in the way of making the company.
            CompanyCreationTests.DropArchiveTables(m_code);
        }

        [Fact]
        public void AUserMadeByRootLogsInWithTheMenusOfWhatWasGranted()
        {
            m_starts.Add(new ProgramStart());
            var first = m_starts[0];
            first.MakeDatabaseAndRootUser(m_database, "admin", "secret");
            first.When<frmStart>(login => LogIn(login, "admin", "secret"));
            first.When<frmMain>(main =>
            {
                // Asked to make the first company, root answered yes: the companies form is open.
                var companies = (frmCompanies)typeof(frmCompanies).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                // Save makes the company with the test's code, and selecting it in the main
                // window's combo makes it the active company before Users is pressed.
                CompanyCreationTests.Save(companies, m_code, "Company");
                main.m_cmbCompanies.SelectedIndex = main.m_cmbCompanies.FindItem(m_code);
                companies.Close();
                ProgramStart.Click(ProgramStart.Field<Control>(main, "m_cmdUsers"));
                main.Close();
            });
            first.When<frmPrivilegeManager>(users =>
            {
                ProgramStart.Field<TextBox>(users, "m_txtName").Text = "clerk";
                // Opens the password dialog, which the next handler fills in. The second
                // frmPrivilegeManager handler then runs on the users window.
                ProgramStart.Click(ProgramStart.Button(users, "Password..."));
            });
            first.When<frmPrivilegesPassword>(dialog =>
            {
                ProgramStart.Field<LiteTextBox>(dialog, "txtPassword").Text = "pw";
                ProgramStart.Field<LiteTextBox>(dialog, "txtConfirmPassword").Text = "pw";
                ProgramStart.Click(ProgramStart.Field<Control>(dialog, "cmdAccept"));
            });
            string[] listed = null;
            first.When<frmPrivilegeManager>(users =>
            {
                // Staff viewed, all employees, master reports, backups made.
                ProgramStart.Field<System.Windows.Forms.ComboBox[]>(users, "m_cmbAccess")[0].SelectedIndex = (int)AccessPrivilege.View;
                var flags = ProgramStart.Field<CheckedListBox>(users, "m_lstFlags");
                // Flags are found by their item text. IndexOf gives -1 for a missing flag, and
                // SetItemChecked then throws.
                foreach (string flag in new[] { "empl_acc_all", "reports_master", "backup_make" })
                    flags.SetItemChecked(flags.Items.IndexOf(flag), true);
                ProgramStart.Click(ProgramStart.Button(users, "Save"));
                // Read after Save, so the list already holds both root and clerk.
                listed = ProgramStart.Field<ListBox>(users, "m_lstUsers").Items.Cast<string>().ToArray();
                users.Close();
            });
            first.Run();

            m_starts.Add(new ProgramStart(true));
            var second = m_starts[1];
            var enabled = new List<string>();
            bool usersButton = true;
            second.When<frmStart>(login =>
            {
                var companies = ProgramStart.Field<LiteComboBox>(login, "m_cmbCompany");
                // Clerk's company is chosen on the login form before the credentials are entered.
                companies.SelectedIndex = companies.FindItem(m_code);
                LogIn(login, "clerk", "pw");
            });
            second.When<frmMain>(main =>
            {
                main.m_cmbCompanies.SelectedIndex = main.m_cmbCompanies.FindItem(m_code);
                foreach (string name in Governed)
                {
                    object item = ProgramStart.Field<object>(main, name);
                    // A governed field is either a control or a tool strip item. Its Enabled is
                    // read as a control when it is one, otherwise as a ToolStripItem.
                    if ((item as Control)?.Enabled ?? ((ToolStripItem)item).Enabled)
                        enabled.Add(name);
                }
                usersButton = ProgramStart.Field<Control>(main, "m_cmdUsers").Visible;
                main.Close();
            });
            second.Run();

            Assert.Equal(new[] { "admin (root)", "clerk" }, listed);
            Assert.Equal(DialogResult.OK, second.Login);
            Assert.Equal("clerk", UserInfo.User);
            // Only what the grants back stays enabled: employees and workdays from the staff view,
            // master reports from reports_master and backups from backup_make. Terminals, punches
            // and payroll stay off.
            Assert.Equal(new[] { "m_cmdEmployees", "m_cmdWorkdays", "m_mnuStaffManagement", "m_mnuReports", "m_mnuReportsMaster", "m_mnuSettings", "m_mnuSettingsBackup" }, enabled);
            // The Users button is hidden for a user who is not root.
            Assert.False(usersButton);
            // No error from the privileges' read: the login asks for the company, the main window whether to close.
            Assert.Equal(new[] { global::NorreTra.Idioma.GeneralTexts.MustChooseCompany, Text("CloseApplication") }, second.Messages);
        }

        /// <summary>
        /// Looks the message up by name in the main assembly's resource table, so the expected text
        /// follows the current UI culture.
        /// </summary>
        private static string Text(string name) =>
            new System.Resources.ResourceManager("ZallaTec.Idioma.MessageBoxText", typeof(frmMain).Assembly).GetString(name);

        private static void LogIn(frmStart login, string user, string password)
        {
            ProgramStart.Field<LiteTextBox>(login, "m_txtUser").Text = user;
            ProgramStart.Field<LiteTextBox>(login, "m_txtPassword").Text = password;
            ProgramStart.Click(ProgramStart.Field<Control>(login, "cmdAccept"));
        }

        public void Dispose()
        {
            // Starts are disposed newest first.
            for (int i = m_starts.Count - 1; i >= 0; i--)
                m_starts[i].Dispose();
            // Clears the pooled sessions left by both starts before their database is dropped.
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            CompanyCreationTests.DropArchiveTables(m_code);
            CompanyCreationTests.Admin("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
