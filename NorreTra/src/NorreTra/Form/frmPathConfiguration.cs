/*
 * Shows a dialog that edits either a local folder path or a remote FTP, FTPS or SFTP location and
 * hands back the result as an IPathConfig. The form instance and the current configuration live in
 * static fields shared by both Open overloads and GetInstance, and each of these calls reloads the
 * protocol list and refills the controls from the stored configuration. On accept,
 * ValidateFormData checks the fields, then RetrieveFormData builds a config and checks it with
 * PathConfigClientProvider. Only a config that passes is kept; otherwise m_config is cleared and
 * the form stays open. The two radio buttons switch the remote-only controls on or off and empty
 * every text box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Client.Core;
using Client.FTP;
using Client.Provider;
using Client.SFTP;
using LiteControls.Forms;
using ExtensionMethods;
using Shared.Common.Extensions;
using Shared.Exceptions;
using DrasaNix;

namespace NorreTra.Form
{
    public partial class frmPathConfiguration : NakedInputForm
    {
        #region VARIABLES

        /// <summary>
        /// Shared by every caller. Open(text, config) returns this value after the modal dialog
        /// closes.
        /// </summary>
        private static IPathConfig m_config;
        /// <summary>
        /// The single form reused by every Open and GetInstance call until ClearInstance sets it to
        /// null.
        /// </summary>
        private static frmPathConfiguration m_instance;

        #endregion

        #region CONSTRUCTORS

        public frmPathConfiguration() : base()
        {
            InitializeComponent();
        }

        public frmPathConfiguration(IPathConfig config) : this()
        {
            // The config is stored only when a new instance is built, so calling CreateInstance on
            // an existing form leaves the current m_config in place.
            m_config = config;
        }

        #endregion

        #region LOGIC METHODS

        public static IPathConfig Open(string text, IPathConfig config)
        {
            CreateInstance(config, text);
            // Blocks until the dialog closes. The return value is whatever AcceptMethod or
            // ValidateFormData last left in m_config.
            m_instance.ShowDialog();
            return m_config;
        }

        public static void Open(System.Windows.Forms.Form parent, string text)
        {
            // A null config reaches m_config only if the instance is new. A form that is already
            // open keeps its configuration.
            CreateInstance(null, text);
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        private static void CreateInstance(IPathConfig config, string text = null)
        {
            if (m_instance == null)
            {
                m_instance = new frmPathConfiguration(config);
            }

            if (!string.IsNullOrEmpty(text))
            {
                m_instance.Text = text;
            }

            // Runs on every call, so the protocol list and fields always match the stored config,
            // even on a form that already exists.
            m_instance.LoadProtocolTypes();
            m_instance.LoadConfig();
        }

        public static frmPathConfiguration GetInstance(string text = null)
        {
            CreateInstance(null, text);

            return m_instance;
        }

        private void ResetInstance()
        {
            m_config = null;
        }

        protected override void ClearInstance()
        {
            // Dropping the reference makes the next Open or GetInstance build a new form from its
            // config argument.
            m_instance = null;
        }

        #endregion

        #region PROPERTIES

        public IPathConfig Config => m_config;

        #endregion

        #region FORM CONTROL EVENTS

        private void m_rdbLocalPath_CheckedChanged(object sender, EventArgs e)
        {
            // Switching radio buttons raises CheckedChanged on both of them, so the controls are
            // toggled and the values cleared by both handlers.
            ManageControls(false);
            ClearValues();
        }

        private void m_rdbRemotePath_CheckedChanged(object sender, EventArgs e)
        {
            ManageControls(true);
            ClearValues();
        }

        private void m_btnChoosePath_Click(object sender, EventArgs e)
        {
            FolderBrowser();
        }

        #endregion

        #region FORM METHODS

        public override void AcceptMethod()
        {
            try
            {
                // Retry or None leaves the form open so the user can correct the input.
                switch (RetrieveFormData())
                {
                    case DialogResult.OK:
                    case DialogResult.Cancel:
                        Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from ValidateConfig, discards the config and keeps
                // the form open.
                m_config = null;
                MessageBox.Show(ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void CancelMethod()
        {
            // m_config is left untouched here, so Open(text, config) still returns the
            // configuration held before the dialog was cancelled.
            ClearInstance();
            Close();
        }

        private void ClearValues()
        {
            m_tbFilePath.Text = null;
            m_tbHost.Text = null;
            m_tbPort.Text = null;
            m_tbUser.Text = null;
            m_tbPassword.Text = null;
        }

        private void LoadProtocolTypes()
        {
            // The list is cleared first because CreateInstance reloads it on every call.
            m_cmbProtocolType.Clear();
            foreach (var item in EnumExtensions.ToEnumerable<RemoteConnectionType>())
            {
                // The key is the enum's integer value as text, for example "2", which SelectItem
                // in LoadConfig and SelectedKey in RetrieveFormData both rely on.
                m_cmbProtocolType.AddItem(item.ToString(), $"{(int) item}");
            }
        }

        internal void FolderBrowser()
        {
            if (m_rdbRemotePath.Checked)
                return;

            // The browser starts in the folder already typed, but only if that folder exists.
            if (!string.IsNullOrEmpty(m_tbFilePath.Text) && System.IO.Directory.Exists(m_tbFilePath.Text))
            {
                m_fbLocalPath.SelectedPath = m_tbFilePath.Text;
            }

            if (m_fbLocalPath.ShowDialog() == DialogResult.OK)
            {
                m_tbFilePath.Text = m_fbLocalPath.SelectedPath;
            }
        }

        internal void LoadConfig()
        {
            // The radio button is checked before any text is filled in, because the CheckedChanged
            // handlers clear every text box. A config of any other IPathConfig type leaves the
            // controls unchanged.
            switch (m_config)
            {
                case null:
                    m_rdbLocalPath.Checked = true;
                    ManageControls(remote: false);
                    break;
                case LocalPathConfig config:
                    m_rdbLocalPath.Checked = true;
                    ManageControls(remote: false);
                    m_tbFilePath.Text = config.FullPath;
                    break;
                case FTPPathConfig config:
                    m_rdbRemotePath.Checked = true;
                    ManageControls(remote: true);
                    // This runs after ManageControls, so it replaces the default selection of
                    // index 0 with the saved protocol.
                    m_cmbProtocolType.SelectItem($"{(int) config.ConnectionType}");
                    m_tbFilePath.Text = config.FullPath;
                    m_tbHost.Text = config.Host;
                    m_tbPort.Text = config.Port.ToString();
                    m_tbUser.Text = config.User;
                    m_tbPassword.Text = config.Password;
                    break;
                case SFTPPathConfig config:
                    m_rdbRemotePath.Checked = true;
                    ManageControls(remote: true);
                    m_cmbProtocolType.SelectItem($"{(int) config.ConnectionType}");
                    m_tbFilePath.Text = config.FullPath;
                    m_tbHost.Text = config.Host;
                    m_tbPort.Text = config.Port.ToString();
                    m_tbUser.Text = config.User;
                    m_tbPassword.Text = config.Password;
                    break;
            }
        }

        private void ManageControls(bool remote)
        {
            m_cmbProtocolType.Enabled = remote;
            // Index 0 selects the first RemoteConnectionType in enum order, and -1 clears the
            // selection for local paths.
            m_cmbProtocolType.SelectedIndex = remote ? 0 : -1;
            m_lbHost.Visible = remote;
            m_tbHost.Visible = remote;
            m_lbPort.Visible = remote;
            m_tbPort.Visible = remote;
            m_lbUser.Visible = remote;
            m_tbUser.Visible = remote;
            m_lbPassword.Visible = remote;
            m_tbPassword.Visible = remote;
            m_btnChoosePath.Visible = !remote;
        }

        private DialogResult RetrieveFormData()
        {
            // ValidateFormData is three-valued: null means the user chose to remove the config,
            // which is already null, so the form closes with OK. False means retry, and true means
            // the fields are complete.
            var dialogResult = DialogResult.None;
            var validateFormData = ValidateFormData();

            if (validateFormData == null)
            {
                dialogResult = DialogResult.OK;
                return dialogResult;
            }

            if (validateFormData == false)
            {
                dialogResult = DialogResult.Retry;
                return dialogResult;
            }

            IPathConfig pathConfig = null;

            if (m_rdbLocalPath.Checked)
            {
                var path = m_tbFilePath.Text;
                pathConfig = LocalPathConfig.New(path);
            }
            else if (m_rdbRemotePath.Checked)
            {
                var path = m_tbFilePath.Text;
                var host = m_tbHost.Text;
                var port = m_tbPort.Text.ToInt();
                var user = m_tbUser.Text;
                var password = m_tbPassword.Text;
                // The key text is converted to int and then to the enum, for example "2" becomes
                // the member whose value is 2.
                var protocolType = m_cmbProtocolType.SelectedKey.ToInt().ParseEnum<RemoteConnectionType>();

                // A protocol that is none of Ftp, Ftps or Sftp leaves pathConfig null, which gives
                // Retry below.
                if (protocolType == RemoteConnectionType.Ftp || protocolType == RemoteConnectionType.Ftps)
                {
                    pathConfig = FTPPathConfig.New(host, port, user, password, path, false, protocolType);
                }
                else if (protocolType == RemoteConnectionType.Sftp)
                {
                    pathConfig = SFTPPathConfig.New(host, port, user, password, path, protocolType);
                }
            }

            // ValidateConfig runs only when a config was built. A false result clears m_config, so
            // a rejected entry is never returned.
            var result = pathConfig != null && PathConfigClientProvider.ValidateConfig(pathConfig);

            if (result)
            {
                m_config = pathConfig;
                dialogResult = DialogResult.OK;
            }
            else
            {
                m_config = null;
                dialogResult = DialogResult.Retry;
            }

            return dialogResult;
        }

        private bool? ValidateFormData()
        {
            var errs = new List<string>();

            if (m_rdbLocalPath.Checked)
            {
                if (string.IsNullOrEmpty(m_tbFilePath.Text))
                {
                    errs.Add("Path is mandatory.");
                }
            }
            else if (m_rdbRemotePath.Checked)
            {
                if (string.IsNullOrEmpty(m_tbFilePath.Text))
                {
                    errs.Add("Path is mandatory.");
                }

                if (string.IsNullOrEmpty(m_tbHost.Text))
                {
                    errs.Add("Host is mandatory.");
                }

                if (string.IsNullOrEmpty(m_tbPort.Text))
                {
                    errs.Add("Port is mandatory.");
                }
                else
                {
                    var isNumber = int.TryParse(m_tbPort.Text, out int port);
                    // Text that is not a number, or a value such as 0 or 70000, fails this check.
                    if (!isNumber || !port.IsBetween(1, 65535))
                    {
                        errs.Add("Port must be a valid number [1-65535].");
                    }
                }

                if (string.IsNullOrEmpty(m_tbUser.Text))
                {
                    errs.Add("User is mandatory.");
                }

                if (string.IsNullOrEmpty(m_tbPassword.Text))
                {
                    errs.Add("Password is mandatory.");
                }
            }

            if (!errs.Any())
            {
                return true;
            }

            // When a config already exists, the collected error messages are not shown. The user
            // is only asked whether to drop the config.
            if (m_config != null)
            {
                var dialogResult = MessageBox.Show("Remove current configuration?", Text, MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);

                switch (dialogResult)
                {
                    case DialogResult.Yes:
                        // Returning null lets RetrieveFormData close the form with OK and no
                        // config.
                        m_config = null;
                        return null;
                    case DialogResult.No:
                        // "No" restores the saved values into the controls and returns false, so
                        // the form stays open. "Cancel" returns false and leaves the edited values
                        // as they are.
                        LoadConfig();
                        break;
                }
            }
            else
            {
                MessageBox.Show(string.Join(Environment.NewLine, errs), "Errors", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            return false;
        }

        #endregion
    }
}
