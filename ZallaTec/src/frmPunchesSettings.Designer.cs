namespace ZallaTec
{
    partial class frmPunchesSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPunchesSettings));
            this.m_udMaxTime = new DrasaNix.LiteNumericUpDown();
            this.m_lblMaxTime = new System.Windows.Forms.Label();
            this.m_udMinTime = new DrasaNix.LiteNumericUpDown();
            this.m_lblMinTime = new System.Windows.Forms.Label();
            this.m_udEventMinTime = new DrasaNix.LiteNumericUpDown();
            this.m_lblEventMinTime = new System.Windows.Forms.Label();
            this.m_chkRoundIncidentChecks = new System.Windows.Forms.CheckBox();
            this.m_chkAutomaticClosure = new System.Windows.Forms.CheckBox();
            this.m_chkOverwriteClosure = new System.Windows.Forms.CheckBox();
            this.m_gbPunchesSettings = new DrasaNix.LiteGroup();
            this.m_lblHours = new System.Windows.Forms.Label();
            this.m_chkCloseEndOfSession = new System.Windows.Forms.CheckBox();
            this.m_lblSeconds = new System.Windows.Forms.Label();
            this.m_chkRoundUpManualPunches = new System.Windows.Forms.CheckBox();
            this.m_lblMinutes = new System.Windows.Forms.Label();
            this.m_tcGeneralSettings = new System.Windows.Forms.TabControl();
            this.m_tpPunchesSettings = new System.Windows.Forms.TabPage();
            this.m_tpDeviceSettings = new System.Windows.Forms.TabPage();
            this.m_gbDeviceSettings = new DrasaNix.LiteGroup();
            this.m_chkPassLength = new System.Windows.Forms.CheckBox();
            this.m_chkOverwriteFingerprints = new System.Windows.Forms.CheckBox();
            this.m_chkDeleteChecks = new System.Windows.Forms.CheckBox();
            this.m_tpEmployeeSettings = new System.Windows.Forms.TabPage();
            this.m_gbEmployeeSettings = new DrasaNix.LiteGroup();
            this.m_cmbDefaultBiokey = new DrasaNix.ComboBox();
            this.imageComboItem4 = new DrasaNix.ImageComboItem();
            this.imageComboItem5 = new DrasaNix.ImageComboItem();
            this.m_lblDefaultBiokey = new System.Windows.Forms.Label();
            this.m_chkApplyCalendar = new System.Windows.Forms.CheckBox();
            this.m_chkApplyProfile = new System.Windows.Forms.CheckBox();
            this.m_tpPhotos = new System.Windows.Forms.TabPage();
            this.liteGroup1 = new DrasaNix.LiteGroup();
            this.m_tbPeriodB = new DrasaNix.LiteTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cmbPeriodB = new DrasaNix.LiteComboBox();
            this.m_icdaysB = new DrasaNix.ImageComboItem();
            this.m_icWeeksB = new DrasaNix.ImageComboItem();
            this.m_icMonthsB = new DrasaNix.ImageComboItem();
            this.m_tbPeriodF = new DrasaNix.LiteTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmbPeriodF = new DrasaNix.LiteComboBox();
            this.imageComboItem1 = new DrasaNix.ImageComboItem();
            this.imageComboItem2 = new DrasaNix.ImageComboItem();
            this.imageComboItem3 = new DrasaNix.ImageComboItem();
            this.m_gbPunchesSettings.SuspendLayout();
            this.m_tcGeneralSettings.SuspendLayout();
            this.m_tpPunchesSettings.SuspendLayout();
            this.m_tpDeviceSettings.SuspendLayout();
            this.m_gbDeviceSettings.SuspendLayout();
            this.m_tpEmployeeSettings.SuspendLayout();
            this.m_gbEmployeeSettings.SuspendLayout();
            this.m_tpPhotos.SuspendLayout();
            this.liteGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_udMaxTime
            // 
            this.m_udMaxTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udMaxTime.DbField = null;
            this.m_udMaxTime.HideWhenDisabled = false;
            this.m_udMaxTime.InvalidateStyles = false;
            this.m_udMaxTime.IsNullable = false;
            resources.ApplyResources(this.m_udMaxTime, "m_udMaxTime");
            this.m_udMaxTime.MaxValue = 36;
            this.m_udMaxTime.MinValue = 1;
            this.m_udMaxTime.Name = "m_udMaxTime";
            this.m_udMaxTime.StyleButtonsClick = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMaxTime.StyleButtonsClick")));
            this.m_udMaxTime.StyleButtonsDisabled = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMaxTime.StyleButtonsDisabled")));
            this.m_udMaxTime.StyleButtonsNormal = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMaxTime.StyleButtonsNormal")));
            this.m_udMaxTime.StyleButtonsOver = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMaxTime.StyleButtonsOver")));
            this.m_udMaxTime.StyleDisabled = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMaxTime.StyleDisabled")));
            this.m_udMaxTime.StyleError = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMaxTime.StyleError")));
            this.m_udMaxTime.StyleFocused = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMaxTime.StyleFocused")));
            this.m_udMaxTime.StyleNormal = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMaxTime.StyleNormal")));
            this.m_udMaxTime.Value = 16;
            // 
            // m_lblMaxTime
            // 
            resources.ApplyResources(this.m_lblMaxTime, "m_lblMaxTime");
            this.m_lblMaxTime.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMaxTime.Name = "m_lblMaxTime";
            // 
            // m_udMinTime
            // 
            this.m_udMinTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udMinTime.DbField = null;
            this.m_udMinTime.HideWhenDisabled = false;
            this.m_udMinTime.InvalidateStyles = false;
            this.m_udMinTime.IsNullable = false;
            resources.ApplyResources(this.m_udMinTime, "m_udMinTime");
            this.m_udMinTime.MaxValue = 6000;
            this.m_udMinTime.MinValue = 1;
            this.m_udMinTime.Name = "m_udMinTime";
            this.m_udMinTime.StyleButtonsClick = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMinTime.StyleButtonsClick")));
            this.m_udMinTime.StyleButtonsDisabled = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMinTime.StyleButtonsDisabled")));
            this.m_udMinTime.StyleButtonsNormal = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMinTime.StyleButtonsNormal")));
            this.m_udMinTime.StyleButtonsOver = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMinTime.StyleButtonsOver")));
            this.m_udMinTime.StyleDisabled = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMinTime.StyleDisabled")));
            this.m_udMinTime.StyleError = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMinTime.StyleError")));
            this.m_udMinTime.StyleFocused = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMinTime.StyleFocused")));
            this.m_udMinTime.StyleNormal = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMinTime.StyleNormal")));
            this.m_udMinTime.Value = 60;
            // 
            // m_lblMinTime
            // 
            resources.ApplyResources(this.m_lblMinTime, "m_lblMinTime");
            this.m_lblMinTime.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMinTime.Name = "m_lblMinTime";
            // 
            // m_udEventMinTime
            // 
            this.m_udEventMinTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udEventMinTime.DbField = null;
            this.m_udEventMinTime.HideWhenDisabled = false;
            this.m_udEventMinTime.InvalidateStyles = false;
            this.m_udEventMinTime.IsNullable = false;
            resources.ApplyResources(this.m_udEventMinTime, "m_udEventMinTime");
            this.m_udEventMinTime.MaxValue = 20;
            this.m_udEventMinTime.MinValue = 0;
            this.m_udEventMinTime.Name = "m_udEventMinTime";
            this.m_udEventMinTime.StyleButtonsClick = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udEventMinTime.StyleButtonsClick")));
            this.m_udEventMinTime.StyleButtonsDisabled = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udEventMinTime.StyleButtonsDisabled")));
            this.m_udEventMinTime.StyleButtonsNormal = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udEventMinTime.StyleButtonsNormal")));
            this.m_udEventMinTime.StyleButtonsOver = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udEventMinTime.StyleButtonsOver")));
            this.m_udEventMinTime.StyleDisabled = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udEventMinTime.StyleDisabled")));
            this.m_udEventMinTime.StyleError = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udEventMinTime.StyleError")));
            this.m_udEventMinTime.StyleFocused = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udEventMinTime.StyleFocused")));
            this.m_udEventMinTime.StyleNormal = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udEventMinTime.StyleNormal")));
            this.m_udEventMinTime.Value = 3;
            // 
            // m_lblEventMinTime
            // 
            resources.ApplyResources(this.m_lblEventMinTime, "m_lblEventMinTime");
            this.m_lblEventMinTime.BackColor = System.Drawing.Color.Transparent;
            this.m_lblEventMinTime.Name = "m_lblEventMinTime";
            // 
            // m_chkRoundIncidentChecks
            // 
            resources.ApplyResources(this.m_chkRoundIncidentChecks, "m_chkRoundIncidentChecks");
            this.m_chkRoundIncidentChecks.BackColor = System.Drawing.Color.Transparent;
            this.m_chkRoundIncidentChecks.Name = "m_chkRoundIncidentChecks";
            this.m_chkRoundIncidentChecks.UseVisualStyleBackColor = false;
            // 
            // m_chkAutomaticClosure
            // 
            resources.ApplyResources(this.m_chkAutomaticClosure, "m_chkAutomaticClosure");
            this.m_chkAutomaticClosure.BackColor = System.Drawing.Color.Transparent;
            this.m_chkAutomaticClosure.Checked = true;
            this.m_chkAutomaticClosure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkAutomaticClosure.Name = "m_chkAutomaticClosure";
            this.m_chkAutomaticClosure.UseVisualStyleBackColor = false;
            // 
            // m_chkOverwriteClosure
            // 
            resources.ApplyResources(this.m_chkOverwriteClosure, "m_chkOverwriteClosure");
            this.m_chkOverwriteClosure.BackColor = System.Drawing.Color.Transparent;
            this.m_chkOverwriteClosure.Checked = true;
            this.m_chkOverwriteClosure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkOverwriteClosure.Name = "m_chkOverwriteClosure";
            this.m_chkOverwriteClosure.UseVisualStyleBackColor = false;
            // 
            // m_gbPunchesSettings
            // 
            resources.ApplyResources(this.m_gbPunchesSettings, "m_gbPunchesSettings");
            this.m_gbPunchesSettings.BackColor = System.Drawing.Color.Transparent;
            this.m_gbPunchesSettings.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_gbPunchesSettings.Controls.Add(this.m_lblHours);
            this.m_gbPunchesSettings.Controls.Add(this.m_lblMaxTime);
            this.m_gbPunchesSettings.Controls.Add(this.m_chkCloseEndOfSession);
            this.m_gbPunchesSettings.Controls.Add(this.m_chkOverwriteClosure);
            this.m_gbPunchesSettings.Controls.Add(this.m_udMaxTime);
            this.m_gbPunchesSettings.Controls.Add(this.m_chkAutomaticClosure);
            this.m_gbPunchesSettings.Controls.Add(this.m_udMinTime);
            this.m_gbPunchesSettings.Controls.Add(this.m_udEventMinTime);
            this.m_gbPunchesSettings.Controls.Add(this.m_lblSeconds);
            this.m_gbPunchesSettings.Controls.Add(this.m_chkRoundUpManualPunches);
            this.m_gbPunchesSettings.Controls.Add(this.m_chkRoundIncidentChecks);
            this.m_gbPunchesSettings.Controls.Add(this.m_lblMinutes);
            this.m_gbPunchesSettings.Controls.Add(this.m_lblMinTime);
            this.m_gbPunchesSettings.Controls.Add(this.m_lblEventMinTime);
            this.m_gbPunchesSettings.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbPunchesSettings.HeaderSize = 20;
            this.m_gbPunchesSettings.Icon = null;
            this.m_gbPunchesSettings.InvalidateStyles = false;
            this.m_gbPunchesSettings.Name = "m_gbPunchesSettings";
            this.m_gbPunchesSettings.StyleDisabled.Body.Angle = 90;
            this.m_gbPunchesSettings.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbPunchesSettings.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbPunchesSettings.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbPunchesSettings.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbPunchesSettings.StyleDisabled.BorderWidth = 0;
            this.m_gbPunchesSettings.StyleDisabled.Header.Angle = 90;
            this.m_gbPunchesSettings.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbPunchesSettings.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbPunchesSettings.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbPunchesSettings.StyleDisabled.ShowSeparator = false;
            this.m_gbPunchesSettings.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbPunchesSettings.StyleNormal.Body.Angle = 90;
            this.m_gbPunchesSettings.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbPunchesSettings.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbPunchesSettings.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbPunchesSettings.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbPunchesSettings.StyleNormal.BorderWidth = 0;
            this.m_gbPunchesSettings.StyleNormal.Header.Angle = 90;
            this.m_gbPunchesSettings.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbPunchesSettings.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbPunchesSettings.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbPunchesSettings.StyleNormal.ShowSeparator = false;
            this.m_gbPunchesSettings.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbPunchesSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblHours
            // 
            resources.ApplyResources(this.m_lblHours, "m_lblHours");
            this.m_lblHours.BackColor = System.Drawing.Color.Transparent;
            this.m_lblHours.Name = "m_lblHours";
            // 
            // m_chkCloseEndOfSession
            // 
            resources.ApplyResources(this.m_chkCloseEndOfSession, "m_chkCloseEndOfSession");
            this.m_chkCloseEndOfSession.BackColor = System.Drawing.Color.Transparent;
            this.m_chkCloseEndOfSession.Checked = true;
            this.m_chkCloseEndOfSession.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkCloseEndOfSession.Name = "m_chkCloseEndOfSession";
            this.m_chkCloseEndOfSession.UseVisualStyleBackColor = false;
            // 
            // m_lblSeconds
            // 
            resources.ApplyResources(this.m_lblSeconds, "m_lblSeconds");
            this.m_lblSeconds.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSeconds.Name = "m_lblSeconds";
            // 
            // m_chkRoundUpManualPunches
            // 
            resources.ApplyResources(this.m_chkRoundUpManualPunches, "m_chkRoundUpManualPunches");
            this.m_chkRoundUpManualPunches.BackColor = System.Drawing.Color.Transparent;
            this.m_chkRoundUpManualPunches.Name = "m_chkRoundUpManualPunches";
            this.m_chkRoundUpManualPunches.UseVisualStyleBackColor = false;
            // 
            // m_lblMinutes
            // 
            resources.ApplyResources(this.m_lblMinutes, "m_lblMinutes");
            this.m_lblMinutes.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMinutes.Name = "m_lblMinutes";
            // 
            // m_tcGeneralSettings
            // 
            resources.ApplyResources(this.m_tcGeneralSettings, "m_tcGeneralSettings");
            this.m_tcGeneralSettings.Controls.Add(this.m_tpPunchesSettings);
            this.m_tcGeneralSettings.Controls.Add(this.m_tpDeviceSettings);
            this.m_tcGeneralSettings.Controls.Add(this.m_tpEmployeeSettings);
            this.m_tcGeneralSettings.Controls.Add(this.m_tpPhotos);
            this.m_tcGeneralSettings.Name = "m_tcGeneralSettings";
            this.m_tcGeneralSettings.SelectedIndex = 0;
            // 
            // m_tpPunchesSettings
            // 
            this.m_tpPunchesSettings.Controls.Add(this.m_gbPunchesSettings);
            resources.ApplyResources(this.m_tpPunchesSettings, "m_tpPunchesSettings");
            this.m_tpPunchesSettings.Name = "m_tpPunchesSettings";
            this.m_tpPunchesSettings.UseVisualStyleBackColor = true;
            // 
            // m_tpDeviceSettings
            // 
            this.m_tpDeviceSettings.Controls.Add(this.m_gbDeviceSettings);
            resources.ApplyResources(this.m_tpDeviceSettings, "m_tpDeviceSettings");
            this.m_tpDeviceSettings.Name = "m_tpDeviceSettings";
            this.m_tpDeviceSettings.UseVisualStyleBackColor = true;
            // 
            // m_gbDeviceSettings
            // 
            resources.ApplyResources(this.m_gbDeviceSettings, "m_gbDeviceSettings");
            this.m_gbDeviceSettings.BackColor = System.Drawing.Color.Transparent;
            this.m_gbDeviceSettings.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_gbDeviceSettings.Controls.Add(this.m_chkPassLength);
            this.m_gbDeviceSettings.Controls.Add(this.m_chkOverwriteFingerprints);
            this.m_gbDeviceSettings.Controls.Add(this.m_chkDeleteChecks);
            this.m_gbDeviceSettings.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbDeviceSettings.HeaderSize = 20;
            this.m_gbDeviceSettings.Icon = null;
            this.m_gbDeviceSettings.InvalidateStyles = false;
            this.m_gbDeviceSettings.Name = "m_gbDeviceSettings";
            this.m_gbDeviceSettings.StyleDisabled.Body.Angle = 90;
            this.m_gbDeviceSettings.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbDeviceSettings.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbDeviceSettings.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDeviceSettings.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbDeviceSettings.StyleDisabled.BorderWidth = 0;
            this.m_gbDeviceSettings.StyleDisabled.Header.Angle = 90;
            this.m_gbDeviceSettings.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbDeviceSettings.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDeviceSettings.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDeviceSettings.StyleDisabled.ShowSeparator = false;
            this.m_gbDeviceSettings.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbDeviceSettings.StyleNormal.Body.Angle = 90;
            this.m_gbDeviceSettings.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbDeviceSettings.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbDeviceSettings.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDeviceSettings.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbDeviceSettings.StyleNormal.BorderWidth = 0;
            this.m_gbDeviceSettings.StyleNormal.Header.Angle = 90;
            this.m_gbDeviceSettings.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbDeviceSettings.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDeviceSettings.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDeviceSettings.StyleNormal.ShowSeparator = false;
            this.m_gbDeviceSettings.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbDeviceSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkPassLength
            // 
            resources.ApplyResources(this.m_chkPassLength, "m_chkPassLength");
            this.m_chkPassLength.BackColor = System.Drawing.Color.Transparent;
            this.m_chkPassLength.Checked = true;
            this.m_chkPassLength.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkPassLength.Name = "m_chkPassLength";
            this.m_chkPassLength.UseVisualStyleBackColor = false;
            this.m_chkPassLength.CheckedChanged += new System.EventHandler(this.m_chkPassLength_CheckedChanged);
            // 
            // m_chkOverwriteFingerprints
            // 
            resources.ApplyResources(this.m_chkOverwriteFingerprints, "m_chkOverwriteFingerprints");
            this.m_chkOverwriteFingerprints.BackColor = System.Drawing.Color.Transparent;
            this.m_chkOverwriteFingerprints.Checked = true;
            this.m_chkOverwriteFingerprints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkOverwriteFingerprints.Name = "m_chkOverwriteFingerprints";
            this.m_chkOverwriteFingerprints.UseVisualStyleBackColor = false;
            // 
            // m_chkDeleteChecks
            // 
            resources.ApplyResources(this.m_chkDeleteChecks, "m_chkDeleteChecks");
            this.m_chkDeleteChecks.BackColor = System.Drawing.Color.Transparent;
            this.m_chkDeleteChecks.Checked = true;
            this.m_chkDeleteChecks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkDeleteChecks.Name = "m_chkDeleteChecks";
            this.m_chkDeleteChecks.UseVisualStyleBackColor = false;
            // 
            // m_tpEmployeeSettings
            // 
            this.m_tpEmployeeSettings.Controls.Add(this.m_gbEmployeeSettings);
            resources.ApplyResources(this.m_tpEmployeeSettings, "m_tpEmployeeSettings");
            this.m_tpEmployeeSettings.Name = "m_tpEmployeeSettings";
            this.m_tpEmployeeSettings.UseVisualStyleBackColor = true;
            // 
            // m_gbEmployeeSettings
            // 
            resources.ApplyResources(this.m_gbEmployeeSettings, "m_gbEmployeeSettings");
            this.m_gbEmployeeSettings.BackColor = System.Drawing.Color.Transparent;
            this.m_gbEmployeeSettings.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_gbEmployeeSettings.Controls.Add(this.m_cmbDefaultBiokey);
            this.m_gbEmployeeSettings.Controls.Add(this.m_lblDefaultBiokey);
            this.m_gbEmployeeSettings.Controls.Add(this.m_chkApplyCalendar);
            this.m_gbEmployeeSettings.Controls.Add(this.m_chkApplyProfile);
            this.m_gbEmployeeSettings.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbEmployeeSettings.HeaderSize = 20;
            this.m_gbEmployeeSettings.Icon = null;
            this.m_gbEmployeeSettings.InvalidateStyles = false;
            this.m_gbEmployeeSettings.Name = "m_gbEmployeeSettings";
            this.m_gbEmployeeSettings.StyleDisabled.Body.Angle = 90;
            this.m_gbEmployeeSettings.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbEmployeeSettings.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEmployeeSettings.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEmployeeSettings.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbEmployeeSettings.StyleDisabled.BorderWidth = 0;
            this.m_gbEmployeeSettings.StyleDisabled.Header.Angle = 90;
            this.m_gbEmployeeSettings.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbEmployeeSettings.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEmployeeSettings.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEmployeeSettings.StyleDisabled.ShowSeparator = false;
            this.m_gbEmployeeSettings.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbEmployeeSettings.StyleNormal.Body.Angle = 90;
            this.m_gbEmployeeSettings.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbEmployeeSettings.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEmployeeSettings.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEmployeeSettings.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbEmployeeSettings.StyleNormal.BorderWidth = 0;
            this.m_gbEmployeeSettings.StyleNormal.Header.Angle = 90;
            this.m_gbEmployeeSettings.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbEmployeeSettings.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEmployeeSettings.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEmployeeSettings.StyleNormal.ShowSeparator = false;
            this.m_gbEmployeeSettings.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbEmployeeSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmbDefaultBiokey
            // 
            this.m_cmbDefaultBiokey.DroppedDown = false;
            this.m_cmbDefaultBiokey.InvalidateStyles = false;
            this.m_cmbDefaultBiokey.Items.AddRange(new object[] {
            this.imageComboItem4,
            this.imageComboItem5});
            resources.ApplyResources(this.m_cmbDefaultBiokey, "m_cmbDefaultBiokey");
            this.m_cmbDefaultBiokey.MaxDropDownItems = 8;
            this.m_cmbDefaultBiokey.Name = "m_cmbDefaultBiokey";
            this.m_cmbDefaultBiokey.SelectedIndex = -1;
            this.m_cmbDefaultBiokey.SelectedItem = null;
            this.m_cmbDefaultBiokey.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbDefaultBiokey.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbDefaultBiokey.StyleDisabled.BorderWidth = 2;
            this.m_cmbDefaultBiokey.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbDefaultBiokey.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbDefaultBiokey.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbDefaultBiokey.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbDefaultBiokey.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbDefaultBiokey.StyleError.BorderWidth = 2;
            this.m_cmbDefaultBiokey.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbDefaultBiokey.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbDefaultBiokey.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbDefaultBiokey.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbDefaultBiokey.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbDefaultBiokey.StyleFocused.BorderWidth = 2;
            this.m_cmbDefaultBiokey.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbDefaultBiokey.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbDefaultBiokey.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbDefaultBiokey.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbDefaultBiokey.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbDefaultBiokey.StyleNormal.BorderWidth = 2;
            this.m_cmbDefaultBiokey.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbDefaultBiokey.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbDefaultBiokey.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // imageComboItem4
            // 
            this.imageComboItem4.Image = null;
            resources.ApplyResources(this.imageComboItem4, "imageComboItem4");
            this.imageComboItem4.Key = "9";
            // 
            // imageComboItem5
            // 
            this.imageComboItem5.Image = null;
            resources.ApplyResources(this.imageComboItem5, "imageComboItem5");
            this.imageComboItem5.Key = "10";
            // 
            // m_lblDefaultBiokey
            // 
            resources.ApplyResources(this.m_lblDefaultBiokey, "m_lblDefaultBiokey");
            this.m_lblDefaultBiokey.Name = "m_lblDefaultBiokey";
            // 
            // m_chkApplyCalendar
            // 
            resources.ApplyResources(this.m_chkApplyCalendar, "m_chkApplyCalendar");
            this.m_chkApplyCalendar.BackColor = System.Drawing.Color.Transparent;
            this.m_chkApplyCalendar.Checked = true;
            this.m_chkApplyCalendar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkApplyCalendar.Name = "m_chkApplyCalendar";
            this.m_chkApplyCalendar.UseVisualStyleBackColor = false;
            // 
            // m_chkApplyProfile
            // 
            resources.ApplyResources(this.m_chkApplyProfile, "m_chkApplyProfile");
            this.m_chkApplyProfile.BackColor = System.Drawing.Color.Transparent;
            this.m_chkApplyProfile.Checked = true;
            this.m_chkApplyProfile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkApplyProfile.Name = "m_chkApplyProfile";
            this.m_chkApplyProfile.UseVisualStyleBackColor = false;
            // 
            // m_tpPhotos
            // 
            this.m_tpPhotos.Controls.Add(this.liteGroup1);
            resources.ApplyResources(this.m_tpPhotos, "m_tpPhotos");
            this.m_tpPhotos.Name = "m_tpPhotos";
            this.m_tpPhotos.UseVisualStyleBackColor = true;
            // 
            // liteGroup1
            // 
            resources.ApplyResources(this.liteGroup1, "liteGroup1");
            this.liteGroup1.BackColor = System.Drawing.Color.Transparent;
            this.liteGroup1.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.liteGroup1.Controls.Add(this.m_tbPeriodB);
            this.liteGroup1.Controls.Add(this.label2);
            this.liteGroup1.Controls.Add(this.m_cmbPeriodB);
            this.liteGroup1.Controls.Add(this.m_tbPeriodF);
            this.liteGroup1.Controls.Add(this.label1);
            this.liteGroup1.Controls.Add(this.m_cmbPeriodF);
            this.liteGroup1.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.liteGroup1.HeaderSize = 20;
            this.liteGroup1.Icon = null;
            this.liteGroup1.InvalidateStyles = false;
            this.liteGroup1.Name = "liteGroup1";
            this.liteGroup1.StyleDisabled.Body.Angle = 90;
            this.liteGroup1.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.liteGroup1.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.liteGroup1.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleDisabled.BorderWidth = 0;
            this.liteGroup1.StyleDisabled.Header.Angle = 90;
            this.liteGroup1.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.liteGroup1.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.liteGroup1.StyleDisabled.ShowSeparator = false;
            this.liteGroup1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.liteGroup1.StyleNormal.Body.Angle = 90;
            this.liteGroup1.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.liteGroup1.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleNormal.BorderWidth = 0;
            this.liteGroup1.StyleNormal.Header.Angle = 90;
            this.liteGroup1.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.liteGroup1.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.liteGroup1.StyleNormal.ShowSeparator = false;
            this.liteGroup1.StyleNormal.TextColor = System.Drawing.Color.White;
            this.liteGroup1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbPeriodB
            // 
            this.m_tbPeriodB.AcceptsReturn = false;
            this.m_tbPeriodB.AcceptsTab = false;
            this.m_tbPeriodB.DataType = DrasaNix.TypeAllowed.Int;
            this.m_tbPeriodB.DbField = "NumeroPeriodoBF";
            this.m_tbPeriodB.HideWhenDisabled = false;
            this.m_tbPeriodB.InvalidateStyles = false;
            this.m_tbPeriodB.IsDbNullable = false;
            resources.ApplyResources(this.m_tbPeriodB, "m_tbPeriodB");
            this.m_tbPeriodB.MaxLength = 2;
            this.m_tbPeriodB.MultiLine = false;
            this.m_tbPeriodB.Name = "m_tbPeriodB";
            this.m_tbPeriodB.PasswordChar = '\0';
            this.m_tbPeriodB.ReadOnly = false;
            this.m_tbPeriodB.ScapeChar = '\'';
            this.m_tbPeriodB.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbPeriodB.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_tbPeriodB.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_tbPeriodB.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_tbPeriodB.StyleDisabled.BorderWidth = 2;
            this.m_tbPeriodB.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPeriodB.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_tbPeriodB.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_tbPeriodB.StyleError.BackColor = System.Drawing.Color.White;
            this.m_tbPeriodB.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbPeriodB.StyleError.BorderWidth = 2;
            this.m_tbPeriodB.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPeriodB.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_tbPeriodB.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbPeriodB.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_tbPeriodB.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tbPeriodB.StyleFocused.BorderWidth = 2;
            this.m_tbPeriodB.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPeriodB.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_tbPeriodB.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbPeriodB.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_tbPeriodB.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbPeriodB.StyleNormal.BorderWidth = 2;
            this.m_tbPeriodB.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPeriodB.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_tbPeriodB.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_cmbPeriodB
            // 
            this.m_cmbPeriodB.DbField = "PeriodoBF";
            this.m_cmbPeriodB.DroppedDown = false;
            this.m_cmbPeriodB.InvalidateStyles = false;
            this.m_cmbPeriodB.IsDbNullable = false;
            this.m_cmbPeriodB.Items.AddRange(new object[] {
            this.m_icdaysB,
            this.m_icWeeksB,
            this.m_icMonthsB});
            resources.ApplyResources(this.m_cmbPeriodB, "m_cmbPeriodB");
            this.m_cmbPeriodB.MaxDropDownItems = 8;
            this.m_cmbPeriodB.Name = "m_cmbPeriodB";
            this.m_cmbPeriodB.SelectedIndex = -1;
            this.m_cmbPeriodB.SelectedItem = null;
            // 
            // m_icdaysB
            // 
            this.m_icdaysB.Image = null;
            resources.ApplyResources(this.m_icdaysB, "m_icdaysB");
            this.m_icdaysB.Key = "0";
            // 
            // m_icWeeksB
            // 
            this.m_icWeeksB.Image = null;
            resources.ApplyResources(this.m_icWeeksB, "m_icWeeksB");
            this.m_icWeeksB.Key = "1";
            // 
            // m_icMonthsB
            // 
            this.m_icMonthsB.Image = null;
            resources.ApplyResources(this.m_icMonthsB, "m_icMonthsB");
            this.m_icMonthsB.Key = "2";
            // 
            // m_tbPeriodF
            // 
            this.m_tbPeriodF.AcceptsReturn = false;
            this.m_tbPeriodF.AcceptsTab = false;
            this.m_tbPeriodF.DataType = DrasaNix.TypeAllowed.Int;
            this.m_tbPeriodF.DbField = "NumeroPeriodoBF";
            this.m_tbPeriodF.HideWhenDisabled = false;
            this.m_tbPeriodF.InvalidateStyles = false;
            this.m_tbPeriodF.IsDbNullable = false;
            resources.ApplyResources(this.m_tbPeriodF, "m_tbPeriodF");
            this.m_tbPeriodF.MaxLength = 2;
            this.m_tbPeriodF.MultiLine = false;
            this.m_tbPeriodF.Name = "m_tbPeriodF";
            this.m_tbPeriodF.PasswordChar = '\0';
            this.m_tbPeriodF.ReadOnly = false;
            this.m_tbPeriodF.ScapeChar = '\'';
            this.m_tbPeriodF.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbPeriodF.Separator = DrasaNix.DecimalCharacter.Comma;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_cmbPeriodF
            // 
            this.m_cmbPeriodF.DbField = "PeriodoBF";
            this.m_cmbPeriodF.DroppedDown = false;
            this.m_cmbPeriodF.InvalidateStyles = false;
            this.m_cmbPeriodF.IsDbNullable = false;
            this.m_cmbPeriodF.Items.AddRange(new object[] {
            this.imageComboItem1,
            this.imageComboItem2,
            this.imageComboItem3});
            resources.ApplyResources(this.m_cmbPeriodF, "m_cmbPeriodF");
            this.m_cmbPeriodF.MaxDropDownItems = 8;
            this.m_cmbPeriodF.Name = "m_cmbPeriodF";
            this.m_cmbPeriodF.SelectedIndex = -1;
            this.m_cmbPeriodF.SelectedItem = null;
            // 
            // imageComboItem1
            // 
            this.imageComboItem1.Image = null;
            resources.ApplyResources(this.imageComboItem1, "imageComboItem1");
            this.imageComboItem1.Key = "0";
            // 
            // imageComboItem2
            // 
            this.imageComboItem2.Image = null;
            resources.ApplyResources(this.imageComboItem2, "imageComboItem2");
            this.imageComboItem2.Key = "1";
            // 
            // imageComboItem3
            // 
            this.imageComboItem3.Image = null;
            resources.ApplyResources(this.imageComboItem3, "imageComboItem3");
            this.imageComboItem3.Key = "2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tcGeneralSettings);
            this.Name = "frmPunchesSettings";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.m_tcGeneralSettings, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.m_gbPunchesSettings.ResumeLayout(false);
            this.m_gbPunchesSettings.PerformLayout();
            this.m_tcGeneralSettings.ResumeLayout(false);
            this.m_tpPunchesSettings.ResumeLayout(false);
            this.m_tpDeviceSettings.ResumeLayout(false);
            this.m_gbDeviceSettings.ResumeLayout(false);
            this.m_gbDeviceSettings.PerformLayout();
            this.m_tpEmployeeSettings.ResumeLayout(false);
            this.m_gbEmployeeSettings.ResumeLayout(false);
            this.m_gbEmployeeSettings.PerformLayout();
            this.m_tpPhotos.ResumeLayout(false);
            this.liteGroup1.ResumeLayout(false);
            this.liteGroup1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label m_lblMaxTime;
        private System.Windows.Forms.Label m_lblMinTime;
        private System.Windows.Forms.Label m_lblEventMinTime;
        private System.Windows.Forms.CheckBox m_chkRoundIncidentChecks;
        private System.Windows.Forms.CheckBox m_chkAutomaticClosure;
        private System.Windows.Forms.CheckBox m_chkOverwriteClosure;
        private DrasaNix.LiteGroup m_gbPunchesSettings;
        private System.Windows.Forms.Label m_lblHours;
        private System.Windows.Forms.Label m_lblSeconds;
        private System.Windows.Forms.Label m_lblMinutes;
        private DrasaNix.LiteNumericUpDown m_udMaxTime;
        private DrasaNix.LiteNumericUpDown m_udMinTime;
        private DrasaNix.LiteNumericUpDown m_udEventMinTime;
        private System.Windows.Forms.CheckBox m_chkCloseEndOfSession;
        private System.Windows.Forms.TabControl m_tcGeneralSettings;
        private System.Windows.Forms.TabPage m_tpPunchesSettings;
        private System.Windows.Forms.TabPage m_tpDeviceSettings;
        private DrasaNix.LiteGroup m_gbDeviceSettings;
        private System.Windows.Forms.CheckBox m_chkDeleteChecks;
        private System.Windows.Forms.CheckBox m_chkOverwriteFingerprints;
        private System.Windows.Forms.TabPage m_tpEmployeeSettings;
        private DrasaNix.LiteGroup m_gbEmployeeSettings;
        private System.Windows.Forms.CheckBox m_chkApplyCalendar;
        private System.Windows.Forms.CheckBox m_chkApplyProfile;
        private System.Windows.Forms.CheckBox m_chkPassLength;
        private System.Windows.Forms.TabPage m_tpPhotos;
        private DrasaNix.LiteGroup liteGroup1;
        private DrasaNix.LiteTextBox m_tbPeriodB;
        private System.Windows.Forms.Label label2;
        private DrasaNix.LiteComboBox m_cmbPeriodB;
        private DrasaNix.LiteTextBox m_tbPeriodF;
        private System.Windows.Forms.Label label1;
        private DrasaNix.LiteComboBox m_cmbPeriodF;
        private DrasaNix.ImageComboItem m_icdaysB;
        private DrasaNix.ImageComboItem m_icWeeksB;
        private DrasaNix.ImageComboItem m_icMonthsB;
        private DrasaNix.ImageComboItem imageComboItem1;
        private DrasaNix.ImageComboItem imageComboItem2;
        private DrasaNix.ImageComboItem imageComboItem3;
        private DrasaNix.ComboBox m_cmbDefaultBiokey;
        private System.Windows.Forms.Label m_lblDefaultBiokey;
        private DrasaNix.ImageComboItem imageComboItem4;
        private DrasaNix.ImageComboItem imageComboItem5;
        private System.Windows.Forms.CheckBox m_chkRoundUpManualPunches;
    }
}
