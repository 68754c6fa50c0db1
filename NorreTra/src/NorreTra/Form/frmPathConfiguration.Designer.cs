namespace NorreTra.Form
{
    partial class frmPathConfiguration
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPathConfiguration));
            this.m_gbConfigurationSettings = new DrasaNix.Group();
            this.m_btnChoosePath = new DrasaNix.LiteButton();
            this.m_lblProtocolType = new System.Windows.Forms.Label();
            this.m_cmbProtocolType = new DrasaNix.LiteComboBox();
            this.m_tbPassword = new DrasaNix.ZBTextBox();
            this.m_lbPassword = new System.Windows.Forms.Label();
            this.m_tbUser = new DrasaNix.ZBTextBox();
            this.m_lbUser = new System.Windows.Forms.Label();
            this.m_tbPort = new DrasaNix.ZBTextBox();
            this.m_lbPort = new System.Windows.Forms.Label();
            this.m_tbHost = new DrasaNix.ZBTextBox();
            this.m_lbHost = new System.Windows.Forms.Label();
            this.m_tbFilePath = new DrasaNix.ZBTextBox();
            this.m_lbFilePath = new System.Windows.Forms.Label();
            this.m_rdbRemotePath = new DrasaNix.LiteRadioButton();
            this.m_rdbLocalPath = new DrasaNix.LiteRadioButton();
            this.m_fbLocalPath = new System.Windows.Forms.FolderBrowserDialog();
            this.m_gbConfigurationSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cmdCancel.Location = new System.Drawing.Point(311, 339);
            this.m_cmdCancel.TabIndex = 10;
            // 
            // m_cmdAccept
            // 
            this.m_cmdAccept.Location = new System.Drawing.Point(200, 339);
            this.m_cmdAccept.TabIndex = 9;
            // 
            // m_gbConfigurationSettings
            // 
            this.m_gbConfigurationSettings.BackColor = System.Drawing.Color.Transparent;
            this.m_gbConfigurationSettings.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbConfigurationSettings.BackgroundTexture")));
            this.m_gbConfigurationSettings.Controls.Add(this.m_btnChoosePath);
            this.m_gbConfigurationSettings.Controls.Add(this.m_lblProtocolType);
            this.m_gbConfigurationSettings.Controls.Add(this.m_cmbProtocolType);
            this.m_gbConfigurationSettings.Controls.Add(this.m_tbPassword);
            this.m_gbConfigurationSettings.Controls.Add(this.m_lbPassword);
            this.m_gbConfigurationSettings.Controls.Add(this.m_tbUser);
            this.m_gbConfigurationSettings.Controls.Add(this.m_lbUser);
            this.m_gbConfigurationSettings.Controls.Add(this.m_tbPort);
            this.m_gbConfigurationSettings.Controls.Add(this.m_lbPort);
            this.m_gbConfigurationSettings.Controls.Add(this.m_tbHost);
            this.m_gbConfigurationSettings.Controls.Add(this.m_lbHost);
            this.m_gbConfigurationSettings.Controls.Add(this.m_tbFilePath);
            this.m_gbConfigurationSettings.Controls.Add(this.m_lbFilePath);
            this.m_gbConfigurationSettings.Controls.Add(this.m_rdbRemotePath);
            this.m_gbConfigurationSettings.Controls.Add(this.m_rdbLocalPath);
            this.m_gbConfigurationSettings.Corners.BottomLeft = 3;
            this.m_gbConfigurationSettings.Corners.BottomRight = 3;
            this.m_gbConfigurationSettings.Corners.TopLeft = 3;
            this.m_gbConfigurationSettings.Corners.TopRight = 3;
            this.m_gbConfigurationSettings.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbConfigurationSettings.HeaderSize = 20;
            this.m_gbConfigurationSettings.Icon = null;
            this.m_gbConfigurationSettings.InvalidateStyles = false;
            this.m_gbConfigurationSettings.Location = new System.Drawing.Point(12, 12);
            this.m_gbConfigurationSettings.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_gbConfigurationSettings.Name = "m_gbConfigurationSettings";
            this.m_gbConfigurationSettings.Padding = new System.Windows.Forms.Padding(9, 29, 9, 9);
            this.m_gbConfigurationSettings.Size = new System.Drawing.Size(453, 292);
            this.m_gbConfigurationSettings.StyleDisabled.Body.Angle = 90;
            this.m_gbConfigurationSettings.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbConfigurationSettings.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbConfigurationSettings.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbConfigurationSettings.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbConfigurationSettings.StyleDisabled.BorderWidth = 0;
            this.m_gbConfigurationSettings.StyleDisabled.Header.Angle = 90;
            this.m_gbConfigurationSettings.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbConfigurationSettings.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbConfigurationSettings.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbConfigurationSettings.StyleDisabled.ShowSeparator = false;
            this.m_gbConfigurationSettings.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbConfigurationSettings.StyleNormal.Body.Angle = 90;
            this.m_gbConfigurationSettings.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbConfigurationSettings.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbConfigurationSettings.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbConfigurationSettings.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbConfigurationSettings.StyleNormal.BorderWidth = 0;
            this.m_gbConfigurationSettings.StyleNormal.Header.Angle = 90;
            this.m_gbConfigurationSettings.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbConfigurationSettings.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbConfigurationSettings.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbConfigurationSettings.StyleNormal.ShowSeparator = false;
            this.m_gbConfigurationSettings.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbConfigurationSettings.TabIndex = 0;
            this.m_gbConfigurationSettings.Text = "Path Configuration Settings";
            this.m_gbConfigurationSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btnChoosePath
            // 
            this.m_btnChoosePath.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_btnChoosePath.BackgroundTexture")));
            this.m_btnChoosePath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnChoosePath.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnChoosePath.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_btnChoosePath.DropDownVisible = false;
            this.m_btnChoosePath.Icon = null;
            this.m_btnChoosePath.IconLocation = new System.Drawing.Point(10, 2);
            this.m_btnChoosePath.InvalidateStyles = false;
            this.m_btnChoosePath.Location = new System.Drawing.Point(399, 139);
            this.m_btnChoosePath.Name = "m_btnChoosePath";
            this.m_btnChoosePath.Size = new System.Drawing.Size(34, 20);
            this.m_btnChoosePath.TabIndex = 30;
            this.m_btnChoosePath.Text = "...";
            this.m_btnChoosePath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_btnChoosePath.TextPadding = new System.Windows.Forms.Padding(1);
            this.m_btnChoosePath.ToolTipText = null;
            this.m_btnChoosePath.Visible = false;
            this.m_btnChoosePath.Click += new System.EventHandler(this.m_btnChoosePath_Click);
            // 
            // m_lblProtocolType
            // 
            this.m_lblProtocolType.AutoSize = true;
            this.m_lblProtocolType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblProtocolType.Location = new System.Drawing.Point(185, 71);
            this.m_lblProtocolType.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblProtocolType.Name = "m_lblProtocolType";
            this.m_lblProtocolType.Size = new System.Drawing.Size(87, 13);
            this.m_lblProtocolType.TabIndex = 29;
            this.m_lblProtocolType.Text = "Protocol type:";
            this.m_lblProtocolType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cmbProtocolType
            // 
            this.m_cmbProtocolType.DbField = null;
            this.m_cmbProtocolType.DroppedDown = false;
            this.m_cmbProtocolType.InvalidateStyles = false;
            this.m_cmbProtocolType.IsDbNullable = false;
            this.m_cmbProtocolType.KeyType = DrasaNix.KeyType.Numeric;
            this.m_cmbProtocolType.Location = new System.Drawing.Point(278, 67);
            this.m_cmbProtocolType.MaxDropDownItems = 8;
            this.m_cmbProtocolType.Name = "m_cmbProtocolType";
            this.m_cmbProtocolType.SelectedIndex = -1;
            this.m_cmbProtocolType.SelectedItem = null;
            this.m_cmbProtocolType.Size = new System.Drawing.Size(115, 20);
            this.m_cmbProtocolType.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbProtocolType.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbProtocolType.StyleDisabled.BorderWidth = 2;
            this.m_cmbProtocolType.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbProtocolType.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbProtocolType.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbProtocolType.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbProtocolType.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbProtocolType.StyleError.BorderWidth = 2;
            this.m_cmbProtocolType.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbProtocolType.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbProtocolType.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbProtocolType.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbProtocolType.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbProtocolType.StyleFocused.BorderWidth = 2;
            this.m_cmbProtocolType.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbProtocolType.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbProtocolType.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbProtocolType.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbProtocolType.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbProtocolType.StyleNormal.BorderWidth = 2;
            this.m_cmbProtocolType.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbProtocolType.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbProtocolType.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbProtocolType.TabIndex = 28;
            this.m_cmbProtocolType.ToolTipText = null;
            // 
            // m_tbPassword
            // 
            this.m_tbPassword.AcceptsReturn = false;
            this.m_tbPassword.AcceptsTab = false;
            this.m_tbPassword.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_tbPassword.HideWhenDisabled = false;
            this.m_tbPassword.InvalidateStyles = false;
            this.m_tbPassword.Location = new System.Drawing.Point(238, 229);
            this.m_tbPassword.MaxLength = 80;
            this.m_tbPassword.MultiLine = false;
            this.m_tbPassword.Name = "m_tbPassword";
            this.m_tbPassword.PasswordChar = '*';
            this.m_tbPassword.ReadOnly = false;
            this.m_tbPassword.ScapeChar = '\'';
            this.m_tbPassword.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbPassword.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_tbPassword.Size = new System.Drawing.Size(155, 20);
            this.m_tbPassword.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_tbPassword.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_tbPassword.StyleDisabled.BorderWidth = 2;
            this.m_tbPassword.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPassword.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_tbPassword.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_tbPassword.StyleError.BackColor = System.Drawing.Color.White;
            this.m_tbPassword.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbPassword.StyleError.BorderWidth = 2;
            this.m_tbPassword.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPassword.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_tbPassword.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbPassword.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_tbPassword.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tbPassword.StyleFocused.BorderWidth = 2;
            this.m_tbPassword.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPassword.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_tbPassword.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbPassword.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_tbPassword.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbPassword.StyleNormal.BorderWidth = 2;
            this.m_tbPassword.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPassword.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_tbPassword.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbPassword.TabIndex = 8;
            this.m_tbPassword.ToolTipText = null;
            // 
            // m_lbPassword
            // 
            this.m_lbPassword.AutoSize = true;
            this.m_lbPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lbPassword.Location = new System.Drawing.Point(235, 210);
            this.m_lbPassword.Margin = new System.Windows.Forms.Padding(3);
            this.m_lbPassword.Name = "m_lbPassword";
            this.m_lbPassword.Size = new System.Drawing.Size(66, 13);
            this.m_lbPassword.TabIndex = 27;
            this.m_lbPassword.Text = "Password:";
            this.m_lbPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbUser
            // 
            this.m_tbUser.AcceptsReturn = false;
            this.m_tbUser.AcceptsTab = false;
            this.m_tbUser.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_tbUser.HideWhenDisabled = false;
            this.m_tbUser.InvalidateStyles = false;
            this.m_tbUser.Location = new System.Drawing.Point(53, 229);
            this.m_tbUser.MaxLength = 60;
            this.m_tbUser.MultiLine = false;
            this.m_tbUser.Name = "m_tbUser";
            this.m_tbUser.PasswordChar = '\0';
            this.m_tbUser.ReadOnly = false;
            this.m_tbUser.ScapeChar = '\0';
            this.m_tbUser.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbUser.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_tbUser.Size = new System.Drawing.Size(168, 20);
            this.m_tbUser.TabIndex = 7;
            this.m_tbUser.ToolTipText = null;
            // 
            // m_lbUser
            // 
            this.m_lbUser.AutoSize = true;
            this.m_lbUser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lbUser.Location = new System.Drawing.Point(50, 210);
            this.m_lbUser.Margin = new System.Windows.Forms.Padding(3);
            this.m_lbUser.Name = "m_lbUser";
            this.m_lbUser.Size = new System.Drawing.Size(38, 13);
            this.m_lbUser.TabIndex = 25;
            this.m_lbUser.Text = "User:";
            this.m_lbUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbPort
            // 
            this.m_tbPort.AcceptsReturn = false;
            this.m_tbPort.AcceptsTab = false;
            this.m_tbPort.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_tbPort.HideWhenDisabled = false;
            this.m_tbPort.InvalidateStyles = false;
            this.m_tbPort.Location = new System.Drawing.Point(240, 184);
            this.m_tbPort.MaxLength = 60;
            this.m_tbPort.MultiLine = false;
            this.m_tbPort.Name = "m_tbPort";
            this.m_tbPort.PasswordChar = '\0';
            this.m_tbPort.ReadOnly = false;
            this.m_tbPort.ScapeChar = '\0';
            this.m_tbPort.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbPort.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_tbPort.Size = new System.Drawing.Size(60, 20);
            this.m_tbPort.TabIndex = 6;
            this.m_tbPort.ToolTipText = null;
            // 
            // m_lbPort
            // 
            this.m_lbPort.AutoSize = true;
            this.m_lbPort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lbPort.Location = new System.Drawing.Point(237, 165);
            this.m_lbPort.Margin = new System.Windows.Forms.Padding(3);
            this.m_lbPort.Name = "m_lbPort";
            this.m_lbPort.Size = new System.Drawing.Size(35, 13);
            this.m_lbPort.TabIndex = 23;
            this.m_lbPort.Text = "Port:";
            this.m_lbPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbHost
            // 
            this.m_tbHost.AcceptsReturn = false;
            this.m_tbHost.AcceptsTab = false;
            this.m_tbHost.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_tbHost.HideWhenDisabled = false;
            this.m_tbHost.InvalidateStyles = false;
            this.m_tbHost.Location = new System.Drawing.Point(54, 184);
            this.m_tbHost.MaxLength = 60;
            this.m_tbHost.MultiLine = false;
            this.m_tbHost.Name = "m_tbHost";
            this.m_tbHost.PasswordChar = '\0';
            this.m_tbHost.ReadOnly = false;
            this.m_tbHost.ScapeChar = '\0';
            this.m_tbHost.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbHost.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_tbHost.Size = new System.Drawing.Size(168, 20);
            this.m_tbHost.TabIndex = 5;
            this.m_tbHost.ToolTipText = null;
            // 
            // m_lbHost
            // 
            this.m_lbHost.AutoSize = true;
            this.m_lbHost.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lbHost.Location = new System.Drawing.Point(51, 165);
            this.m_lbHost.Margin = new System.Windows.Forms.Padding(3);
            this.m_lbHost.Name = "m_lbHost";
            this.m_lbHost.Size = new System.Drawing.Size(37, 13);
            this.m_lbHost.TabIndex = 21;
            this.m_lbHost.Text = "Host:";
            this.m_lbHost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbFilePath
            // 
            this.m_tbFilePath.AcceptsReturn = false;
            this.m_tbFilePath.AcceptsTab = false;
            this.m_tbFilePath.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_tbFilePath.HideWhenDisabled = false;
            this.m_tbFilePath.InvalidateStyles = false;
            this.m_tbFilePath.Location = new System.Drawing.Point(53, 139);
            this.m_tbFilePath.MaxLength = 60;
            this.m_tbFilePath.MultiLine = false;
            this.m_tbFilePath.Name = "m_tbFilePath";
            this.m_tbFilePath.PasswordChar = '\0';
            this.m_tbFilePath.ReadOnly = false;
            this.m_tbFilePath.ScapeChar = '\0';
            this.m_tbFilePath.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbFilePath.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_tbFilePath.Size = new System.Drawing.Size(340, 20);
            this.m_tbFilePath.TabIndex = 3;
            this.m_tbFilePath.ToolTipText = null;
            // 
            // m_lbFilePath
            // 
            this.m_lbFilePath.AutoSize = true;
            this.m_lbFilePath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lbFilePath.Location = new System.Drawing.Point(50, 120);
            this.m_lbFilePath.Margin = new System.Windows.Forms.Padding(3);
            this.m_lbFilePath.Name = "m_lbFilePath";
            this.m_lbFilePath.Size = new System.Drawing.Size(60, 13);
            this.m_lbFilePath.TabIndex = 17;
            this.m_lbFilePath.Text = "File path:";
            this.m_lbFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_rdbRemotePath
            // 
            this.m_rdbRemotePath.AutoSize = true;
            this.m_rdbRemotePath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_rdbRemotePath.Location = new System.Drawing.Point(53, 67);
            this.m_rdbRemotePath.Name = "m_rdbRemotePath";
            this.m_rdbRemotePath.Size = new System.Drawing.Size(98, 17);
            this.m_rdbRemotePath.TabIndex = 2;
            this.m_rdbRemotePath.Text = "Remote path";
            this.m_rdbRemotePath.ToolTipText = null;
            this.m_rdbRemotePath.UseVisualStyleBackColor = true;
            this.m_rdbRemotePath.CheckedChanged += new System.EventHandler(this.m_rdbRemotePath_CheckedChanged);
            // 
            // m_rdbLocalPath
            // 
            this.m_rdbLocalPath.AutoSize = true;
            this.m_rdbLocalPath.Checked = true;
            this.m_rdbLocalPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_rdbLocalPath.Location = new System.Drawing.Point(53, 32);
            this.m_rdbLocalPath.Name = "m_rdbLocalPath";
            this.m_rdbLocalPath.Size = new System.Drawing.Size(83, 17);
            this.m_rdbLocalPath.TabIndex = 1;
            this.m_rdbLocalPath.TabStop = true;
            this.m_rdbLocalPath.Text = "Local path";
            this.m_rdbLocalPath.ToolTipText = null;
            this.m_rdbLocalPath.UseVisualStyleBackColor = true;
            this.m_rdbLocalPath.CheckedChanged += new System.EventHandler(this.m_rdbLocalPath_CheckedChanged);
            // 
            // frmPathConfiguration
            // 
            this.AcceptButton = this.m_cmdAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cmdCancel;
            this.ClientSize = new System.Drawing.Size(479, 401);
            this.Controls.Add(this.m_gbConfigurationSettings);
            this.Name = "frmPathConfiguration";
            this.Text = "frmPathConfiguration";
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.m_gbConfigurationSettings, 0);
            this.m_gbConfigurationSettings.ResumeLayout(false);
            this.m_gbConfigurationSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DrasaNix.Group m_gbConfigurationSettings;
        private DrasaNix.LiteRadioButton m_rdbRemotePath;
        private DrasaNix.LiteRadioButton m_rdbLocalPath;
        private DrasaNix.ZBTextBox m_tbFilePath;
        private System.Windows.Forms.Label m_lbFilePath;
        private System.Windows.Forms.Label m_lbPassword;
        private DrasaNix.ZBTextBox m_tbUser;
        private System.Windows.Forms.Label m_lbUser;
        private DrasaNix.ZBTextBox m_tbPort;
        private System.Windows.Forms.Label m_lbPort;
        private DrasaNix.ZBTextBox m_tbHost;
        private System.Windows.Forms.Label m_lbHost;
        private DrasaNix.ZBTextBox m_tbPassword;
        private System.Windows.Forms.FolderBrowserDialog m_fbLocalPath;
        private System.Windows.Forms.Label m_lblProtocolType;
        private DrasaNix.LiteComboBox m_cmbProtocolType;
        private DrasaNix.LiteButton m_btnChoosePath;
    }
}
