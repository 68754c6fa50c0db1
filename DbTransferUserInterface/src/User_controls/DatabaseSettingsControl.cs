/*
 * Holds the inputs for one database connection. The constructor builds six labelled rows and an
 * error line. DataSource loads a settings object into the inputs and reads a new one back from
 * them, and ValidateData checks the inputs before the caller reads DataSource. The getter copies
 * the fields this control does not edit from the last object given to the setter, so the setter
 * has to run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BD;

namespace DbTransferUserInterface.User_controls
{
    /// <summary>
    /// Edits a database's connection settings: server type, address, authentication, user,
    /// password and database name. DataSource gives new settings with the id and company of the
    /// ones it was given.
    /// </summary>
    public class DatabaseSettingsControl : UserControl
    {
        /// <summary>
        /// Sets the order of the server type list; a type missing here is appended by the
        /// DataSource setter.
        /// </summary>
        private static readonly ServerType[] ServerTypes = { ServerType.SqlServer, ServerType.MySql, ServerType.PostgreSQL, ServerType.Oracle, ServerType.Access, ServerType.SQLite };

        private DbSettings m_settings;
        private readonly ComboBox m_cbServerType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox m_txtServer = new TextBox();
        private readonly ComboBox m_cbAuthentication = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox m_txtUser = new TextBox();
        private readonly TextBox m_txtPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly TextBox m_txtDatabase = new TextBox();
        private readonly Label m_lblError = new Label { ForeColor = Color.FromArgb(170, 0, 0) };

        public DatabaseSettingsControl()
        {
            foreach (ServerType type in ServerTypes) m_cbServerType.Items.Add(type);
            // Every value of the authentication enum is offered.
            foreach (AuthentificationSystem system in Enum.GetValues(typeof(AuthentificationSystem))) m_cbAuthentication.Items.Add(system);
            AddRow(0, "Server type:", m_cbServerType);
            AddRow(1, "Server:", m_txtServer);
            AddRow(2, "Authentication:", m_cbAuthentication);
            AddRow(3, "User:", m_txtUser);
            AddRow(4, "Password:", m_txtPassword);
            AddRow(5, "Database:", m_txtDatabase);
            // The error line sits as a seventh row at y 6 × 28 = 168, and the control's height of
            // 197 leaves room for its 28 pixels.
            m_lblError.Location = new Point(0, 6 * 28);
            m_lblError.Size = new Size(460, 28);
            Controls.Add(m_lblError);
            Size = new Size(470, 197);
        }

        private void AddRow(int row, string text, Control input)
        {
            // Rows are 28 pixels apart; the label is moved 3 pixels down so its text lines up with
            // the input beside it.
            Controls.Add(new Label { Text = text, Location = new Point(0, row * 28 + 3), Size = new Size(130, 20) });
            input.Location = new Point(135, row * 28);
            input.Size = new Size(320, 21);
            Controls.Add(input);
        }

        public DbSettings DataSource
        {
            get
            {
                // A new object is built on each read: server, user and database are trimmed, the
                // password is kept exactly as typed, and the encryption and certificate flags pass
                // through unchanged because the control has no input for them.
                return new DbSettings(m_settings.Id, (ServerType)m_cbServerType.SelectedItem, m_txtServer.Text.Trim(),
                    m_txtUser.Text.Trim(), m_txtPassword.Text, m_txtDatabase.Text.Trim(),
                    (AuthentificationSystem)m_cbAuthentication.SelectedItem, m_settings.CompanyId,
                    m_settings.EncryptConnection, m_settings.AcceptAnyCertificate);
            }
            set
            {
                m_settings = value;
                // A drop-down list can only select an item it holds, so a type outside ServerTypes
                // is appended first.
                if (!m_cbServerType.Items.Contains(value.DbServerType)) m_cbServerType.Items.Add(value.DbServerType);
                m_cbServerType.SelectedItem = value.DbServerType;
                m_txtServer.Text = value.ServerAddress;
                m_cbAuthentication.SelectedItem = value.DbAuthentificationSystem;
                m_txtUser.Text = value.User;
                m_txtPassword.Text = value.Password;
                m_txtDatabase.Text = value.Database;
                // A message left by an earlier ValidateData is cleared when new settings are
                // loaded.
                m_lblError.Text = string.Empty;
            }
        }

        /// <summary>
        /// The server and the database must be named, and the user too when the database's own
        /// login is used; otherwise the control says what is missing and gives false.
        /// </summary>
        public bool ValidateData()
        {
            // Example: server "srv", database "db" and database login with a user of only spaces
            // gives false; with any other authentication the user may stay empty.
            bool state = m_txtServer.Text.Trim().Length > 0 && m_txtDatabase.Text.Trim().Length > 0 &&
                ((AuthentificationSystem)m_cbAuthentication.SelectedItem != AuthentificationSystem.DatabaseLogin || m_txtUser.Text.Trim().Length > 0);
            m_lblError.Text = state ? string.Empty : Language.ErrorTexts.IncompleteDatabaseSettings;
            return state;
        }
    }
}
