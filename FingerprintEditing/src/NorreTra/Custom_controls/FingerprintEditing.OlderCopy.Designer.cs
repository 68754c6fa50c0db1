namespace NorreTra.Custom_controls
{
    partial class FingerprintEditing
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FingerprintEditing));
            this.m_gbDataInDevice = new DrasaNix.LiteGroup();
            this.gbFace = new DrasaNix.LiteGroup();
            this.picFaceReg = new System.Windows.Forms.PictureBox();
            this.m_cmdDeleteFace = new DrasaNix.LiteButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gbDeviceAccess = new DrasaNix.LiteGroup();
            this.m_txtPassword = new DrasaNix.LiteTextBox();
            this.m_txtAlias = new DrasaNix.LiteTextBox();
            this.lblAlias = new System.Windows.Forms.Label();
            this.lblPrivileges = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.m_cmbPrivileges = new DrasaNix.LiteComboBox();
            this.m_txtFingerprint = new DrasaNix.LiteTextBox();
            this.m_gbFingerprintPhoto = new DrasaNix.LiteGroup();
            this.m_picFingerprint = new System.Windows.Forms.PictureBox();
            this.m_biokey = new AxZKFPEngXControl.AxZKFPEngX();
            this.gbFingerprints = new DrasaNix.LiteGroup();
            this.m_cmdDeleteFingerprint = new DrasaNix.LiteButton();
            this.m_cmbBiokey = new DrasaNix.LiteComboBox();
            this.icBiokey9 = new DrasaNix.ImageComboItem();
            this.icBiokey10 = new DrasaNix.ImageComboItem();
            this.m_cmbFingerprints = new DrasaNix.LiteComboBox();
            this.m_cmdAddFingerprint = new DrasaNix.LiteButton();
            this.m_gbEnrolledFingerprints = new DrasaNix.LiteGroup();
            this.picFingerprintsReg = new System.Windows.Forms.PictureBox();
            this.m_gbDataInDevice.SuspendLayout();
            this.gbFace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFaceReg)).BeginInit();
            this.gbDeviceAccess.SuspendLayout();
            this.m_gbFingerprintPhoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picFingerprint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_biokey)).BeginInit();
            this.gbFingerprints.SuspendLayout();
            this.m_gbEnrolledFingerprints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFingerprintsReg)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbDataInDevice
            // 
            resources.ApplyResources(this.m_gbDataInDevice, "m_gbDataInDevice");
            this.m_gbDataInDevice.BackColor = System.Drawing.Color.Transparent;
            this.m_gbDataInDevice.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbDataInDevice.BackgroundTexture")));
            this.m_gbDataInDevice.Controls.Add(this.gbFace);
            this.m_gbDataInDevice.Controls.Add(this.gbDeviceAccess);
            this.m_gbDataInDevice.Controls.Add(this.m_txtFingerprint);
            this.m_gbDataInDevice.Controls.Add(this.m_gbFingerprintPhoto);
            this.m_gbDataInDevice.Controls.Add(this.gbFingerprints);
            this.m_gbDataInDevice.Controls.Add(this.m_gbEnrolledFingerprints);
            this.m_gbDataInDevice.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbDataInDevice.HeaderSize = 20;
            this.m_gbDataInDevice.Icon = null;
            this.m_gbDataInDevice.InvalidateStyles = false;
            this.m_gbDataInDevice.Name = "m_gbDataInDevice";
            this.m_gbDataInDevice.StyleDisabled.Body.Angle = 90;
            this.m_gbDataInDevice.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_gbDataInDevice.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_gbDataInDevice.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Glass;
            this.m_gbDataInDevice.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbDataInDevice.StyleDisabled.BorderWidth = 1;
            this.m_gbDataInDevice.StyleDisabled.Header.Angle = 90;
            this.m_gbDataInDevice.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbDataInDevice.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDataInDevice.StyleDisabled.Header.Style = DrasaNix.GradientStyle.None;
            this.m_gbDataInDevice.StyleDisabled.ShowSeparator = true;
            this.m_gbDataInDevice.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbDataInDevice.StyleNormal.Body.Angle = 90;
            this.m_gbDataInDevice.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(216, 228, 242);
            this.m_gbDataInDevice.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
            this.m_gbDataInDevice.StyleNormal.Body.Style = DrasaNix.GradientStyle.Glass;
            this.m_gbDataInDevice.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
            this.m_gbDataInDevice.StyleNormal.BorderWidth = 1;
            this.m_gbDataInDevice.StyleNormal.Header.Angle = 90;
            this.m_gbDataInDevice.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
            this.m_gbDataInDevice.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDataInDevice.StyleNormal.Header.Style = DrasaNix.GradientStyle.None;
            this.m_gbDataInDevice.StyleNormal.ShowSeparator = true;
            this.m_gbDataInDevice.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
            this.m_gbDataInDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbFace
            // 
            resources.ApplyResources(this.gbFace, "gbFace");
            this.gbFace.BackColor = System.Drawing.Color.Transparent;
            this.gbFace.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbFace.BackgroundTexture")));
            this.gbFace.Controls.Add(this.picFaceReg);
            this.gbFace.Controls.Add(this.m_cmdDeleteFace);
            this.gbFace.Controls.Add(this.label1);
            this.gbFace.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbFace.HeaderSize = 20;
            this.gbFace.Icon = null;
            this.gbFace.InvalidateStyles = false;
            this.gbFace.Name = "gbFace";
            this.gbFace.StyleDisabled.Body.Angle = 90;
            this.gbFace.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.gbFace.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.gbFace.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Glass;
            this.gbFace.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.gbFace.StyleDisabled.BorderWidth = 1;
            this.gbFace.StyleDisabled.Header.Angle = 90;
            this.gbFace.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.gbFace.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbFace.StyleDisabled.Header.Style = DrasaNix.GradientStyle.None;
            this.gbFace.StyleDisabled.ShowSeparator = true;
            this.gbFace.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.gbFace.StyleNormal.Body.Angle = 90;
            this.gbFace.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(216, 228, 242);
            this.gbFace.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
            this.gbFace.StyleNormal.Body.Style = DrasaNix.GradientStyle.Glass;
            this.gbFace.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
            this.gbFace.StyleNormal.BorderWidth = 1;
            this.gbFace.StyleNormal.Header.Angle = 90;
            this.gbFace.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
            this.gbFace.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbFace.StyleNormal.Header.Style = DrasaNix.GradientStyle.None;
            this.gbFace.StyleNormal.ShowSeparator = true;
            this.gbFace.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
            this.gbFace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picFaceReg
            // 
            resources.ApplyResources(this.picFaceReg, "picFaceReg");
            this.picFaceReg.Name = "picFaceReg";
            this.picFaceReg.TabStop = false;
            // 
            // m_cmdDeleteFace
            // 
            resources.ApplyResources(this.m_cmdDeleteFace, "m_cmdDeleteFace");
            this.m_cmdDeleteFace.BackgroundTexture = null;
            this.m_cmdDeleteFace.Corners.BottomLeft = 3;
            this.m_cmdDeleteFace.Corners.BottomRight = 3;
            this.m_cmdDeleteFace.Corners.TopLeft = 3;
            this.m_cmdDeleteFace.Corners.TopRight = 3;
            this.m_cmdDeleteFace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDeleteFace.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDeleteFace.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDeleteFace.DropDownVisible = false;
            this.m_cmdDeleteFace.Icon = null;
            this.m_cmdDeleteFace.InvalidateStyles = false;
            this.m_cmdDeleteFace.Name = "m_cmdDeleteFace";
            this.m_cmdDeleteFace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDeleteFace.Click += new System.EventHandler(this.m_cmdDeleteFace_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbDeviceAccess
            // 
            resources.ApplyResources(this.gbDeviceAccess, "gbDeviceAccess");
            this.gbDeviceAccess.BackColor = System.Drawing.Color.Transparent;
            this.gbDeviceAccess.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbDeviceAccess.BackgroundTexture")));
            this.gbDeviceAccess.Controls.Add(this.m_txtPassword);
            this.gbDeviceAccess.Controls.Add(this.m_txtAlias);
            this.gbDeviceAccess.Controls.Add(this.lblAlias);
            this.gbDeviceAccess.Controls.Add(this.lblPrivileges);
            this.gbDeviceAccess.Controls.Add(this.lblPassword);
            this.gbDeviceAccess.Controls.Add(this.m_cmbPrivileges);
            this.gbDeviceAccess.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbDeviceAccess.HeaderSize = 20;
            this.gbDeviceAccess.Icon = null;
            this.gbDeviceAccess.InvalidateStyles = false;
            this.gbDeviceAccess.Name = "gbDeviceAccess";
            this.gbDeviceAccess.StyleDisabled.Body.Angle = 90;
            this.gbDeviceAccess.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.gbDeviceAccess.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.gbDeviceAccess.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Glass;
            this.gbDeviceAccess.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.gbDeviceAccess.StyleDisabled.BorderWidth = 1;
            this.gbDeviceAccess.StyleDisabled.Header.Angle = 90;
            this.gbDeviceAccess.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.gbDeviceAccess.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbDeviceAccess.StyleDisabled.Header.Style = DrasaNix.GradientStyle.None;
            this.gbDeviceAccess.StyleDisabled.ShowSeparator = true;
            this.gbDeviceAccess.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.gbDeviceAccess.StyleNormal.Body.Angle = 90;
            this.gbDeviceAccess.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(216, 228, 242);
            this.gbDeviceAccess.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
            this.gbDeviceAccess.StyleNormal.Body.Style = DrasaNix.GradientStyle.Glass;
            this.gbDeviceAccess.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
            this.gbDeviceAccess.StyleNormal.BorderWidth = 1;
            this.gbDeviceAccess.StyleNormal.Header.Angle = 90;
            this.gbDeviceAccess.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
            this.gbDeviceAccess.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbDeviceAccess.StyleNormal.Header.Style = DrasaNix.GradientStyle.None;
            this.gbDeviceAccess.StyleNormal.ShowSeparator = true;
            this.gbDeviceAccess.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
            this.gbDeviceAccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtPassword
            // 
            this.m_txtPassword.AcceptsReturn = false;
            this.m_txtPassword.AcceptsTab = false;
            resources.ApplyResources(this.m_txtPassword, "m_txtPassword");
            this.m_txtPassword.DataType = DrasaNix.TypeAllowed.Numeric;
            this.m_txtPassword.DbField = null;
            this.m_txtPassword.HideWhenDisabled = false;
            this.m_txtPassword.InvalidateStyles = false;
            this.m_txtPassword.IsDbNullable = false;
            this.m_txtPassword.MaxLength = 5;
            this.m_txtPassword.MultiLine = false;
            this.m_txtPassword.Name = "m_txtPassword";
            this.m_txtPassword.PasswordChar = '*';
            this.m_txtPassword.ReadOnly = false;
            this.m_txtPassword.ScapeChar = '\'';
            this.m_txtPassword.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtPassword.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_txtPassword.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleDisabled.BorderWidth = 1;
            this.m_txtPassword.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtPassword.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPassword.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleError.BorderWidth = 1;
            this.m_txtPassword.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtPassword.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPassword.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleFocused.BorderWidth = 1;
            this.m_txtPassword.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtPassword.StyleFocused.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPassword.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleNormal.BorderWidth = 1;
            this.m_txtPassword.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtPassword.StyleNormal.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPassword.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_txtAlias
            // 
            this.m_txtAlias.AcceptsReturn = false;
            this.m_txtAlias.AcceptsTab = false;
            resources.ApplyResources(this.m_txtAlias, "m_txtAlias");
            this.m_txtAlias.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_txtAlias.DbField = null;
            this.m_txtAlias.HideWhenDisabled = false;
            this.m_txtAlias.InvalidateStyles = false;
            this.m_txtAlias.IsDbNullable = false;
            this.m_txtAlias.MaxLength = 30;
            this.m_txtAlias.MultiLine = false;
            this.m_txtAlias.Name = "m_txtAlias";
            this.m_txtAlias.PasswordChar = '\0';
            this.m_txtAlias.ReadOnly = false;
            this.m_txtAlias.ScapeChar = '\'';
            this.m_txtAlias.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtAlias.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_txtAlias.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtAlias.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleDisabled.BorderWidth = 1;
            this.m_txtAlias.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtAlias.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtAlias.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtAlias.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleError.BorderWidth = 1;
            this.m_txtAlias.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtAlias.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtAlias.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtAlias.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleFocused.BorderWidth = 1;
            this.m_txtAlias.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtAlias.StyleFocused.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtAlias.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtAlias.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleNormal.BorderWidth = 1;
            this.m_txtAlias.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtAlias.StyleNormal.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtAlias.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // lblAlias
            // 
            resources.ApplyResources(this.lblAlias, "lblAlias");
            this.lblAlias.Name = "lblAlias";
            this.lblAlias.Tag = "";
            // 
            // lblPrivileges
            // 
            resources.ApplyResources(this.lblPrivileges, "lblPrivileges");
            this.lblPrivileges.Name = "lblPrivileges";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // m_cmbPrivileges
            // 
            resources.ApplyResources(this.m_cmbPrivileges, "m_cmbPrivileges");
            this.m_cmbPrivileges.DbField = null;
            this.m_cmbPrivileges.DroppedDown = false;
            this.m_cmbPrivileges.InvalidateStyles = false;
            this.m_cmbPrivileges.IsDbNullable = false;
            this.m_cmbPrivileges.MaxDropDownItems = 8;
            this.m_cmbPrivileges.Name = "m_cmbPrivileges";
            this.m_cmbPrivileges.SelectedIndex = -1;
            this.m_cmbPrivileges.SelectedItem = null;
            this.m_cmbPrivileges.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
            this.m_cmbPrivileges.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            this.m_cmbPrivileges.StyleDisabled.BorderWidth = 1;
            this.m_cmbPrivileges.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPrivileges.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbPrivileges.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbPrivileges.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbPrivileges.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbPrivileges.StyleError.BorderWidth = 1;
            this.m_cmbPrivileges.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPrivileges.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbPrivileges.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbPrivileges.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbPrivileges.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            this.m_cmbPrivileges.StyleFocused.BorderWidth = 1;
            this.m_cmbPrivileges.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPrivileges.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbPrivileges.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbPrivileges.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbPrivileges.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbPrivileges.StyleNormal.BorderWidth = 1;
            this.m_cmbPrivileges.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPrivileges.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbPrivileges.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_txtFingerprint
            // 
            this.m_txtFingerprint.AcceptsReturn = false;
            this.m_txtFingerprint.AcceptsTab = false;
            resources.ApplyResources(this.m_txtFingerprint, "m_txtFingerprint");
            this.m_txtFingerprint.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_txtFingerprint.DbField = null;
            this.m_txtFingerprint.HideWhenDisabled = false;
            this.m_txtFingerprint.InvalidateStyles = false;
            this.m_txtFingerprint.IsDbNullable = false;
            this.m_txtFingerprint.MaxLength = 32767;
            this.m_txtFingerprint.MultiLine = false;
            this.m_txtFingerprint.Name = "m_txtFingerprint";
            this.m_txtFingerprint.PasswordChar = '\0';
            this.m_txtFingerprint.ReadOnly = true;
            this.m_txtFingerprint.ScapeChar = '\'';
            this.m_txtFingerprint.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtFingerprint.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_txtFingerprint.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtFingerprint.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleDisabled.BorderWidth = 1;
            this.m_txtFingerprint.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtFingerprint.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtFingerprint.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtFingerprint.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleError.BorderWidth = 1;
            this.m_txtFingerprint.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtFingerprint.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtFingerprint.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtFingerprint.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleFocused.BorderWidth = 1;
            this.m_txtFingerprint.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtFingerprint.StyleFocused.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtFingerprint.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtFingerprint.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleNormal.BorderWidth = 1;
            this.m_txtFingerprint.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtFingerprint.StyleNormal.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtFingerprint.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_gbFingerprintPhoto
            // 
            resources.ApplyResources(this.m_gbFingerprintPhoto, "m_gbFingerprintPhoto");
            this.m_gbFingerprintPhoto.BackColor = System.Drawing.Color.Transparent;
            this.m_gbFingerprintPhoto.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbFingerprintPhoto.BackgroundTexture")));
            this.m_gbFingerprintPhoto.Controls.Add(this.m_picFingerprint);
            this.m_gbFingerprintPhoto.Controls.Add(this.m_biokey);
            this.m_gbFingerprintPhoto.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbFingerprintPhoto.HeaderSize = 20;
            this.m_gbFingerprintPhoto.Icon = null;
            this.m_gbFingerprintPhoto.InvalidateStyles = false;
            this.m_gbFingerprintPhoto.Name = "m_gbFingerprintPhoto";
            this.m_gbFingerprintPhoto.StyleDisabled.Body.Angle = 90;
            this.m_gbFingerprintPhoto.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_gbFingerprintPhoto.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_gbFingerprintPhoto.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Glass;
            this.m_gbFingerprintPhoto.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbFingerprintPhoto.StyleDisabled.BorderWidth = 1;
            this.m_gbFingerprintPhoto.StyleDisabled.Header.Angle = 90;
            this.m_gbFingerprintPhoto.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbFingerprintPhoto.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbFingerprintPhoto.StyleDisabled.Header.Style = DrasaNix.GradientStyle.None;
            this.m_gbFingerprintPhoto.StyleDisabled.ShowSeparator = true;
            this.m_gbFingerprintPhoto.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbFingerprintPhoto.StyleNormal.Body.Angle = 90;
            this.m_gbFingerprintPhoto.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(216, 228, 242);
            this.m_gbFingerprintPhoto.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
            this.m_gbFingerprintPhoto.StyleNormal.Body.Style = DrasaNix.GradientStyle.Glass;
            this.m_gbFingerprintPhoto.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
            this.m_gbFingerprintPhoto.StyleNormal.BorderWidth = 1;
            this.m_gbFingerprintPhoto.StyleNormal.Header.Angle = 90;
            this.m_gbFingerprintPhoto.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
            this.m_gbFingerprintPhoto.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbFingerprintPhoto.StyleNormal.Header.Style = DrasaNix.GradientStyle.None;
            this.m_gbFingerprintPhoto.StyleNormal.ShowSeparator = true;
            this.m_gbFingerprintPhoto.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
            this.m_gbFingerprintPhoto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_picFingerprint
            // 
            resources.ApplyResources(this.m_picFingerprint, "m_picFingerprint");
            this.m_picFingerprint.BackColor = System.Drawing.Color.White;
            this.m_picFingerprint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_picFingerprint.Name = "m_picFingerprint";
            this.m_picFingerprint.TabStop = false;
            // 
            // m_biokey
            // 
            resources.ApplyResources(this.m_biokey, "m_biokey");
            this.m_biokey.Name = "m_biokey";
            this.m_biokey.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_biokey.OcxState")));
            // 
            // gbFingerprints
            // 
            resources.ApplyResources(this.gbFingerprints, "gbFingerprints");
            this.gbFingerprints.BackColor = System.Drawing.Color.Transparent;
            this.gbFingerprints.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbFingerprints.BackgroundTexture")));
            this.gbFingerprints.Controls.Add(this.m_cmdDeleteFingerprint);
            this.gbFingerprints.Controls.Add(this.m_cmbBiokey);
            this.gbFingerprints.Controls.Add(this.m_cmbFingerprints);
            this.gbFingerprints.Controls.Add(this.m_cmdAddFingerprint);
            this.gbFingerprints.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbFingerprints.HeaderSize = 20;
            this.gbFingerprints.Icon = null;
            this.gbFingerprints.InvalidateStyles = false;
            this.gbFingerprints.Name = "gbFingerprints";
            this.gbFingerprints.StyleDisabled.Body.Angle = 90;
            this.gbFingerprints.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.gbFingerprints.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.gbFingerprints.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Glass;
            this.gbFingerprints.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.gbFingerprints.StyleDisabled.BorderWidth = 1;
            this.gbFingerprints.StyleDisabled.Header.Angle = 90;
            this.gbFingerprints.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.gbFingerprints.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbFingerprints.StyleDisabled.Header.Style = DrasaNix.GradientStyle.None;
            this.gbFingerprints.StyleDisabled.ShowSeparator = true;
            this.gbFingerprints.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.gbFingerprints.StyleNormal.Body.Angle = 90;
            this.gbFingerprints.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(216, 228, 242);
            this.gbFingerprints.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
            this.gbFingerprints.StyleNormal.Body.Style = DrasaNix.GradientStyle.Glass;
            this.gbFingerprints.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
            this.gbFingerprints.StyleNormal.BorderWidth = 1;
            this.gbFingerprints.StyleNormal.Header.Angle = 90;
            this.gbFingerprints.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
            this.gbFingerprints.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbFingerprints.StyleNormal.Header.Style = DrasaNix.GradientStyle.None;
            this.gbFingerprints.StyleNormal.ShowSeparator = true;
            this.gbFingerprints.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
            this.gbFingerprints.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmdDeleteFingerprint
            // 
            resources.ApplyResources(this.m_cmdDeleteFingerprint, "m_cmdDeleteFingerprint");
            this.m_cmdDeleteFingerprint.BackgroundTexture = null;
            this.m_cmdDeleteFingerprint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDeleteFingerprint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDeleteFingerprint.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDeleteFingerprint.DropDownVisible = false;
            this.m_cmdDeleteFingerprint.Icon = null;
            this.m_cmdDeleteFingerprint.InvalidateStyles = false;
            this.m_cmdDeleteFingerprint.Name = "m_cmdDeleteFingerprint";
            this.m_cmdDeleteFingerprint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDeleteFingerprint.Click += new System.EventHandler(this.m_cmdDeleteFingerprint_Click);
            // 
            // m_cmbBiokey
            // 
            resources.ApplyResources(this.m_cmbBiokey, "m_cmbBiokey");
            this.m_cmbBiokey.DbField = null;
            this.m_cmbBiokey.DroppedDown = false;
            this.m_cmbBiokey.InvalidateStyles = false;
            this.m_cmbBiokey.IsDbNullable = false;
            this.m_cmbBiokey.Items.AddRange(new object[] {
            this.icBiokey9,
            this.icBiokey10});
            this.m_cmbBiokey.MaxDropDownItems = 8;
            this.m_cmbBiokey.Name = "m_cmbBiokey";
            this.m_cmbBiokey.SelectedIndex = -1;
            this.m_cmbBiokey.SelectedItem = null;
            this.m_cmbBiokey.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
            this.m_cmbBiokey.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            this.m_cmbBiokey.StyleDisabled.BorderWidth = 1;
            this.m_cmbBiokey.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBiokey.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbBiokey.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbBiokey.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.StyleError.BorderWidth = 1;
            this.m_cmbBiokey.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBiokey.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbBiokey.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbBiokey.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            this.m_cmbBiokey.StyleFocused.BorderWidth = 1;
            this.m_cmbBiokey.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBiokey.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbBiokey.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbBiokey.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.StyleNormal.BorderWidth = 1;
            this.m_cmbBiokey.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBiokey.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbBiokey.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.SelectedIndexChanged += new System.EventHandler(this.m_cmbBiokey_SelectedIndexChanged);
            // 
            // icBiokey9
            // 
            this.icBiokey9.Image = null;
            resources.ApplyResources(this.icBiokey9, "icBiokey9");
            this.icBiokey9.Key = "9";
            // 
            // icBiokey10
            // 
            this.icBiokey10.Image = null;
            resources.ApplyResources(this.icBiokey10, "icBiokey10");
            this.icBiokey10.Key = "10";
            // 
            // m_cmbFingerprints
            // 
            resources.ApplyResources(this.m_cmbFingerprints, "m_cmbFingerprints");
            this.m_cmbFingerprints.DbField = null;
            this.m_cmbFingerprints.DroppedDown = false;
            this.m_cmbFingerprints.InvalidateStyles = false;
            this.m_cmbFingerprints.IsDbNullable = false;
            this.m_cmbFingerprints.MaxDropDownItems = 8;
            this.m_cmbFingerprints.Name = "m_cmbFingerprints";
            this.m_cmbFingerprints.SelectedIndex = -1;
            this.m_cmbFingerprints.SelectedItem = null;
            this.m_cmbFingerprints.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
            this.m_cmbFingerprints.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            this.m_cmbFingerprints.StyleDisabled.BorderWidth = 1;
            this.m_cmbFingerprints.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFingerprints.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbFingerprints.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbFingerprints.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.StyleError.BorderWidth = 1;
            this.m_cmbFingerprints.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFingerprints.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbFingerprints.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbFingerprints.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            this.m_cmbFingerprints.StyleFocused.BorderWidth = 1;
            this.m_cmbFingerprints.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFingerprints.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbFingerprints.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbFingerprints.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.StyleNormal.BorderWidth = 1;
            this.m_cmbFingerprints.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFingerprints.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbFingerprints.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.SelectedIndexChanged += new System.EventHandler(this.m_cmbFingerprints_SelectedIndexChanged);
            // 
            // m_cmdAddFingerprint
            // 
            resources.ApplyResources(this.m_cmdAddFingerprint, "m_cmdAddFingerprint");
            this.m_cmdAddFingerprint.BackgroundTexture = null;
            this.m_cmdAddFingerprint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAddFingerprint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAddFingerprint.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAddFingerprint.DropDownVisible = false;
            this.m_cmdAddFingerprint.Icon = null;
            this.m_cmdAddFingerprint.InvalidateStyles = false;
            this.m_cmdAddFingerprint.Name = "m_cmdAddFingerprint";
            this.m_cmdAddFingerprint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAddFingerprint.Click += new System.EventHandler(this.m_cmdAddFingerprint_Click);
            // 
            // m_gbEnrolledFingerprints
            // 
            resources.ApplyResources(this.m_gbEnrolledFingerprints, "m_gbEnrolledFingerprints");
            this.m_gbEnrolledFingerprints.BackColor = System.Drawing.Color.Transparent;
            this.m_gbEnrolledFingerprints.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbEnrolledFingerprints.BackgroundTexture")));
            this.m_gbEnrolledFingerprints.Controls.Add(this.picFingerprintsReg);
            this.m_gbEnrolledFingerprints.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbEnrolledFingerprints.HeaderSize = 20;
            this.m_gbEnrolledFingerprints.Icon = null;
            this.m_gbEnrolledFingerprints.InvalidateStyles = false;
            this.m_gbEnrolledFingerprints.Name = "m_gbEnrolledFingerprints";
            this.m_gbEnrolledFingerprints.StyleDisabled.Body.Angle = 90;
            this.m_gbEnrolledFingerprints.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_gbEnrolledFingerprints.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_gbEnrolledFingerprints.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Glass;
            this.m_gbEnrolledFingerprints.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbEnrolledFingerprints.StyleDisabled.BorderWidth = 1;
            this.m_gbEnrolledFingerprints.StyleDisabled.Header.Angle = 90;
            this.m_gbEnrolledFingerprints.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbEnrolledFingerprints.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEnrolledFingerprints.StyleDisabled.Header.Style = DrasaNix.GradientStyle.None;
            this.m_gbEnrolledFingerprints.StyleDisabled.ShowSeparator = true;
            this.m_gbEnrolledFingerprints.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbEnrolledFingerprints.StyleNormal.Body.Angle = 90;
            this.m_gbEnrolledFingerprints.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(216, 228, 242);
            this.m_gbEnrolledFingerprints.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
            this.m_gbEnrolledFingerprints.StyleNormal.Body.Style = DrasaNix.GradientStyle.Glass;
            this.m_gbEnrolledFingerprints.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
            this.m_gbEnrolledFingerprints.StyleNormal.BorderWidth = 1;
            this.m_gbEnrolledFingerprints.StyleNormal.Header.Angle = 90;
            this.m_gbEnrolledFingerprints.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
            this.m_gbEnrolledFingerprints.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEnrolledFingerprints.StyleNormal.Header.Style = DrasaNix.GradientStyle.None;
            this.m_gbEnrolledFingerprints.StyleNormal.ShowSeparator = true;
            this.m_gbEnrolledFingerprints.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
            this.m_gbEnrolledFingerprints.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picFingerprintsReg
            // 
            resources.ApplyResources(this.picFingerprintsReg, "picFingerprintsReg");
            this.picFingerprintsReg.Name = "picFingerprintsReg";
            this.picFingerprintsReg.TabStop = false;
            // 
            // FingerprintEditing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbDataInDevice);
            this.MaximumSize = new System.Drawing.Size(693, 495);
            this.MinimumSize = new System.Drawing.Size(693, 495);
            this.Name = "FingerprintEditing";
            this.m_gbDataInDevice.ResumeLayout(false);
            this.gbFace.ResumeLayout(false);
            this.gbFace.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFaceReg)).EndInit();
            this.gbDeviceAccess.ResumeLayout(false);
            this.gbDeviceAccess.PerformLayout();
            this.m_gbFingerprintPhoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_picFingerprint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_biokey)).EndInit();
            this.gbFingerprints.ResumeLayout(false);
            this.m_gbEnrolledFingerprints.ResumeLayout(false);
            this.m_gbEnrolledFingerprints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFingerprintsReg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DrasaNix.LiteGroup m_gbDataInDevice;
        private DrasaNix.LiteGroup gbDeviceAccess;
        private DrasaNix.LiteTextBox m_txtAlias;
        private System.Windows.Forms.Label lblAlias;
        private System.Windows.Forms.Label lblPrivileges;
        private System.Windows.Forms.Label lblPassword;
        private DrasaNix.LiteTextBox m_txtPassword;
        private DrasaNix.LiteComboBox m_cmbPrivileges;
        private DrasaNix.LiteTextBox m_txtFingerprint;
        private DrasaNix.LiteGroup m_gbFingerprintPhoto;
        private System.Windows.Forms.PictureBox m_picFingerprint;
        private DrasaNix.LiteGroup gbFingerprints;
        private DrasaNix.LiteButton m_cmdDeleteFingerprint;
        private DrasaNix.LiteComboBox m_cmbFingerprints;
        private DrasaNix.LiteButton m_cmdAddFingerprint;
        private DrasaNix.LiteGroup m_gbEnrolledFingerprints;
        private System.Windows.Forms.PictureBox picFingerprintsReg;
        private DrasaNix.LiteComboBox m_cmbBiokey;
        private AxZKFPEngXControl.AxZKFPEngX m_biokey;
        private DrasaNix.ImageComboItem icBiokey9;
        private DrasaNix.ImageComboItem icBiokey10;
        private DrasaNix.LiteGroup gbFace;
        private System.Windows.Forms.Label label1;
        private DrasaNix.LiteButton m_cmdDeleteFace;
        private System.Windows.Forms.PictureBox picFaceReg;
    }
}
