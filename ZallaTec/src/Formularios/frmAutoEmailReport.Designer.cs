namespace ZallaTec.Formularios
{
    partial class frmAutoEmailReport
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutoEmailReport));
            this.m_lgSettings = new DrasaNix.LiteGroup();
            this.liteGroup1 = new DrasaNix.LiteGroup();
            this.m_tpHour = new DrasaNix.LiteTimeSpanUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmbPeriod = new DrasaNix.LiteComboBox();
            this.liteGroup2 = new DrasaNix.LiteGroup();
            this.m_rbActualPeriod = new DrasaNix.LiteRadioButton();
            this.m_rbLastPeriod = new DrasaNix.LiteRadioButton();
            this.m_rbReportMonthly = new DrasaNix.LiteRadioButton();
            this.m_rbReportWeekly = new DrasaNix.LiteRadioButton();
            this.m_rbReportDaily = new DrasaNix.LiteRadioButton();
            this.m_tbConfigTitle = new DrasaNix.LiteTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbBody = new DrasaNix.LiteTextBox();
            this.m_tbSubject = new DrasaNix.LiteTextBox();
            this.m_tbSender = new DrasaNix.LiteTextBox();
            this.m_ltEmails = new DrasaNix.LiteTable();
            this.m_cmEmails = new XPTable.Models.ColumnModel();
            this.textColumn1 = new XPTable.Models.TextColumn();
            this.m_tmEmails = new XPTable.Models.TableModel();
            this.m_cmdAddEmail = new DrasaNix.LiteButton();
            this.m_tbEmails = new DrasaNix.LiteTextBox();
            this.m_lblEmails = new System.Windows.Forms.Label();
            this.m_ltReports = new DrasaNix.LiteTable();
            this.m_cmReports = new XPTable.Models.ColumnModel();
            this.m_cbcSelected = new XPTable.Models.CheckBoxColumn();
            this.m_cbbExportType = new XPTable.Models.ComboBoxColumn();
            this.m_tmReports = new XPTable.Models.TableModel();
            this.m_chkReports = new DrasaNix.LiteCheckBox();
            this.m_tbMain = new DrasaNix.LiteToolbar();
            this.separator4 = new DrasaNix.Separator();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.separator3 = new DrasaNix.Separator();
            this.m_cmdDelete = new DrasaNix.LiteButton();
            this.m_cmdNew = new DrasaNix.LiteButton();
            this.m_cmdSave = new DrasaNix.LiteButton();
            this.separator2 = new DrasaNix.Separator();
            this.m_cmdNext = new DrasaNix.LiteButton();
            this.m_cmdPrevious = new DrasaNix.LiteButton();
            this.m_tmSettings = new XPTable.Models.TableModel();
            this.m_tcName = new XPTable.Models.TextColumn();
            this.m_cmSettings = new XPTable.Models.ColumnModel();
            this.m_ltSettings = new DrasaNix.LiteTable();
            this.m_lgSettings.SuspendLayout();
            this.liteGroup1.SuspendLayout();
            this.liteGroup2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ltEmails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ltReports)).BeginInit();
            this.m_tbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ltSettings)).BeginInit();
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
            // 
            // m_lgSettings
            // 
            resources.ApplyResources(this.m_lgSettings, "m_lgSettings");
            this.m_lgSettings.BackColor = System.Drawing.Color.Transparent;
            this.m_lgSettings.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_lgSettings.BackgroundTexture")));
            this.m_lgSettings.Controls.Add(this.liteGroup1);
            this.m_lgSettings.Controls.Add(this.m_tbConfigTitle);
            this.m_lgSettings.Controls.Add(this.label5);
            this.m_lgSettings.Controls.Add(this.label4);
            this.m_lgSettings.Controls.Add(this.label3);
            this.m_lgSettings.Controls.Add(this.label2);
            this.m_lgSettings.Controls.Add(this.m_tbBody);
            this.m_lgSettings.Controls.Add(this.m_tbSubject);
            this.m_lgSettings.Controls.Add(this.m_tbSender);
            this.m_lgSettings.Controls.Add(this.m_ltEmails);
            this.m_lgSettings.Controls.Add(this.m_cmdAddEmail);
            this.m_lgSettings.Controls.Add(this.m_tbEmails);
            this.m_lgSettings.Controls.Add(this.m_lblEmails);
            this.m_lgSettings.Controls.Add(this.m_ltReports);
            this.m_lgSettings.Controls.Add(this.m_chkReports);
            this.m_lgSettings.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_lgSettings.HeaderSize = 20;
            this.m_lgSettings.Icon = null;
            this.m_lgSettings.InvalidateStyles = false;
            this.m_lgSettings.Name = "m_lgSettings";
            this.m_lgSettings.StyleDisabled.Body.Angle = 90;
            this.m_lgSettings.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_lgSettings.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_lgSettings.StyleDisabled.Body.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_lgSettings.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_lgSettings.StyleDisabled.BorderWidth = 0;
            this.m_lgSettings.StyleDisabled.Header.Angle = 90;
            this.m_lgSettings.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_lgSettings.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_lgSettings.StyleDisabled.Header.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_lgSettings.StyleDisabled.ShowSeparator = false;
            this.m_lgSettings.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_lgSettings.StyleNormal.Body.Angle = 90;
            this.m_lgSettings.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_lgSettings.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_lgSettings.StyleNormal.Body.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_lgSettings.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_lgSettings.StyleNormal.BorderWidth = 0;
            this.m_lgSettings.StyleNormal.Header.Angle = 90;
            this.m_lgSettings.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_lgSettings.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_lgSettings.StyleNormal.Header.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_lgSettings.StyleNormal.ShowSeparator = false;
            this.m_lgSettings.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_lgSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // liteGroup1
            // 
            resources.ApplyResources(this.liteGroup1, "liteGroup1");
            this.liteGroup1.BackColor = System.Drawing.Color.Transparent;
            this.liteGroup1.BackgroundTexture = global::ZallaTec.Properties.Resources.noise25;
            this.liteGroup1.Controls.Add(this.m_tpHour);
            this.liteGroup1.Controls.Add(this.label6);
            this.liteGroup1.Controls.Add(this.label1);
            this.liteGroup1.Controls.Add(this.m_cmbPeriod);
            this.liteGroup1.Controls.Add(this.liteGroup2);
            this.liteGroup1.Controls.Add(this.m_rbReportMonthly);
            this.liteGroup1.Controls.Add(this.m_rbReportWeekly);
            this.liteGroup1.Controls.Add(this.m_rbReportDaily);
            this.liteGroup1.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.liteGroup1.HeaderSize = 20;
            this.liteGroup1.Icon = null;
            this.liteGroup1.InvalidateStyles = false;
            this.liteGroup1.Name = "liteGroup1";
            this.liteGroup1.StyleDisabled.Body.Angle = 90;
            this.liteGroup1.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.liteGroup1.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Body.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.liteGroup1.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleDisabled.BorderWidth = 0;
            this.liteGroup1.StyleDisabled.Header.Angle = 90;
            this.liteGroup1.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.liteGroup1.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Header.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.liteGroup1.StyleDisabled.ShowSeparator = false;
            this.liteGroup1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.liteGroup1.StyleNormal.Body.Angle = 90;
            this.liteGroup1.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.liteGroup1.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleNormal.BorderWidth = 0;
            this.liteGroup1.StyleNormal.Header.Angle = 90;
            this.liteGroup1.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.liteGroup1.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Header.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.liteGroup1.StyleNormal.ShowSeparator = false;
            this.liteGroup1.StyleNormal.TextColor = System.Drawing.Color.White;
            this.liteGroup1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tpHour
            // 
            resources.ApplyResources(this.m_tpHour, "m_tpHour");
            this.m_tpHour.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tpHour.DbField = null;
            this.m_tpHour.DefaultDataType = DrasaNix.DataType.Time;
            this.m_tpHour.HideWhenDisabled = false;
            this.m_tpHour.InvalidateStyles = false;
            this.m_tpHour.IsDbNullable = false;
            this.m_tpHour.IsNull = false;
            this.m_tpHour.IsNullable = false;
            this.m_tpHour.Name = "m_tpHour";
            this.m_tpHour.StyleButtonsClick.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tpHour.StyleButtonsClick.BorderWidth = 0;
            this.m_tpHour.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_tpHour.StyleButtonsClick.GradientInfo.Angle = 90;
            this.m_tpHour.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_tpHour.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_tpHour.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_tpHour.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
            this.m_tpHour.StyleButtonsDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_tpHour.StyleButtonsDisabled.BorderWidth = 0;
            this.m_tpHour.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_tpHour.StyleButtonsDisabled.GradientInfo.Angle = 90;
            this.m_tpHour.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_tpHour.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_tpHour.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_tpHour.StyleButtonsDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_tpHour.StyleButtonsNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tpHour.StyleButtonsNormal.BorderWidth = 0;
            this.m_tpHour.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_tpHour.StyleButtonsNormal.GradientInfo.Angle = 90;
            this.m_tpHour.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_tpHour.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_tpHour.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_tpHour.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
            this.m_tpHour.StyleButtonsOver.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_tpHour.StyleButtonsOver.BorderWidth = 0;
            this.m_tpHour.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_tpHour.StyleButtonsOver.GradientInfo.Angle = 90;
            this.m_tpHour.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_tpHour.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_tpHour.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_tpHour.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
            this.m_tpHour.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_tpHour.StyleDisabled.BorderWidth = 2;
            this.m_tpHour.StyleDisabled.DrawInnerButtons = true;
            this.m_tpHour.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tpHour.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo")));
            this.m_tpHour.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_tpHour.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tpHour.StyleError.BorderWidth = 2;
            this.m_tpHour.StyleError.DrawInnerButtons = true;
            this.m_tpHour.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tpHour.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo1")));
            this.m_tpHour.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tpHour.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tpHour.StyleFocused.BorderWidth = 2;
            this.m_tpHour.StyleFocused.DrawInnerButtons = true;
            this.m_tpHour.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tpHour.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo2")));
            this.m_tpHour.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tpHour.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tpHour.StyleNormal.BorderWidth = 2;
            this.m_tpHour.StyleNormal.DrawInnerButtons = true;
            this.m_tpHour.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tpHour.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo3")));
            this.m_tpHour.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tpHour.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.TimeSpanObject;
            this.m_tpHour.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_cmbPeriod
            // 
            resources.ApplyResources(this.m_cmbPeriod, "m_cmbPeriod");
            this.m_cmbPeriod.DbField = null;
            this.m_cmbPeriod.DroppedDown = false;
            this.m_cmbPeriod.InvalidateStyles = false;
            this.m_cmbPeriod.IsDbNullable = false;
            this.m_cmbPeriod.MaxDropDownItems = 8;
            this.m_cmbPeriod.Name = "m_cmbPeriod";
            this.m_cmbPeriod.SelectedIndex = -1;
            this.m_cmbPeriod.SelectedItem = null;
            this.m_cmbPeriod.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbPeriod.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbPeriod.StyleDisabled.BorderWidth = 2;
            this.m_cmbPeriod.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPeriod.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_cmbPeriod.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbPeriod.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbPeriod.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbPeriod.StyleError.BorderWidth = 2;
            this.m_cmbPeriod.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPeriod.StyleError.GradientStyle = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_cmbPeriod.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbPeriod.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbPeriod.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbPeriod.StyleFocused.BorderWidth = 2;
            this.m_cmbPeriod.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPeriod.StyleFocused.GradientStyle = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_cmbPeriod.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbPeriod.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbPeriod.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbPeriod.StyleNormal.BorderWidth = 2;
            this.m_cmbPeriod.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPeriod.StyleNormal.GradientStyle = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_cmbPeriod.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // liteGroup2
            // 
            resources.ApplyResources(this.liteGroup2, "liteGroup2");
            this.liteGroup2.BackColor = System.Drawing.Color.Transparent;
            this.liteGroup2.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.liteGroup2.Controls.Add(this.m_rbActualPeriod);
            this.liteGroup2.Controls.Add(this.m_rbLastPeriod);
            this.liteGroup2.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.liteGroup2.HeaderSize = 20;
            this.liteGroup2.Icon = null;
            this.liteGroup2.InvalidateStyles = false;
            this.liteGroup2.Name = "liteGroup2";
            this.liteGroup2.StyleDisabled.Body.Angle = 90;
            this.liteGroup2.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.liteGroup2.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleDisabled.Body.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.liteGroup2.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.liteGroup2.StyleDisabled.BorderWidth = 0;
            this.liteGroup2.StyleDisabled.Header.Angle = 90;
            this.liteGroup2.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.liteGroup2.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleDisabled.Header.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.liteGroup2.StyleDisabled.ShowSeparator = false;
            this.liteGroup2.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.liteGroup2.StyleNormal.Body.Angle = 90;
            this.liteGroup2.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Body.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.liteGroup2.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.liteGroup2.StyleNormal.BorderWidth = 0;
            this.liteGroup2.StyleNormal.Header.Angle = 90;
            this.liteGroup2.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.liteGroup2.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Header.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.liteGroup2.StyleNormal.ShowSeparator = false;
            this.liteGroup2.StyleNormal.TextColor = System.Drawing.Color.White;
            this.liteGroup2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbActualPeriod
            // 
            resources.ApplyResources(this.m_rbActualPeriod, "m_rbActualPeriod");
            this.m_rbActualPeriod.Name = "m_rbActualPeriod";
            this.m_rbActualPeriod.TabStop = true;
            this.m_rbActualPeriod.ToolTipText = null;
            this.m_rbActualPeriod.UseVisualStyleBackColor = true;
            // 
            // m_rbLastPeriod
            // 
            resources.ApplyResources(this.m_rbLastPeriod, "m_rbLastPeriod");
            this.m_rbLastPeriod.Checked = true;
            this.m_rbLastPeriod.Name = "m_rbLastPeriod";
            this.m_rbLastPeriod.TabStop = true;
            this.m_rbLastPeriod.ToolTipText = null;
            this.m_rbLastPeriod.UseVisualStyleBackColor = true;
            // 
            // m_rbReportMonthly
            // 
            resources.ApplyResources(this.m_rbReportMonthly, "m_rbReportMonthly");
            this.m_rbReportMonthly.Name = "m_rbReportMonthly";
            this.m_rbReportMonthly.TabStop = true;
            this.m_rbReportMonthly.ToolTipText = null;
            this.m_rbReportMonthly.UseVisualStyleBackColor = true;
            this.m_rbReportMonthly.CheckedChanged += new System.EventHandler(this.m_rbReportMonthly_CheckedChanged);
            // 
            // m_rbReportWeekly
            // 
            resources.ApplyResources(this.m_rbReportWeekly, "m_rbReportWeekly");
            this.m_rbReportWeekly.Name = "m_rbReportWeekly";
            this.m_rbReportWeekly.TabStop = true;
            this.m_rbReportWeekly.ToolTipText = null;
            this.m_rbReportWeekly.UseVisualStyleBackColor = true;
            this.m_rbReportWeekly.CheckedChanged += new System.EventHandler(this.m_rbReportWeekly_CheckedChanged);
            // 
            // m_rbReportDaily
            // 
            resources.ApplyResources(this.m_rbReportDaily, "m_rbReportDaily");
            this.m_rbReportDaily.Checked = true;
            this.m_rbReportDaily.Name = "m_rbReportDaily";
            this.m_rbReportDaily.TabStop = true;
            this.m_rbReportDaily.ToolTipText = null;
            this.m_rbReportDaily.UseVisualStyleBackColor = true;
            this.m_rbReportDaily.CheckedChanged += new System.EventHandler(this.m_rbReportDaily_CheckedChanged);
            // 
            // m_tbConfigTitle
            // 
            this.m_tbConfigTitle.AcceptsReturn = false;
            this.m_tbConfigTitle.AcceptsTab = false;
            resources.ApplyResources(this.m_tbConfigTitle, "m_tbConfigTitle");
            this.m_tbConfigTitle.DataType = DrasaNix.TypeAllowed.All;
            this.m_tbConfigTitle.DbField = null;
            this.m_tbConfigTitle.HideWhenDisabled = false;
            this.m_tbConfigTitle.InvalidateStyles = false;
            this.m_tbConfigTitle.IsDbNullable = false;
            this.m_tbConfigTitle.MaxLength = 32767;
            this.m_tbConfigTitle.MultiLine = false;
            this.m_tbConfigTitle.Name = "m_tbConfigTitle";
            this.m_tbConfigTitle.PasswordChar = '\0';
            this.m_tbConfigTitle.ReadOnly = false;
            this.m_tbConfigTitle.ScapeChar = '\'';
            this.m_tbConfigTitle.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbConfigTitle.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_tbConfigTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_tbConfigTitle.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_tbConfigTitle.StyleDisabled.BorderWidth = 2;
            this.m_tbConfigTitle.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbConfigTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_tbConfigTitle.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_tbConfigTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_tbConfigTitle.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbConfigTitle.StyleError.BorderWidth = 2;
            this.m_tbConfigTitle.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbConfigTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_tbConfigTitle.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbConfigTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_tbConfigTitle.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tbConfigTitle.StyleFocused.BorderWidth = 2;
            this.m_tbConfigTitle.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbConfigTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_tbConfigTitle.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbConfigTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_tbConfigTitle.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbConfigTitle.StyleNormal.BorderWidth = 2;
            this.m_tbConfigTitle.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbConfigTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_tbConfigTitle.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_tbBody
            // 
            this.m_tbBody.AcceptsReturn = false;
            this.m_tbBody.AcceptsTab = false;
            resources.ApplyResources(this.m_tbBody, "m_tbBody");
            this.m_tbBody.DataType = DrasaNix.TypeAllowed.All;
            this.m_tbBody.DbField = null;
            this.m_tbBody.HideWhenDisabled = false;
            this.m_tbBody.InvalidateStyles = false;
            this.m_tbBody.IsDbNullable = false;
            this.m_tbBody.MaxLength = 32767;
            this.m_tbBody.MultiLine = false;
            this.m_tbBody.Name = "m_tbBody";
            this.m_tbBody.PasswordChar = '\0';
            this.m_tbBody.ReadOnly = false;
            this.m_tbBody.ScapeChar = '\'';
            this.m_tbBody.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbBody.Separator = DrasaNix.DecimalCharacter.Comma;
            // 
            // m_tbSubject
            // 
            this.m_tbSubject.AcceptsReturn = false;
            this.m_tbSubject.AcceptsTab = false;
            resources.ApplyResources(this.m_tbSubject, "m_tbSubject");
            this.m_tbSubject.DataType = DrasaNix.TypeAllowed.All;
            this.m_tbSubject.DbField = null;
            this.m_tbSubject.HideWhenDisabled = false;
            this.m_tbSubject.InvalidateStyles = false;
            this.m_tbSubject.IsDbNullable = false;
            this.m_tbSubject.MaxLength = 32767;
            this.m_tbSubject.MultiLine = false;
            this.m_tbSubject.Name = "m_tbSubject";
            this.m_tbSubject.PasswordChar = '\0';
            this.m_tbSubject.ReadOnly = false;
            this.m_tbSubject.ScapeChar = '\'';
            this.m_tbSubject.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbSubject.Separator = DrasaNix.DecimalCharacter.Comma;
            // 
            // m_tbSender
            // 
            this.m_tbSender.AcceptsReturn = false;
            this.m_tbSender.AcceptsTab = false;
            resources.ApplyResources(this.m_tbSender, "m_tbSender");
            this.m_tbSender.DataType = DrasaNix.TypeAllowed.All;
            this.m_tbSender.DbField = null;
            this.m_tbSender.HideWhenDisabled = false;
            this.m_tbSender.InvalidateStyles = false;
            this.m_tbSender.IsDbNullable = false;
            this.m_tbSender.MaxLength = 32767;
            this.m_tbSender.MultiLine = false;
            this.m_tbSender.Name = "m_tbSender";
            this.m_tbSender.PasswordChar = '\0';
            this.m_tbSender.ReadOnly = false;
            this.m_tbSender.ScapeChar = '\'';
            this.m_tbSender.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbSender.Separator = DrasaNix.DecimalCharacter.Comma;
            // 
            // m_ltEmails
            // 
            resources.ApplyResources(this.m_ltEmails, "m_ltEmails");
            this.m_ltEmails.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_ltEmails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ltEmails.ColumnModel = this.m_cmEmails;
            this.m_ltEmails.FullRowSelect = true;
            this.m_ltEmails.HScroll = false;
            this.m_ltEmails.Name = "m_ltEmails";
            this.m_ltEmails.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_ltEmails.TableModel = this.m_tmEmails;
            this.m_ltEmails.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_ltEmails.VScroll = true;
            this.m_ltEmails.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_ltEmails_EditingStopped);
            this.m_ltEmails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_ltEmails_KeyDown);
            // 
            // m_cmEmails
            // 
            this.m_cmEmails.Columns.AddRange(new XPTable.Models.Column[] {
            this.textColumn1});
            this.m_cmEmails.HeaderHeight = 28;
            // 
            // textColumn1
            // 
            this.textColumn1.CanChangeVisibility = false;
            this.textColumn1.DataType = XPTable.Editors.Input.Free;
            this.textColumn1.IsNullable = false;
            this.textColumn1.MaximumWidth = 1024;
            this.textColumn1.MaxLength = 255;
            this.textColumn1.MinimumWidth = 16;
            this.textColumn1.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.textColumn1, "textColumn1");
            // 
            // m_tmEmails
            // 
            this.m_tmEmails.RowHeight = 25;
            // 
            // m_cmdAddEmail
            // 
            resources.ApplyResources(this.m_cmdAddEmail, "m_cmdAddEmail");
            this.m_cmdAddEmail.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAddEmail.BackgroundTexture")));
            this.m_cmdAddEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAddEmail.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAddEmail.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAddEmail.DropDownVisible = false;
            this.m_cmdAddEmail.Icon = null;
            this.m_cmdAddEmail.InvalidateStyles = false;
            this.m_cmdAddEmail.Name = "m_cmdAddEmail";
            this.m_cmdAddEmail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAddEmail.Click += new System.EventHandler(this.m_cmdAddEmail_Click);
            // 
            // m_tbEmails
            // 
            this.m_tbEmails.AcceptsReturn = false;
            this.m_tbEmails.AcceptsTab = false;
            resources.ApplyResources(this.m_tbEmails, "m_tbEmails");
            this.m_tbEmails.DataType = DrasaNix.TypeAllowed.All;
            this.m_tbEmails.DbField = null;
            this.m_tbEmails.HideWhenDisabled = false;
            this.m_tbEmails.InvalidateStyles = false;
            this.m_tbEmails.IsDbNullable = false;
            this.m_tbEmails.MaxLength = 32767;
            this.m_tbEmails.MultiLine = false;
            this.m_tbEmails.Name = "m_tbEmails";
            this.m_tbEmails.PasswordChar = '\0';
            this.m_tbEmails.ReadOnly = false;
            this.m_tbEmails.ScapeChar = '\'';
            this.m_tbEmails.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbEmails.Separator = DrasaNix.DecimalCharacter.Comma;
            // 
            // m_lblEmails
            // 
            resources.ApplyResources(this.m_lblEmails, "m_lblEmails");
            this.m_lblEmails.Name = "m_lblEmails";
            // 
            // m_ltReports
            // 
            resources.ApplyResources(this.m_ltReports, "m_ltReports");
            this.m_ltReports.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_ltReports.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ltReports.ColumnModel = this.m_cmReports;
            this.m_ltReports.FullRowSelect = true;
            this.m_ltReports.HScroll = false;
            this.m_ltReports.Name = "m_ltReports";
            this.m_ltReports.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_ltReports.TableModel = this.m_tmReports;
            this.m_ltReports.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_ltReports.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_ltReports.VScroll = true;
            this.m_ltReports.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_ltReports_BeginEditing);
            // 
            // m_cmReports
            // 
            this.m_cmReports.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_cbcSelected,
            this.m_cbbExportType});
            this.m_cmReports.HeaderHeight = 28;
            // 
            // m_cbcSelected
            // 
            this.m_cbcSelected.CanChangeVisibility = false;
            this.m_cbcSelected.MaximumWidth = 1024;
            this.m_cbcSelected.MinimumWidth = 16;
            resources.ApplyResources(this.m_cbcSelected, "m_cbcSelected");
            // 
            // m_cbbExportType
            // 
            this.m_cbbExportType.ApplyEnterpriseStyle = true;
            this.m_cbbExportType.CanChangeVisibility = false;
            this.m_cbbExportType.MaximumWidth = 1024;
            this.m_cbbExportType.MinimumWidth = 16;
            resources.ApplyResources(this.m_cbbExportType, "m_cbbExportType");
            // 
            // m_tmReports
            // 
            this.m_tmReports.RowHeight = 25;
            // 
            // m_chkReports
            // 
            resources.ApplyResources(this.m_chkReports, "m_chkReports");
            this.m_chkReports.DbField = null;
            this.m_chkReports.Error = false;
            this.m_chkReports.Name = "m_chkReports";
            this.m_chkReports.UseVisualStyleBackColor = true;
            this.m_chkReports.CheckedChanged += new System.EventHandler(this.m_chkReports_CheckedChanged);
            // 
            // m_tbMain
            // 
            resources.ApplyResources(this.m_tbMain, "m_tbMain");
            this.m_tbMain.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_tbMain.Controls.Add(this.separator4);
            this.m_tbMain.Controls.Add(this.m_cmdClose);
            this.m_tbMain.Controls.Add(this.separator3);
            this.m_tbMain.Controls.Add(this.m_cmdDelete);
            this.m_tbMain.Controls.Add(this.m_cmdNew);
            this.m_tbMain.Controls.Add(this.m_cmdSave);
            this.m_tbMain.Controls.Add(this.separator2);
            this.m_tbMain.Controls.Add(this.m_cmdNext);
            this.m_tbMain.Controls.Add(this.m_cmdPrevious);
            this.m_tbMain.Corners.BottomLeft = 1;
            this.m_tbMain.Corners.BottomRight = 1;
            this.m_tbMain.Corners.TopLeft = 1;
            this.m_tbMain.Corners.TopRight = 1;
            this.m_tbMain.Name = "m_tbMain";
            this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
            this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.MirroredHorizontal;
            this.m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            this.separator4.Name = "separator4";
            this.separator4.PointColor = System.Drawing.Color.Transparent;
            this.separator4.ShadowColor = System.Drawing.Color.White;
            this.separator4.TileCount = 7;
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.close24;
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            this.separator3.PointColor = System.Drawing.Color.Transparent;
            this.separator3.ShadowColor = System.Drawing.Color.White;
            this.separator3.TileCount = 7;
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
            this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDelete.DropDownVisible = false;
            this.m_cmdDelete.Icon = global::ZallaTec.Properties.Resources.can24;
            this.m_cmdDelete.InvalidateStyles = false;
            this.m_cmdDelete.Name = "m_cmdDelete";
            this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
            // 
            // m_cmdNew
            // 
            resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
            this.m_cmdNew.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNew.BackgroundTexture")));
            this.m_cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdNew.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNew.DropDownVisible = false;
            this.m_cmdNew.Icon = global::ZallaTec.Properties.Resources.add24;
            this.m_cmdNew.InvalidateStyles = false;
            this.m_cmdNew.Name = "m_cmdNew";
            this.m_cmdNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdNew.Click += new System.EventHandler(this.m_cmdNew_Click);
            // 
            // m_cmdSave
            // 
            resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
            this.m_cmdSave.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSave.BackgroundTexture")));
            this.m_cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdSave.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdSave.DropDownVisible = false;
            this.m_cmdSave.Icon = global::ZallaTec.Properties.Resources.save24;
            this.m_cmdSave.InvalidateStyles = false;
            this.m_cmdSave.Name = "m_cmdSave";
            this.m_cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdSave.Click += new System.EventHandler(this.m_cmdSave_Click);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            this.separator2.PointColor = System.Drawing.Color.Transparent;
            this.separator2.ShadowColor = System.Drawing.Color.White;
            this.separator2.TileCount = 7;
            // 
            // m_cmdNext
            // 
            resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
            this.m_cmdNext.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNext.BackgroundTexture")));
            this.m_cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdNext.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNext.DropDownVisible = false;
            this.m_cmdNext.Icon = global::ZallaTec.Properties.Resources.Right24;
            this.m_cmdNext.InvalidateStyles = false;
            this.m_cmdNext.Name = "m_cmdNext";
            this.m_cmdNext.Tag = "";
            this.m_cmdNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdNext.Click += new System.EventHandler(this.m_cmdNext_Click);
            // 
            // m_cmdPrevious
            // 
            resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
            this.m_cmdPrevious.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPrevious.BackgroundTexture")));
            this.m_cmdPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPrevious.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPrevious.DropDownVisible = false;
            this.m_cmdPrevious.Icon = global::ZallaTec.Properties.Resources.previous24;
            this.m_cmdPrevious.InvalidateStyles = false;
            this.m_cmdPrevious.Name = "m_cmdPrevious";
            this.m_cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdPrevious.Click += new System.EventHandler(this.m_cmdPrevious_Click);
            // 
            // m_tmSettings
            // 
            this.m_tmSettings.RowHeight = 25;
            // 
            // m_tcName
            // 
            this.m_tcName.CanChangeVisibility = false;
            this.m_tcName.DataType = XPTable.Editors.Input.Free;
            this.m_tcName.Editable = false;
            this.m_tcName.IsNullable = false;
            this.m_tcName.MaximumWidth = 291;
            this.m_tcName.MaxLength = 255;
            this.m_tcName.MinimumWidth = 200;
            this.m_tcName.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.m_tcName, "m_tcName");
            // 
            // m_cmSettings
            // 
            this.m_cmSettings.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_tcName});
            this.m_cmSettings.HeaderHeight = 28;
            // 
            // m_ltSettings
            // 
            resources.ApplyResources(this.m_ltSettings, "m_ltSettings");
            this.m_ltSettings.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_ltSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ltSettings.ColumnModel = this.m_cmSettings;
            this.m_ltSettings.FullRowSelect = true;
            this.m_ltSettings.HScroll = false;
            this.m_ltSettings.Name = "m_ltSettings";
            this.m_ltSettings.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_ltSettings.TableModel = this.m_tmSettings;
            this.m_ltSettings.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_ltSettings.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_ltSettings.VScroll = true;
            this.m_ltSettings.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_ltSettings_SelectionChanged);
            // 
            // frmAutoEmailReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tbMain);
            this.Controls.Add(this.m_lgSettings);
            this.Controls.Add(this.m_ltSettings);
            this.Name = "frmAutoEmailReport";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmAutoEmailReport_LoadComplete);
            this.Controls.SetChildIndex(this.m_ltSettings, 0);
            this.Controls.SetChildIndex(this.m_lgSettings, 0);
            this.Controls.SetChildIndex(this.m_tbMain, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.m_lgSettings.ResumeLayout(false);
            this.m_lgSettings.PerformLayout();
            this.liteGroup1.ResumeLayout(false);
            this.liteGroup1.PerformLayout();
            this.liteGroup2.ResumeLayout(false);
            this.liteGroup2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ltEmails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ltReports)).EndInit();
            this.m_tbMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ltSettings)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DrasaNix.LiteGroup m_lgSettings;
        private DrasaNix.LiteCheckBox m_chkReports;
        protected DrasaNix.LiteToolbar m_tbMain;
        protected DrasaNix.Separator separator4;
        protected DrasaNix.LiteButton m_cmdClose;
        protected DrasaNix.Separator separator3;
        protected DrasaNix.LiteButton m_cmdDelete;
        protected DrasaNix.LiteButton m_cmdNew;
        protected DrasaNix.LiteButton m_cmdSave;
        protected DrasaNix.Separator separator2;
        protected DrasaNix.LiteButton m_cmdNext;
        protected DrasaNix.LiteButton m_cmdPrevious;
        private XPTable.Models.TableModel m_tmSettings;
        private XPTable.Models.TableModel m_tmReports;
        private XPTable.Models.TableModel m_tmEmails;
        private XPTable.Models.TextColumn m_tcName;
        private DrasaNix.LiteTable m_ltReports;
        private XPTable.Models.CheckBoxColumn m_cbcSelected;
        private XPTable.Models.TextColumn textColumn1;
        private DrasaNix.LiteTable m_ltEmails;
        private DrasaNix.LiteButton m_cmdAddEmail;
        private DrasaNix.LiteTextBox m_tbEmails;
        private System.Windows.Forms.Label m_lblEmails;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DrasaNix.LiteTextBox m_tbBody;
        private DrasaNix.LiteTextBox m_tbSubject;
        private DrasaNix.LiteTextBox m_tbSender;
        private System.Windows.Forms.Label label4;
        private DrasaNix.LiteTextBox m_tbConfigTitle;
        private System.Windows.Forms.Label label5;
        private DrasaNix.LiteGroup liteGroup2;
        private DrasaNix.LiteRadioButton m_rbReportWeekly;
        private DrasaNix.LiteGroup liteGroup1;
        private DrasaNix.LiteRadioButton m_rbActualPeriod;
        private DrasaNix.LiteRadioButton m_rbLastPeriod;
        private DrasaNix.LiteRadioButton m_rbReportMonthly;
        private DrasaNix.LiteRadioButton m_rbReportDaily;
        private DrasaNix.LiteTimeSpanUpDown m_tpHour;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private DrasaNix.LiteComboBox m_cmbPeriod;
        private XPTable.Models.ColumnModel m_cmEmails;
        private XPTable.Models.ColumnModel m_cmSettings;
        private DrasaNix.LiteTable m_ltSettings;
        private XPTable.Models.ComboBoxColumn m_cbbExportType;
        private XPTable.Models.ColumnModel m_cmReports;
    }
}
