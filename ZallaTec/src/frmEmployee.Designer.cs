namespace ZallaTec
{
    partial class frmEmployee
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployee));
            this.tbMain = new DrasaNix.LiteToolbar();
            this.separator4 = new DrasaNix.Separator();
            this.cmdClose = new DrasaNix.LiteButton();
            this.separator6 = new DrasaNix.Separator();
            this.m_cmdNotes = new DrasaNix.LiteButton();
            this.cmdLog = new DrasaNix.LiteButton();
            this.separator3 = new DrasaNix.Separator();
            this.cmdDelete = new DrasaNix.LiteButton();
            this.cmdNew = new DrasaNix.LiteButton();
            this.cmdSave = new DrasaNix.LiteButton();
            this.separator2 = new DrasaNix.Separator();
            this.cmdSearch = new DrasaNix.LiteButton();
            this.cmdNext = new DrasaNix.LiteButton();
            this.cmdPrevious = new DrasaNix.LiteButton();
            this.ofdPhoto = new System.Windows.Forms.OpenFileDialog();
            this.tcEmployee = new System.Windows.Forms.TabControl();
            this.tpData = new System.Windows.Forms.TabPage();
            this.gbEmployeeData = new DrasaNix.LiteGroup();
            this.m_pnlEmployeeData = new System.Windows.Forms.Panel();
            this.lblSurname = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new DrasaNix.LiteTextBox();
            this.txtCode = new DrasaNix.LiteTextBox();
            this.txtProvince = new DrasaNix.LiteTextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.m_chkNightShift = new DrasaNix.LiteCheckBox();
            this.txtSurname = new DrasaNix.LiteTextBox();
            this.txtCard = new DrasaNix.LiteTextBox();
            this.m_cmdCreateUser = new DrasaNix.LiteButton();
            this.gbEmployeeInCharge = new DrasaNix.LiteGroup();
            this.lblEmployee = new System.Windows.Forms.Label();
            this.cmbEmployeeInCharge = new TelneBex.Forms.ComboPlusSearchButton();
            this.cmbProfile = new DrasaNix.LiteComboBox();
            this.gbPayroll = new DrasaNix.LiteGroup();
            this.lblCost5 = new System.Windows.Forms.Label();
            this.txtCost5 = new DrasaNix.LiteTextBox();
            this.lblCost4 = new System.Windows.Forms.Label();
            this.txtCost4 = new DrasaNix.LiteTextBox();
            this.lblCost3 = new System.Windows.Forms.Label();
            this.txtCost3 = new DrasaNix.LiteTextBox();
            this.lblCost2 = new System.Windows.Forms.Label();
            this.txtCost2 = new DrasaNix.LiteTextBox();
            this.lblCost1 = new System.Windows.Forms.Label();
            this.txtCost1 = new DrasaNix.LiteTextBox();
            this.gbLocation = new DrasaNix.LiteGroup();
            this.cmbCenter = new DrasaNix.LiteComboBox();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.cmbDepartment = new DrasaNix.LiteComboBox();
            this.lblCenter = new System.Windows.Forms.Label();
            this.lblProfile = new System.Windows.Forms.Label();
            this.cmbWorkday = new DrasaNix.LiteComboBox();
            this.cmbCalendar = new DrasaNix.LiteComboBox();
            this.lblWorkday = new System.Windows.Forms.Label();
            this.Photo = new System.Windows.Forms.PictureBox();
            this.txtIdNum = new DrasaNix.LiteTextBox();
            this.cmdSendMail = new DrasaNix.LiteButton();
            this.cmdDeletePhoto = new DrasaNix.LiteButton();
            this.cmdChangePhoto = new DrasaNix.LiteButton();
            this.lblMail = new System.Windows.Forms.Label();
            this.txtCellPhone = new DrasaNix.LiteTextBox();
            this.lblCellPhone = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtPhone = new DrasaNix.LiteTextBox();
            this.txtZipCode = new DrasaNix.LiteTextBox();
            this.lblZipCode = new System.Windows.Forms.Label();
            this.lblProvince = new System.Windows.Forms.Label();
            this.lblTown = new System.Windows.Forms.Label();
            this.txtTown = new DrasaNix.LiteTextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblBirthDate = new System.Windows.Forms.Label();
            this.cmbBirthDate = new DrasaNix.LiteDateTimePicker();
            this.lblIdNum = new System.Windows.Forms.Label();
            this.lblCard = new System.Windows.Forms.Label();
            this.txtMail = new DrasaNix.LiteTextBox();
            this.txtAddress = new DrasaNix.LiteTextBox();
            this.lblCalendar = new System.Windows.Forms.Label();
            this.tpProfile = new System.Windows.Forms.TabPage();
            this.m_profileSettingsControl = new ZallaTec.Controles.Profiles.ProfileSettingsControl();
            this.gbKey = new System.Windows.Forms.GroupBox();
            this.lblSettingNotApplied = new System.Windows.Forms.Label();
            this.lblNotAppliedColor = new System.Windows.Forms.Label();
            this.lblAppliedColor = new System.Windows.Forms.Label();
            this.lblSettingApplied = new System.Windows.Forms.Label();
            this.tpCalendar = new System.Windows.Forms.TabPage();
            this.gbCalendar = new DrasaNix.LiteGroup();
            this.cmbYear = new DrasaNix.LiteComboBox();
            this.m_cmdAnnualView = new DrasaNix.LiteButton();
            this.cdkEmployees = new NorreTra.CalendarDayKey();
            this.lblYear = new System.Windows.Forms.Label();
            this.cmbMonth = new DrasaNix.LiteComboBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.gbDayData = new DrasaNix.LiteGroup();
            this.chkVariantForcesWorkday = new System.Windows.Forms.CheckBox();
            this.cmdGenerateIncident = new DrasaNix.LiteButton();
            this.cmbCalendarWorkday = new DrasaNix.LiteComboBox();
            this.cmbCalendarIncident = new DrasaNix.LiteComboBox();
            this.lblIncident = new System.Windows.Forms.Label();
            this.cmbVariant = new DrasaNix.LiteComboBox();
            this.txtCalendarNotes = new DrasaNix.LiteTextBox();
            this.cmbDayType = new DrasaNix.LiteComboBox();
            this.lblWorkdayCalendar = new System.Windows.Forms.Label();
            this.lblDayType = new System.Windows.Forms.Label();
            this.lblVariant = new System.Windows.Forms.Label();
            this.lblCalendarNotes = new System.Windows.Forms.Label();
            this.cmdApplyChanges = new DrasaNix.LiteButton();
            this.cmdClearDays = new DrasaNix.LiteButton();
            this.Calendar = new DrasaNix.Mes();
            this.tpExpectedTime = new System.Windows.Forms.TabPage();
            this.m_lblPlannedHoursYear = new System.Windows.Forms.Label();
            this.m_cmbPlannedHoursYear = new DrasaNix.LiteComboBox();
            this.cmdCalculate = new DrasaNix.LiteButton();
            this.cmdClearTime = new DrasaNix.LiteButton();
            this.lvExpectedTime = new DrasaNix.LiteTable();
            this.cmExpectedTime = new XPTable.Models.ColumnModel();
            this.chExpectedTimeMonth = new XPTable.Models.TextColumn();
            this.chExpectedTime = new XPTable.Models.TimeColumn();
            this.tmExpectedTime = new XPTable.Models.TableModel();
            this.tpHiringsDismissals = new System.Windows.Forms.TabPage();
            this.m_lvHiringsDismissals = new DrasaNix.LiteTable();
            this.cmHiringsDismissals = new XPTable.Models.ColumnModel();
            this.chHiringDismissal = new XPTable.Models.DateTimeColumn();
            this.chHiringDismissalAdd = new XPTable.Models.ButtonColumn();
            this.m_statusImageColumn = new XPTable.Models.ImageColumn();
            this.m_cmdColDel = new XPTable.Models.ButtonColumn();
            this.tmHiringsDismissals = new XPTable.Models.TableModel();
            this.tpFingerprints = new System.Windows.Forms.TabPage();
            this.m_terminalInfo = new NorreTra.Custom_controls.FingerprintEditing();
            this.tpNotes = new System.Windows.Forms.TabPage();
            this.txtNotes = new DrasaNix.LiteTextBox();
            this.ilIcons = new System.Windows.Forms.ImageList(this.components);
            this.gbAbsence = new DrasaNix.LiteGroup();
            this.lblAbsenceIncident = new System.Windows.Forms.Label();
            this.rbAssignAbsence = new System.Windows.Forms.RadioButton();
            this.chTerminales = new XPTable.Models.CheckBoxColumn();
            this.chDescription = new XPTable.Models.TextColumn();
            this.chTipoAcceso = new XPTable.Models.ComboBoxColumn();
            this.chGruposFranjas = new XPTable.Models.TextColumn();
            this.chTimeZone1 = new XPTable.Models.TextColumn();
            this.chTimeZone2 = new XPTable.Models.TextColumn();
            this.chTimeZone3 = new XPTable.Models.TextColumn();
            this.chGrupo = new XPTable.Models.TextColumn();
            this.chTipoRedondeo = new XPTable.Models.ComboBoxColumn();
            this.chDesde = new XPTable.Models.DateTimeColumn();
            this.chHasta = new XPTable.Models.DateTimeColumn();
            this.chRedondeada = new XPTable.Models.DateTimeColumn();
            this.chTiposDia = new XPTable.Models.ComboBoxColumn();
            this.chAdd = new XPTable.Models.ButtonColumn();
            this.lvItems = new DrasaNix.LiteTable();
            this.cmEmployees = new XPTable.Models.ColumnModel();
            this.chCode = new XPTable.Models.TextColumn();
            this.chNombre = new XPTable.Models.TextColumn();
            this.tmEmployees = new XPTable.Models.TableModel();
            this.cmdAccept = new DrasaNix.LiteButton();
            this.cmdCancel = new DrasaNix.LiteButton();
            this.tbMain.SuspendLayout();
            this.tcEmployee.SuspendLayout();
            this.tpData.SuspendLayout();
            this.gbEmployeeData.SuspendLayout();
            this.m_pnlEmployeeData.SuspendLayout();
            this.gbEmployeeInCharge.SuspendLayout();
            this.gbPayroll.SuspendLayout();
            this.gbLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Photo)).BeginInit();
            this.tpProfile.SuspendLayout();
            this.gbKey.SuspendLayout();
            this.tpCalendar.SuspendLayout();
            this.gbCalendar.SuspendLayout();
            this.gbDayData.SuspendLayout();
            this.tpExpectedTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvExpectedTime)).BeginInit();
            this.tpHiringsDismissals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvHiringsDismissals)).BeginInit();
            this.tpFingerprints.SuspendLayout();
            this.tpNotes.SuspendLayout();
            this.gbAbsence.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvItems)).BeginInit();
            this.SuspendLayout();
            // 
            // tbMain
            // 
            this.tbMain.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.tbMain.Controls.Add(this.separator4);
            this.tbMain.Controls.Add(this.cmdClose);
            this.tbMain.Controls.Add(this.separator6);
            this.tbMain.Controls.Add(this.m_cmdNotes);
            this.tbMain.Controls.Add(this.cmdLog);
            this.tbMain.Controls.Add(this.separator3);
            this.tbMain.Controls.Add(this.cmdDelete);
            this.tbMain.Controls.Add(this.cmdNew);
            this.tbMain.Controls.Add(this.cmdSave);
            this.tbMain.Controls.Add(this.separator2);
            this.tbMain.Controls.Add(this.cmdSearch);
            this.tbMain.Controls.Add(this.cmdNext);
            this.tbMain.Controls.Add(this.cmdPrevious);
            this.tbMain.Corners.BottomLeft = 1;
            this.tbMain.Corners.BottomRight = 1;
            this.tbMain.Corners.TopLeft = 1;
            this.tbMain.Corners.TopRight = 1;
            resources.ApplyResources(this.tbMain, "tbMain");
            this.tbMain.Name = "tbMain";
            this.tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbMain.StyleButtonFocused.BorderWidth = 0;
            this.tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
            this.tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            this.separator4.Name = "separator4";
            this.separator4.PointColor = System.Drawing.Color.Transparent;
            this.separator4.ShadowColor = System.Drawing.Color.White;
            this.separator4.TileCount = 8;
            // 
            // cmdClose
            // 
            this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
            this.cmdClose.Corners.BottomLeft = 3;
            this.cmdClose.Corners.BottomRight = 3;
            this.cmdClose.Corners.TopLeft = 3;
            this.cmdClose.Corners.TopRight = 3;
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClose.DropDownVisible = false;
            this.cmdClose.Icon = ((System.Drawing.Image)(resources.GetObject("cmdClose.Icon")));
            this.cmdClose.InvalidateStyles = false;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // separator6
            // 
            resources.ApplyResources(this.separator6, "separator6");
            this.separator6.Name = "separator6";
            this.separator6.PointColor = System.Drawing.Color.Transparent;
            this.separator6.ShadowColor = System.Drawing.Color.White;
            this.separator6.TileCount = 8;
            // 
            // m_cmdNotes
            // 
            this.m_cmdNotes.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNotes.BackgroundTexture")));
            this.m_cmdNotes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNotes.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdNotes, "m_cmdNotes");
            this.m_cmdNotes.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNotes.DropDownVisible = false;
            this.m_cmdNotes.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdNotes.Icon")));
            this.m_cmdNotes.InvalidateStyles = false;
            this.m_cmdNotes.Name = "m_cmdNotes";
            this.m_cmdNotes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdNotes.Click += new System.EventHandler(this.m_cmdNotes_Click);
            // 
            // cmdLog
            // 
            this.cmdLog.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdLog.BackgroundTexture")));
            this.cmdLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdLog.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdLog, "cmdLog");
            this.cmdLog.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdLog.DropDownVisible = false;
            this.cmdLog.Icon = ((System.Drawing.Image)(resources.GetObject("cmdLog.Icon")));
            this.cmdLog.InvalidateStyles = false;
            this.cmdLog.Name = "cmdLog";
            this.cmdLog.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdLog.Click += new System.EventHandler(this.cmdLog_Click);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            this.separator3.PointColor = System.Drawing.Color.Transparent;
            this.separator3.ShadowColor = System.Drawing.Color.White;
            this.separator3.TileCount = 8;
            // 
            // cmdDelete
            // 
            this.cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdDelete.BackgroundTexture")));
            this.cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdDelete, "cmdDelete");
            this.cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdDelete.DropDownVisible = false;
            this.cmdDelete.Icon = ((System.Drawing.Image)(resources.GetObject("cmdDelete.Icon")));
            this.cmdDelete.InvalidateStyles = false;
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdNew
            // 
            this.cmdNew.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdNew.BackgroundTexture")));
            this.cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdNew.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdNew, "cmdNew");
            this.cmdNew.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdNew.DropDownVisible = false;
            this.cmdNew.Icon = ((System.Drawing.Image)(resources.GetObject("cmdNew.Icon")));
            this.cmdNew.InvalidateStyles = false;
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdSave.BackgroundTexture")));
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdSave.DropDownVisible = false;
            this.cmdSave.Icon = ((System.Drawing.Image)(resources.GetObject("cmdSave.Icon")));
            this.cmdSave.InvalidateStyles = false;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            this.separator2.PointColor = System.Drawing.Color.Transparent;
            this.separator2.ShadowColor = System.Drawing.Color.White;
            this.separator2.TileCount = 8;
            // 
            // cmdSearch
            // 
            this.cmdSearch.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdSearch.BackgroundTexture")));
            this.cmdSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdSearch, "cmdSearch");
            this.cmdSearch.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdSearch.DropDownVisible = false;
            this.cmdSearch.Icon = ((System.Drawing.Image)(resources.GetObject("cmdSearch.Icon")));
            this.cmdSearch.InvalidateStyles = false;
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdNext.BackgroundTexture")));
            this.cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdNext, "cmdNext");
            this.cmdNext.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdNext.DropDownVisible = false;
            this.cmdNext.Icon = ((System.Drawing.Image)(resources.GetObject("cmdNext.Icon")));
            this.cmdNext.InvalidateStyles = false;
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdPrevious
            // 
            this.cmdPrevious.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdPrevious.BackgroundTexture")));
            this.cmdPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.cmdPrevious, "cmdPrevious");
            this.cmdPrevious.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdPrevious.DropDownVisible = false;
            this.cmdPrevious.Icon = ((System.Drawing.Image)(resources.GetObject("cmdPrevious.Icon")));
            this.cmdPrevious.InvalidateStyles = false;
            this.cmdPrevious.Name = "cmdPrevious";
            this.cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
            // 
            // ofdPhoto
            // 
            resources.ApplyResources(this.ofdPhoto, "ofdPhoto");
            // 
            // tcEmployee
            // 
            resources.ApplyResources(this.tcEmployee, "tcEmployee");
            this.tcEmployee.Controls.Add(this.tpData);
            this.tcEmployee.Controls.Add(this.tpProfile);
            this.tcEmployee.Controls.Add(this.tpCalendar);
            this.tcEmployee.Controls.Add(this.tpExpectedTime);
            this.tcEmployee.Controls.Add(this.tpHiringsDismissals);
            this.tcEmployee.Controls.Add(this.tpFingerprints);
            this.tcEmployee.Controls.Add(this.tpNotes);
            this.tcEmployee.ImageList = this.ilIcons;
            this.tcEmployee.Name = "tcEmployee";
            this.tcEmployee.SelectedIndex = 0;
            // 
            // tpData
            // 
            this.tpData.Controls.Add(this.gbEmployeeData);
            resources.ApplyResources(this.tpData, "tpData");
            this.tpData.Name = "tpData";
            this.tpData.UseVisualStyleBackColor = true;
            // 
            // gbEmployeeData
            // 
            resources.ApplyResources(this.gbEmployeeData, "gbEmployeeData");
            this.gbEmployeeData.BackColor = System.Drawing.Color.Transparent;
            this.gbEmployeeData.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbEmployeeData.BackgroundTexture")));
            this.gbEmployeeData.Controls.Add(this.m_pnlEmployeeData);
            this.gbEmployeeData.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.gbEmployeeData.HeaderSize = 20;
            this.gbEmployeeData.Icon = null;
            this.gbEmployeeData.InvalidateStyles = false;
            this.gbEmployeeData.Name = "gbEmployeeData";
            this.gbEmployeeData.StyleDisabled.Body.Angle = 90;
            this.gbEmployeeData.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbEmployeeData.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbEmployeeData.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbEmployeeData.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbEmployeeData.StyleDisabled.BorderWidth = 0;
            this.gbEmployeeData.StyleDisabled.Header.Angle = 90;
            this.gbEmployeeData.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbEmployeeData.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbEmployeeData.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbEmployeeData.StyleDisabled.ShowSeparator = false;
            this.gbEmployeeData.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbEmployeeData.StyleNormal.Body.Angle = 90;
            this.gbEmployeeData.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbEmployeeData.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbEmployeeData.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbEmployeeData.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbEmployeeData.StyleNormal.BorderWidth = 0;
            this.gbEmployeeData.StyleNormal.Header.Angle = 90;
            this.gbEmployeeData.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbEmployeeData.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbEmployeeData.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbEmployeeData.StyleNormal.ShowSeparator = false;
            this.gbEmployeeData.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbEmployeeData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_pnlEmployeeData
            // 
            this.m_pnlEmployeeData.Controls.Add(this.lblSurname);
            this.m_pnlEmployeeData.Controls.Add(this.lblName);
            this.m_pnlEmployeeData.Controls.Add(this.txtName);
            this.m_pnlEmployeeData.Controls.Add(this.txtCode);
            this.m_pnlEmployeeData.Controls.Add(this.txtProvince);
            this.m_pnlEmployeeData.Controls.Add(this.lblCode);
            this.m_pnlEmployeeData.Controls.Add(this.m_chkNightShift);
            this.m_pnlEmployeeData.Controls.Add(this.txtSurname);
            this.m_pnlEmployeeData.Controls.Add(this.txtCard);
            this.m_pnlEmployeeData.Controls.Add(this.m_cmdCreateUser);
            this.m_pnlEmployeeData.Controls.Add(this.gbEmployeeInCharge);
            this.m_pnlEmployeeData.Controls.Add(this.cmbProfile);
            this.m_pnlEmployeeData.Controls.Add(this.gbPayroll);
            this.m_pnlEmployeeData.Controls.Add(this.gbLocation);
            this.m_pnlEmployeeData.Controls.Add(this.lblProfile);
            this.m_pnlEmployeeData.Controls.Add(this.cmbWorkday);
            this.m_pnlEmployeeData.Controls.Add(this.cmbCalendar);
            this.m_pnlEmployeeData.Controls.Add(this.lblWorkday);
            this.m_pnlEmployeeData.Controls.Add(this.Photo);
            this.m_pnlEmployeeData.Controls.Add(this.txtIdNum);
            this.m_pnlEmployeeData.Controls.Add(this.cmdSendMail);
            this.m_pnlEmployeeData.Controls.Add(this.cmdDeletePhoto);
            this.m_pnlEmployeeData.Controls.Add(this.cmdChangePhoto);
            this.m_pnlEmployeeData.Controls.Add(this.lblMail);
            this.m_pnlEmployeeData.Controls.Add(this.txtCellPhone);
            this.m_pnlEmployeeData.Controls.Add(this.lblCellPhone);
            this.m_pnlEmployeeData.Controls.Add(this.lblPhone);
            this.m_pnlEmployeeData.Controls.Add(this.txtPhone);
            this.m_pnlEmployeeData.Controls.Add(this.txtZipCode);
            this.m_pnlEmployeeData.Controls.Add(this.lblZipCode);
            this.m_pnlEmployeeData.Controls.Add(this.lblProvince);
            this.m_pnlEmployeeData.Controls.Add(this.lblTown);
            this.m_pnlEmployeeData.Controls.Add(this.txtTown);
            this.m_pnlEmployeeData.Controls.Add(this.lblAddress);
            this.m_pnlEmployeeData.Controls.Add(this.lblBirthDate);
            this.m_pnlEmployeeData.Controls.Add(this.cmbBirthDate);
            this.m_pnlEmployeeData.Controls.Add(this.lblIdNum);
            this.m_pnlEmployeeData.Controls.Add(this.lblCard);
            this.m_pnlEmployeeData.Controls.Add(this.txtMail);
            this.m_pnlEmployeeData.Controls.Add(this.txtAddress);
            this.m_pnlEmployeeData.Controls.Add(this.lblCalendar);
            resources.ApplyResources(this.m_pnlEmployeeData, "m_pnlEmployeeData");
            this.m_pnlEmployeeData.Name = "m_pnlEmployeeData";
            // 
            // lblSurname
            // 
            resources.ApplyResources(this.lblSurname, "lblSurname");
            this.lblSurname.Name = "lblSurname";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            this.txtName.AcceptsReturn = false;
            this.txtName.AcceptsTab = false;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.DataType = DrasaNix.TypeAllowed.OnlyLetters;
            this.txtName.DbField = null;
            this.txtName.HideWhenDisabled = false;
            this.txtName.InvalidateStyles = false;
            this.txtName.IsDbNullable = false;
            this.txtName.MaxLength = 30;
            this.txtName.MultiLine = false;
            this.txtName.Name = "txtName";
            this.txtName.PasswordChar = '\0';
            this.txtName.ReadOnly = false;
            this.txtName.ScapeChar = '\'';
            this.txtName.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtName.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            this.txtName.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.txtName.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.txtName.StyleDisabled.BorderWidth = 2;
            this.txtName.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.txtName.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.txtName.StyleError.BackColor = System.Drawing.Color.White;
            this.txtName.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtName.StyleError.BorderWidth = 2;
            this.txtName.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.txtName.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtName.StyleFocused.BackColor = System.Drawing.Color.White;
            this.txtName.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.txtName.StyleFocused.BorderWidth = 2;
            this.txtName.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.txtName.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.txtName.StyleNormal.BackColor = System.Drawing.Color.White;
            this.txtName.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.txtName.StyleNormal.BorderWidth = 2;
            this.txtName.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.txtName.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // txtCode
            // 
            this.txtCode.AcceptsReturn = false;
            this.txtCode.AcceptsTab = false;
            this.txtCode.DataType = DrasaNix.TypeAllowed.Int;
            this.txtCode.DbField = null;
            this.txtCode.HideWhenDisabled = false;
            this.txtCode.InvalidateStyles = false;
            this.txtCode.IsDbNullable = false;
            resources.ApplyResources(this.txtCode, "txtCode");
            this.txtCode.MaxLength = 5;
            this.txtCode.MultiLine = false;
            this.txtCode.Name = "txtCode";
            this.txtCode.PasswordChar = '\0';
            this.txtCode.ReadOnly = false;
            this.txtCode.ScapeChar = '\'';
            this.txtCode.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtCode.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            this.txtCode.Leave += new System.EventHandler(this.txtCode_Leave);
            // 
            // txtProvince
            // 
            this.txtProvince.AcceptsReturn = false;
            this.txtProvince.AcceptsTab = false;
            this.txtProvince.DataType = DrasaNix.TypeAllowed.OnlyLetters;
            this.txtProvince.DbField = null;
            this.txtProvince.HideWhenDisabled = false;
            this.txtProvince.InvalidateStyles = false;
            this.txtProvince.IsDbNullable = false;
            resources.ApplyResources(this.txtProvince, "txtProvince");
            this.txtProvince.MaxLength = 30;
            this.txtProvince.MultiLine = false;
            this.txtProvince.Name = "txtProvince";
            this.txtProvince.PasswordChar = '\0';
            this.txtProvince.ReadOnly = false;
            this.txtProvince.ScapeChar = '\'';
            this.txtProvince.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtProvince.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // lblCode
            // 
            resources.ApplyResources(this.lblCode, "lblCode");
            this.lblCode.Name = "lblCode";
            // 
            // m_chkNightShift
            // 
            resources.ApplyResources(this.m_chkNightShift, "m_chkNightShift");
            this.m_chkNightShift.DbField = null;
            this.m_chkNightShift.Error = false;
            this.m_chkNightShift.Name = "m_chkNightShift";
            this.m_chkNightShift.UseVisualStyleBackColor = true;
            // 
            // txtSurname
            // 
            this.txtSurname.AcceptsReturn = false;
            this.txtSurname.AcceptsTab = false;
            resources.ApplyResources(this.txtSurname, "txtSurname");
            this.txtSurname.DataType = DrasaNix.TypeAllowed.OnlyLetters;
            this.txtSurname.DbField = null;
            this.txtSurname.HideWhenDisabled = false;
            this.txtSurname.InvalidateStyles = false;
            this.txtSurname.IsDbNullable = false;
            this.txtSurname.MaxLength = 50;
            this.txtSurname.MultiLine = false;
            this.txtSurname.Name = "txtSurname";
            this.txtSurname.PasswordChar = '\0';
            this.txtSurname.ReadOnly = false;
            this.txtSurname.ScapeChar = '\'';
            this.txtSurname.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtSurname.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // txtCard
            // 
            this.txtCard.AcceptsReturn = false;
            this.txtCard.AcceptsTab = false;
            this.txtCard.DataType = DrasaNix.TypeAllowed.Int;
            this.txtCard.DbField = null;
            this.txtCard.HideWhenDisabled = false;
            this.txtCard.InvalidateStyles = false;
            this.txtCard.IsDbNullable = false;
            resources.ApplyResources(this.txtCard, "txtCard");
            this.txtCard.MaxLength = 10;
            this.txtCard.MultiLine = false;
            this.txtCard.Name = "txtCard";
            this.txtCard.PasswordChar = '\0';
            this.txtCard.ReadOnly = false;
            this.txtCard.ScapeChar = '\'';
            this.txtCard.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtCard.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            this.txtCard.Leave += new System.EventHandler(this.txtCard_Leave);
            // 
            // m_cmdCreateUser
            // 
            resources.ApplyResources(this.m_cmdCreateUser, "m_cmdCreateUser");
            this.m_cmdCreateUser.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCreateUser.BackgroundTexture")));
            this.m_cmdCreateUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCreateUser.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCreateUser.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCreateUser.DropDownVisible = false;
            this.m_cmdCreateUser.Icon = null;
            this.m_cmdCreateUser.InvalidateStyles = false;
            this.m_cmdCreateUser.Name = "m_cmdCreateUser";
            this.m_cmdCreateUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCreateUser.Click += new System.EventHandler(this.m_cmdCreateUser_Click);
            // 
            // gbEmployeeInCharge
            // 
            resources.ApplyResources(this.gbEmployeeInCharge, "gbEmployeeInCharge");
            this.gbEmployeeInCharge.BackColor = System.Drawing.Color.Transparent;
            this.gbEmployeeInCharge.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbEmployeeInCharge.BackgroundTexture")));
            this.gbEmployeeInCharge.Controls.Add(this.lblEmployee);
            this.gbEmployeeInCharge.Controls.Add(this.cmbEmployeeInCharge);
            this.gbEmployeeInCharge.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbEmployeeInCharge.HeaderSize = 20;
            this.gbEmployeeInCharge.Icon = null;
            this.gbEmployeeInCharge.InvalidateStyles = false;
            this.gbEmployeeInCharge.Name = "gbEmployeeInCharge";
            this.gbEmployeeInCharge.StyleDisabled.Body.Angle = 90;
            this.gbEmployeeInCharge.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbEmployeeInCharge.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbEmployeeInCharge.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbEmployeeInCharge.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbEmployeeInCharge.StyleDisabled.BorderWidth = 0;
            this.gbEmployeeInCharge.StyleDisabled.Header.Angle = 90;
            this.gbEmployeeInCharge.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbEmployeeInCharge.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbEmployeeInCharge.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbEmployeeInCharge.StyleDisabled.ShowSeparator = false;
            this.gbEmployeeInCharge.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbEmployeeInCharge.StyleNormal.Body.Angle = 90;
            this.gbEmployeeInCharge.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbEmployeeInCharge.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbEmployeeInCharge.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbEmployeeInCharge.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbEmployeeInCharge.StyleNormal.BorderWidth = 0;
            this.gbEmployeeInCharge.StyleNormal.Header.Angle = 90;
            this.gbEmployeeInCharge.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbEmployeeInCharge.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbEmployeeInCharge.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbEmployeeInCharge.StyleNormal.ShowSeparator = false;
            this.gbEmployeeInCharge.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbEmployeeInCharge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEmployee
            // 
            resources.ApplyResources(this.lblEmployee, "lblEmployee");
            this.lblEmployee.Name = "lblEmployee";
            // 
            // cmbEmployeeInCharge
            // 
            this.cmbEmployeeInCharge.DbField = null;
            this.cmbEmployeeInCharge.IsDbNullable = false;
            resources.ApplyResources(this.cmbEmployeeInCharge, "cmbEmployeeInCharge");
            this.cmbEmployeeInCharge.Name = "cmbEmployeeInCharge";
            // 
            // cmbProfile
            // 
            this.cmbProfile.DbField = null;
            this.cmbProfile.DroppedDown = false;
            this.cmbProfile.InvalidateStyles = false;
            this.cmbProfile.IsDbNullable = false;
            resources.ApplyResources(this.cmbProfile, "cmbProfile");
            this.cmbProfile.MaxDropDownItems = 8;
            this.cmbProfile.Name = "cmbProfile";
            this.cmbProfile.SelectedIndex = -1;
            this.cmbProfile.SelectedItem = null;
            this.cmbProfile.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.cmbProfile.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbProfile.StyleDisabled.BorderWidth = 2;
            this.cmbProfile.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbProfile.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.cmbProfile.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbProfile.StyleError.BackColor = System.Drawing.Color.White;
            this.cmbProfile.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbProfile.StyleError.BorderWidth = 2;
            this.cmbProfile.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbProfile.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.cmbProfile.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbProfile.StyleFocused.BackColor = System.Drawing.Color.White;
            this.cmbProfile.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.cmbProfile.StyleFocused.BorderWidth = 2;
            this.cmbProfile.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbProfile.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.cmbProfile.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.cmbProfile.StyleNormal.BackColor = System.Drawing.Color.White;
            this.cmbProfile.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.cmbProfile.StyleNormal.BorderWidth = 2;
            this.cmbProfile.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbProfile.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.cmbProfile.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.cmbProfile.SelectedIndexChanged += new System.EventHandler(this.cmbProfile_SelectedIndexChanged);
            // 
            // gbPayroll
            // 
            resources.ApplyResources(this.gbPayroll, "gbPayroll");
            this.gbPayroll.BackColor = System.Drawing.Color.Transparent;
            this.gbPayroll.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbPayroll.BackgroundTexture")));
            this.gbPayroll.Controls.Add(this.lblCost5);
            this.gbPayroll.Controls.Add(this.txtCost5);
            this.gbPayroll.Controls.Add(this.lblCost4);
            this.gbPayroll.Controls.Add(this.txtCost4);
            this.gbPayroll.Controls.Add(this.lblCost3);
            this.gbPayroll.Controls.Add(this.txtCost3);
            this.gbPayroll.Controls.Add(this.lblCost2);
            this.gbPayroll.Controls.Add(this.txtCost2);
            this.gbPayroll.Controls.Add(this.lblCost1);
            this.gbPayroll.Controls.Add(this.txtCost1);
            this.gbPayroll.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbPayroll.HeaderSize = 20;
            this.gbPayroll.Icon = null;
            this.gbPayroll.InvalidateStyles = false;
            this.gbPayroll.Name = "gbPayroll";
            this.gbPayroll.StyleDisabled.Body.Angle = 90;
            this.gbPayroll.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbPayroll.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbPayroll.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbPayroll.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbPayroll.StyleDisabled.BorderWidth = 0;
            this.gbPayroll.StyleDisabled.Header.Angle = 90;
            this.gbPayroll.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbPayroll.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbPayroll.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbPayroll.StyleDisabled.ShowSeparator = false;
            this.gbPayroll.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbPayroll.StyleNormal.Body.Angle = 90;
            this.gbPayroll.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbPayroll.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbPayroll.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbPayroll.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbPayroll.StyleNormal.BorderWidth = 0;
            this.gbPayroll.StyleNormal.Header.Angle = 90;
            this.gbPayroll.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbPayroll.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbPayroll.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbPayroll.StyleNormal.ShowSeparator = false;
            this.gbPayroll.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbPayroll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCost5
            // 
            resources.ApplyResources(this.lblCost5, "lblCost5");
            this.lblCost5.Name = "lblCost5";
            // 
            // txtCost5
            // 
            this.txtCost5.AcceptsReturn = false;
            this.txtCost5.AcceptsTab = false;
            this.txtCost5.DataType = DrasaNix.TypeAllowed.Any;
            this.txtCost5.DbField = null;
            this.txtCost5.HideWhenDisabled = false;
            this.txtCost5.InvalidateStyles = false;
            this.txtCost5.IsDbNullable = false;
            resources.ApplyResources(this.txtCost5, "txtCost5");
            this.txtCost5.MaxLength = 5;
            this.txtCost5.MultiLine = false;
            this.txtCost5.Name = "txtCost5";
            this.txtCost5.PasswordChar = '\0';
            this.txtCost5.ReadOnly = false;
            this.txtCost5.ScapeChar = '\'';
            this.txtCost5.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtCost5.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // lblCost4
            // 
            resources.ApplyResources(this.lblCost4, "lblCost4");
            this.lblCost4.Name = "lblCost4";
            // 
            // txtCost4
            // 
            this.txtCost4.AcceptsReturn = false;
            this.txtCost4.AcceptsTab = false;
            this.txtCost4.DataType = DrasaNix.TypeAllowed.Any;
            this.txtCost4.DbField = null;
            this.txtCost4.HideWhenDisabled = false;
            this.txtCost4.InvalidateStyles = false;
            this.txtCost4.IsDbNullable = false;
            resources.ApplyResources(this.txtCost4, "txtCost4");
            this.txtCost4.MaxLength = 5;
            this.txtCost4.MultiLine = false;
            this.txtCost4.Name = "txtCost4";
            this.txtCost4.PasswordChar = '\0';
            this.txtCost4.ReadOnly = false;
            this.txtCost4.ScapeChar = '\'';
            this.txtCost4.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtCost4.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // lblCost3
            // 
            resources.ApplyResources(this.lblCost3, "lblCost3");
            this.lblCost3.Name = "lblCost3";
            // 
            // txtCost3
            // 
            this.txtCost3.AcceptsReturn = false;
            this.txtCost3.AcceptsTab = false;
            this.txtCost3.DataType = DrasaNix.TypeAllowed.Any;
            this.txtCost3.DbField = null;
            this.txtCost3.HideWhenDisabled = false;
            this.txtCost3.InvalidateStyles = false;
            this.txtCost3.IsDbNullable = false;
            resources.ApplyResources(this.txtCost3, "txtCost3");
            this.txtCost3.MaxLength = 5;
            this.txtCost3.MultiLine = false;
            this.txtCost3.Name = "txtCost3";
            this.txtCost3.PasswordChar = '\0';
            this.txtCost3.ReadOnly = false;
            this.txtCost3.ScapeChar = '\'';
            this.txtCost3.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtCost3.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // lblCost2
            // 
            resources.ApplyResources(this.lblCost2, "lblCost2");
            this.lblCost2.Name = "lblCost2";
            // 
            // txtCost2
            // 
            this.txtCost2.AcceptsReturn = false;
            this.txtCost2.AcceptsTab = false;
            this.txtCost2.DataType = DrasaNix.TypeAllowed.Any;
            this.txtCost2.DbField = null;
            this.txtCost2.HideWhenDisabled = false;
            this.txtCost2.InvalidateStyles = false;
            this.txtCost2.IsDbNullable = false;
            resources.ApplyResources(this.txtCost2, "txtCost2");
            this.txtCost2.MaxLength = 5;
            this.txtCost2.MultiLine = false;
            this.txtCost2.Name = "txtCost2";
            this.txtCost2.PasswordChar = '\0';
            this.txtCost2.ReadOnly = false;
            this.txtCost2.ScapeChar = '\'';
            this.txtCost2.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtCost2.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // lblCost1
            // 
            resources.ApplyResources(this.lblCost1, "lblCost1");
            this.lblCost1.Name = "lblCost1";
            // 
            // txtCost1
            // 
            this.txtCost1.AcceptsReturn = false;
            this.txtCost1.AcceptsTab = false;
            this.txtCost1.DataType = DrasaNix.TypeAllowed.Any;
            this.txtCost1.DbField = null;
            this.txtCost1.HideWhenDisabled = false;
            this.txtCost1.InvalidateStyles = false;
            this.txtCost1.IsDbNullable = false;
            resources.ApplyResources(this.txtCost1, "txtCost1");
            this.txtCost1.MaxLength = 5;
            this.txtCost1.MultiLine = false;
            this.txtCost1.Name = "txtCost1";
            this.txtCost1.PasswordChar = '\0';
            this.txtCost1.ReadOnly = false;
            this.txtCost1.ScapeChar = '\'';
            this.txtCost1.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtCost1.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // gbLocation
            // 
            resources.ApplyResources(this.gbLocation, "gbLocation");
            this.gbLocation.BackColor = System.Drawing.Color.Transparent;
            this.gbLocation.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbLocation.BackgroundTexture")));
            this.gbLocation.Controls.Add(this.cmbCenter);
            this.gbLocation.Controls.Add(this.lblDepartment);
            this.gbLocation.Controls.Add(this.cmbDepartment);
            this.gbLocation.Controls.Add(this.lblCenter);
            this.gbLocation.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbLocation.HeaderSize = 20;
            this.gbLocation.Icon = null;
            this.gbLocation.InvalidateStyles = false;
            this.gbLocation.Name = "gbLocation";
            this.gbLocation.StyleDisabled.Body.Angle = 90;
            this.gbLocation.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbLocation.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbLocation.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbLocation.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbLocation.StyleDisabled.BorderWidth = 0;
            this.gbLocation.StyleDisabled.Header.Angle = 90;
            this.gbLocation.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbLocation.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbLocation.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbLocation.StyleDisabled.ShowSeparator = false;
            this.gbLocation.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbLocation.StyleNormal.Body.Angle = 90;
            this.gbLocation.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbLocation.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbLocation.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbLocation.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbLocation.StyleNormal.BorderWidth = 0;
            this.gbLocation.StyleNormal.Header.Angle = 90;
            this.gbLocation.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbLocation.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbLocation.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbLocation.StyleNormal.ShowSeparator = false;
            this.gbLocation.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbLocation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbCenter
            // 
            resources.ApplyResources(this.cmbCenter, "cmbCenter");
            this.cmbCenter.DbField = null;
            this.cmbCenter.DroppedDown = false;
            this.cmbCenter.InvalidateStyles = false;
            this.cmbCenter.IsDbNullable = false;
            this.cmbCenter.MaxDropDownItems = 8;
            this.cmbCenter.Name = "cmbCenter";
            this.cmbCenter.SelectedIndex = -1;
            this.cmbCenter.SelectedItem = null;
            this.cmbCenter.SelectedIndexChanged += new System.EventHandler(this.cmbCenter_SelectedIndexChanged);
            this.cmbCenter.Enter += new System.EventHandler(this.cmbCenter_Enter);
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.DbField = null;
            this.cmbDepartment.DroppedDown = false;
            this.cmbDepartment.InvalidateStyles = false;
            this.cmbDepartment.IsDbNullable = false;
            resources.ApplyResources(this.cmbDepartment, "cmbDepartment");
            this.cmbDepartment.MaxDropDownItems = 8;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.SelectedIndex = -1;
            this.cmbDepartment.SelectedItem = null;
            this.cmbDepartment.SelectedIndexChanged += new System.EventHandler(this.cmbDepartment_SelectedIndexChanged);
            this.cmbDepartment.Enter += new System.EventHandler(this.cmbDepartment_Enter);
            // 
            // lblCenter
            // 
            resources.ApplyResources(this.lblCenter, "lblCenter");
            this.lblCenter.Name = "lblCenter";
            // 
            // lblProfile
            // 
            resources.ApplyResources(this.lblProfile, "lblProfile");
            this.lblProfile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblProfile.Name = "lblProfile";
            // 
            // cmbWorkday
            // 
            this.cmbWorkday.DbField = null;
            this.cmbWorkday.DroppedDown = false;
            this.cmbWorkday.InvalidateStyles = false;
            this.cmbWorkday.IsDbNullable = false;
            resources.ApplyResources(this.cmbWorkday, "cmbWorkday");
            this.cmbWorkday.MaxDropDownItems = 8;
            this.cmbWorkday.Name = "cmbWorkday";
            this.cmbWorkday.SelectedIndex = -1;
            this.cmbWorkday.SelectedItem = null;
            this.cmbWorkday.SelectedIndexChanged += new System.EventHandler(this.cmbWorkday_SelectedIndexChanged);
            this.cmbWorkday.Click += new System.EventHandler(this.cmbWorkday_Enter);
            // 
            // cmbCalendar
            // 
            this.cmbCalendar.DbField = null;
            this.cmbCalendar.DroppedDown = false;
            this.cmbCalendar.InvalidateStyles = false;
            this.cmbCalendar.IsDbNullable = false;
            resources.ApplyResources(this.cmbCalendar, "cmbCalendar");
            this.cmbCalendar.MaxDropDownItems = 8;
            this.cmbCalendar.Name = "cmbCalendar";
            this.cmbCalendar.SelectedIndex = -1;
            this.cmbCalendar.SelectedItem = null;
            this.cmbCalendar.SelectedIndexChanged += new System.EventHandler(this.cmbCalendar_SelectedIndexChanged);
            // 
            // lblWorkday
            // 
            resources.ApplyResources(this.lblWorkday, "lblWorkday");
            this.lblWorkday.Name = "lblWorkday";
            // 
            // Photo
            // 
            resources.ApplyResources(this.Photo, "Photo");
            this.Photo.BackColor = System.Drawing.Color.White;
            this.Photo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Photo.Image = global::ZallaTec.Properties.Resources.blank;
            this.Photo.Name = "Photo";
            this.Photo.TabStop = false;
            // 
            // txtIdNum
            // 
            this.txtIdNum.AcceptsReturn = false;
            this.txtIdNum.AcceptsTab = false;
            this.txtIdNum.DataType = DrasaNix.TypeAllowed.OnlyLetters;
            this.txtIdNum.DbField = null;
            this.txtIdNum.HideWhenDisabled = false;
            this.txtIdNum.InvalidateStyles = false;
            this.txtIdNum.IsDbNullable = false;
            resources.ApplyResources(this.txtIdNum, "txtIdNum");
            this.txtIdNum.MaxLength = 14;
            this.txtIdNum.MultiLine = false;
            this.txtIdNum.Name = "txtIdNum";
            this.txtIdNum.PasswordChar = '\0';
            this.txtIdNum.ReadOnly = false;
            this.txtIdNum.ScapeChar = '\'';
            this.txtIdNum.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtIdNum.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // cmdSendMail
            // 
            resources.ApplyResources(this.cmdSendMail, "cmdSendMail");
            this.cmdSendMail.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdSendMail.BackgroundTexture")));
            this.cmdSendMail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSendMail.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSendMail.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdSendMail.DropDownVisible = false;
            this.cmdSendMail.Icon = ((System.Drawing.Image)(resources.GetObject("cmdSendMail.Icon")));
            this.cmdSendMail.InvalidateStyles = false;
            this.cmdSendMail.Name = "cmdSendMail";
            this.cmdSendMail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSendMail.Click += new System.EventHandler(this.cmdSendMail_Click);
            // 
            // cmdDeletePhoto
            // 
            resources.ApplyResources(this.cmdDeletePhoto, "cmdDeletePhoto");
            this.cmdDeletePhoto.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdDeletePhoto.BackgroundTexture")));
            this.cmdDeletePhoto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdDeletePhoto.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdDeletePhoto.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdDeletePhoto.DropDownVisible = false;
            this.cmdDeletePhoto.Icon = global::ZallaTec.Properties.Resources.pictureDel16;
            this.cmdDeletePhoto.InvalidateStyles = false;
            this.cmdDeletePhoto.Name = "cmdDeletePhoto";
            this.cmdDeletePhoto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdDeletePhoto.Click += new System.EventHandler(this.cmdDeletePhoto_Click);
            // 
            // cmdChangePhoto
            // 
            resources.ApplyResources(this.cmdChangePhoto, "cmdChangePhoto");
            this.cmdChangePhoto.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdChangePhoto.BackgroundTexture")));
            this.cmdChangePhoto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChangePhoto.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdChangePhoto.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdChangePhoto.DropDownVisible = false;
            this.cmdChangePhoto.Icon = global::ZallaTec.Properties.Resources.pictureAdd16;
            this.cmdChangePhoto.InvalidateStyles = false;
            this.cmdChangePhoto.Name = "cmdChangePhoto";
            this.cmdChangePhoto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdChangePhoto.Click += new System.EventHandler(this.cmdChangePhoto_Click);
            // 
            // lblMail
            // 
            resources.ApplyResources(this.lblMail, "lblMail");
            this.lblMail.Name = "lblMail";
            // 
            // txtCellPhone
            // 
            this.txtCellPhone.AcceptsReturn = false;
            this.txtCellPhone.AcceptsTab = false;
            resources.ApplyResources(this.txtCellPhone, "txtCellPhone");
            this.txtCellPhone.DataType = DrasaNix.TypeAllowed.Int;
            this.txtCellPhone.DbField = null;
            this.txtCellPhone.HideWhenDisabled = false;
            this.txtCellPhone.InvalidateStyles = false;
            this.txtCellPhone.IsDbNullable = false;
            this.txtCellPhone.MaxLength = 14;
            this.txtCellPhone.MultiLine = false;
            this.txtCellPhone.Name = "txtCellPhone";
            this.txtCellPhone.PasswordChar = '\0';
            this.txtCellPhone.ReadOnly = false;
            this.txtCellPhone.ScapeChar = '\'';
            this.txtCellPhone.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtCellPhone.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // lblCellPhone
            // 
            resources.ApplyResources(this.lblCellPhone, "lblCellPhone");
            this.lblCellPhone.Name = "lblCellPhone";
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.Name = "lblPhone";
            // 
            // txtPhone
            // 
            this.txtPhone.AcceptsReturn = false;
            this.txtPhone.AcceptsTab = false;
            this.txtPhone.DataType = DrasaNix.TypeAllowed.Int;
            this.txtPhone.DbField = null;
            this.txtPhone.HideWhenDisabled = false;
            this.txtPhone.InvalidateStyles = false;
            this.txtPhone.IsDbNullable = false;
            resources.ApplyResources(this.txtPhone, "txtPhone");
            this.txtPhone.MaxLength = 14;
            this.txtPhone.MultiLine = false;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.PasswordChar = '\0';
            this.txtPhone.ReadOnly = false;
            this.txtPhone.ScapeChar = '\'';
            this.txtPhone.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtPhone.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // txtZipCode
            // 
            this.txtZipCode.AcceptsReturn = false;
            this.txtZipCode.AcceptsTab = false;
            resources.ApplyResources(this.txtZipCode, "txtZipCode");
            this.txtZipCode.DataType = DrasaNix.TypeAllowed.OnlyLetters;
            this.txtZipCode.DbField = null;
            this.txtZipCode.HideWhenDisabled = false;
            this.txtZipCode.InvalidateStyles = false;
            this.txtZipCode.IsDbNullable = false;
            this.txtZipCode.MaxLength = 6;
            this.txtZipCode.MultiLine = false;
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.PasswordChar = '\0';
            this.txtZipCode.ReadOnly = false;
            this.txtZipCode.ScapeChar = '\'';
            this.txtZipCode.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtZipCode.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // lblZipCode
            // 
            resources.ApplyResources(this.lblZipCode, "lblZipCode");
            this.lblZipCode.Name = "lblZipCode";
            // 
            // lblProvince
            // 
            resources.ApplyResources(this.lblProvince, "lblProvince");
            this.lblProvince.Name = "lblProvince";
            // 
            // lblTown
            // 
            resources.ApplyResources(this.lblTown, "lblTown");
            this.lblTown.Name = "lblTown";
            // 
            // txtTown
            // 
            this.txtTown.AcceptsReturn = false;
            this.txtTown.AcceptsTab = false;
            resources.ApplyResources(this.txtTown, "txtTown");
            this.txtTown.DataType = DrasaNix.TypeAllowed.OnlyLetters;
            this.txtTown.DbField = null;
            this.txtTown.HideWhenDisabled = false;
            this.txtTown.InvalidateStyles = false;
            this.txtTown.IsDbNullable = false;
            this.txtTown.MaxLength = 50;
            this.txtTown.MultiLine = false;
            this.txtTown.Name = "txtTown";
            this.txtTown.PasswordChar = '\0';
            this.txtTown.ReadOnly = false;
            this.txtTown.ScapeChar = '\'';
            this.txtTown.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtTown.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // lblAddress
            // 
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.Name = "lblAddress";
            // 
            // lblBirthDate
            // 
            resources.ApplyResources(this.lblBirthDate, "lblBirthDate");
            this.lblBirthDate.Name = "lblBirthDate";
            // 
            // cmbBirthDate
            // 
            resources.ApplyResources(this.cmbBirthDate, "cmbBirthDate");
            this.cmbBirthDate.ApplyEnterpriseStyle = true;
            this.cmbBirthDate.DbField = null;
            this.cmbBirthDate.DroppedDown = false;
            this.cmbBirthDate.InvalidateStyles = false;
            this.cmbBirthDate.IsDbNullable = false;
            this.cmbBirthDate.IsNull = false;
            this.cmbBirthDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbBirthDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbBirthDate.Name = "cmbBirthDate";
            this.cmbBirthDate.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbBirthDate.StyleDisabled")));
            this.cmbBirthDate.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbBirthDate.StyleFocused")));
            this.cmbBirthDate.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbBirthDate.StyleNormal")));
            this.cmbBirthDate.Value = new System.DateTime(2007, 10, 18, 0, 0, 0, 0);
            this.cmbBirthDate.YearDisplayMethod = DrasaNix.YearDisplayMode.DiffWithCurrentSystemYearLessThanFive;
            // 
            // lblIdNum
            // 
            resources.ApplyResources(this.lblIdNum, "lblIdNum");
            this.lblIdNum.Name = "lblIdNum";
            // 
            // lblCard
            // 
            resources.ApplyResources(this.lblCard, "lblCard");
            this.lblCard.Name = "lblCard";
            // 
            // txtMail
            // 
            this.txtMail.AcceptsReturn = false;
            this.txtMail.AcceptsTab = false;
            resources.ApplyResources(this.txtMail, "txtMail");
            this.txtMail.DataType = DrasaNix.TypeAllowed.OnlyLetters;
            this.txtMail.DbField = null;
            this.txtMail.HideWhenDisabled = false;
            this.txtMail.InvalidateStyles = false;
            this.txtMail.IsDbNullable = false;
            this.txtMail.MaxLength = 80;
            this.txtMail.MultiLine = false;
            this.txtMail.Name = "txtMail";
            this.txtMail.PasswordChar = '\0';
            this.txtMail.ReadOnly = false;
            this.txtMail.ScapeChar = '\'';
            this.txtMail.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtMail.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // txtAddress
            // 
            this.txtAddress.AcceptsReturn = false;
            this.txtAddress.AcceptsTab = false;
            this.txtAddress.DataType = DrasaNix.TypeAllowed.OnlyLetters;
            this.txtAddress.DbField = null;
            this.txtAddress.HideWhenDisabled = false;
            this.txtAddress.InvalidateStyles = false;
            this.txtAddress.IsDbNullable = false;
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.MaxLength = 50;
            this.txtAddress.MultiLine = false;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.PasswordChar = '\0';
            this.txtAddress.ReadOnly = false;
            this.txtAddress.ScapeChar = '\'';
            this.txtAddress.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtAddress.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // lblCalendar
            // 
            resources.ApplyResources(this.lblCalendar, "lblCalendar");
            this.lblCalendar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCalendar.Name = "lblCalendar";
            // 
            // tpProfile
            // 
            this.tpProfile.Controls.Add(this.m_profileSettingsControl);
            this.tpProfile.Controls.Add(this.gbKey);
            resources.ApplyResources(this.tpProfile, "tpProfile");
            this.tpProfile.Name = "tpProfile";
            this.tpProfile.UseVisualStyleBackColor = true;
            // 
            // m_profileSettingsControl
            // 
            this.m_profileSettingsControl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_profileSettingsControl, "m_profileSettingsControl");
            this.m_profileSettingsControl.IsPublicProfile = false;
            this.m_profileSettingsControl.Name = "m_profileSettingsControl";
            // 
            // gbKey
            // 
            this.gbKey.Controls.Add(this.lblSettingNotApplied);
            this.gbKey.Controls.Add(this.lblNotAppliedColor);
            this.gbKey.Controls.Add(this.lblAppliedColor);
            this.gbKey.Controls.Add(this.lblSettingApplied);
            resources.ApplyResources(this.gbKey, "gbKey");
            this.gbKey.Name = "gbKey";
            this.gbKey.TabStop = false;
            // 
            // lblSettingNotApplied
            // 
            resources.ApplyResources(this.lblSettingNotApplied, "lblSettingNotApplied");
            this.lblSettingNotApplied.ForeColor = System.Drawing.Color.Black;
            this.lblSettingNotApplied.Name = "lblSettingNotApplied";
            // 
            // lblNotAppliedColor
            // 
            this.lblNotAppliedColor.BackColor = System.Drawing.SystemColors.GrayText;
            this.lblNotAppliedColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblNotAppliedColor, "lblNotAppliedColor");
            this.lblNotAppliedColor.Name = "lblNotAppliedColor";
            // 
            // lblAppliedColor
            // 
            this.lblAppliedColor.BackColor = System.Drawing.Color.Black;
            this.lblAppliedColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblAppliedColor, "lblAppliedColor");
            this.lblAppliedColor.Name = "lblAppliedColor";
            // 
            // lblSettingApplied
            // 
            resources.ApplyResources(this.lblSettingApplied, "lblSettingApplied");
            this.lblSettingApplied.ForeColor = System.Drawing.Color.Black;
            this.lblSettingApplied.Name = "lblSettingApplied";
            // 
            // tpCalendar
            // 
            this.tpCalendar.Controls.Add(this.gbCalendar);
            resources.ApplyResources(this.tpCalendar, "tpCalendar");
            this.tpCalendar.Name = "tpCalendar";
            this.tpCalendar.UseVisualStyleBackColor = true;
            // 
            // gbCalendar
            // 
            resources.ApplyResources(this.gbCalendar, "gbCalendar");
            this.gbCalendar.BackColor = System.Drawing.Color.Transparent;
            this.gbCalendar.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbCalendar.BackgroundTexture")));
            this.gbCalendar.Controls.Add(this.cmbYear);
            this.gbCalendar.Controls.Add(this.m_cmdAnnualView);
            this.gbCalendar.Controls.Add(this.cdkEmployees);
            this.gbCalendar.Controls.Add(this.lblYear);
            this.gbCalendar.Controls.Add(this.cmbMonth);
            this.gbCalendar.Controls.Add(this.lblMonth);
            this.gbCalendar.Controls.Add(this.gbDayData);
            this.gbCalendar.Controls.Add(this.Calendar);
            this.gbCalendar.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.gbCalendar.HeaderSize = 20;
            this.gbCalendar.Icon = null;
            this.gbCalendar.InvalidateStyles = false;
            this.gbCalendar.Name = "gbCalendar";
            this.gbCalendar.StyleDisabled.Body.Angle = 90;
            this.gbCalendar.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbCalendar.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbCalendar.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbCalendar.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbCalendar.StyleDisabled.BorderWidth = 0;
            this.gbCalendar.StyleDisabled.Header.Angle = 90;
            this.gbCalendar.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbCalendar.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbCalendar.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbCalendar.StyleDisabled.ShowSeparator = false;
            this.gbCalendar.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbCalendar.StyleNormal.Body.Angle = 90;
            this.gbCalendar.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbCalendar.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbCalendar.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbCalendar.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbCalendar.StyleNormal.BorderWidth = 0;
            this.gbCalendar.StyleNormal.Header.Angle = 90;
            this.gbCalendar.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbCalendar.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbCalendar.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbCalendar.StyleNormal.ShowSeparator = false;
            this.gbCalendar.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbCalendar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbYear
            // 
            this.cmbYear.DbField = null;
            this.cmbYear.DroppedDown = false;
            this.cmbYear.InvalidateStyles = false;
            this.cmbYear.IsDbNullable = false;
            resources.ApplyResources(this.cmbYear, "cmbYear");
            this.cmbYear.MaxDropDownItems = 8;
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.SelectedIndex = -1;
            this.cmbYear.SelectedItem = null;
            this.cmbYear.SelectedIndexChanged += new System.EventHandler(this.cmbYear_SelectedIndexChanged);
            // 
            // m_cmdAnnualView
            // 
            resources.ApplyResources(this.m_cmdAnnualView, "m_cmdAnnualView");
            this.m_cmdAnnualView.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAnnualView.BackgroundTexture")));
            this.m_cmdAnnualView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAnnualView.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAnnualView.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAnnualView.DropDownVisible = false;
            this.m_cmdAnnualView.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdAnnualView.Icon")));
            this.m_cmdAnnualView.InvalidateStyles = false;
            this.m_cmdAnnualView.Name = "m_cmdAnnualView";
            this.m_cmdAnnualView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAnnualView.Click += new System.EventHandler(this.m_cmdAnnualView_Click);
            // 
            // cdkEmployees
            // 
            resources.ApplyResources(this.cdkEmployees, "cdkEmployees");
            this.cdkEmployees.BackColor = System.Drawing.Color.Transparent;
            this.cdkEmployees.BackgroundTextureGroup = global::ZallaTec.Properties.Resources.noise25;
            this.cdkEmployees.CalendarValues = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cdkEmployees.CalendarValues")));
            this.cdkEmployees.Name = "cdkEmployees";
            this.cdkEmployees.StyleGroupDisabled = ((DrasaNix.StyleGroupProperty)(resources.GetObject("cdkEmployees.StyleGroupDisabled")));
            this.cdkEmployees.StyleGroupNormal = ((DrasaNix.StyleGroupProperty)(resources.GetObject("cdkEmployees.StyleGroupNormal")));
            // 
            // lblYear
            // 
            resources.ApplyResources(this.lblYear, "lblYear");
            this.lblYear.Name = "lblYear";
            // 
            // cmbMonth
            // 
            this.cmbMonth.DbField = null;
            this.cmbMonth.DroppedDown = false;
            this.cmbMonth.InvalidateStyles = false;
            this.cmbMonth.IsDbNullable = false;
            resources.ApplyResources(this.cmbMonth, "cmbMonth");
            this.cmbMonth.MaxDropDownItems = 8;
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.SelectedIndex = -1;
            this.cmbMonth.SelectedItem = null;
            this.cmbMonth.SelectedIndexChanged += new System.EventHandler(this.cmbMonth_SelectedIndexChanged);
            // 
            // lblMonth
            // 
            resources.ApplyResources(this.lblMonth, "lblMonth");
            this.lblMonth.Name = "lblMonth";
            // 
            // gbDayData
            // 
            resources.ApplyResources(this.gbDayData, "gbDayData");
            this.gbDayData.BackColor = System.Drawing.Color.Transparent;
            this.gbDayData.BackgroundTexture = global::ZallaTec.Properties.Resources.noise25;
            this.gbDayData.Controls.Add(this.chkVariantForcesWorkday);
            this.gbDayData.Controls.Add(this.cmdGenerateIncident);
            this.gbDayData.Controls.Add(this.cmbCalendarWorkday);
            this.gbDayData.Controls.Add(this.cmbCalendarIncident);
            this.gbDayData.Controls.Add(this.lblIncident);
            this.gbDayData.Controls.Add(this.cmbVariant);
            this.gbDayData.Controls.Add(this.txtCalendarNotes);
            this.gbDayData.Controls.Add(this.cmbDayType);
            this.gbDayData.Controls.Add(this.lblWorkdayCalendar);
            this.gbDayData.Controls.Add(this.lblDayType);
            this.gbDayData.Controls.Add(this.lblVariant);
            this.gbDayData.Controls.Add(this.lblCalendarNotes);
            this.gbDayData.Controls.Add(this.cmdApplyChanges);
            this.gbDayData.Controls.Add(this.cmdClearDays);
            this.gbDayData.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.gbDayData.HeaderSize = 20;
            this.gbDayData.Icon = null;
            this.gbDayData.InvalidateStyles = false;
            this.gbDayData.Name = "gbDayData";
            this.gbDayData.StyleDisabled.Body.Angle = 90;
            this.gbDayData.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbDayData.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbDayData.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbDayData.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbDayData.StyleDisabled.BorderWidth = 0;
            this.gbDayData.StyleDisabled.Header.Angle = 90;
            this.gbDayData.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbDayData.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbDayData.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbDayData.StyleDisabled.ShowSeparator = false;
            this.gbDayData.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbDayData.StyleNormal.Body.Angle = 90;
            this.gbDayData.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbDayData.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbDayData.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.gbDayData.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbDayData.StyleNormal.BorderWidth = 0;
            this.gbDayData.StyleNormal.Header.Angle = 90;
            this.gbDayData.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbDayData.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbDayData.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.gbDayData.StyleNormal.ShowSeparator = false;
            this.gbDayData.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbDayData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkVariantForcesWorkday
            // 
            resources.ApplyResources(this.chkVariantForcesWorkday, "chkVariantForcesWorkday");
            this.chkVariantForcesWorkday.Name = "chkVariantForcesWorkday";
            this.chkVariantForcesWorkday.UseVisualStyleBackColor = true;
            // 
            // cmdGenerateIncident
            // 
            resources.ApplyResources(this.cmdGenerateIncident, "cmdGenerateIncident");
            this.cmdGenerateIncident.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdGenerateIncident.BackgroundTexture")));
            this.cmdGenerateIncident.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdGenerateIncident.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdGenerateIncident.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdGenerateIncident.DropDownVisible = false;
            this.cmdGenerateIncident.Icon = ((System.Drawing.Image)(resources.GetObject("cmdGenerateIncident.Icon")));
            this.cmdGenerateIncident.InvalidateStyles = false;
            this.cmdGenerateIncident.Name = "cmdGenerateIncident";
            this.cmdGenerateIncident.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdGenerateIncident.Click += new System.EventHandler(this.cmdGenerateIncident_Click);
            // 
            // cmbCalendarWorkday
            // 
            resources.ApplyResources(this.cmbCalendarWorkday, "cmbCalendarWorkday");
            this.cmbCalendarWorkday.DbField = null;
            this.cmbCalendarWorkday.DroppedDown = false;
            this.cmbCalendarWorkday.InvalidateStyles = false;
            this.cmbCalendarWorkday.IsDbNullable = false;
            this.cmbCalendarWorkday.MaxDropDownItems = 8;
            this.cmbCalendarWorkday.Name = "cmbCalendarWorkday";
            this.cmbCalendarWorkday.SelectedIndex = -1;
            this.cmbCalendarWorkday.SelectedItem = null;
            // 
            // cmbCalendarIncident
            // 
            resources.ApplyResources(this.cmbCalendarIncident, "cmbCalendarIncident");
            this.cmbCalendarIncident.DbField = null;
            this.cmbCalendarIncident.DroppedDown = false;
            this.cmbCalendarIncident.InvalidateStyles = false;
            this.cmbCalendarIncident.IsDbNullable = false;
            this.cmbCalendarIncident.MaxDropDownItems = 8;
            this.cmbCalendarIncident.Name = "cmbCalendarIncident";
            this.cmbCalendarIncident.SelectedIndex = -1;
            this.cmbCalendarIncident.SelectedItem = null;
            this.cmbCalendarIncident.SelectedIndexChanged += new System.EventHandler(this.cmbCalendarIncident_SelectedIndexChanged);
            // 
            // lblIncident
            // 
            resources.ApplyResources(this.lblIncident, "lblIncident");
            this.lblIncident.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblIncident.Name = "lblIncident";
            // 
            // cmbVariant
            // 
            resources.ApplyResources(this.cmbVariant, "cmbVariant");
            this.cmbVariant.DbField = null;
            this.cmbVariant.DroppedDown = false;
            this.cmbVariant.InvalidateStyles = false;
            this.cmbVariant.IsDbNullable = false;
            this.cmbVariant.MaxDropDownItems = 8;
            this.cmbVariant.Name = "cmbVariant";
            this.cmbVariant.SelectedIndex = -1;
            this.cmbVariant.SelectedItem = null;
            this.cmbVariant.SelectedIndexChanged += new System.EventHandler(this.cmbVariant_SelectedIndexChanged);
            // 
            // txtCalendarNotes
            // 
            this.txtCalendarNotes.AcceptsReturn = true;
            this.txtCalendarNotes.AcceptsTab = false;
            resources.ApplyResources(this.txtCalendarNotes, "txtCalendarNotes");
            this.txtCalendarNotes.DataType = DrasaNix.TypeAllowed.OnlyLetters;
            this.txtCalendarNotes.DbField = null;
            this.txtCalendarNotes.HideWhenDisabled = false;
            this.txtCalendarNotes.InvalidateStyles = false;
            this.txtCalendarNotes.IsDbNullable = false;
            this.txtCalendarNotes.MaxLength = 500;
            this.txtCalendarNotes.MultiLine = true;
            this.txtCalendarNotes.Name = "txtCalendarNotes";
            this.txtCalendarNotes.PasswordChar = '\0';
            this.txtCalendarNotes.ReadOnly = false;
            this.txtCalendarNotes.ScapeChar = '\'';
            this.txtCalendarNotes.ScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCalendarNotes.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // cmbDayType
            // 
            resources.ApplyResources(this.cmbDayType, "cmbDayType");
            this.cmbDayType.DbField = null;
            this.cmbDayType.DroppedDown = false;
            this.cmbDayType.InvalidateStyles = false;
            this.cmbDayType.IsDbNullable = false;
            this.cmbDayType.MaxDropDownItems = 8;
            this.cmbDayType.Name = "cmbDayType";
            this.cmbDayType.SelectedIndex = -1;
            this.cmbDayType.SelectedItem = null;
            // 
            // lblWorkdayCalendar
            // 
            resources.ApplyResources(this.lblWorkdayCalendar, "lblWorkdayCalendar");
            this.lblWorkdayCalendar.Name = "lblWorkdayCalendar";
            // 
            // lblDayType
            // 
            resources.ApplyResources(this.lblDayType, "lblDayType");
            this.lblDayType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDayType.Name = "lblDayType";
            // 
            // lblVariant
            // 
            resources.ApplyResources(this.lblVariant, "lblVariant");
            this.lblVariant.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblVariant.Name = "lblVariant";
            // 
            // lblCalendarNotes
            // 
            resources.ApplyResources(this.lblCalendarNotes, "lblCalendarNotes");
            this.lblCalendarNotes.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCalendarNotes.Name = "lblCalendarNotes";
            // 
            // cmdApplyChanges
            // 
            resources.ApplyResources(this.cmdApplyChanges, "cmdApplyChanges");
            this.cmdApplyChanges.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdApplyChanges.BackgroundTexture")));
            this.cmdApplyChanges.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdApplyChanges.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdApplyChanges.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdApplyChanges.DropDownVisible = false;
            this.cmdApplyChanges.Icon = ((System.Drawing.Image)(resources.GetObject("cmdApplyChanges.Icon")));
            this.cmdApplyChanges.InvalidateStyles = false;
            this.cmdApplyChanges.Name = "cmdApplyChanges";
            this.cmdApplyChanges.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdApplyChanges.Click += new System.EventHandler(this.cmdApplyChanges_Click);
            // 
            // cmdClearDays
            // 
            resources.ApplyResources(this.cmdClearDays, "cmdClearDays");
            this.cmdClearDays.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClearDays.BackgroundTexture")));
            this.cmdClearDays.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClearDays.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdClearDays.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClearDays.DropDownVisible = false;
            this.cmdClearDays.Icon = ((System.Drawing.Image)(resources.GetObject("cmdClearDays.Icon")));
            this.cmdClearDays.InvalidateStyles = false;
            this.cmdClearDays.Name = "cmdClearDays";
            this.cmdClearDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdClearDays.Click += new System.EventHandler(this.cmdClearDays_Click);
            // 
            // Calendar
            // 
            resources.ApplyResources(this.Calendar, "Calendar");
            this.Calendar.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Calendar.ColorBack = System.Drawing.SystemColors.ControlLightLight;
            this.Calendar.ColorBorder = System.Drawing.SystemColors.ControlDarkDark;
            this.Calendar.ColorFore = System.Drawing.SystemColors.ControlText;
            this.Calendar.ColorSelection = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.Calendar.ColorTitle = System.Drawing.SystemColors.ControlLightLight;
            this.Calendar.ColorTitleBack = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.Calendar.ColorToday = System.Drawing.Color.Red;
            this.Calendar.ColorWeek = System.Drawing.SystemColors.ControlLight;
            this.Calendar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Calendar.CursorDay = null;
            this.Calendar.FontDay = new System.Drawing.Font("Verdana", 8.25F);
            this.Calendar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Calendar.Month = 6;
            this.Calendar.Name = "Calendar";
            this.Calendar.Public = false;
            this.Calendar.ShowToday = true;
            this.Calendar.TodayBorder = 2;
            this.Calendar.Year = 2008;
            this.Calendar.DaySelected += new DrasaNix.Mes.DaySelectedHandler(this.Calendar_DaySelected);
            this.Calendar.MonthChange += new DrasaNix.Mes.MonthChangeEventHandler(this.Calendar_MonthChange);
            // 
            // tpExpectedTime
            // 
            this.tpExpectedTime.Controls.Add(this.m_lblPlannedHoursYear);
            this.tpExpectedTime.Controls.Add(this.m_cmbPlannedHoursYear);
            this.tpExpectedTime.Controls.Add(this.cmdCalculate);
            this.tpExpectedTime.Controls.Add(this.cmdClearTime);
            this.tpExpectedTime.Controls.Add(this.lvExpectedTime);
            resources.ApplyResources(this.tpExpectedTime, "tpExpectedTime");
            this.tpExpectedTime.Name = "tpExpectedTime";
            this.tpExpectedTime.UseVisualStyleBackColor = true;
            // 
            // m_lblPlannedHoursYear
            // 
            resources.ApplyResources(this.m_lblPlannedHoursYear, "m_lblPlannedHoursYear");
            this.m_lblPlannedHoursYear.Name = "m_lblPlannedHoursYear";
            // 
            // m_cmbPlannedHoursYear
            // 
            this.m_cmbPlannedHoursYear.DbField = null;
            this.m_cmbPlannedHoursYear.DroppedDown = false;
            this.m_cmbPlannedHoursYear.InvalidateStyles = false;
            this.m_cmbPlannedHoursYear.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbPlannedHoursYear, "m_cmbPlannedHoursYear");
            this.m_cmbPlannedHoursYear.MaxDropDownItems = 8;
            this.m_cmbPlannedHoursYear.Name = "m_cmbPlannedHoursYear";
            this.m_cmbPlannedHoursYear.SelectedIndex = -1;
            this.m_cmbPlannedHoursYear.SelectedItem = null;
            this.m_cmbPlannedHoursYear.SelectedIndexChanged += new System.EventHandler(this.m_cmbPlannedHoursYear_SelectedIndexChanged);
            // 
            // cmdCalculate
            // 
            this.cmdCalculate.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCalculate.BackgroundTexture")));
            this.cmdCalculate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCalculate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdCalculate.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdCalculate.DropDownVisible = false;
            this.cmdCalculate.Icon = ((System.Drawing.Image)(resources.GetObject("cmdCalculate.Icon")));
            resources.ApplyResources(this.cmdCalculate, "cmdCalculate");
            this.cmdCalculate.InvalidateStyles = false;
            this.cmdCalculate.Name = "cmdCalculate";
            this.cmdCalculate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdCalculate.Click += new System.EventHandler(this.cmdCalculate_Click);
            // 
            // cmdClearTime
            // 
            this.cmdClearTime.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClearTime.BackgroundTexture")));
            this.cmdClearTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClearTime.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdClearTime.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClearTime.DropDownVisible = false;
            this.cmdClearTime.Icon = ((System.Drawing.Image)(resources.GetObject("cmdClearTime.Icon")));
            resources.ApplyResources(this.cmdClearTime, "cmdClearTime");
            this.cmdClearTime.InvalidateStyles = false;
            this.cmdClearTime.Name = "cmdClearTime";
            this.cmdClearTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdClearTime.Click += new System.EventHandler(this.cmdClearTime_Click);
            // 
            // lvExpectedTime
            // 
            this.lvExpectedTime.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.lvExpectedTime, "lvExpectedTime");
            this.lvExpectedTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvExpectedTime.ColumnModel = this.cmExpectedTime;
            this.lvExpectedTime.FullRowSelect = true;
            this.lvExpectedTime.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvExpectedTime.HScroll = false;
            this.lvExpectedTime.Name = "lvExpectedTime";
            this.lvExpectedTime.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvExpectedTime.TableModel = this.tmExpectedTime;
            this.lvExpectedTime.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvExpectedTime.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            // 
            // cmExpectedTime
            // 
            this.cmExpectedTime.Columns.AddRange(new XPTable.Models.Column[] {
            this.chExpectedTimeMonth,
            this.chExpectedTime});
            this.cmExpectedTime.HeaderHeight = 28;
            // 
            // chExpectedTimeMonth
            // 
            this.chExpectedTimeMonth.CanChangeVisibility = false;
            this.chExpectedTimeMonth.DataType = XPTable.Editors.Input.Custom;
            this.chExpectedTimeMonth.Editable = false;
            this.chExpectedTimeMonth.IsNullable = false;
            this.chExpectedTimeMonth.MaximumWidth = 1024;
            this.chExpectedTimeMonth.MaxLength = 255;
            this.chExpectedTimeMonth.MinimumWidth = 80;
            this.chExpectedTimeMonth.Separator = ((XPTable.Editors.Character)(46));
            this.chExpectedTimeMonth.Sortable = false;
            resources.ApplyResources(this.chExpectedTimeMonth, "chExpectedTimeMonth");
            // 
            // chExpectedTime
            // 
            this.chExpectedTime.CanChangeVisibility = false;
            this.chExpectedTime.Format = "hhh:mm";
            this.chExpectedTime.IsNullable = true;
            this.chExpectedTime.MaximumWidth = 180;
            this.chExpectedTime.MinimumWidth = 100;
            this.chExpectedTime.Sortable = false;
            resources.ApplyResources(this.chExpectedTime, "chExpectedTime");
            // 
            // tmExpectedTime
            // 
            this.tmExpectedTime.RowHeight = 25;
            // 
            // tpHiringsDismissals
            // 
            this.tpHiringsDismissals.Controls.Add(this.m_lvHiringsDismissals);
            resources.ApplyResources(this.tpHiringsDismissals, "tpHiringsDismissals");
            this.tpHiringsDismissals.Name = "tpHiringsDismissals";
            this.tpHiringsDismissals.UseVisualStyleBackColor = true;
            // 
            // m_lvHiringsDismissals
            // 
            this.m_lvHiringsDismissals.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_lvHiringsDismissals, "m_lvHiringsDismissals");
            this.m_lvHiringsDismissals.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvHiringsDismissals.ColumnModel = this.cmHiringsDismissals;
            this.m_lvHiringsDismissals.FullRowSelect = true;
            this.m_lvHiringsDismissals.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvHiringsDismissals.HScroll = false;
            this.m_lvHiringsDismissals.Name = "m_lvHiringsDismissals";
            this.m_lvHiringsDismissals.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvHiringsDismissals.TableModel = this.tmHiringsDismissals;
            this.m_lvHiringsDismissals.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvHiringsDismissals.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvHiringsDismissals.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.lvHiringsDismissals_CellButtonClicked);
            this.m_lvHiringsDismissals.EditingStopped += new XPTable.Events.CellEditEventHandler(this.lvHiringsDismissals_EditingStopped);
            this.m_lvHiringsDismissals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvHiringsDismissals_KeyDown);
            // 
            // cmHiringsDismissals
            // 
            this.cmHiringsDismissals.Columns.AddRange(new XPTable.Models.Column[] {
            this.chHiringDismissal,
            this.chHiringDismissalAdd,
            this.m_statusImageColumn,
            this.m_cmdColDel});
            this.cmHiringsDismissals.HeaderHeight = 28;
            // 
            // chHiringDismissal
            // 
            this.chHiringDismissal.ApplyEnterpriseStyle = true;
            this.chHiringDismissal.CanChangeVisibility = false;
            this.chHiringDismissal.CustomDateTimeFormat = "dd/MM/yyyy";
            this.chHiringDismissal.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.chHiringDismissal.MaxDate = new System.DateTime(3000, 12, 31, 0, 0, 0, 0);
            this.chHiringDismissal.MaximumWidth = 1024;
            this.chHiringDismissal.MinDate = new System.DateTime(1950, 1, 1, 0, 0, 0, 0);
            this.chHiringDismissal.MinimumWidth = 16;
            this.chHiringDismissal.ShowYear = false;
            resources.ApplyResources(this.chHiringDismissal, "chHiringDismissal");
            // 
            // chHiringDismissalAdd
            // 
            this.chHiringDismissalAdd.CanChangeVisibility = false;
            this.chHiringDismissalAdd.MaximumWidth = 1024;
            this.chHiringDismissalAdd.MinimumWidth = 16;
            resources.ApplyResources(this.chHiringDismissalAdd, "chHiringDismissalAdd");
            // 
            // m_statusImageColumn
            // 
            this.m_statusImageColumn.CanChangeVisibility = false;
            this.m_statusImageColumn.MaximumWidth = 256;
            this.m_statusImageColumn.MinimumWidth = 16;
            resources.ApplyResources(this.m_statusImageColumn, "m_statusImageColumn");
            // 
            // m_cmdColDel
            // 
            this.m_cmdColDel.CanChangeVisibility = false;
            this.m_cmdColDel.MaximumWidth = 1024;
            this.m_cmdColDel.MinimumWidth = 16;
            this.m_cmdColDel.Selectable = true;
            resources.ApplyResources(this.m_cmdColDel, "m_cmdColDel");
            // 
            // tmHiringsDismissals
            // 
            this.tmHiringsDismissals.RowHeight = 25;
            // 
            // tpFingerprints
            // 
            this.tpFingerprints.Controls.Add(this.m_terminalInfo);
            resources.ApplyResources(this.tpFingerprints, "tpFingerprints");
            this.tpFingerprints.Name = "tpFingerprints";
            this.tpFingerprints.UseVisualStyleBackColor = true;
            // 
            // m_terminalInfo
            // 
            this.m_terminalInfo.Alias = "";
            resources.ApplyResources(this.m_terminalInfo, "m_terminalInfo");
            this.m_terminalInfo.Name = "m_terminalInfo";
            this.m_terminalInfo.Password = "";
            this.m_terminalInfo.PasswordLenght = 5;
            this.m_terminalInfo.Privileges = -1;
            // 
            // tpNotes
            // 
            this.tpNotes.Controls.Add(this.txtNotes);
            resources.ApplyResources(this.tpNotes, "tpNotes");
            this.tpNotes.Name = "tpNotes";
            this.tpNotes.UseVisualStyleBackColor = true;
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.DataType = DrasaNix.TypeAllowed.OnlyLetters;
            this.txtNotes.DbField = null;
            resources.ApplyResources(this.txtNotes, "txtNotes");
            this.txtNotes.HideWhenDisabled = false;
            this.txtNotes.InvalidateStyles = false;
            this.txtNotes.IsDbNullable = false;
            this.txtNotes.MaxLength = 1000;
            this.txtNotes.MultiLine = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.PasswordChar = '\0';
            this.txtNotes.ReadOnly = false;
            this.txtNotes.ScapeChar = '\'';
            this.txtNotes.ScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Separator = DrasaNix.DecimalCharacter.DecimalPoint;
            // 
            // ilIcons
            // 
            this.ilIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons.ImageStream")));
            this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilIcons.Images.SetKeyName(0, "");
            this.ilIcons.Images.SetKeyName(1, "");
            this.ilIcons.Images.SetKeyName(2, "");
            this.ilIcons.Images.SetKeyName(3, "buscar.gif");
            this.ilIcons.Images.SetKeyName(4, "");
            this.ilIcons.Images.SetKeyName(5, "");
            this.ilIcons.Images.SetKeyName(6, "");
            // 
            // gbAbsence
            // 
            this.gbAbsence.BackColor = System.Drawing.Color.Transparent;
            this.gbAbsence.BackgroundTexture = null;
            this.gbAbsence.Controls.Add(this.lblAbsenceIncident);
            this.gbAbsence.Controls.Add(this.rbAssignAbsence);
            this.gbAbsence.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.gbAbsence.HeaderSize = 16;
            this.gbAbsence.Icon = null;
            this.gbAbsence.InvalidateStyles = false;
            resources.ApplyResources(this.gbAbsence, "gbAbsence");
            this.gbAbsence.Name = "gbAbsence";
            this.gbAbsence.StyleDisabled.Body.Angle = 90;
            this.gbAbsence.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.gbAbsence.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.gbAbsence.StyleDisabled.Body.Style = DrasaNix.GradientStyle.ElliptVerticalDown;
            this.gbAbsence.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.gbAbsence.StyleDisabled.BorderWidth = 1;
            this.gbAbsence.StyleDisabled.Header.Angle = 90;
            this.gbAbsence.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.gbAbsence.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbAbsence.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Horizontal;
            this.gbAbsence.StyleDisabled.ShowSeparator = true;
            this.gbAbsence.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.gbAbsence.StyleNormal.Body.Angle = 90;
            this.gbAbsence.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.gbAbsence.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.gbAbsence.StyleNormal.Body.Style = DrasaNix.GradientStyle.ElliptVerticalDown;
            this.gbAbsence.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.gbAbsence.StyleNormal.BorderWidth = 1;
            this.gbAbsence.StyleNormal.Header.Angle = 90;
            this.gbAbsence.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.gbAbsence.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbAbsence.StyleNormal.Header.Style = DrasaNix.GradientStyle.Horizontal;
            this.gbAbsence.StyleNormal.ShowSeparator = true;
            this.gbAbsence.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.gbAbsence.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAbsenceIncident
            // 
            resources.ApplyResources(this.lblAbsenceIncident, "lblAbsenceIncident");
            this.lblAbsenceIncident.Name = "lblAbsenceIncident";
            // 
            // rbAssignAbsence
            // 
            resources.ApplyResources(this.rbAssignAbsence, "rbAssignAbsence");
            this.rbAssignAbsence.Checked = true;
            this.rbAssignAbsence.Name = "rbAssignAbsence";
            this.rbAssignAbsence.TabStop = true;
            // 
            // chTerminales
            // 
            this.chTerminales.CanChangeVisibility = false;
            this.chTerminales.MaximumWidth = 1024;
            this.chTerminales.MinimumWidth = 16;
            resources.ApplyResources(this.chTerminales, "chTerminales");
            // 
            // chDescription
            // 
            this.chDescription.CanChangeVisibility = false;
            this.chDescription.DataType = XPTable.Editors.Input.Custom;
            this.chDescription.Editable = false;
            this.chDescription.IsNullable = false;
            this.chDescription.MaximumWidth = 1024;
            this.chDescription.MaxLength = 255;
            this.chDescription.MinimumWidth = 160;
            this.chDescription.Separator = ((XPTable.Editors.Character)(46));
            resources.ApplyResources(this.chDescription, "chDescription");
            // 
            // chTipoAcceso
            // 
            this.chTipoAcceso.ApplyEnterpriseStyle = true;
            this.chTipoAcceso.CanChangeVisibility = false;
            this.chTipoAcceso.Editable = false;
            this.chTipoAcceso.MaximumWidth = 1024;
            this.chTipoAcceso.MinimumWidth = 16;
            resources.ApplyResources(this.chTipoAcceso, "chTipoAcceso");
            // 
            // chGruposFranjas
            // 
            this.chGruposFranjas.CanChangeVisibility = false;
            this.chGruposFranjas.DataType = XPTable.Editors.Input.Custom;
            this.chGruposFranjas.Editable = false;
            this.chGruposFranjas.IsNullable = false;
            this.chGruposFranjas.MaximumWidth = 1024;
            this.chGruposFranjas.MaxLength = 255;
            this.chGruposFranjas.MinimumWidth = 16;
            this.chGruposFranjas.Separator = ((XPTable.Editors.Character)(46));
            resources.ApplyResources(this.chGruposFranjas, "chGruposFranjas");
            // 
            // chTimeZone1
            // 
            this.chTimeZone1.CanChangeVisibility = false;
            this.chTimeZone1.DataType = XPTable.Editors.Input.Custom;
            this.chTimeZone1.IsNullable = false;
            this.chTimeZone1.MaximumWidth = 1024;
            this.chTimeZone1.MaxLength = 255;
            this.chTimeZone1.MinimumWidth = 16;
            this.chTimeZone1.Separator = ((XPTable.Editors.Character)(46));
            resources.ApplyResources(this.chTimeZone1, "chTimeZone1");
            this.chTimeZone1.Visible = false;
            // 
            // chTimeZone2
            // 
            this.chTimeZone2.CanChangeVisibility = false;
            this.chTimeZone2.DataType = XPTable.Editors.Input.Custom;
            this.chTimeZone2.IsNullable = false;
            this.chTimeZone2.MaximumWidth = 1024;
            this.chTimeZone2.MaxLength = 255;
            this.chTimeZone2.MinimumWidth = 16;
            this.chTimeZone2.Separator = ((XPTable.Editors.Character)(46));
            resources.ApplyResources(this.chTimeZone2, "chTimeZone2");
            this.chTimeZone2.Visible = false;
            // 
            // chTimeZone3
            // 
            this.chTimeZone3.CanChangeVisibility = false;
            this.chTimeZone3.DataType = XPTable.Editors.Input.Custom;
            this.chTimeZone3.IsNullable = false;
            this.chTimeZone3.MaximumWidth = 1024;
            this.chTimeZone3.MaxLength = 255;
            this.chTimeZone3.MinimumWidth = 16;
            this.chTimeZone3.Separator = ((XPTable.Editors.Character)(46));
            resources.ApplyResources(this.chTimeZone3, "chTimeZone3");
            this.chTimeZone3.Visible = false;
            // 
            // chGrupo
            // 
            this.chGrupo.CanChangeVisibility = false;
            this.chGrupo.DataType = XPTable.Editors.Input.Custom;
            this.chGrupo.IsNullable = false;
            this.chGrupo.MaximumWidth = 1024;
            this.chGrupo.MaxLength = 255;
            this.chGrupo.MinimumWidth = 16;
            this.chGrupo.Separator = ((XPTable.Editors.Character)(46));
            resources.ApplyResources(this.chGrupo, "chGrupo");
            this.chGrupo.Visible = false;
            // 
            // chTipoRedondeo
            // 
            this.chTipoRedondeo.ApplyEnterpriseStyle = true;
            this.chTipoRedondeo.CanChangeVisibility = false;
            this.chTipoRedondeo.MaximumWidth = 1024;
            this.chTipoRedondeo.MinimumWidth = 16;
            resources.ApplyResources(this.chTipoRedondeo, "chTipoRedondeo");
            // 
            // chDesde
            // 
            this.chDesde.ApplyEnterpriseStyle = true;
            this.chDesde.CanChangeVisibility = false;
            this.chDesde.CustomDateTimeFormat = "HH:mm:ss";
            this.chDesde.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.chDesde.MaximumWidth = 1024;
            this.chDesde.MinDate = new System.DateTime(0L);
            this.chDesde.MinimumWidth = 16;
            this.chDesde.ShowDropDownButton = false;
            this.chDesde.ShowYear = false;
            resources.ApplyResources(this.chDesde, "chDesde");
            // 
            // chHasta
            // 
            this.chHasta.ApplyEnterpriseStyle = true;
            this.chHasta.CanChangeVisibility = false;
            this.chHasta.CustomDateTimeFormat = "HH:mm:ss";
            this.chHasta.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.chHasta.MaximumWidth = 1024;
            this.chHasta.MinDate = new System.DateTime(0L);
            this.chHasta.MinimumWidth = 16;
            this.chHasta.ShowYear = false;
            resources.ApplyResources(this.chHasta, "chHasta");
            // 
            // chRedondeada
            // 
            this.chRedondeada.ApplyEnterpriseStyle = true;
            this.chRedondeada.CanChangeVisibility = false;
            this.chRedondeada.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.chRedondeada.MaximumWidth = 1024;
            this.chRedondeada.MinDate = new System.DateTime(0L);
            this.chRedondeada.MinimumWidth = 16;
            this.chRedondeada.ShowYear = false;
            resources.ApplyResources(this.chRedondeada, "chRedondeada");
            // 
            // chTiposDia
            // 
            this.chTiposDia.ApplyEnterpriseStyle = true;
            this.chTiposDia.CanChangeVisibility = false;
            this.chTiposDia.MaximumWidth = 1024;
            this.chTiposDia.MinimumWidth = 16;
            resources.ApplyResources(this.chTiposDia, "chTiposDia");
            // 
            // chAdd
            // 
            this.chAdd.CanChangeVisibility = false;
            this.chAdd.MaximumWidth = 1024;
            this.chAdd.MinimumWidth = 16;
            resources.ApplyResources(this.chAdd, "chAdd");
            // 
            // lvItems
            // 
            this.lvItems.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.lvItems, "lvItems");
            this.lvItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvItems.ColumnModel = this.cmEmployees;
            this.lvItems.FullRowSelect = true;
            this.lvItems.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvItems.HScroll = false;
            this.lvItems.Name = "lvItems";
            this.lvItems.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvItems.SortedColumnBackColor = System.Drawing.Color.Transparent;
            this.lvItems.TableModel = this.tmEmployees;
            this.lvItems.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvItems.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.lvItems.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.lvItems_SelectionChanged);
            this.lvItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvItems_KeyDown);
            // 
            // cmEmployees
            // 
            this.cmEmployees.Columns.AddRange(new XPTable.Models.Column[] {
            this.chCode,
            this.chNombre});
            this.cmEmployees.HeaderHeight = 28;
            // 
            // chCode
            // 
            this.chCode.CanChangeVisibility = false;
            this.chCode.DataType = XPTable.Editors.Input.Custom;
            this.chCode.Editable = false;
            this.chCode.IsNullable = false;
            this.chCode.MaximumWidth = 1024;
            this.chCode.MaxLength = 255;
            this.chCode.MinimumWidth = 60;
            this.chCode.Separator = ((XPTable.Editors.Character)(46));
            resources.ApplyResources(this.chCode, "chCode");
            // 
            // chNombre
            // 
            this.chNombre.CanChangeVisibility = false;
            this.chNombre.DataType = XPTable.Editors.Input.Custom;
            this.chNombre.Editable = false;
            this.chNombre.IsNullable = false;
            this.chNombre.MaximumWidth = 1024;
            this.chNombre.MaxLength = 255;
            this.chNombre.MinimumWidth = 16;
            this.chNombre.Separator = ((XPTable.Editors.Character)(46));
            resources.ApplyResources(this.chNombre, "chNombre");
            // 
            // tmEmployees
            // 
            this.tmEmployees.RowHeight = 25;
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
            this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.cmdAccept.InvalidateStyles = false;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdCancel.DropDownVisible = false;
            this.cmdCancel.Icon = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Icon")));
            this.cmdCancel.InvalidateStyles = false;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmEmployee
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lvItems);
            this.Controls.Add(this.tcEmployee);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.cmdAccept);
            this.Name = "frmEmployee";
            this.Activated += new System.EventHandler(this.frmEmployee_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEmployee_FormClosing);
            this.tbMain.ResumeLayout(false);
            this.tcEmployee.ResumeLayout(false);
            this.tpData.ResumeLayout(false);
            this.gbEmployeeData.ResumeLayout(false);
            this.m_pnlEmployeeData.ResumeLayout(false);
            this.m_pnlEmployeeData.PerformLayout();
            this.gbEmployeeInCharge.ResumeLayout(false);
            this.gbEmployeeInCharge.PerformLayout();
            this.gbPayroll.ResumeLayout(false);
            this.gbPayroll.PerformLayout();
            this.gbLocation.ResumeLayout(false);
            this.gbLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Photo)).EndInit();
            this.tpProfile.ResumeLayout(false);
            this.gbKey.ResumeLayout(false);
            this.gbKey.PerformLayout();
            this.tpCalendar.ResumeLayout(false);
            this.gbCalendar.ResumeLayout(false);
            this.gbCalendar.PerformLayout();
            this.gbDayData.ResumeLayout(false);
            this.gbDayData.PerformLayout();
            this.tpExpectedTime.ResumeLayout(false);
            this.tpExpectedTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvExpectedTime)).EndInit();
            this.tpHiringsDismissals.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvHiringsDismissals)).EndInit();
            this.tpFingerprints.ResumeLayout(false);
            this.tpNotes.ResumeLayout(false);
            this.gbAbsence.ResumeLayout(false);
            this.gbAbsence.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvItems)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
