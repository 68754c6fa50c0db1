/*
 * Manages the stored users and their privileges in one shared modal window. Picking a name in the
 * left list loads that user's row and company privileges into the fields, and Save writes them
 * back. The users row and the terminal rights go to users and privileges_terminals in one
 * transaction of parameterized commands. The company privileges are then replaced through the
 * group configuration manager, one entry per access or flag name. m_userId, m_passwordHash and
 * m_terminals carry the edited user between the handlers, and NewUser resets them before every
 * load.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using BD;
using CommonData.Class;
using DrasaNix;
using ExtensionMethods;
using TelneBex.Database.SystemTables;
using Utils;

namespace ZallaTec
{
    /// <summary>
    /// The users and their privileges (tables users and privileges_terminals, and the company
    /// privileges through UserPrivilegesCompaniesTable), as Privileges.SetActiveUser and frmEmployee
    /// keep them: a user's name is kept encrypted with its hash beside it, the password as its hash. With OnlyRoot set (no root user
    /// exists yet) it only creates a root user, and Open returns OK once one is saved.
    /// </summary>
    public class frmPrivilegeManager : TelneBex.EnterpriseTemplate
    {
        /// <summary>The privileges that hold an AccessPrivilege.</summary>
        private static readonly string[] AccessColumns = { "empl_priv", "terminals_priv", "enterprise_priv", "config_priv" };

        /// <summary>The privileges that hold a yes or no.</summary>
        private static readonly string[] FlagColumns =
        {
            "empl_acc_all", "empl_acc_department", "empl_acc_center", "empl_acc_supervisor",
            "employee_data", "employee_profile", "employee_calendar", "employee_duty_time", "employee_hiring_dismissals",
            "employee_terminal", "employee_notes", "checks_maintenance", "checks_process", "checks_event", "checks_add",
            "checks_date_time", "comm_get", "comm_day", "comm_maintenance", "reports_master", "reports_accrued",
            "reports_checks", "reports_timecost", "report_formulas", "backup_make", "backup_restore", "log_punches",
            "log_access_punches", "log_daily_log", "log_payroll", "log_weekly_accruals", "log_monthly_accruals",
            "log_weekly_payroll", "petitions_accept", "petitions_cancel", "petitions_escalate", "petitions_visibility",
            "privileges_users"
        };

        /// <summary>
        /// The single window; GetInstance creates it on demand and ClearInstance drops it, so the
        /// next call builds a fresh one.
        /// </summary>
        private static frmPrivilegeManager m_instance;

        private readonly ListBox m_lstUsers = new ListBox { Dock = DockStyle.Left, Width = 220 };
        private readonly TextBox m_txtName = new TextBox();
        private readonly TextBox m_txtEmployee = new TextBox();
        private readonly CheckBox m_chkRoot = new CheckBox { Text = "Root", AutoSize = true };
        private readonly CheckBox m_chkSoftware = new CheckBox { Text = "Program", AutoSize = true, Checked = true };
        private readonly CheckBox m_chkWeb = new CheckBox { Text = "Web", AutoSize = true };
        /// <summary>
        /// One drop-down per entry of AccessColumns, at the same index; its items are the
        /// AccessPrivilege names, and the selected index is what gets stored and read back.
        /// </summary>
        private readonly System.Windows.Forms.ComboBox[] m_cmbAccess = new System.Windows.Forms.ComboBox[AccessColumns.Length];
        /// <summary>
        /// Items follow FlagColumns, so item i is read and written as the privilege FlagColumns[i].
        /// </summary>
        private readonly CheckedListBox m_lstFlags = new CheckedListBox { CheckOnClick = true };
        /// <summary>
        /// Parallel to m_lstUsers.Items: the user id of the list entry at the same index, filled
        /// together by LoadUsers.
        /// </summary>
        private readonly List<long> m_userIds = new List<long>();
        /// <summary>
        /// Null until EditTerminals loads them; while null, SaveUser leaves the user's
        /// privileges_terminals rows untouched.
        /// </summary>
        private List<TerminalPrivileges> m_terminals;
        /// <summary>
        /// The edited user's stored password hash, or the one set by the password window; null
        /// means no password yet, which stops SaveUser.
        /// </summary>
        private string m_passwordHash;
        /// <summary>
        /// -1 marks a user not yet saved: SaveUser inserts a row for it and DeleteUser ignores it.
        /// </summary>
        private long m_userId = -1;
        private bool m_onlyRoot;

        #region Open

        /// <summary>
        /// Shows the shared window modally; with OnlyRoot set the answer is OK only after a root
        /// user has been saved.
        /// </summary>
        public static DialogResult Open()
        {
            return GetInstance().ShowDialog();
        }

        public static frmPrivilegeManager GetInstance()
        {
            if (m_instance == null)
                m_instance = new frmPrivilegeManager();
            return m_instance;
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        #endregion

        public frmPrivilegeManager()
        {
            Text = "Users";
            Size = new Size(760, 560);
            StartPosition = FormStartPosition.CenterScreen;

            // Two columns, so each label and the control added after it share a row; the empty
            // labels keep the check boxes and the flag list in the second column.
            TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            fields.Controls.Add(new Label { Text = "User", AutoSize = true });
            fields.Controls.Add(m_txtName);
            fields.Controls.Add(new Label { Text = "Employee", AutoSize = true });
            fields.Controls.Add(m_txtEmployee);
            FlowLayoutPanel checks = new FlowLayoutPanel { AutoSize = true };
            checks.Controls.AddRange(new Control[] { m_chkRoot, m_chkSoftware, m_chkWeb });
            fields.Controls.Add(new Label());
            fields.Controls.Add(checks);
            for (int i = 0; i < AccessColumns.Length; i++)
            {
                m_cmbAccess[i] = new System.Windows.Forms.ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
                m_cmbAccess[i].Items.AddRange(Enum.GetNames(typeof(AccessPrivilege)));
                fields.Controls.Add(new Label { Text = AccessColumns[i], AutoSize = true });
                fields.Controls.Add(m_cmbAccess[i]);
            }
            m_lstFlags.Items.AddRange(FlagColumns);
            m_lstFlags.Height = 220;
            m_lstFlags.Width = 320;
            fields.Controls.Add(new Label());
            fields.Controls.Add(m_lstFlags);

            // Right to left, so Close, the first button added, ends up at the far right.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(Button("Close", (s, e) => Close()));
            buttons.Controls.Add(Button("Delete", (s, e) => DeleteUser()));
            buttons.Controls.Add(Button("Save", (s, e) => SaveUser()));
            buttons.Controls.Add(Button("Terminals...", (s, e) => EditTerminals()));
            buttons.Controls.Add(Button("Password...", (s, e) => ChangePassword()));
            buttons.Controls.Add(Button("New", (s, e) => NewUser()));

            // Docking lays out the last added control first, so the bottom buttons and the left
            // list take their space and the filled fields get what remains.
            Controls.Add(fields);
            Controls.Add(m_lstUsers);
            Controls.Add(buttons);

            // Flags are greyed out for a root user, whose flags SaveUser never writes.
            m_chkRoot.CheckedChanged += (s, e) => m_lstFlags.Enabled = !m_chkRoot.Checked;
            m_lstUsers.SelectedIndexChanged += (s, e) =>
            {
                // The list index maps through m_userIds; the -1 raised when the list is cleared is
                // ignored.
                if (m_lstUsers.SelectedIndex >= 0) LoadUser(m_userIds[m_lstUsers.SelectedIndex]);
            };
            // Each time the form loads, the users are listed and the fields blanked; OnlyRoot may
            // already be set by then, so NewUser sees it.
            Load += (s, e) =>
            {
                LoadUsers();
                NewUser();
            };
        }

        /// <summary>
        /// Only a root user can be made, and the dialog answers OK once it is saved.
        /// </summary>
        public bool OnlyRoot
        {
            get { return m_onlyRoot; }
            // Hides the user list and locks Root; NewUser then ticks Root from m_onlyRoot, so the
            // only user that can be saved is a root user.
            set
            {
                m_onlyRoot = value;
                m_lstUsers.Visible = !value;
                m_chkRoot.Enabled = !value;
            }
        }

        private static System.Windows.Forms.Button Button(string text, EventHandler click)
        {
            System.Windows.Forms.Button button = new System.Windows.Forms.Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private static int Flag(bool value)
        {
            return value ? 1 : 0;
        }

        /// <summary>
        /// Accepts a column read as 1 or as a boolean's text in any case; anything else, null
        /// included, is false. For example 1 and "TRUE" give true, 0 and "yes" give false.
        /// </summary>
        private static bool IsSet(object value)
        {
            string text = Convert.ToString(value);
            return text == "1" || string.Equals(text, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The privileges are kept by the program's own classes (the grouped privileges table of
        /// <see cref="UserPrivilegesCompaniesTable"/>, a group for each user id), as frmEmployee saves them.
        /// </summary>
        private static DbManagerBase Manager
        {
            // A new manager on every access, chosen by Template.SoftwareType.
            get { return new TelneBex.Database.DbManagerSelector().GetDbManager(Template.SoftwareType); }
        }

        private static CompanyGroupConfiguration PrivilegesFilter(long id)
        {
            // Selects the group of the given user id within Template.companyId; both other filter
            // parts are left null.
            return CompanyGroupConfiguration.CreateFilter(Template.companyId, GroupConfiguration.CreateQueryFilter(id, null, null));
        }

        /// <summary>A user's privileges in the chosen company, as this window and Privileges.SetActivePrivileges read them.</summary>
        internal static CompanyGroupConfiguration ReadPrivileges(long id)
        {
            return Manager.GetGroupConfiguration<UserPrivilegesCompaniesTable>(Template.companyId, PrivilegesFilter(id));
        }

        /// <summary>As Privileges.SetActiveUser reads it: a name that does not decrypt is shown as stored.</summary>
        private static string UserName(string name)
        {
            // Any failure of Decrypt, of whatever kind, falls back to the stored text.
            try { return Encryption.Decrypt(name); }
            catch { return name; }
        }

        private void ShowError(Exception error)
        {
            MessageBox.Show(error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void LoadUsers()
        {
            m_lstUsers.Items.Clear();
            m_userIds.Clear();
            // Ordered by id so the list and m_userIds stay in step; a root user is marked by a
            // suffix on the shown name.
            IDB idb = IDB.Create("SELECT id, name, root FROM users ORDER BY id");
            while (idb.Read())
            {
                m_userIds.Add(idb.GetLong("id"));
                m_lstUsers.Items.Add(UserName(idb.GetString("name")) + (idb.GetBool("root") ? " (root)" : string.Empty));
            }
            idb.CloseReader();
            // IDB errors are checked only after the reader is closed and are shown from IDB.Err.
            if (idb.HasErrors)
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Resets every field and the edited user's state to a blank new user: access drop-downs to
        /// None, no flag ticked, program access on, web off.
        /// </summary>
        private void NewUser()
        {
            m_userId = -1;
            m_passwordHash = null;
            m_terminals = null;
            m_txtName.Text = string.Empty;
            m_txtEmployee.Text = string.Empty;
            // In OnlyRoot mode a new user starts as root.
            m_chkRoot.Checked = m_onlyRoot;
            m_chkSoftware.Checked = true;
            m_chkWeb.Checked = false;
            foreach (System.Windows.Forms.ComboBox combo in m_cmbAccess)
                combo.SelectedIndex = (int)AccessPrivilege.None;
            for (int i = 0; i < FlagColumns.Length; i++)
                m_lstFlags.SetItemChecked(i, false);
        }

        private void LoadUser(long id)
        {
            NewUser();
            // Set after NewUser, which clears it to -1.
            m_userId = id;
            try
            {
                using (DbConnection connection = ParameterizedCommand.Open())
                using (DbCommand command = ParameterizedCommand.Create(connection, null, "SELECT name, pass, root, privilege_software, privilege_web FROM users WHERE id = @p0", id))
                using (DbDataReader reader = command.ExecuteReader())
                {
                    // If the id has no row, the fields stay blank but m_userId keeps the id.
                    if (reader.Read())
                    {
                        m_txtName.Text = UserName(Convert.ToString(reader["name"]));
                        m_passwordHash = Convert.ToString(reader["pass"]);
                        m_chkRoot.Checked = IsSet(reader["root"]);
                        m_chkSoftware.Checked = IsSet(reader["privilege_software"]);
                        m_chkWeb.Checked = IsSet(reader["privilege_web"]);
                    }
                }
            }
            catch (DbException error)
            {
                ShowError(error);
                return;
            }

            CompanyGroupConfiguration privileges = ReadPrivileges(id);
            // With no company privileges returned, employee, access and flags keep NewUser's
            // defaults.
            if (privileges == null)
                return;
            m_txtEmployee.Text = Convert.ToString(privileges[id, "employee"]);
            for (int i = 0; i < AccessColumns.Length; i++)
            {
                int access;
                // Only an integer naming an existing item is applied; for example a stored 7 with
                // four items, or any non-numeric text, keeps the default.
                if (int.TryParse(Convert.ToString(privileges[id, AccessColumns[i]]), out access) && access >= 0 && access < m_cmbAccess[i].Items.Count)
                    m_cmbAccess[i].SelectedIndex = access;
            }
            for (int i = 0; i < FlagColumns.Length; i++)
                m_lstFlags.SetItemChecked(i, IsSet(privileges[id, FlagColumns[i]]));
        }

        private void ChangePassword()
        {
            frmPrivilegesPassword form = frmPrivilegesPassword.GetInstance();
            // The password window gets the user id ("-1" for a new user) and the current hash; on
            // OK its newPassword becomes the hash SaveUser stores.
            form.idUser = m_userId.ToString();
            form.oldPassword = m_passwordHash;
            if (frmPrivilegesPassword.Open() == DialogResult.OK)
                m_passwordHash = frmPrivilegesPassword.newPassword;
        }

        /// <summary>
        /// The company's terminals, each marked with whether this user may communicate with it.
        /// </summary>
        private void EditTerminals()
        {
            // Terminals are read from the database once per edited user and kept, so reopening the
            // window passes the same list, which SaveUser later writes.
            if (m_terminals == null)
            {
                EnterpriseInfo company = new EnterpriseInfo { Code = Template.companyId };
                Privileges.LoadTerminals(ref company);
                // Starts from every terminal of the company as LoadTerminals left them, then sets
                // CanCommunicate for those with a row for this user; rows whose code matches no
                // terminal are skipped.
                List<TerminalPrivileges> terminals = company.Terminals ?? new List<TerminalPrivileges>();
                try
                {
                    using (DbConnection connection = ParameterizedCommand.Open())
                    using (DbCommand command = ParameterizedCommand.Create(connection, null, "SELECT code, cancommunicate FROM privileges_terminals WHERE id = @p0", m_userId))
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int index = terminals.FindIndex(t => t.Code == Convert.ToString(reader["code"]));
                            if (index >= 0)
                            {
                                TerminalPrivileges terminal = terminals[index];
                                terminal.CanCommunicate = IsSet(reader["cancommunicate"]);
                                terminals[index] = terminal;
                            }
                        }
                    }
                }
                catch (DbException error)
                {
                    // On error m_terminals stays null, so the next click reads again and Save
                    // leaves the stored terminal rows as they are.
                    ShowError(error);
                    return;
                }
                m_terminals = terminals;
            }
            frmPrivilegesTerminals.Open(m_terminals);
        }

        private void SaveUser()
        {
            string name = m_txtName.Text.Trim();
            // A blank name, a name containing a semicolon or a missing password stops the save;
            // the message names the first of these that applies.
            if (name == string.Empty || name.IndexOf(";") >= 0 || m_passwordHash == null)
            {
                MessageBox.Show(name == string.Empty ? NorreTra.Idioma.GeneralTexts.NoBlankField
                    : name.IndexOf(";") >= 0 ? Idioma.MessageBoxText.InvalidCharacter : Idioma.MessageBoxText.RequiredFieldsMissing,
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // With a name but no password, the password window opens at once, and Save must
                // then be pressed again.
                if (m_passwordHash == null && name != string.Empty) ChangePassword();
                return;
            }

            bool isNew = m_userId < 0;
            // A new id is one above the highest stored, with a result below zero counted as zero;
            // for example ids 1, 2 and 5 give 6, and no rows give 1.
            long id = isNew ? Math.Max(IDB.Scalar("SELECT MAX(id) FROM users"), 0) + 1 : m_userId;
            // Values in the order @p0 to @p7 of both statements: encrypted name, name hash,
            // password hash, root, company, web, program, id.
            object[] user = { Encryption.Encrypt(name), Encryption.Hash(name), m_passwordHash, Flag(m_chkRoot.Checked),
                              Template.companyId ?? string.Empty, Flag(m_chkWeb.Checked), Flag(m_chkSoftware.Checked), (int)id };
            try
            {
                using (DbConnection connection = ParameterizedCommand.Open())
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    // The user row and its terminal rows are written in one transaction, so a
                    // failure keeps neither.
                    ParameterizedCommand.Create(connection, transaction, isNew
                        ? "INSERT INTO users (name, namehash, pass, root, companyId, privilege_web, privilege_software, template, id) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0, @p7)"
                        : "UPDATE users SET name = @p0, namehash = @p1, pass = @p2, root = @p3, companyId = @p4, privilege_web = @p5, privilege_software = @p6 WHERE id = @p7",
                        user).ExecuteNonQuery();
                    // Terminal rights are replaced wholesale, delete then insert every terminal,
                    // only when they were loaded for this user.
                    if (m_terminals != null)
                    {
                        ParameterizedCommand.Create(connection, transaction, "DELETE FROM privileges_terminals WHERE id = @p0", (int)id).ExecuteNonQuery();
                        foreach (TerminalPrivileges terminal in m_terminals)
                            ParameterizedCommand.Create(connection, transaction, "INSERT INTO privileges_terminals (id, code, cancommunicate) VALUES (@p0, @p1, @p2)",
                                (int)id, terminal.Code, Flag(terminal.CanCommunicate)).ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
            catch (DbException error)
            {
                ShowError(error);
                return;
            }
            // Kept so that a second Save updates this row instead of inserting another.
            m_userId = id;

            // A root user needs no company privileges (a new one has none to remove, as at the first
            // start, before any company); the others get theirs, one entry a privilege.
            bool ok = true;
            // An existing user always loses its old company entries, root or not; a non-root user
            // then gets the full set rebuilt from the fields.
            if (!isNew || !m_chkRoot.Checked)
            {
                DbManagerBase manager = Manager;
                ok = isNew || manager.DeleteConfiguration<UserPrivilegesCompaniesTable>(PrivilegesFilter(id));
                if (ok && !m_chkRoot.Checked)
                {
                    List<GroupConfiguration> privileges = new List<GroupConfiguration> { GroupConfiguration.Create(id, "employee", m_txtEmployee.Text) };
                    for (int i = 0; i < AccessColumns.Length; i++)
                        privileges.Add(GroupConfiguration.Create(id, AccessColumns[i], Math.Max(m_cmbAccess[i].SelectedIndex, 0)));
                    for (int i = 0; i < FlagColumns.Length; i++)
                        privileges.Add(GroupConfiguration.Create(id, FlagColumns[i], m_lstFlags.GetItemChecked(i)));
                    // Saved as one group for Template.companyId; each entry carries the user id.
                    ok = manager.SaveConfiguration<UserPrivilegesCompaniesTable>(CompanyGroupConfiguration.Create(null, Template.companyId, privileges));
                }
            }
            if (!ok)
            {
                // The user row is already committed at this point; only the company privileges
                // step reports here.
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // In OnlyRoot mode the first successful save closes the window with OK, which Open
            // returns.
            if (m_onlyRoot)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            LoadUsers();
        }

        private void DeleteUser()
        {
            // Nothing happens for an unsaved user or for one whose id text equals UserInfo.Id.
            if (m_userId < 0 || m_userId.ToString() == UserInfo.Id)
                return;
            if (MessageBox.Show(Idioma.MessageBoxText.DeleteUsers, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            try
            {
                using (DbConnection connection = ParameterizedCommand.Open())
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    // Terminal rows are removed before the user row, in the same transaction.
                    ParameterizedCommand.Create(connection, transaction, "DELETE FROM privileges_terminals WHERE id = @p0", (int)m_userId).ExecuteNonQuery();
                    ParameterizedCommand.Create(connection, transaction, "DELETE FROM users WHERE id = @p0", (int)m_userId).ExecuteNonQuery();
                    transaction.Commit();
                }
            }
            catch (DbException error)
            {
                ShowError(error);
            }
            // Company privileges are removed through the manager after the transaction, outside
            // it.
            if (!Manager.DeleteConfiguration<UserPrivilegesCompaniesTable>(PrivilegesFilter(m_userId)))
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Reloading the list and blanking the fields drop the deleted id from m_userIds and
            // m_userId.
            LoadUsers();
            NewUser();
        }
    }
}
