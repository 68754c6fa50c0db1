/*
 * Shows the login dialog as one shared form instance that is built on demand and reused by both
 * Open overloads and GetInstance. The company combo, and the company list on the main form, are
 * filled from the database manager passed to the modal Open. Accept checks the user, password and
 * selected company through Privileges.SetActiveUser. On success it saves the last user and company
 * to the user settings file and closes with OK.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Utils;
using SoftwareType = Shared.Common.SoftwareType;
using DrasaNix;
using NorreTra.Idioma;
using Utility.UserSettings;
using BD;
using ZallaTec.Idioma;
using CommonData.Class;
using Shared.Common;

namespace ZallaTec
{
    public partial class frmStart : TelneBex.EnterpriseTemplate
    {
        #region Declarations

        /// <summary>
        /// Shared by every Open and GetInstance call; ClearInstance resets it so the next call
        /// builds a new form.
        /// </summary>
        private static frmStart Instance = null;
        private DbManagerBase m_dbManager;

        #endregion

        #region Properties

        /// <summary>
        /// m_dbManager must be set before LoadCompanies, which hands it to frmMain.GetInstance.
        /// Passing false skips the prompt to create a company, so an empty list just hides the
        /// company row.
        /// </summary>
        public static DialogResult Open(SoftwareType softwareType, DbManagerBase dbManager = null)
        {
            CreateInstance(softwareType);
            Instance.m_dbManager = dbManager;
            if (Instance.LoadCompanies(false))
                return Instance.ShowDialog();
            else
                return DialogResult.Cancel;
        }

        /// <summary>
        /// Shows the form without blocking, owned by the parent window, and restores it if it was
        /// minimized.
        /// </summary>
        public static void Open(Form parent, SoftwareType softwareType)
        {
            CreateInstance(softwareType);
            Instance.WindowState = FormWindowState.Normal;
            Instance.Owner = parent;
            Instance.Show();
            Instance.Activate();
        }

        /// <summary>
        /// A form is built only when none exists, so a later call with a different softwareType
        /// keeps the first form and its type.
        /// </summary>
        private static void CreateInstance(SoftwareType softwareType)
        {
            if (Instance == null)
                Instance = new frmStart(softwareType);
        }

        public static frmStart GetInstance(SoftwareType softwareType)
        {
            CreateInstance(softwareType);
            return Instance;
        }

        protected override void ClearInstance()
        {
            Instance = null;
        }

        #endregion

        #region Event Handler

        protected override void WndProc(ref Message m)
        {
            // On the custom message from NativeMethods, the form is restored and brought forward
            // before default processing.
            if (m.Msg == NativeMethods.GO_EMPACWIN)
                ShowMe();

            base.WndProc(ref m);
        }

        private void ShowMe()
        {
            WindowState = FormWindowState.Normal;
            Show();
            Activate();
        }

        #endregion

        #region Constructor

        public frmStart(SoftwareType softwareType)
        {
            // The software type is stored on the shared template before the controls are built.
            Template.m_softwareType = softwareType;
            InitializeComponent();

            // The password box gets focus when a last user is remembered; frmStart_Shown repeats
            // this because focus cannot move to a control before the form is visible.
            this.m_txtUser.Text = UserSettings.LastUser;
            if (this.m_txtUser.Text != string.Empty)
                this.m_txtPassword.Focus();
        }

        #endregion

        #region Validation

        private bool IsValid(string user, string password)
        {
            // A semicolon in either field blocks login; for example "ab;c" shows the invalid
            // character message and returns false.
            if (user.IndexOf(";") >= 0 || password.IndexOf(";") >= 0)
            {
                MessageBox.Show(MessageBoxText.InvalidCharacter, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // The company must be valid only while its combo is shown, which is when at least one
            // company was loaded.
            if (m_cmbCompany.Visible && !m_cmbCompany.CheckErrors())
                    return false;

            return true;
        }

        #endregion

        #region Procedures

        /// <summary>
        /// Loads companies and asks the user to create one if none exist.
        /// </summary>
        private bool LoadCompanies()
        {
            return LoadCompanies(true);    
        }

        private bool LoadCompanies(bool checkNoCompanies)
        {
            bool result = true;
            List<CompanyConfiguration> companies = frmMain.GetInstance(m_dbManager).DbManager.GetCompaniesConfiguration(null, null);

            // Both lists are cleared first so that reloading does not duplicate entries.
            this.m_cmbCompany.Clear();
            frmMain f = frmMain.GetInstance();
            f.m_cmbCompanies.Clear();

            if (companies != null)
            {
                for (int i = 0; i < companies.Count; i++)
                {
                    var company = companies[i];
                    string key = company.CompanyId;
                    // Each item shows "id - description" and uses the id as its key; for example
                    // "01" with description "Central" gives "01 - Central". A missing description
                    // adds nothing after the dash.
                    string value = company["Descripcion", "Valor"]?.ToString();
                    this.m_cmbCompany.AddItem(key + " - " + value, key);
                    f.m_cmbCompanies.AddItem(key);
                }
            }

            if (this.m_cmbCompany.ItemCount == 0)
            {
                if (checkNoCompanies)
                {
                    
                    // Yes opens the companies form and reloads without asking again; No closes
                    // this form and makes the method return false.
                    if(MessageBox.Show(GeneralTexts.NoCompany, Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        frmCompanies.Open();
                        return LoadCompanies(false);
                    }
                    else
                    {
                        Close();
                        result = false;
                    }
                }

                this.m_cmbCompany.Visible = false;
                this.m_lblCompany.Visible = false;
                // Shrinks the form to take up the space of the hidden company row.
                this.Height = this.Height - 36;
                
            }
            else
            {
                // Preselects the company used last; if it is not in the list the combo stays empty
                // and the user is told to choose one.
                this.m_cmbCompany.SelectItem(UserSettings.LastCompany);
                if (this.m_cmbCompany.Text == string.Empty)
                    MessageBox.Show(GeneralTexts.MustChooseCompany, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return result;
        }

        #endregion

        #region Event Handler

        private void frmStart_Shown(object sender, EventArgs e)
        {
            if (this.m_txtUser.Text != string.Empty)
                this.m_txtPassword.Focus();
        }

        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            // Accept stays disabled while the user name is empty or only whitespace.
            this.cmdAccept.Enabled = this.m_txtUser.Text.Trim() != string.Empty;      
        }

        private void cmdAccept_Click(object sender, EventArgs e)
        {
            if (IsValid(m_txtUser.Text, m_txtPassword.Text))
            {
                // Sends the plain user name, hashes of the user name and password, and the
                // selected company key.
                if (Privileges.SetActiveUser(m_txtUser.Text, Encryption.Hash(m_txtUser.Text), Encryption.Hash(m_txtPassword.Text), m_cmbCompany.SelectedKey))
                {
                    // The connection settings file is made writable before the settings are saved
                    // and made read-only and hidden again afterwards.
                    if (File.Exists(BD.ConnectionSettings.ConnectionSettingsFilePath))
                    {
                        File.SetAttributes(BD.ConnectionSettings.ConnectionSettingsFilePath, FileAttributes.Normal);
                    }

                    UserSettings.LastUser = this.m_txtUser.Text;
                    UserSettings.LastCompany = this.m_cmbCompany.SelectedKey;
                    Utils.IniFiles.WriteFile(UserSettings.UserSettingsFile);
                    File.SetAttributes(BD.ConnectionSettings.ConnectionSettingsFilePath, FileAttributes.ReadOnly | FileAttributes.Hidden);

                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // Error code "1" shows the generic invalid user or password text; any other
                    // error shows its own description.
                    if (IDB.Err.Code == "1")
                        MessageBox.Show(GeneralTexts.InvalidIdPwd, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    else
                        MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

    }
}
