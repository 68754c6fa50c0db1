/*
 * A single shared settings window edits the SMTP client configuration that the Mail class stores.
 * When the base form signals load complete, the stored values are read into the fields. Accept
 * writes every field back in one call, and a test button sends a message with the values on
 * screen, whether or not they have been saved. The static m_instance is shared by GetInstance,
 * Open and ClearInstance. InitializeComponent must run before any method touches a control field.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using static BD.IDB;

using LiteInputForm = LiteControls.Forms.NakedInputForm;

using DrasaNix;

using MySmtpClient;
using System.ComponentModel;

#endregion


namespace ZallaTec
{
	/// <summary>
	/// The Accept and Cancel buttons and the AcceptMethod, CancelMethod and ClearInstance hooks
	/// come from the base input form; this class only restyles the buttons and supplies the
	/// overrides.
	/// </summary>
	public class frmMailClientSettings : LiteInputForm
	{

		#region Instance code
		/// <summary>
		/// One shared form per application, so opening the window twice shows the same instance.
		/// </summary>
		private static frmMailClientSettings m_instance = null;

		// Factory method
		public static frmMailClientSettings GetInstance()
		{
			//create
			if(m_instance == null)
                m_instance = new frmMailClientSettings();
            
            //return
			return m_instance;
		}

        // Open method
        public static void Open(Form parent)
		{
			//get a single instance from frmMailClientSettings (singleton pattern)
			frmMailClientSettings f = GetInstance();
			// The form opens as an MDI child of the given parent, and its state is reset to Normal
			// in case it was minimized or maximized.
			f.MdiParent = parent;
			f.WindowState = FormWindowState.Normal;
			// Show on a form already open only brings it forward; the fields keep whatever the
			// user last typed.
			f.Show();
		}


		#endregion


		private LiteButton m_cmdTestMail;
        private System.Windows.Forms.Label m_lblTestRecipient;
        private DrasaNix.LiteTextBox m_txtTestRecipient;
        private LiteCheckBox m_chkUseDefaultSettings;
        private LiteGroup gbMail;
        private LiteTextBox m_txtMailAddress;
        private System.Windows.Forms.Label m_lblMailAddress;
        private LiteTextBox m_txtUserMail;
        private LiteTextBox m_txtMailServer;
        private System.Windows.Forms.Label m_lblMailUser;
        private System.Windows.Forms.Label m_lblServerPassword;
        private LiteTextBox m_txtPassword;
        private System.Windows.Forms.Label m_lblServerPort;
        /// <summary>
        /// The designer limits the port to 0–65535 and starts it at 25, so the (int) casts in
        /// SaveSettings and TestMail never overflow.
        /// </summary>
        private LiteNumericUpDown m_udServerPort;
        private System.Windows.Forms.Label m_lblMailServer;
        private LiteCheckBox m_chkRequiresAuthentification;
        /// <summary>
        /// The panel holds the server, port, sender address, user and password controls. The SSL
        /// and authentication boxes sit beside it in gbMail, so disabling the panel leaves them
        /// untouched.
        /// </summary>
        private System.Windows.Forms.Panel pnlMailSettings;
        private System.Windows.Forms.CheckBox m_chkEnableSSL;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clearing the static reference lets GetInstance build a new form on the next Open. If
        /// this were skipped, GetInstance would keep returning the old form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }

        #region Construction / Destruction & Initialization & Loading

        private frmMailClientSettings()
        {
            // Every control field is null until this call returns, so the call that follows must
            // stay after it.
            this.InitializeComponent();

            // The use-default checkbox is hidden and disabled here, and nothing else sets it, so
            // TestMail always takes the branch that sends with the values on screen.
            this.DisableDefaultSettingsControls();
        }

        private void DisableDefaultSettingsControls()
        {
            this.m_chkUseDefaultSettings.Enabled = false;
            this.m_chkUseDefaultSettings.Visible = false;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Reads all fields at once and passes them positionally as user, server, password, sender
        /// address, port, authentication and SSL. Swapping two string arguments would still compile
        /// but would store the values in the wrong slots.
        /// </summary>
        private void SaveSettings()
        {
            bool ok;

            try
            {
                MySmtpClient.SmtpAuthentication requiresAuthentification;

                // This checkbox-to-enum mapping must match the one in TestMail and the reverse
                // mapping in LoadSettings.
                if (m_chkRequiresAuthentification.Checked)
                    requiresAuthentification = MySmtpClient.SmtpAuthentication.Yes;
                else
                    requiresAuthentification = MySmtpClient.SmtpAuthentication.No;


                // The password goes to the store exactly as typed, and the user name is sent even
                // when its box is disabled.
                Mail.SetClientConfiguration(
                    m_txtUserMail.Text,
                    m_txtMailServer.Text,
                    m_txtPassword.Text,
                    m_txtMailAddress.Text,
                    (int)m_udServerPort.Value,
                    requiresAuthentification,
                    m_chkEnableSSL.Checked);


                ok = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ok = false;
            }

            // The confirmation appears only when SetClientConfiguration returned without an
            // exception. An error message replaces it otherwise.
            if (ok)
                MessageBox.Show(LiteControls.Idioma.GeneralTexts.ConfigurationSaved, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// The out parameters come back in the order user, server, password, address, port,
        /// authentication and SSL, which matches the arguments of SetClientConfiguration.
        /// </summary>
        private void LoadSettings()
        {
            string adress, smtpServer, password, userName;
            int port;
            MySmtpClient.SmtpAuthentication authentification;
            bool enableSSL;

            // Fields are filled only when a stored configuration exists. Otherwise the designer
            // defaults stay: port 25 and authentication checked.
            if(MySmtpClient.Mail.GetClientConfiguration(out userName, out smtpServer, out password, out adress, out port, out authentification, out enableSSL) == MailConfigFileExits.Yes)
            {
                m_txtUserMail.Text = userName;
                m_txtMailServer.Text = smtpServer;
                m_txtPassword.Text = password;
                m_txtMailAddress.Text = adress;
                // The stored int becomes the control's Value, so a stored port of 587 shows as
                // 587.
                m_udServerPort.Value = port;
                // A change to Checked raises the handler that enables or disables the user and
                // password boxes, so the loaded value also sets their state.
                m_chkRequiresAuthentification.Checked = (authentification == MySmtpClient.SmtpAuthentication.Yes);
                m_chkEnableSSL.Checked = enableSSL;
            }
        }

        #endregion

        #region Virtual atribs and methos

        /// <summary>
        /// Saving leaves the form open; only Cancel closes it.
        /// </summary>
        public override void AcceptMethod()
        {
            this.SaveSettings();
        }

        public override void CancelMethod()
        {
            this.Close();
        }

        #endregion

        #region Events

        /// <summary>
        /// Builds a message from localized subject and body texts, a fixed sender and reply
        /// address, and the recipient from the box. It then sends it and reports the result in a
        /// message box.
        /// </summary>
        private void TestMail()
        {
            // Only a completely empty recipient is rejected. Whitespace or a malformed address
            // goes on to the send.
            if (m_txtTestRecipient.Text == string.Empty)
            {
                m_txtTestRecipient.SetError(NorreTra.Idioma.GeneralTexts.NoBlankField);
                return;
            }

            MySmtpClient.Mail m = new MySmtpClient.Mail(false);

            m.Sender = "test@mailsender.example";
            m.Subject = MySmtpClient.Idioma.MailTexts.TestMailSubject;
            m.Body = MySmtpClient.Idioma.MailTexts.TestMailBody;
            m.ReplyTo = "test@mailsender.example";
            
            // The text goes in unchanged, so surrounding spaces reach the mail component as typed.
            m.Recipient = m_txtTestRecipient.Text;

            bool sent;
            if(m_chkUseDefaultSettings.Checked)
                sent = m.SendMail(true);
            else
            {
            
                MySmtpClient.SmtpAuthentication requiresAuthentification;

                if (m_chkRequiresAuthentification.Checked)
                    requiresAuthentification=MySmtpClient.SmtpAuthentication.Yes;
                else
                    requiresAuthentification=MySmtpClient.SmtpAuthentication.No;

                // The test sends with the current field values, not the saved configuration, so
                // staff can check settings before accepting them.
                sent = m.SendMail(m_txtUserMail.Text, m_txtMailServer.Text, m_txtPassword.Text, m_txtMailAddress.Text, (int)m_udServerPort.Value, requiresAuthentification, this.m_chkEnableSSL.Checked);
            }

            if(sent)
                MessageBox.Show(MySmtpClient.Idioma.MailTexts.MailSuccesfullySent, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        
        private void m_chkUseDefaultSettings_CheckedChanged(object sender, System.EventArgs e)
        {
            // Disabling the panel disables every server field inside it at once. The
            // authentication box sits outside the panel, so it needs its own line.
            pnlMailSettings.Enabled = !m_chkUseDefaultSettings.Checked;
            m_chkRequiresAuthentification.Enabled = !m_chkUseDefaultSettings.Checked;
        }

        private void frmMailClientSettings_LoadComplete(object sender, System.EventArgs e)
        {
            // Settings load once the base form reports the load is complete, after the controls
            // exist.
            this.LoadSettings();
        }

        private void m_cmdTestMail_Click(object sender, System.EventArgs e)
        {
            this.TestMail();
        }

        #endregion

        /// <summary>
        /// The designer sets Checked before it attaches this handler, so the handler does not run
        /// at startup. Both boxes start enabled, which matches the checked default.
        /// </summary>
        private void m_chkRequiresAuthentification_CheckedChanged(object sender, System.EventArgs e)
        {
            // The user name and password are needed only when authentication is on.
            m_txtPassword.Enabled = m_chkRequiresAuthentification.Checked;
            m_txtUserMail.Enabled = m_chkRequiresAuthentification.Checked;
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Disposes the designer's component container, if one was created, before the base form
		/// releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
        #endregion
        /// <summary>
        /// Most sizes, positions and texts come from the form's resource file through
        /// ApplyResources. Each SetChildIndex(…, 0) moves a control to the front of the z-order, so
        /// m_cmdCancel, set last, ends up in front.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMailClientSettings));
            this.m_cmdTestMail = new DrasaNix.LiteButton();
            this.m_lblTestRecipient = new System.Windows.Forms.Label();
            this.m_txtTestRecipient = new DrasaNix.LiteTextBox();
            this.m_chkUseDefaultSettings = new DrasaNix.LiteCheckBox();
            this.gbMail = new DrasaNix.LiteGroup();
            this.m_chkEnableSSL = new System.Windows.Forms.CheckBox();
            this.pnlMailSettings = new System.Windows.Forms.Panel();
            this.m_txtMailAddress = new DrasaNix.LiteTextBox();
            this.m_lblMailAddress = new System.Windows.Forms.Label();
            this.m_txtUserMail = new DrasaNix.LiteTextBox();
            this.m_txtMailServer = new DrasaNix.LiteTextBox();
            this.m_lblMailUser = new System.Windows.Forms.Label();
            this.m_lblServerPassword = new System.Windows.Forms.Label();
            this.m_txtPassword = new DrasaNix.LiteTextBox();
            this.m_lblServerPort = new System.Windows.Forms.Label();
            this.m_udServerPort = new DrasaNix.LiteNumericUpDown();
            this.m_lblMailServer = new System.Windows.Forms.Label();
            this.m_chkRequiresAuthentification = new DrasaNix.LiteCheckBox();
            this.gbMail.SuspendLayout();
            this.pnlMailSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_cmdTestMail
            // 
            this.m_cmdTestMail.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdTestMail.BackgroundTexture")));
            this.m_cmdTestMail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdTestMail.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdTestMail.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdTestMail.DropDownVisible = false;
            this.m_cmdTestMail.Icon = global::ZallaTec.Properties.Resources.test16;
            resources.ApplyResources(this.m_cmdTestMail, "m_cmdTestMail");
            this.m_cmdTestMail.InvalidateStyles = false;
            this.m_cmdTestMail.Name = "m_cmdTestMail";
            this.m_cmdTestMail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdTestMail.Click += new System.EventHandler(this.m_cmdTestMail_Click);
            // 
            // m_lblTestRecipient
            // 
            resources.ApplyResources(this.m_lblTestRecipient, "m_lblTestRecipient");
            this.m_lblTestRecipient.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTestRecipient.Name = "m_lblTestRecipient";
            // 
            // m_txtTestRecipient
            // 
            this.m_txtTestRecipient.AcceptsReturn = false;
            this.m_txtTestRecipient.AcceptsTab = false;
            resources.ApplyResources(this.m_txtTestRecipient, "m_txtTestRecipient");
            this.m_txtTestRecipient.DataType = DrasaNix.TypeAllowed.String;
            this.m_txtTestRecipient.DbField = null;
            this.m_txtTestRecipient.HideWhenDisabled = false;
            this.m_txtTestRecipient.InvalidateStyles = false;
            this.m_txtTestRecipient.IsDbNullable = false;
            this.m_txtTestRecipient.MaxLength = 255;
            this.m_txtTestRecipient.MultiLine = false;
            this.m_txtTestRecipient.Name = "m_txtTestRecipient";
            this.m_txtTestRecipient.PasswordChar = '\0';
            this.m_txtTestRecipient.ReadOnly = false;
            this.m_txtTestRecipient.ScapeChar = '\'';
            this.m_txtTestRecipient.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtTestRecipient.Separator = DrasaNix.DecimalCharacter.Dot;
            this.m_txtTestRecipient.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTestRecipient.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_txtTestRecipient.StyleDisabled.BorderWidth = 2;
            this.m_txtTestRecipient.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtTestRecipient.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_txtTestRecipient.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_txtTestRecipient.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTestRecipient.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtTestRecipient.StyleError.BorderWidth = 2;
            this.m_txtTestRecipient.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtTestRecipient.StyleError.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_txtTestRecipient.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtTestRecipient.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTestRecipient.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtTestRecipient.StyleFocused.BorderWidth = 2;
            this.m_txtTestRecipient.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtTestRecipient.StyleFocused.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_txtTestRecipient.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtTestRecipient.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTestRecipient.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtTestRecipient.StyleNormal.BorderWidth = 2;
            this.m_txtTestRecipient.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtTestRecipient.StyleNormal.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_txtTestRecipient.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_chkUseDefaultSettings
            // 
            resources.ApplyResources(this.m_chkUseDefaultSettings, "m_chkUseDefaultSettings");
            this.m_chkUseDefaultSettings.BackColor = System.Drawing.Color.Transparent;
            this.m_chkUseDefaultSettings.DbField = null;
            this.m_chkUseDefaultSettings.Error = false;
            this.m_chkUseDefaultSettings.Name = "m_chkUseDefaultSettings";
            this.m_chkUseDefaultSettings.UseVisualStyleBackColor = false;
            this.m_chkUseDefaultSettings.CheckedChanged += new System.EventHandler(this.m_chkUseDefaultSettings_CheckedChanged);
            // 
            // gbMail
            // 
            resources.ApplyResources(this.gbMail, "gbMail");
            this.gbMail.BackColor = System.Drawing.Color.Transparent;
            this.gbMail.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.gbMail.Controls.Add(this.m_chkEnableSSL);
            this.gbMail.Controls.Add(this.pnlMailSettings);
            this.gbMail.Controls.Add(this.m_chkRequiresAuthentification);
            this.gbMail.Controls.Add(this.m_lblTestRecipient);
            this.gbMail.Controls.Add(this.m_txtTestRecipient);
            this.gbMail.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.gbMail.HeaderSize = 20;
            this.gbMail.Icon = null;
            this.gbMail.InvalidateStyles = false;
            this.gbMail.Name = "gbMail";
            this.gbMail.StyleDisabled.Body.Angle = 90;
            this.gbMail.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbMail.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbMail.StyleDisabled.Body.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.gbMail.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbMail.StyleDisabled.BorderWidth = 0;
            this.gbMail.StyleDisabled.Header.Angle = 90;
            this.gbMail.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbMail.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbMail.StyleDisabled.Header.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.gbMail.StyleDisabled.ShowSeparator = false;
            this.gbMail.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbMail.StyleNormal.Body.Angle = 90;
            this.gbMail.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbMail.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbMail.StyleNormal.Body.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.gbMail.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbMail.StyleNormal.BorderWidth = 0;
            this.gbMail.StyleNormal.Header.Angle = 90;
            this.gbMail.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbMail.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbMail.StyleNormal.Header.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.gbMail.StyleNormal.ShowSeparator = false;
            this.gbMail.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbMail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkEnableSSL
            // 
            resources.ApplyResources(this.m_chkEnableSSL, "m_chkEnableSSL");
            this.m_chkEnableSSL.Name = "m_chkEnableSSL";
            this.m_chkEnableSSL.UseVisualStyleBackColor = true;
            // 
            // pnlMailSettings
            // 
            this.pnlMailSettings.Controls.Add(this.m_txtMailAddress);
            this.pnlMailSettings.Controls.Add(this.m_lblMailAddress);
            this.pnlMailSettings.Controls.Add(this.m_txtUserMail);
            this.pnlMailSettings.Controls.Add(this.m_txtMailServer);
            this.pnlMailSettings.Controls.Add(this.m_lblMailUser);
            this.pnlMailSettings.Controls.Add(this.m_lblServerPassword);
            this.pnlMailSettings.Controls.Add(this.m_txtPassword);
            this.pnlMailSettings.Controls.Add(this.m_lblServerPort);
            this.pnlMailSettings.Controls.Add(this.m_udServerPort);
            this.pnlMailSettings.Controls.Add(this.m_lblMailServer);
            resources.ApplyResources(this.pnlMailSettings, "pnlMailSettings");
            this.pnlMailSettings.Name = "pnlMailSettings";
            // 
            // m_txtMailAddress
            // 
            this.m_txtMailAddress.AcceptsReturn = false;
            this.m_txtMailAddress.AcceptsTab = false;
            resources.ApplyResources(this.m_txtMailAddress, "m_txtMailAddress");
            this.m_txtMailAddress.DataType = DrasaNix.TypeAllowed.String;
            this.m_txtMailAddress.DbField = null;
            this.m_txtMailAddress.HideWhenDisabled = false;
            this.m_txtMailAddress.InvalidateStyles = false;
            this.m_txtMailAddress.IsDbNullable = false;
            this.m_txtMailAddress.MaxLength = 255;
            this.m_txtMailAddress.MultiLine = false;
            this.m_txtMailAddress.Name = "m_txtMailAddress";
            this.m_txtMailAddress.PasswordChar = '\0';
            this.m_txtMailAddress.ReadOnly = false;
            this.m_txtMailAddress.ScapeChar = '\'';
            this.m_txtMailAddress.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtMailAddress.Separator = DrasaNix.DecimalCharacter.Dot;
            // 
            // m_lblMailAddress
            // 
            resources.ApplyResources(this.m_lblMailAddress, "m_lblMailAddress");
            this.m_lblMailAddress.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMailAddress.Name = "m_lblMailAddress";
            // 
            // m_txtUserMail
            // 
            this.m_txtUserMail.AcceptsReturn = false;
            this.m_txtUserMail.AcceptsTab = false;
            resources.ApplyResources(this.m_txtUserMail, "m_txtUserMail");
            this.m_txtUserMail.DataType = DrasaNix.TypeAllowed.String;
            this.m_txtUserMail.DbField = null;
            this.m_txtUserMail.HideWhenDisabled = true;
            this.m_txtUserMail.InvalidateStyles = false;
            this.m_txtUserMail.IsDbNullable = false;
            this.m_txtUserMail.MaxLength = 255;
            this.m_txtUserMail.MultiLine = false;
            this.m_txtUserMail.Name = "m_txtUserMail";
            this.m_txtUserMail.PasswordChar = '\0';
            this.m_txtUserMail.ReadOnly = false;
            this.m_txtUserMail.ScapeChar = '\'';
            this.m_txtUserMail.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtUserMail.Separator = DrasaNix.DecimalCharacter.Dot;
            // 
            // m_txtMailServer
            // 
            this.m_txtMailServer.AcceptsReturn = false;
            this.m_txtMailServer.AcceptsTab = false;
            resources.ApplyResources(this.m_txtMailServer, "m_txtMailServer");
            this.m_txtMailServer.DataType = DrasaNix.TypeAllowed.String;
            this.m_txtMailServer.DbField = null;
            this.m_txtMailServer.HideWhenDisabled = false;
            this.m_txtMailServer.InvalidateStyles = false;
            this.m_txtMailServer.IsDbNullable = false;
            this.m_txtMailServer.MaxLength = 255;
            this.m_txtMailServer.MultiLine = false;
            this.m_txtMailServer.Name = "m_txtMailServer";
            this.m_txtMailServer.PasswordChar = '\0';
            this.m_txtMailServer.ReadOnly = false;
            this.m_txtMailServer.ScapeChar = '\'';
            this.m_txtMailServer.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtMailServer.Separator = DrasaNix.DecimalCharacter.Dot;
            // 
            // m_lblMailUser
            // 
            resources.ApplyResources(this.m_lblMailUser, "m_lblMailUser");
            this.m_lblMailUser.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMailUser.Name = "m_lblMailUser";
            // 
            // m_lblServerPassword
            // 
            resources.ApplyResources(this.m_lblServerPassword, "m_lblServerPassword");
            this.m_lblServerPassword.BackColor = System.Drawing.Color.Transparent;
            this.m_lblServerPassword.Name = "m_lblServerPassword";
            // 
            // m_txtPassword
            // 
            this.m_txtPassword.AcceptsReturn = false;
            this.m_txtPassword.AcceptsTab = false;
            resources.ApplyResources(this.m_txtPassword, "m_txtPassword");
            this.m_txtPassword.DataType = DrasaNix.TypeAllowed.String;
            this.m_txtPassword.DbField = null;
            this.m_txtPassword.HideWhenDisabled = true;
            this.m_txtPassword.InvalidateStyles = false;
            this.m_txtPassword.IsDbNullable = false;
            this.m_txtPassword.MaxLength = 255;
            this.m_txtPassword.MultiLine = false;
            this.m_txtPassword.Name = "m_txtPassword";
            this.m_txtPassword.PasswordChar = '*';
            this.m_txtPassword.ReadOnly = false;
            this.m_txtPassword.ScapeChar = '\'';
            this.m_txtPassword.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtPassword.Separator = DrasaNix.DecimalCharacter.Dot;
            // 
            // m_lblServerPort
            // 
            resources.ApplyResources(this.m_lblServerPort, "m_lblServerPort");
            this.m_lblServerPort.BackColor = System.Drawing.Color.Transparent;
            this.m_lblServerPort.Name = "m_lblServerPort";
            // 
            // m_udServerPort
            // 
            resources.ApplyResources(this.m_udServerPort, "m_udServerPort");
            this.m_udServerPort.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udServerPort.DbField = null;
            this.m_udServerPort.HideWhenDisabled = false;
            this.m_udServerPort.InvalidateStyles = false;
            this.m_udServerPort.IsNullable = false;
            this.m_udServerPort.MaxValue = 65535;
            this.m_udServerPort.MinValue = 0;
            this.m_udServerPort.Name = "m_udServerPort";
            this.m_udServerPort.StyleButtonsClick = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udServerPort.StyleButtonsClick")));
            this.m_udServerPort.StyleButtonsDisabled = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udServerPort.StyleButtonsDisabled")));
            this.m_udServerPort.StyleButtonsNormal = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udServerPort.StyleButtonsNormal")));
            this.m_udServerPort.StyleButtonsOver = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udServerPort.StyleButtonsOver")));
            this.m_udServerPort.StyleDisabled = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udServerPort.StyleDisabled")));
            this.m_udServerPort.StyleError = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udServerPort.StyleError")));
            this.m_udServerPort.StyleFocused = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udServerPort.StyleFocused")));
            this.m_udServerPort.StyleNormal = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udServerPort.StyleNormal")));
            this.m_udServerPort.Value = 25;
            // 
            // m_lblMailServer
            // 
            resources.ApplyResources(this.m_lblMailServer, "m_lblMailServer");
            this.m_lblMailServer.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMailServer.Name = "m_lblMailServer";
            // 
            // m_chkRequiresAuthentification
            // 
            resources.ApplyResources(this.m_chkRequiresAuthentification, "m_chkRequiresAuthentification");
            this.m_chkRequiresAuthentification.BackColor = System.Drawing.Color.Transparent;
            this.m_chkRequiresAuthentification.Checked = true;
            this.m_chkRequiresAuthentification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkRequiresAuthentification.DbField = null;
            this.m_chkRequiresAuthentification.Error = false;
            this.m_chkRequiresAuthentification.Name = "m_chkRequiresAuthentification";
            this.m_chkRequiresAuthentification.UseVisualStyleBackColor = false;
            this.m_chkRequiresAuthentification.CheckedChanged += new System.EventHandler(this.m_chkRequiresAuthentification_CheckedChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_cmdTestMail);
            this.Controls.Add(this.m_chkUseDefaultSettings);
            this.Controls.Add(this.gbMail);
            this.Name = "frmMailClientSettings";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmMailClientSettings_LoadComplete);
            this.Controls.SetChildIndex(this.gbMail, 0);
            this.Controls.SetChildIndex(this.m_chkUseDefaultSettings, 0);
            this.Controls.SetChildIndex(this.m_cmdTestMail, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.gbMail.ResumeLayout(false);
            this.gbMail.PerformLayout();
            this.pnlMailSettings.ResumeLayout(false);
            this.pnlMailSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
