/*
 * Collects a new employee user's name, template and password in a modal dialog and hands them back
 * as an EmployeeUserInfo value. Open shows a lazily created shared instance, copies info and the
 * dialog result once it closes, then drops the instance. When loading completes, the template list
 * is read from the users table with decrypted names and ids as keys. AcceptMethod validates the
 * inputs and fills info before setting OK, while the check box hides the password fields.
 * GeneratePassword draws a 12-character password from a cryptographic random source.
 */
namespace ZallaTec
{
    using System;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using BD;
    using LiteControls.Forms;
    using NorreTra;
    using NorreTra.ExtensionMethods;
    using ExtensionMethods;

    public class frmEmployeeCreateUser : NakedInputForm
    {
        #region Private attributes

        /// <summary>
        /// Stays at the struct default (null strings, zero template, false) until AcceptMethod
        /// succeeds, so a cancelled dialog gives the caller that default value.
        /// </summary>
        EmployeeUserInfo info;
        private static frmEmployeeCreateUser m_instance;
        #endregion

        #region Constructors
        /// <summary>
        /// Open reads m_instance after ShowDialog, which works because this call has just made sure
        /// it is set.
        /// </summary>
        public static frmEmployeeCreateUser GetInstance()
        {
            if (m_instance == null)
                m_instance = new frmEmployeeCreateUser();
            return m_instance;
        }
        internal static DialogResult Open(out EmployeeUserInfo userInfo)
        {
            GetInstance().ShowDialog();
            // Reads the result before m_instance is cleared below; info is a struct, so the caller
            // receives a copy.
            userInfo = m_instance.info;
            DialogResult toReturn = m_instance.DialogResult;
            // Clearing the cached instance makes the next Open build a fresh form, so no earlier
            // entries or template list carry over.
            m_instance = null;
            return toReturn;
        }



        protected override void ClearInstance()
        {
        }

        public frmEmployeeCreateUser()
        {

            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Load all templates in the combobox
        /// </summary>
        public Boolean LoadTemplates()
        {
            // A new database handle is created on each call, and LoadComplete calls this method
            // once per form.
            IDB iDB = BD.IDB.Create();
            iDB.Query("SELECT id, name FROM users WHERE template = 1");
            while (iDB.Read())
                m_cmbTemplate.AddItem(Utils.Encryption.Decrypt(iDB.GetData("name").ToString()), iDB.GetLong("id").ToString());
            iDB.CloseReader();
            // The first template is preselected so that at least one choice is made whenever any
            // exist.
            if (m_cmbTemplate.ItemCount > 0)
                m_cmbTemplate.SelectedIndex = 0;
            // A false result makes the LoadComplete handler show IDB.Err.Description, but any
            // templates already added stay in the list.
            return !iDB.HasErrors;
        }
        #endregion

        #region Event handlers.

        /// <summary>
        /// Method to accept this form.
        /// </summary>
        public override void AcceptMethod()
        {
            Boolean accept = true;

            // Two empty fields compare equal, so an empty password passes this check.
            if (m_txtPassword.Text != m_txtPasswordConfirm.Text)
            {
                m_txtPasswordConfirm.SetError(LiteControls.Idioma.GeneralTexts.InvalidMatchPassword);
                accept = false;
            }

            // The checks use &= instead of an early return so every control gets its error state
            // shown in one pass.
            accept &= m_txtUserInfo.CheckErrors();
            accept &= m_cmbTemplate.CheckErrors();

            // info is only filled in when every check passes; otherwise DialogResult is left unset
            // and the dialog stays open for corrections.
            if (accept)
            {
                info.UserName = m_txtUserInfo.Text;
                // SelectedKey is the id string that LoadTemplates stored beside the decrypted
                // name.
                info.TemplateCode = m_cmbTemplate.SelectedKey.ToLong();
                info.Password = m_txtPassword.Text;
                // The typed password is still copied when automatic generation is checked; the
                // caller decides which one to use from MustGeneratePassword.
                info.MustGeneratePassword = m_chkAutomaticPassword.Checked;
                DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Method to cancel this form.
        /// </summary>
        public override void CancelMethod()
        {
            // Open passes this value on, so callers should test for OK and not for Cancel.
            DialogResult = DialogResult.No;
        }
        #endregion

        #region Windows Forms Designer generated code
        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteComboBox m_cmbTemplate;
        private System.Windows.Forms.Label m_lblUserName;
        private DrasaNix.LiteTextBox m_txtUserInfo;
        internal System.Windows.Forms.Label m_lblTemplate;
        private DrasaNix.LiteGroup m_gbUserInfo;
        private System.Windows.Forms.Label m_lblPassword;
        private DrasaNix.LiteTextBox m_txtPassword;
        private System.Windows.Forms.Label m_lblConfirmPassword;
        private DrasaNix.LiteTextBox m_txtPasswordConfirm;
        private System.Windows.Forms.CheckBox m_chkAutomaticPassword;



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeCreateUser));
            this.m_cmbTemplate = new DrasaNix.LiteComboBox();
            this.m_lblUserName = new System.Windows.Forms.Label();
            this.m_txtUserInfo = new DrasaNix.LiteTextBox();
            this.m_lblTemplate = new System.Windows.Forms.Label();
            this.m_gbUserInfo = new DrasaNix.LiteGroup();
            this.m_chkAutomaticPassword = new System.Windows.Forms.CheckBox();
            this.m_lblConfirmPassword = new System.Windows.Forms.Label();
            this.m_lblPassword = new System.Windows.Forms.Label();
            this.m_txtPasswordConfirm = new DrasaNix.LiteTextBox();
            this.m_txtPassword = new DrasaNix.LiteTextBox();
            this.m_gbUserInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            // 
            // m_cmbTemplate
            // 
            resources.ApplyResources(this.m_cmbTemplate, "m_cmbTemplate");
            this.m_cmbTemplate.DbField = null;
            this.m_cmbTemplate.DroppedDown = false;
            this.m_cmbTemplate.InvalidateStyles = false;
            this.m_cmbTemplate.IsDbNullable = false;
            this.m_cmbTemplate.MaxDropDownItems = 8;
            this.m_cmbTemplate.Name = "m_cmbTemplate";
            this.m_cmbTemplate.SelectedIndex = -1;
            this.m_cmbTemplate.SelectedItem = null;
            this.m_cmbTemplate.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbTemplate.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbTemplate.StyleDisabled.BorderWidth = 2;
            this.m_cmbTemplate.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbTemplate.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_cmbTemplate.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbTemplate.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbTemplate.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbTemplate.StyleError.BorderWidth = 2;
            this.m_cmbTemplate.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbTemplate.StyleError.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_cmbTemplate.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbTemplate.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbTemplate.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbTemplate.StyleFocused.BorderWidth = 2;
            this.m_cmbTemplate.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbTemplate.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_cmbTemplate.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbTemplate.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbTemplate.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbTemplate.StyleNormal.BorderWidth = 2;
            this.m_cmbTemplate.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbTemplate.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_cmbTemplate.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_lblUserName
            // 
            resources.ApplyResources(this.m_lblUserName, "m_lblUserName");
            this.m_lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.m_lblUserName.Name = "m_lblUserName";
            // 
            // m_txtUserInfo
            // 
            this.m_txtUserInfo.AcceptsReturn = false;
            this.m_txtUserInfo.AcceptsTab = false;
            resources.ApplyResources(this.m_txtUserInfo, "m_txtUserInfo");
            this.m_txtUserInfo.DataType = DrasaNix.TypeAllowed.OnlyText;
            this.m_txtUserInfo.DbField = null;
            this.m_txtUserInfo.HideWhenDisabled = false;
            this.m_txtUserInfo.InvalidateStyles = false;
            this.m_txtUserInfo.IsDbNullable = false;
            this.m_txtUserInfo.MaxLength = 25;
            this.m_txtUserInfo.MultiLine = false;
            this.m_txtUserInfo.Name = "m_txtUserInfo";
            this.m_txtUserInfo.PasswordChar = '\0';
            this.m_txtUserInfo.ReadOnly = false;
            this.m_txtUserInfo.ScapeChar = '\'';
            this.m_txtUserInfo.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtUserInfo.Separator = DrasaNix.DecimalCharacter.Point;
            this.m_txtUserInfo.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtUserInfo.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_txtUserInfo.StyleDisabled.BorderWidth = 2;
            this.m_txtUserInfo.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtUserInfo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_txtUserInfo.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_txtUserInfo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtUserInfo.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtUserInfo.StyleError.BorderWidth = 2;
            this.m_txtUserInfo.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtUserInfo.StyleError.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_txtUserInfo.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtUserInfo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtUserInfo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtUserInfo.StyleFocused.BorderWidth = 2;
            this.m_txtUserInfo.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtUserInfo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_txtUserInfo.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtUserInfo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtUserInfo.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtUserInfo.StyleNormal.BorderWidth = 2;
            this.m_txtUserInfo.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtUserInfo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_txtUserInfo.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_lblTemplate
            // 
            resources.ApplyResources(this.m_lblTemplate, "m_lblTemplate");
            this.m_lblTemplate.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTemplate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_lblTemplate.Name = "m_lblTemplate";
            // 
            // m_gbUserInfo
            // 
            resources.ApplyResources(this.m_gbUserInfo, "m_gbUserInfo");
            this.m_gbUserInfo.BackColor = System.Drawing.Color.Transparent;
            this.m_gbUserInfo.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbUserInfo.BackgroundTexture")));
            this.m_gbUserInfo.Controls.Add(this.m_chkAutomaticPassword);
            this.m_gbUserInfo.Controls.Add(this.m_lblConfirmPassword);
            this.m_gbUserInfo.Controls.Add(this.m_lblPassword);
            this.m_gbUserInfo.Controls.Add(this.m_lblUserName);
            this.m_gbUserInfo.Controls.Add(this.m_lblTemplate);
            this.m_gbUserInfo.Controls.Add(this.m_cmbTemplate);
            this.m_gbUserInfo.Controls.Add(this.m_txtPasswordConfirm);
            this.m_gbUserInfo.Controls.Add(this.m_txtPassword);
            this.m_gbUserInfo.Controls.Add(this.m_txtUserInfo);
            this.m_gbUserInfo.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbUserInfo.HeaderSize = 20;
            this.m_gbUserInfo.Icon = null;
            this.m_gbUserInfo.InvalidateStyles = false;
            this.m_gbUserInfo.Name = "m_gbUserInfo";
            // 
            // m_gbUserInfo.StyleDisabled
            // 
            this.m_gbUserInfo.StyleDisabled.Body.Angle = 90;
            this.m_gbUserInfo.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbUserInfo.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbUserInfo.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Flat;
            this.m_gbUserInfo.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbUserInfo.StyleDisabled.BorderWidth = 0;
            this.m_gbUserInfo.StyleDisabled.Header.Angle = 90;
            this.m_gbUserInfo.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbUserInfo.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbUserInfo.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Flat;
            this.m_gbUserInfo.StyleDisabled.ShowSeparator = false;
            this.m_gbUserInfo.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_gbUserInfo.StyleNormal
            // 
            this.m_gbUserInfo.StyleNormal.Body.Angle = 90;
            this.m_gbUserInfo.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbUserInfo.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbUserInfo.StyleNormal.Body.Style = DrasaNix.GradientStyle.Flat;
            this.m_gbUserInfo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbUserInfo.StyleNormal.BorderWidth = 0;
            this.m_gbUserInfo.StyleNormal.Header.Angle = 90;
            this.m_gbUserInfo.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbUserInfo.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbUserInfo.StyleNormal.Header.Style = DrasaNix.GradientStyle.Flat;
            this.m_gbUserInfo.StyleNormal.ShowSeparator = false;
            this.m_gbUserInfo.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbUserInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkAutomaticPassword
            // 
            resources.ApplyResources(this.m_chkAutomaticPassword, "m_chkAutomaticPassword");
            this.m_chkAutomaticPassword.Name = "m_chkAutomaticPassword";
            this.m_chkAutomaticPassword.UseVisualStyleBackColor = true;
            this.m_chkAutomaticPassword.CheckedChanged += new System.EventHandler(this.m_chkAutomaticPassword_CheckedChanged);
            // 
            // m_lblConfirmPassword
            // 
            resources.ApplyResources(this.m_lblConfirmPassword, "m_lblConfirmPassword");
            this.m_lblConfirmPassword.BackColor = System.Drawing.Color.Transparent;
            this.m_lblConfirmPassword.Name = "m_lblConfirmPassword";
            // 
            // m_lblPassword
            // 
            resources.ApplyResources(this.m_lblPassword, "m_lblPassword");
            this.m_lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPassword.Name = "m_lblPassword";
            // 
            // m_txtPasswordConfirm
            // 
            this.m_txtPasswordConfirm.AcceptsReturn = false;
            this.m_txtPasswordConfirm.AcceptsTab = false;
            resources.ApplyResources(this.m_txtPasswordConfirm, "m_txtPasswordConfirm");
            this.m_txtPasswordConfirm.DataType = DrasaNix.TypeAllowed.OnlyText;
            this.m_txtPasswordConfirm.DbField = null;
            this.m_txtPasswordConfirm.HideWhenDisabled = false;
            this.m_txtPasswordConfirm.InvalidateStyles = false;
            this.m_txtPasswordConfirm.IsDbNullable = false;
            this.m_txtPasswordConfirm.MaxLength = 25;
            this.m_txtPasswordConfirm.MultiLine = false;
            this.m_txtPasswordConfirm.Name = "m_txtPasswordConfirm";
            this.m_txtPasswordConfirm.PasswordChar = '*';
            this.m_txtPasswordConfirm.ReadOnly = false;
            this.m_txtPasswordConfirm.ScapeChar = '\'';
            this.m_txtPasswordConfirm.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtPasswordConfirm.Separator = DrasaNix.DecimalCharacter.Point;
            // 
            // m_txtPassword
            // 
            this.m_txtPassword.AcceptsReturn = false;
            this.m_txtPassword.AcceptsTab = false;
            resources.ApplyResources(this.m_txtPassword, "m_txtPassword");
            this.m_txtPassword.DataType = DrasaNix.TypeAllowed.OnlyText;
            this.m_txtPassword.DbField = null;
            this.m_txtPassword.HideWhenDisabled = false;
            this.m_txtPassword.InvalidateStyles = false;
            this.m_txtPassword.IsDbNullable = false;
            this.m_txtPassword.MaxLength = 25;
            this.m_txtPassword.MultiLine = false;
            this.m_txtPassword.Name = "m_txtPassword";
            this.m_txtPassword.PasswordChar = '*';
            this.m_txtPassword.ReadOnly = false;
            this.m_txtPassword.ScapeChar = '\'';
            this.m_txtPassword.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtPassword.Separator = DrasaNix.DecimalCharacter.Point;
            // 
            // frmEmployeeCreateUser
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_gbUserInfo);
            this.Name = "frmEmployeeCreateUser";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmEmployeeCreateUser_LoadComplete);
            this.Controls.SetChildIndex(this.m_gbUserInfo, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.m_gbUserInfo.ResumeLayout(false);
            this.m_gbUserInfo.PerformLayout();
            this.ResumeLayout(false);

        }



        /// <summary>
        /// Because Open discards the form after each use, the template query runs again every time
        /// the dialog opens.
        /// </summary>
        private void frmEmployeeCreateUser_LoadComplete(object sender, EventArgs e)
        {
            if (!LoadTemplates())
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Only visibility changes here, so text typed before the box was checked stays in the
        /// fields and is still copied on accept.
        /// </summary>
        private void m_chkAutomaticPassword_CheckedChanged(object sender, EventArgs e)
        {
            // Hiding the password fields when generation is chosen leaves only the user name and
            // template to fill in.
            m_txtPassword.Visible = !m_chkAutomaticPassword.Checked;
            m_txtPasswordConfirm.Visible = !m_chkAutomaticPassword.Checked;
            m_lblConfirmPassword.Visible = !m_chkAutomaticPassword.Checked;
            m_lblPassword.Visible = !m_chkAutomaticPassword.Checked;
        }
        #endregion

    }

    #region Structs

    /// <summary>
    /// Being a struct, this is copied out of the form by Open, and later changes on either side
    /// don't affect the other.
    /// </summary>
    internal struct EmployeeUserInfo
    {
        internal string UserName;
        internal string Password;
        internal bool MustGeneratePassword;
        internal Int64 TemplateCode;
        public String GeneratePassword()
        {
            String s = String.Empty;

            // The using block disposes the generator after the loop, even if GetBytes throws.
            using (RandomNumberGenerator r = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[1];
                // Always returns exactly 12 characters; the loop runs until that many bytes have
                // been accepted.
                while (s.Length < 12)
                {
                    r.GetBytes(buffer);
                    // Each random byte is used as a character code only when it falls in 48-57,
                    // 65-90 or 97-122, so the password holds only ASCII digits and letters; other
                    // bytes are discarded and the loop draws again.
                    int i = buffer[0];
                    char c = (char)i;
                    // For example, byte 65 becomes 'A' and is kept, while byte 200 is dropped; 62
                    // of the 256 byte values pass, so each kept character takes about four draws
                    // on average.
                    if (((i >= 48 && i <= 57) || (i >= 65 && i <= 90) || (i >= 97 && i <= 122)))
                        s += c.ToString();
                }
            }

            return s;
        }
    }
    #endregion
}
