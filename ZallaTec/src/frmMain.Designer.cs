using System;
using System.IO.Compression;
using System.Windows.Forms;

using ZallaTec.Properties;

using DbTransferUserInterface;

using Library.ExtensionMethods;
using System.Drawing.Design;

namespace ZallaTec
{
    public partial class frmMain : TelneBex.EnterpriseTemplate
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.MDI = new System.Windows.Forms.MdiClient();
            this.mnuIdioma = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_mnuSpanish = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuFrancais = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCroatian = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPeruvian = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPolski = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPortuguese = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuSerbian = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuRomanian = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuLatvian = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuItalian = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lblCompany = new System.Windows.Forms.Label();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_cmbCompanies = new DrasaNix.LiteComboBox();
            this.m_cmdChangePassword = new DrasaNix.LiteButton();
            this.m_cmdChangeUser = new DrasaNix.LiteButton();
            this.m_mnuMain = new System.Windows.Forms.MenuStrip();
            this.m_mnuCompanies = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.importDataFromVelsaFenLiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuStaffManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuEmployeeManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuEmployeeLog = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuOrganizationChart = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuProfiles = new System.Windows.Forms.ToolStripMenuItem();
            this.importarEmpleadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuRelocateEmployees = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuMassiveCreation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuWorkday = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCalendars = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCalendarComparedView = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuAccrualBalanceTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuObveroHolidayImport = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuTerminals = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuTerminalManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuTerminalToCommunicate = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuDeviceStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuOpenDoor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuFunctionKeys = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCommunications = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCommunicationsDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCommunicationsSetDateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCommunicationsLoadEmployees = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCommunicationsDeleteEmployees = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCommunicationsLoadAccessSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuDeleteAccessSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuLoadBellSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuLoadEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuDeleteEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuDeviceManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuCommunicationsImportCOPFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCommunicationsImportChecksFromUSB = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuImportEmployeesUSB = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuExportEmployeesUSB = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPunches = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPunchesManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.attendancePhotosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPunchesClosure = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPunchesRollbackClosure = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCorrectPunches = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPunchCorrection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuCreatePunches = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuPayrollManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuReports = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuReportsMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuReportsPunches = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuReportsAccrualsPayroll = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuReportsTerminals = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuReportsChangeLog = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuReportPetitionLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuReportDayPunches = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuAutomatePunchesOnDay = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuViewPunchesOnDay = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuAntipanic = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuTimeCheckSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuTimeCheckReport = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuTimeCheckLawReport = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuWorkdayTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuReportVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuReportFormulasVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuReportFormulasManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.mailingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuMivaNor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuArtSoftExport = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuSettingsCenters = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuSettingsDepartments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuSettingsEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuSettingsAccruals = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuSettingsBreaks = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuSettingsPunches = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuSettingsDayTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuSettingsPayroll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPayroll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPayrollItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_mnuSettingsBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuRestoreBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuManualBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuAutomaticBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuExtractorTasks = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuViewExtractorTasks = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUploadAccruals = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuMailClientSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuSettingsADFS = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPlugins = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuActivatePlugins = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuActivateAtalaya = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContactPerMail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContactData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVentanas = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuArrangeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuTileVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.Line1 = new System.Windows.Forms.Panel();
            this.btnClose = new DrasaNix.LiteButton();
            this.btnMinimize = new DrasaNix.LiteButton();
            this.Line2 = new System.Windows.Forms.Panel();
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.lblSeparator = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_lblCurrentAction = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_pbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.m_cmdEmployees = new DrasaNix.LiteButton();
            this.m_cmdWorkdays = new DrasaNix.LiteButton();
            this.m_cmdTerminal = new DrasaNix.LiteButton();
            this.separator5 = new DrasaNix.Separator();
            this.m_cmdDownloadPunches = new DrasaNix.LiteButton();
            this.m_cmdPunches = new DrasaNix.LiteButton();
            this.m_cmdClosure = new DrasaNix.LiteButton();
            this.separator1 = new DrasaNix.Separator();
            this.m_cmdEvents = new DrasaNix.LiteButton();
            this.m_cmdPayroll = new DrasaNix.LiteButton();
            this.separator6 = new DrasaNix.Separator();
            this.m_cmdUsers = new DrasaNix.LiteButton();
            this.m_cmdLanguage = new DrasaNix.LiteButton();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.separator8 = new DrasaNix.Separator();
            this.tbMain = new DrasaNix.LiteToolbar();
            this.m_gbCloseButtons = new DrasaNix.LiteGroup();
            this.mnuIdioma.SuspendLayout();
            this.m_mnuMain.SuspendLayout();
            this.ssStatus.SuspendLayout();
            this.tbMain.SuspendLayout();
            this.m_gbCloseButtons.SuspendLayout();
            this.SuspendLayout();

            // MDI
            // 
            resources.ApplyResources(this.MDI, "MDI");
            this.MDI.Name = "MDI";
            // 
            // mnuIdioma
            // 
            this.mnuIdioma.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuSpanish,
            this.m_mnuEnglish,
            this.m_mnuFrancais,
            this.m_mnuCroatian,
            this.m_mnuPeruvian,
            this.m_mnuPolski,
            this.m_mnuPortuguese,
            this.m_mnuSerbian,
            this.m_mnuRomanian,
            this.m_mnuLatvian,
            this.m_mnuItalian});
            this.mnuIdioma.Name = "mnuIdioma";
            resources.ApplyResources(this.mnuIdioma, "mnuIdioma");

            //
            // m_mnuSpanish
            //
            resources.ApplyResources(this.m_mnuSpanish, "m_mnuSpanish");
            this.m_mnuSpanish.Name = "m_mnuSpanish";
            this.m_mnuSpanish.Click += new System.EventHandler(this.m_mnuSpanish_Click);
            // 
            // m_mnuEnglish
            // 
            resources.ApplyResources(this.m_mnuEnglish, "m_mnuEnglish");
            this.m_mnuEnglish.Name = "m_mnuEnglish";
            this.m_mnuEnglish.Click += new System.EventHandler(this.m_mnuEnglish_Click);

            // 
            // m_mnuFrancais
            // 
            resources.ApplyResources(this.m_mnuFrancais, "m_mnuFrancais");
            this.m_mnuFrancais.Name = "m_mnuFrancais";
            this.m_mnuFrancais.Click += new System.EventHandler(this.m_mnuFrancais_Click);
            // 
            // m_mnuCroatian
            // 
            resources.ApplyResources(this.m_mnuCroatian, "m_mnuCroatian");
            this.m_mnuCroatian.Name = "m_mnuCroatian";
            this.m_mnuCroatian.Click += new System.EventHandler(this.m_mnuCroatian_Click);
            // 
            // m_mnuPeruvian
            // 
            resources.ApplyResources(this.m_mnuPeruvian, "m_mnuPeruvian");
            this.m_mnuPeruvian.Name = "m_mnuPeruvian";
            this.m_mnuPeruvian.Click += new System.EventHandler(this.m_mnuPeruvian_Click);

            //
            // m_mnuPolski
            //
            resources.ApplyResources(this.m_mnuPolski, "m_mnuPolski");
            this.m_mnuPolski.Name = "m_mnuPolski";
            this.m_mnuPolski.Click += new System.EventHandler(this.m_mnuPolski_Click);

            //
            // m_mnuPortuguese
            //
            resources.ApplyResources(this.m_mnuPortuguese, "m_mnuPortuguese");
            this.m_mnuPortuguese.Name = "m_mnuPortuguese";
            this.m_mnuPortuguese.Click += new System.EventHandler(this.m_mnuPortuguese_Click);

            //
            // m_mnuSerbian
            //
            resources.ApplyResources(this.m_mnuSerbian, "m_mnuSerbian");
            this.m_mnuSerbian.Name = "m_mnuSerbian";
            this.m_mnuSerbian.Click += new System.EventHandler(this.m_mnuSerbian_Click);

            //
            // m_mnuRomanian
            //
            resources.ApplyResources(this.m_mnuRomanian, "m_mnuRomanian");
            this.m_mnuRomanian.Name = "m_mnuRomanian";
            this.m_mnuRomanian.Click += new System.EventHandler(this.m_mnuRomanian_Click);

            //
            // m_mnuLatvian
            //
            resources.ApplyResources(this.m_mnuLatvian, "m_mnuLatvian");
            this.m_mnuLatvian.Name = "m_mnuLatvian";
            this.m_mnuLatvian.Click += new System.EventHandler(this.m_mnuLatvian_Click);

            //
            // m_mnuItalian
            //
            this.m_mnuItalian.Image = global::ZallaTec.Properties.Resources.Italian;
            this.m_mnuItalian.Name = "m_mnuItalian";
            resources.ApplyResources(this.m_mnuItalian, "m_mnuItalian");
            this.m_mnuItalian.Click += new System.EventHandler(this.m_mnuItalian_Click);
            // 
            // m_lblCompany
            // 
            resources.ApplyResources(this.m_lblCompany, "m_lblCompany");
            this.m_lblCompany.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCompany.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_lblCompany.Name = "m_lblCompany";
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            this.m_lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDescription.ForeColor = System.Drawing.Color.White;
            this.m_lblDescription.Name = "m_lblDescription";

            // 
            // m_cmbCompanies
            // 
            this.m_cmbCompanies.Corners.BottomLeft = 3;
            this.m_cmbCompanies.Corners.BottomRight = 3;
            this.m_cmbCompanies.Corners.TopLeft = 3;
            this.m_cmbCompanies.Corners.TopRight = 3;
            this.m_cmbCompanies.DbField = null;
            this.m_cmbCompanies.DroppedDown = false;
            resources.ApplyResources(this.m_cmbCompanies, "m_cmbCompanies");
            this.m_cmbCompanies.InvalidateStyles = false;
            this.m_cmbCompanies.IsDbNullable = false;
            this.m_cmbCompanies.MaxDropDownItems = 8;
            this.m_cmbCompanies.Name = "m_cmbCompanies";
            this.m_cmbCompanies.SelectedIndex = -1;
            this.m_cmbCompanies.SelectedItem = null;
            this.m_cmbCompanies.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbCompanies.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbCompanies.StyleDisabled.BorderWidth = 2;
            this.m_cmbCompanies.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbCompanies.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BottomToTop;
            this.m_cmbCompanies.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbCompanies.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCompanies.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbCompanies.StyleError.BorderWidth = 2;
            this.m_cmbCompanies.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbCompanies.StyleError.GradientStyle = DrasaNix.GradientStyle.BottomToTop;
            this.m_cmbCompanies.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbCompanies.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCompanies.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbCompanies.StyleFocused.BorderWidth = 2;
            this.m_cmbCompanies.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbCompanies.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BottomToTop;
            this.m_cmbCompanies.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbCompanies.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbCompanies.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbCompanies.StyleNormal.BorderWidth = 2;
            this.m_cmbCompanies.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbCompanies.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BottomToTop;
            this.m_cmbCompanies.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbCompanies.SelectedIndexChanged += new System.EventHandler(this.m_cmbCompanies_SelectedIndexChanged);

            // 
            // m_cmdChangePassword
            // 
            this.m_cmdChangePassword.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdChangePassword.BackgroundTexture")));
            this.m_cmdChangePassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdChangePassword.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdChangePassword, "m_cmdChangePassword");
            this.m_cmdChangePassword.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdChangePassword.DropDownVisible = false;
            this.m_cmdChangePassword.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdChangePassword.Icon")));
            this.m_cmdChangePassword.InvalidateStyles = false;
            this.m_cmdChangePassword.Name = "m_cmdChangePassword";
            this.m_cmdChangePassword.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdChangePassword.Click += new System.EventHandler(this.m_cmdChangePassword_Click);
            // 
            // m_cmdChangeUser
            // 
            this.m_cmdChangeUser.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdChangeUser.BackgroundTexture")));
            this.m_cmdChangeUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdChangeUser.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdChangeUser, "m_cmdChangeUser");
            this.m_cmdChangeUser.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdChangeUser.DropDownVisible = false;
            this.m_cmdChangeUser.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdChangeUser.Icon")));
            this.m_cmdChangeUser.InvalidateStyles = false;
            this.m_cmdChangeUser.Name = "m_cmdChangeUser";
            this.m_cmdChangeUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdChangeUser.Click += new System.EventHandler(this.m_cmdChangeUser_Click);
            // 
            // m_mnuMain
            // 
            resources.ApplyResources(this.m_mnuMain, "m_mnuMain");
            this.m_mnuMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));

            this.m_mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuCompanies,
            this.m_mnuStaffManagement,
            this.m_mnuTerminals,
            this.m_mnuCommunications,
            this.m_mnuPunches,
            this.m_mnuReports,
            this.m_mnuSettings,
            this.m_mnuPlugins,
            this.mnuHelp,
            this.mnuVentanas});

            this.m_mnuMain.MdiWindowListItem = this.mnuVentanas;
            this.m_mnuMain.Name = "m_mnuMain";
            //
            // m_mnuCompanies
            //
            this.m_mnuCompanies.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCompanies.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.importDataFromVelsaFenLiteToolStripMenuItem});
            this.m_mnuCompanies.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuCompanies.Image = ZallaTec.Properties.Resources.Company16;
            this.m_mnuCompanies.Name = "m_mnuCompanies";
            resources.ApplyResources(this.m_mnuCompanies, "m_mnuCompanies");
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.toolStripMenuItem6.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem6.Image = ZallaTec.Properties.Resources.Tool16;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Click += new System.EventHandler(this.m_mnuCompanyManagement_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.toolStripMenuItem7.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem7.Image = ZallaTec.Properties.Resources.transfer16;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Click += new System.EventHandler(this.m_mnuCompanyDataTransfer_Click);
            // 
            // importDataFromVelsaFenLiteToolStripMenuItem
            // 
            this.importDataFromVelsaFenLiteToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.importDataFromVelsaFenLiteToolStripMenuItem.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.importDataFromVelsaFenLiteToolStripMenuItem.Image = global::ZallaTec.Properties.Resources.transfer16;
            this.importDataFromVelsaFenLiteToolStripMenuItem.Name = "importDataFromVelsaFenLiteToolStripMenuItem";
            resources.ApplyResources(this.importDataFromVelsaFenLiteToolStripMenuItem, "importDataFromVelsaFenLiteToolStripMenuItem");
            this.importDataFromVelsaFenLiteToolStripMenuItem.Click += new System.EventHandler(this.importDataFromVelsaFenLiteToolStripMenuItem_Click);

            // 
            // m_mnuStaffManagement
            // 
            this.m_mnuStaffManagement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuStaffManagement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuEmployeeManagement,
            this.m_mnuEmployeeLog,
            this.m_mnuOrganizationChart,
            this.m_mnuProfiles,
            this.importarEmpleadosToolStripMenuItem,
            this.toolStripMenuItem2,
            this.m_mnuRelocateEmployees,
            this.m_mnuMassiveCreation,
            this.mnuSeparator4,
            this.m_mnuWorkday,
            this.m_mnuCalendars,
            this.m_mnuCalendarComparedView,
            this.m_mnuAccrualBalanceTransfer,
            this.m_mnuObveroHolidayImport});
            this.m_mnuStaffManagement.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuStaffManagement.Image = ZallaTec.Properties.Resources.Agenda16;
            this.m_mnuStaffManagement.Name = "m_mnuStaffManagement";
            resources.ApplyResources(this.m_mnuStaffManagement, "m_mnuStaffManagement");
            // 
            // m_mnuEmployeeManagement
            // 
            this.m_mnuEmployeeManagement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuEmployeeManagement.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuEmployeeManagement.Image = ZallaTec.Properties.Resources.Agenda16;
            this.m_mnuEmployeeManagement.Name = "m_mnuEmployeeManagement";
            resources.ApplyResources(this.m_mnuEmployeeManagement, "m_mnuEmployeeManagement");
            this.m_mnuEmployeeManagement.Click += new System.EventHandler(this.m_mnuEmployeeManagement_Click);
            // 
            // m_mnuEmployeeLog
            // 
            this.m_mnuEmployeeLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuEmployeeLog.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuEmployeeLog.Image = global::ZallaTec.Properties.Resources.log_file_format;
            this.m_mnuEmployeeLog.Name = "m_mnuEmployeeLog";
            resources.ApplyResources(this.m_mnuEmployeeLog, "m_mnuEmployeeLog");
            this.m_mnuEmployeeLog.Click += new System.EventHandler(this.m_mnuEmployeeLog_Click);
            // 
            // m_mnuOrganizationChart
            // 
            this.m_mnuOrganizationChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuOrganizationChart.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuOrganizationChart.Image = global::ZallaTec.Properties.Resources.Chart16;
            this.m_mnuOrganizationChart.Name = "m_mnuOrganizationChart";
            resources.ApplyResources(this.m_mnuOrganizationChart, "m_mnuOrganizationChart");
            this.m_mnuOrganizationChart.Click += new System.EventHandler(this.m_mnuOrganizationChart_Click);
            // 
            // m_mnuProfiles
            // 
            this.m_mnuProfiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuProfiles.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuProfiles.Image = global::ZallaTec.Properties.Resources.Profile16;
            this.m_mnuProfiles.Name = "m_mnuProfiles";
            resources.ApplyResources(this.m_mnuProfiles, "m_mnuProfiles");
            this.m_mnuProfiles.Click += new System.EventHandler(this.m_mnuProfiles_Click);
            //
            // importarEmpleadosToolStripMenuItem
            //
            this.importarEmpleadosToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.importarEmpleadosToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.importarEmpleadosToolStripMenuItem.Image = global::ZallaTec.Properties.Resources.import;
            this.importarEmpleadosToolStripMenuItem.Name = "importarEmpleadosToolStripMenuItem";
            resources.ApplyResources(this.importarEmpleadosToolStripMenuItem, "importarEmpleadosToolStripMenuItem");
            this.importarEmpleadosToolStripMenuItem.Click += new System.EventHandler(this.importarEmpleadosToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.toolStripMenuItem2.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // m_mnuRelocateEmployees
            // 
            this.m_mnuRelocateEmployees.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuRelocateEmployees.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuRelocateEmployees.Image = ZallaTec.Properties.Resources.Access16;
            this.m_mnuRelocateEmployees.Name = "m_mnuRelocateEmployees";
            resources.ApplyResources(this.m_mnuRelocateEmployees, "m_mnuRelocateEmployees");
            this.m_mnuRelocateEmployees.Click += new System.EventHandler(this.m_mnuRelocateEmployees_Click);
            // 
            // m_mnuMassiveCreation
            // 
            this.m_mnuMassiveCreation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuMassiveCreation.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuMassiveCreation.Image = global::ZallaTec.Properties.Resources.employees;
            this.m_mnuMassiveCreation.Name = "m_mnuMassiveCreation";
            resources.ApplyResources(this.m_mnuMassiveCreation, "m_mnuMassiveCreation");
            // 
            // mnuSeparator4
            // 
            this.mnuSeparator4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuSeparator4.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuSeparator4.Name = "mnuSeparator4";
            resources.ApplyResources(this.mnuSeparator4, "mnuSeparator4");
            // 
            // m_mnuWorkday
            // 
            this.m_mnuWorkday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuWorkday.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuWorkday.Image = global::ZallaTec.Properties.Resources.clockOutline16;
            this.m_mnuWorkday.Name = "m_mnuWorkday";
            resources.ApplyResources(this.m_mnuWorkday, "m_mnuWorkday");
            this.m_mnuWorkday.Click += new System.EventHandler(this.m_mnuWorkday_Click);
            // 
            // m_mnuCalendars
            // 
            this.m_mnuCalendars.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCalendars.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuCalendars.Image = global::ZallaTec.Properties.Resources.calendar16;
            this.m_mnuCalendars.Name = "m_mnuCalendars";
            resources.ApplyResources(this.m_mnuCalendars, "m_mnuCalendars");
            this.m_mnuCalendars.Click += new System.EventHandler(this.m_mnuCalendars_Click);
            // 
            // m_mnuCalendarComparedView
            // 
            this.m_mnuCalendarComparedView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCalendarComparedView.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuCalendarComparedView.Image = ZallaTec.Properties.Resources.calendari_clean16;
            this.m_mnuCalendarComparedView.Name = "m_mnuCalendarComparedView";
            resources.ApplyResources(this.m_mnuCalendarComparedView, "m_mnuCalendarComparedView");
            this.m_mnuCalendarComparedView.Click += new System.EventHandler(this.m_mnuCalendarComparedView_Click);
            // 
            // m_mnuAccrualBalanceTransfer
            // 
            this.m_mnuAccrualBalanceTransfer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuAccrualBalanceTransfer.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuAccrualBalanceTransfer.Image = global::ZallaTec.Properties.Resources.transfer16;
            this.m_mnuAccrualBalanceTransfer.Name = "m_mnuAccrualBalanceTransfer";
            resources.ApplyResources(this.m_mnuAccrualBalanceTransfer, "m_mnuAccrualBalanceTransfer");
            this.m_mnuAccrualBalanceTransfer.Click += new System.EventHandler(this.m_mnuAccrualBalanceTransfer_Click);
            // 
            // m_mnuObveroHolidayImport
            // 
            this.m_mnuObveroHolidayImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuObveroHolidayImport.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuObveroHolidayImport.Image = global::ZallaTec.Properties.Resources.epsilon;
            this.m_mnuObveroHolidayImport.Name = "m_mnuObveroHolidayImport";
            resources.ApplyResources(this.m_mnuObveroHolidayImport, "m_mnuObveroHolidayImport");
            this.m_mnuObveroHolidayImport.Click += new System.EventHandler(this.m_mnuObveroHolidayImport_Click);
            // 
            // m_mnuTerminals
            // 
            this.m_mnuTerminals.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuTerminals.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuTerminalManagement,
            this.m_mnuTerminalToCommunicate,
            this.m_mnuDeviceStatus,
            this.m_mnuOpenDoor,
            this.m_mnuFunctionKeys});
            this.m_mnuTerminals.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuTerminals.Image = ZallaTec.Properties.Resources.Terminal16;
            this.m_mnuTerminals.Name = "m_mnuTerminals";
            resources.ApplyResources(this.m_mnuTerminals, "m_mnuTerminals");
            // 
            // m_mnuTerminalManagement
            // 
            this.m_mnuTerminalManagement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuTerminalManagement.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuTerminalManagement.Image = ZallaTec.Properties.Resources.Terminal16;
            this.m_mnuTerminalManagement.Name = "m_mnuTerminalManagement";
            resources.ApplyResources(this.m_mnuTerminalManagement, "m_mnuTerminalManagement");
            this.m_mnuTerminalManagement.Click += new System.EventHandler(this.m_mnuTerminalManagement_Click);
            // 
            // m_mnuTerminalToCommunicate
            // 
            this.m_mnuTerminalToCommunicate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuTerminalToCommunicate.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuTerminalToCommunicate.Image = ZallaTec.Properties.Resources.Communications16;
            this.m_mnuTerminalToCommunicate.Name = "m_mnuTerminalToCommunicate";
            resources.ApplyResources(this.m_mnuTerminalToCommunicate, "m_mnuTerminalToCommunicate");
            this.m_mnuTerminalToCommunicate.Click += new System.EventHandler(this.m_mnuTerminalToCommunicate_Click);
            // 
            // m_mnuDeviceStatus
            // 
            this.m_mnuDeviceStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuDeviceStatus.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuDeviceStatus.Image = ZallaTec.Properties.Resources.Communications16;
            this.m_mnuDeviceStatus.Name = "m_mnuDeviceStatus";
            resources.ApplyResources(this.m_mnuDeviceStatus, "m_mnuDeviceStatus");
            this.m_mnuDeviceStatus.Click += new System.EventHandler(this.m_mnuDeviceStatus_Click);
            // 
            // m_mnuOpenDoor
            // 
            this.m_mnuOpenDoor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuOpenDoor.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuOpenDoor.Image = ZallaTec.Properties.Resources.Communications16;
            this.m_mnuOpenDoor.Name = "m_mnuOpenDoor";
            resources.ApplyResources(this.m_mnuOpenDoor, "m_mnuOpenDoor");
            // 
            // m_mnuFunctionKeys
            // 
            this.m_mnuFunctionKeys.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuFunctionKeys.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.m_mnuFunctionKeys.Image = ZallaTec.Properties.Resources.Communications16;
            this.m_mnuFunctionKeys.Name = "m_mnuFunctionKeys";
            resources.ApplyResources(this.m_mnuFunctionKeys, "m_mnuFunctionKeys");
            this.m_mnuFunctionKeys.Click += new System.EventHandler(this.functionKeysToolStripMenuItem_Click);
            // 
            // m_mnuCommunications
            // 
            this.m_mnuCommunications.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCommunications.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuCommunicationsDownload,
            this.m_mnuCommunicationsSetDateTime,
            this.m_mnuCommunicationsLoadEmployees,
            this.m_mnuCommunicationsDeleteEmployees,
            this.m_mnuCommunicationsLoadAccessSettings,
            this.m_mnuDeleteAccessSettings,
            this.m_mnuLoadBellSchedule,
            this.m_mnuLoadEvents,
            this.m_mnuDeleteEvents,
            this.m_mnuDeviceManagement,
            this.mnuSeparator,
            this.m_mnuCommunicationsImportCOPFiles,
            this.m_mnuCommunicationsImportChecksFromUSB,
            this.m_mnuImportEmployeesUSB,
            this.m_mnuExportEmployeesUSB});
            this.m_mnuCommunications.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuCommunications.Image = ZallaTec.Properties.Resources.Communications16;
            this.m_mnuCommunications.Name = "m_mnuCommunications";
            resources.ApplyResources(this.m_mnuCommunications, "m_mnuCommunications");
            // 
            // m_mnuCommunicationsDownload
            // 
            this.m_mnuCommunicationsDownload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCommunicationsDownload.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuCommunicationsDownload, "m_mnuCommunicationsDownload");
            this.m_mnuCommunicationsDownload.Name = "m_mnuCommunicationsDownload";
            this.m_mnuCommunicationsDownload.Click += new System.EventHandler(this.mnuDownloadChecks_Click);
            // 
            // m_mnuCommunicationsSetDateTime
            // 
            this.m_mnuCommunicationsSetDateTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCommunicationsSetDateTime.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuCommunicationsSetDateTime, "m_mnuCommunicationsSetDateTime");
            this.m_mnuCommunicationsSetDateTime.Name = "m_mnuCommunicationsSetDateTime";
            this.m_mnuCommunicationsSetDateTime.Click += new System.EventHandler(this.mnuSetDateTime_Click);
            // 
            // m_mnuCommunicationsLoadEmployees
            // 
            this.m_mnuCommunicationsLoadEmployees.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCommunicationsLoadEmployees.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuCommunicationsLoadEmployees, "m_mnuCommunicationsLoadEmployees");
            this.m_mnuCommunicationsLoadEmployees.Name = "m_mnuCommunicationsLoadEmployees";
            this.m_mnuCommunicationsLoadEmployees.Click += new System.EventHandler(this.mnuLoadEmployees_Click);
            // 
            // m_mnuCommunicationsDeleteEmployees
            // 
            this.m_mnuCommunicationsDeleteEmployees.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCommunicationsDeleteEmployees.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuCommunicationsDeleteEmployees, "m_mnuCommunicationsDeleteEmployees");
            this.m_mnuCommunicationsDeleteEmployees.Name = "m_mnuCommunicationsDeleteEmployees";
            this.m_mnuCommunicationsDeleteEmployees.Click += new System.EventHandler(this.mnuDeleteEmployees_Click);
            // 
            // m_mnuCommunicationsLoadAccessSettings
            // 
            this.m_mnuCommunicationsLoadAccessSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCommunicationsLoadAccessSettings.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuCommunicationsLoadAccessSettings, "m_mnuCommunicationsLoadAccessSettings");
            this.m_mnuCommunicationsLoadAccessSettings.Name = "m_mnuCommunicationsLoadAccessSettings";
            this.m_mnuCommunicationsLoadAccessSettings.Click += new System.EventHandler(this.mnuLoadDeviceAccessConfiguration_Click);
            // 
            // m_mnuDeleteAccessSettings
            // 
            this.m_mnuDeleteAccessSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuDeleteAccessSettings.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuDeleteAccessSettings, "m_mnuDeleteAccessSettings");
            this.m_mnuDeleteAccessSettings.Name = "m_mnuDeleteAccessSettings";
            this.m_mnuDeleteAccessSettings.Click += new System.EventHandler(this.m_mnuDeleteAccessSettings_Click);
            // 
            // m_mnuLoadBellSchedule
            // 
            this.m_mnuLoadBellSchedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuLoadBellSchedule.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuLoadBellSchedule, "m_mnuLoadBellSchedule");
            this.m_mnuLoadBellSchedule.Name = "m_mnuLoadBellSchedule";
            this.m_mnuLoadBellSchedule.Click += new System.EventHandler(this.mnuLoadBells_Click);
            // 
            // m_mnuLoadEvents
            // 
            this.m_mnuLoadEvents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuLoadEvents.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuLoadEvents, "m_mnuLoadEvents");
            this.m_mnuLoadEvents.Name = "m_mnuLoadEvents";
            this.m_mnuLoadEvents.Click += new System.EventHandler(this.m_mnuLoadEvents_Click);
            // 
            // m_mnuDeleteEvents
            // 
            this.m_mnuDeleteEvents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuDeleteEvents.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuDeleteEvents, "m_mnuDeleteEvents");
            this.m_mnuDeleteEvents.Name = "m_mnuDeleteEvents";
            this.m_mnuDeleteEvents.Click += new System.EventHandler(this.m_mnuDeleteEvents_Click);
            // 
            // m_mnuDeviceManagement
            // 
            this.m_mnuDeviceManagement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuDeviceManagement.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuDeviceManagement, "m_mnuDeviceManagement");
            this.m_mnuDeviceManagement.Name = "m_mnuDeviceManagement";
            this.m_mnuDeviceManagement.Click += new System.EventHandler(this.m_mnuDeviceManagement_Click);
            // 
            // mnuSeparator
            // 
            this.mnuSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuSeparator.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuSeparator.Name = "mnuSeparator";
            resources.ApplyResources(this.mnuSeparator, "mnuSeparator");
            // 
            // m_mnuCommunicationsImportCOPFiles
            // 
            this.m_mnuCommunicationsImportCOPFiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCommunicationsImportCOPFiles.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuCommunicationsImportCOPFiles.Image = ZallaTec.Properties.Resources.Cop16;
            this.m_mnuCommunicationsImportCOPFiles.Name = "m_mnuCommunicationsImportCOPFiles";
            resources.ApplyResources(this.m_mnuCommunicationsImportCOPFiles, "m_mnuCommunicationsImportCOPFiles");
            this.m_mnuCommunicationsImportCOPFiles.Click += new System.EventHandler(this.mnuImportCOPFiles_Click);
            // 
            // m_mnuCommunicationsImportChecksFromUSB
            // 
            this.m_mnuCommunicationsImportChecksFromUSB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCommunicationsImportChecksFromUSB.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuCommunicationsImportChecksFromUSB, "m_mnuCommunicationsImportChecksFromUSB");
            this.m_mnuCommunicationsImportChecksFromUSB.Name = "m_mnuCommunicationsImportChecksFromUSB";
            this.m_mnuCommunicationsImportChecksFromUSB.Click += new System.EventHandler(this.mnuImportChecksFromUSB_Click);
            // 
            // m_mnuImportEmployeesUSB
            // 
            this.m_mnuImportEmployeesUSB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuImportEmployeesUSB.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuImportEmployeesUSB, "m_mnuImportEmployeesUSB");
            this.m_mnuImportEmployeesUSB.Name = "m_mnuImportEmployeesUSB";
            this.m_mnuImportEmployeesUSB.Click += new System.EventHandler(this.m_mnuImportEmployeesUSB_Click);
            // 
            // m_mnuExportEmployeesUSB
            // 
            this.m_mnuExportEmployeesUSB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuExportEmployeesUSB.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuExportEmployeesUSB, "m_mnuExportEmployeesUSB");
            this.m_mnuExportEmployeesUSB.Name = "m_mnuExportEmployeesUSB";
            this.m_mnuExportEmployeesUSB.Click += new System.EventHandler(this.m_mnuExportEmployeesUSB_Click);
            // 
            // m_mnuPunches
            // 
            this.m_mnuPunches.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuPunches.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuPunchesManagement,
            this.attendancePhotosToolStripMenuItem,
            this.m_mnuPunchesClosure,
            this.m_mnuPunchesRollbackClosure,
            this.m_mnuCorrectPunches,
            this.m_mnuPunchCorrection,
            this.toolStripMenuItem1,
            this.m_mnuCreatePunches,
            this.toolStripMenuItem4,
            this.m_mnuPayrollManagement});
            this.m_mnuPunches.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuPunches.Image = ZallaTec.Properties.Resources.Punches16;
            this.m_mnuPunches.Name = "m_mnuPunches";
            resources.ApplyResources(this.m_mnuPunches, "m_mnuPunches");
            // 
            // m_mnuPunchesManagement
            // 
            this.m_mnuPunchesManagement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuPunchesManagement.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuPunchesManagement.Image = ZallaTec.Properties.Resources.Punches16;
            this.m_mnuPunchesManagement.Name = "m_mnuPunchesManagement";
            resources.ApplyResources(this.m_mnuPunchesManagement, "m_mnuPunchesManagement");
            this.m_mnuPunchesManagement.Click += new System.EventHandler(this.mnuCheckManagement_Click);

            //
            // attendancePhotosToolStripMenuItem
            //
            this.attendancePhotosToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.attendancePhotosToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.attendancePhotosToolStripMenuItem.Image = global::ZallaTec.Properties.Resources.photo_of_a_landscape;
            this.attendancePhotosToolStripMenuItem.Name = "attendancePhotosToolStripMenuItem";
            resources.ApplyResources(this.attendancePhotosToolStripMenuItem, "attendancePhotosToolStripMenuItem");
            this.attendancePhotosToolStripMenuItem.Click += new System.EventHandler(this.attendancePhotosToolStripMenuItem_Click);

            // 
            // m_mnuPunchesClosure
            // 
            this.m_mnuPunchesClosure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuPunchesClosure.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuPunchesClosure.Image = ZallaTec.Properties.Resources.Closure16;
            this.m_mnuPunchesClosure.Name = "m_mnuPunchesClosure";
            resources.ApplyResources(this.m_mnuPunchesClosure, "m_mnuPunchesClosure");
            this.m_mnuPunchesClosure.Click += new System.EventHandler(this.mnuCheckClosure_Click);
            // 
            // m_mnuPunchesRollbackClosure
            // 
            this.m_mnuPunchesRollbackClosure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuPunchesRollbackClosure.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuPunchesRollbackClosure.Image = ZallaTec.Properties.Resources.Closure16;
            this.m_mnuPunchesRollbackClosure.Name = "m_mnuPunchesRollbackClosure";
            resources.ApplyResources(this.m_mnuPunchesRollbackClosure, "m_mnuPunchesRollbackClosure");
            this.m_mnuPunchesRollbackClosure.Click += new System.EventHandler(this.mnuRollbackClosure_Click);
            // 
            // m_mnuCorrectPunches
            // 
            this.m_mnuCorrectPunches.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCorrectPunches.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuCorrectPunches, "m_mnuCorrectPunches");
            this.m_mnuCorrectPunches.Name = "m_mnuCorrectPunches";
            this.m_mnuCorrectPunches.Click += new System.EventHandler(this.m_mnuCorrectPunches_Click);
            // 
            // m_mnuPunchCorrection
            // 
            this.m_mnuPunchCorrection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuPunchCorrection.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuPunchCorrection, "m_mnuPunchCorrection");
            this.m_mnuPunchCorrection.Name = "m_mnuPunchCorrection";
            this.m_mnuPunchCorrection.Click += new System.EventHandler(this.m_mnuPunchCorrection_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.toolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // m_mnuCreatePunches
            // 
            this.m_mnuCreatePunches.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCreatePunches.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuCreatePunches.Image = ZallaTec.Properties.Resources.Punches16;
            this.m_mnuCreatePunches.Name = "m_mnuCreatePunches";
            resources.ApplyResources(this.m_mnuCreatePunches, "m_mnuCreatePunches");
            this.m_mnuCreatePunches.Click += new System.EventHandler(this.m_mnuCreatePunches_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.toolStripMenuItem4.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // m_mnuPayrollManagement
            // 
            this.m_mnuPayrollManagement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuPayrollManagement.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuPayrollManagement.Image = ZallaTec.Properties.Resources.coinStack16;
            this.m_mnuPayrollManagement.Name = "m_mnuPayrollManagement";
            resources.ApplyResources(this.m_mnuPayrollManagement, "m_mnuPayrollManagement");
            this.m_mnuPayrollManagement.Click += new System.EventHandler(this.m_mnuPayrollManagement_Click);
            // 
            // m_mnuReports
            // 
            this.m_mnuReports.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuReportsMaster,
            this.m_mnuReportsPunches,
            this.m_mnuReportsAccrualsPayroll,
            this.m_mnuReportsTerminals,
            this.mnuSeparator2,
            this.m_mnuReportsChangeLog,
            this.m_mnuReportPetitionLog,
            this.toolStripMenuItem3,
            this.m_mnuReportDayPunches,
            this.m_mnuAntipanic,
            this.m_mnuTimeCheckSeparator,
            this.m_mnuTimeCheckReport,
            this.m_mnuTimeCheckLawReport,
            this.m_mnuWorkdayTotal,
            this.toolStripMenuItem5,
            this.m_mnuReportVisibility,
            this.m_mnuReportFormulasVisibility,
            this.m_mnuReportFormulasManagement,
            this.mailingToolStripMenuItem,
            this.m_mnuMivaNor,
            this.m_mnuArtSoftExport});
            this.m_mnuReports.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuReports.Image = ZallaTec.Properties.Resources.printer16;
            this.m_mnuReports.Name = "m_mnuReports";
            resources.ApplyResources(this.m_mnuReports, "m_mnuReports");
            // 
            // m_mnuReportsMaster
            // 
            this.m_mnuReportsMaster.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReportsMaster.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuReportsMaster, "m_mnuReportsMaster");
            this.m_mnuReportsMaster.Name = "m_mnuReportsMaster";
            this.m_mnuReportsMaster.Click += new System.EventHandler(this.mnuListadosMaestros_Click);
            // 
            // m_mnuReportsPunches
            // 
            this.m_mnuReportsPunches.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReportsPunches.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuReportsPunches, "m_mnuReportsPunches");
            this.m_mnuReportsPunches.Name = "m_mnuReportsPunches";
            this.m_mnuReportsPunches.Click += new System.EventHandler(this.mnuListadosFichajes_Click);
            // 
            // m_mnuReportsAccrualsPayroll
            // 
            this.m_mnuReportsAccrualsPayroll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReportsAccrualsPayroll.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuReportsAccrualsPayroll, "m_mnuReportsAccrualsPayroll");
            this.m_mnuReportsAccrualsPayroll.Name = "m_mnuReportsAccrualsPayroll";
            this.m_mnuReportsAccrualsPayroll.Click += new System.EventHandler(this.mnuListadosExplotacion_Click);
            // 
            // m_mnuReportsTerminals
            // 
            this.m_mnuReportsTerminals.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReportsTerminals.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuReportsTerminals, "m_mnuReportsTerminals");
            this.m_mnuReportsTerminals.Name = "m_mnuReportsTerminals";
            // 
            // mnuSeparator2
            // 
            this.mnuSeparator2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuSeparator2.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuSeparator2.Name = "mnuSeparator2";
            resources.ApplyResources(this.mnuSeparator2, "mnuSeparator2");
            // 
            // m_mnuReportsChangeLog
            // 
            this.m_mnuReportsChangeLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReportsChangeLog.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuReportsChangeLog, "m_mnuReportsChangeLog");
            this.m_mnuReportsChangeLog.Name = "m_mnuReportsChangeLog";
            this.m_mnuReportsChangeLog.Click += new System.EventHandler(this.mnuChangeLog_Click);
            // 
            // m_mnuReportPetitionLog
            // 
            this.m_mnuReportPetitionLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReportPetitionLog.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuReportPetitionLog, "m_mnuReportPetitionLog");
            this.m_mnuReportPetitionLog.Name = "m_mnuReportPetitionLog";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.toolStripMenuItem3.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // m_mnuReportDayPunches
            //
            this.m_mnuReportDayPunches.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReportDayPunches.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.m_mnuAutomatePunchesOnDay,
                this.m_mnuViewPunchesOnDay});
            this.m_mnuReportDayPunches.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuReportDayPunches, "m_mnuReportDayPunches");
            this.m_mnuReportDayPunches.Name = "m_mnuReportDayPunches";
            this.m_mnuReportDayPunches.Click += new System.EventHandler(this.m_mnuViewPunchesOnDay_Click);

            // 
            // m_mnuAutomatePunchesOnDay
            //
            this.m_mnuAutomatePunchesOnDay.Name = "m_mnuAutomatePunchesOnDay";
            resources.ApplyResources(this.m_mnuAutomatePunchesOnDay, "m_mnuAutomatePunchesOnDay");
            this.m_mnuAutomatePunchesOnDay.Click += new System.EventHandler(this.m_mnuAutomatePunchesOnDay_Click);
            // 
            // m_mnuViewPunchesOnDay
            //
            this.m_mnuViewPunchesOnDay.Name = "m_mnuViewPunchesOnDay";
            resources.ApplyResources(this.m_mnuViewPunchesOnDay, "m_mnuViewPunchesOnDay");
            this.m_mnuViewPunchesOnDay.Click += new System.EventHandler(this.m_mnuViewPunchesOnDay_Click);
            // 
            // m_mnuAntipanic
            // 
            this.m_mnuAntipanic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuAntipanic.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuAntipanic, "m_mnuAntipanic");
            this.m_mnuAntipanic.Name = "m_mnuAntipanic";
            this.m_mnuAntipanic.Click += new System.EventHandler(this.m_mnuAntipanic_Click);
            // 
            // m_mnuTimeCheckSeparator
            // 
            this.m_mnuTimeCheckSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuTimeCheckSeparator.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuTimeCheckSeparator.Name = "m_mnuTimeCheckSeparator";
            resources.ApplyResources(this.m_mnuTimeCheckSeparator, "m_mnuTimeCheckSeparator");
            // 
            // m_mnuTimeCheckReport
            // 
            this.m_mnuTimeCheckReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuTimeCheckReport.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuTimeCheckReport, "m_mnuTimeCheckReport");
            this.m_mnuTimeCheckReport.Name = "m_mnuTimeCheckReport";
            this.m_mnuTimeCheckReport.Click += new System.EventHandler(this.m_mnuTimeCheckReport_Click);
            // 
            // m_mnuTimeCheckLawReport
            // 
            this.m_mnuTimeCheckLawReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuTimeCheckLawReport.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuTimeCheckLawReport, "m_mnuTimeCheckLawReport");
            this.m_mnuTimeCheckLawReport.Name = "m_mnuTimeCheckLawReport";
            this.m_mnuTimeCheckLawReport.Click += new System.EventHandler(this.timeCheckReportToolStripMenuItem_Click);
            //
            // m_mnuWorkdayTotal
            //
            this.m_mnuWorkdayTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuWorkdayTotal.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuWorkdayTotal, "m_mnuWorkdayTotal");
            this.m_mnuWorkdayTotal.Name = "m_mnuWorkdayTotal";
            this.m_mnuWorkdayTotal.Click += new System.EventHandler(this.m_mnuWorkdayTotal_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.toolStripMenuItem5.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // m_mnuReportVisibility
            // 
            this.m_mnuReportVisibility.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReportVisibility.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuReportVisibility, "m_mnuReportVisibility");
            this.m_mnuReportVisibility.Name = "m_mnuReportVisibility";
            this.m_mnuReportVisibility.Click += new System.EventHandler(this.m_mnuReportVisibility_Click);
            // 
            // m_mnuReportFormulasVisibility
            // 
            this.m_mnuReportFormulasVisibility.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReportFormulasVisibility.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuReportFormulasVisibility.Image = global::ZallaTec.Properties.Resources.Function16;
            this.m_mnuReportFormulasVisibility.Name = "m_mnuReportFormulasVisibility";
            resources.ApplyResources(this.m_mnuReportFormulasVisibility, "m_mnuReportFormulasVisibility");
            this.m_mnuReportFormulasVisibility.Click += new System.EventHandler(this.modifyFormulaVisibilityToolStripMenuItem_Click);
            // 
            // m_mnuReportFormulasManagement
            // 
            this.m_mnuReportFormulasManagement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuReportFormulasManagement.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuReportFormulasManagement.Image = global::ZallaTec.Properties.Resources.Function16;
            this.m_mnuReportFormulasManagement.Name = "m_mnuReportFormulasManagement";
            resources.ApplyResources(this.m_mnuReportFormulasManagement, "m_mnuReportFormulasManagement");
            this.m_mnuReportFormulasManagement.Click += new System.EventHandler(this.m_mnuReportFormulasManagement_Click);
            // 
            // mailingToolStripMenuItem
            // 
            this.mailingToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mailingToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mailingToolStripMenuItem.Image = ZallaTec.Properties.Resources.message_closed_envelope;
            this.mailingToolStripMenuItem.Name = "mailingToolStripMenuItem";
            resources.ApplyResources(this.mailingToolStripMenuItem, "mailingToolStripMenuItem");
            this.mailingToolStripMenuItem.Click += new System.EventHandler(this.mailingToolStripMenuItem_Click);

            // 
            // m_mnuMivaNor
            //
            this.m_mnuMivaNor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuMivaNor.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuMivaNor.Image = global::ZallaTec.Properties.Resources.Punches16;
            this.m_mnuMivaNor.Name = "m_mnuMivaNor";
            this.m_mnuMivaNor.Click += new System.EventHandler(this.m_mnuMivaNor_Click);
            resources.ApplyResources(this.m_mnuMivaNor, "m_mnuMivaNor");

            // 
            // m_mnuArtSoftExport
            //
            this.m_mnuArtSoftExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            resources.ApplyResources(this.m_mnuArtSoftExport, "m_mnuArtSoftExport");
            this.m_mnuArtSoftExport.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuArtSoftExport.Name = "m_mnuArtSoftExport";
            this.m_mnuArtSoftExport.Click += new System.EventHandler(this.m_mnuArtSoftExport_Click);
            // 
            // m_mnuSettings
            // 
            this.m_mnuSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuSettingsCenters,
            this.m_mnuSettingsDepartments,
            this.mnuSeparator1,
            this.m_mnuSettingsEvents,
            this.m_mnuSettingsAccruals,
            this.m_mnuSettingsBreaks,
            this.m_mnuSettingsPunches,
            this.m_mnuSettingsDayTypes,
            this.m_mnuSettingsPayroll,
            this.mnuSeparator3,
            this.m_mnuSettingsBackup,
            this.m_mnuExtractorTasks,
            this.m_mnuMailClientSettings,
            this.m_mnuSettingsADFS});
            this.m_mnuSettings.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuSettings.Image = ZallaTec.Properties.Resources.Tool16;
            this.m_mnuSettings.Name = "m_mnuSettings";
            resources.ApplyResources(this.m_mnuSettings, "m_mnuSettings");
            // 
            // m_mnuSettingsCenters
            // 
            this.m_mnuSettingsCenters.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettingsCenters.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuSettingsCenters.Image = ZallaTec.Properties.Resources.Company16;
            this.m_mnuSettingsCenters.Name = "m_mnuSettingsCenters";
            resources.ApplyResources(this.m_mnuSettingsCenters, "m_mnuSettingsCenters");
            this.m_mnuSettingsCenters.Click += new System.EventHandler(this.m_mnuSettingsCenters_Click);
            // 
            // m_mnuSettingsDepartments
            // 
            this.m_mnuSettingsDepartments.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettingsDepartments.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuSettingsDepartments.Image = ZallaTec.Properties.Resources.Company16;
            this.m_mnuSettingsDepartments.Name = "m_mnuSettingsDepartments";
            resources.ApplyResources(this.m_mnuSettingsDepartments, "m_mnuSettingsDepartments");
            this.m_mnuSettingsDepartments.Click += new System.EventHandler(this.m_mnuSettingsDepartments_Click);
            // 
            // mnuSeparator1
            // 
            this.mnuSeparator1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuSeparator1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuSeparator1.Name = "mnuSeparator1";
            resources.ApplyResources(this.mnuSeparator1, "mnuSeparator1");
            // 
            // m_mnuSettingsEvents
            // 
            this.m_mnuSettingsEvents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettingsEvents.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuSettingsEvents.Image = ZallaTec.Properties.Resources.Event16;
            this.m_mnuSettingsEvents.Name = "m_mnuSettingsEvents";
            resources.ApplyResources(this.m_mnuSettingsEvents, "m_mnuSettingsEvents");
            this.m_mnuSettingsEvents.Click += new System.EventHandler(this.m_mnuEvents_Click);
            // 
            // m_mnuSettingsAccruals
            // 
            this.m_mnuSettingsAccruals.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettingsAccruals.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuSettingsAccruals.Image = ZallaTec.Properties.Resources.Accruals16;
            this.m_mnuSettingsAccruals.Name = "m_mnuSettingsAccruals";
            resources.ApplyResources(this.m_mnuSettingsAccruals, "m_mnuSettingsAccruals");
            this.m_mnuSettingsAccruals.Click += new System.EventHandler(this.m_mnuSettingsAccruals_Click);
            // 
            // m_mnuSettingsBreaks
            // 
            this.m_mnuSettingsBreaks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettingsBreaks.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuSettingsBreaks.Image = ZallaTec.Properties.Resources.Access16;
            this.m_mnuSettingsBreaks.Name = "m_mnuSettingsBreaks";
            resources.ApplyResources(this.m_mnuSettingsBreaks, "m_mnuSettingsBreaks");
            this.m_mnuSettingsBreaks.Click += new System.EventHandler(this.mnuBreaks_Click);
            // 
            // m_mnuSettingsPunches
            // 
            this.m_mnuSettingsPunches.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettingsPunches.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuSettingsPunches.Image = ZallaTec.Properties.Resources.Tool16;
            this.m_mnuSettingsPunches.Name = "m_mnuSettingsPunches";
            resources.ApplyResources(this.m_mnuSettingsPunches, "m_mnuSettingsPunches");
            this.m_mnuSettingsPunches.Click += new System.EventHandler(this.m_mnuPunchSettings_Click);
            // 
            // m_mnuSettingsDayTypes
            // 
            this.m_mnuSettingsDayTypes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettingsDayTypes.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuSettingsDayTypes, "m_mnuSettingsDayTypes");
            this.m_mnuSettingsDayTypes.Name = "m_mnuSettingsDayTypes";
            this.m_mnuSettingsDayTypes.Click += new System.EventHandler(this.mnuDayTypes_Click);
            // 
            // m_mnuSettingsPayroll
            // 
            this.m_mnuSettingsPayroll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettingsPayroll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPayroll,
            this.mnuPayrollItems});
            this.m_mnuSettingsPayroll.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuSettingsPayroll.Image = ZallaTec.Properties.Resources.coinStack16;
            this.m_mnuSettingsPayroll.Name = "m_mnuSettingsPayroll";
            resources.ApplyResources(this.m_mnuSettingsPayroll, "m_mnuSettingsPayroll");
            // 
            // mnuPayroll
            // 
            this.mnuPayroll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuPayroll.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.mnuPayroll, "mnuPayroll");
            this.mnuPayroll.Name = "mnuPayroll";
            this.mnuPayroll.Click += new System.EventHandler(this.mnuPayroll_Click);
            // 
            // mnuPayrollItems
            // 
            this.mnuPayrollItems.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuPayrollItems.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.mnuPayrollItems, "mnuPayrollItems");
            this.mnuPayrollItems.Name = "mnuPayrollItems";
            this.mnuPayrollItems.Click += new System.EventHandler(this.mnuPayrollItems_Click);

            // 
            // mnuSeparator3
            // 
            this.mnuSeparator3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuSeparator3.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuSeparator3.Name = "mnuSeparator3";
            resources.ApplyResources(this.mnuSeparator3, "mnuSeparator3");
            // 
            // m_mnuSettingsBackup
            // 
            this.m_mnuSettingsBackup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettingsBackup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuRestoreBackup,
            this.m_mnuManualBackup,
            this.m_mnuAutomaticBackup});
            this.m_mnuSettingsBackup.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuSettingsBackup.Image = ZallaTec.Properties.Resources.Back16;
            this.m_mnuSettingsBackup.Name = "m_mnuSettingsBackup";
            resources.ApplyResources(this.m_mnuSettingsBackup, "m_mnuSettingsBackup");
            // 
            // m_mnuRestoreBackup
            // 
            this.m_mnuRestoreBackup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuRestoreBackup.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuRestoreBackup, "m_mnuRestoreBackup");
            this.m_mnuRestoreBackup.Name = "m_mnuRestoreBackup";
            this.m_mnuRestoreBackup.Click += new System.EventHandler(this.m_mnuRestoreBackup_Click);
            // 
            // m_mnuManualBackup
            // 
            this.m_mnuManualBackup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuManualBackup.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuManualBackup, "m_mnuManualBackup");
            this.m_mnuManualBackup.Name = "m_mnuManualBackup";
            this.m_mnuManualBackup.Click += new System.EventHandler(this.m_mnuManualBackup_Click);
            // 
            // m_mnuAutomaticBackup
            // 
            this.m_mnuAutomaticBackup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuAutomaticBackup.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuAutomaticBackup, "m_mnuAutomaticBackup");
            this.m_mnuAutomaticBackup.Name = "m_mnuAutomaticBackup";
            this.m_mnuAutomaticBackup.Click += new System.EventHandler(this.m_mnuAutomaticBackup_Click);
            // 
            // m_mnuExtractorTasks
            // 
            this.m_mnuExtractorTasks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuExtractorTasks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuViewExtractorTasks,
            this.mnuUploadAccruals});
            this.m_mnuExtractorTasks.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.m_mnuExtractorTasks, "m_mnuExtractorTasks");
            this.m_mnuExtractorTasks.Name = "m_mnuExtractorTasks";
            // 
            // m_mnuViewExtractorTasks
            // 
            this.m_mnuViewExtractorTasks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuViewExtractorTasks.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuViewExtractorTasks.Name = "m_mnuViewExtractorTasks";
            resources.ApplyResources(this.m_mnuViewExtractorTasks, "m_mnuViewExtractorTasks");
            this.m_mnuViewExtractorTasks.Click += new System.EventHandler(this.m_mnuViewExtractorTasks_Click);
            // 
            // mnuUploadAccruals
            // 
            this.mnuUploadAccruals.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuUploadAccruals.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuUploadAccruals.Name = "mnuUploadAccruals";
            resources.ApplyResources(this.mnuUploadAccruals, "mnuUploadAccruals");
            this.mnuUploadAccruals.Click += new System.EventHandler(this.mnuUploadAccruals_Click);
            //
            // m_mnuMailClientSettings
            //
            this.m_mnuMailClientSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuMailClientSettings.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuMailClientSettings.Image = global::ZallaTec.Properties.Resources.message_closed_envelope;
            this.m_mnuMailClientSettings.Name = "m_mnuMailClientSettings";
            resources.ApplyResources(this.m_mnuMailClientSettings, "m_mnuMailClientSettings");

            this.m_mnuMailClientSettings.Click += new System.EventHandler(this.m_mnuMailClientSettings_Click);

            // 
            // m_mnuSettingsADFS
            // 
            this.m_mnuSettingsADFS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuSettingsADFS.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuSettingsADFS.Image = ZallaTec.Properties.Resources.Tool16;
            this.m_mnuSettingsADFS.Name = "m_mnuSettingsADFS";
            resources.ApplyResources(this.m_mnuSettingsADFS, "m_mnuSettingsADFS");
            this.m_mnuSettingsADFS.Click += new System.EventHandler(this.m_mnuSettingsADFS_Click);
            // 
            // m_mnuPlugins
            // 
            this.m_mnuPlugins.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuPlugins.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuActivatePlugins,
            this.m_mnuActivateAtalaya});
            this.m_mnuPlugins.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuPlugins.Image = ZallaTec.Properties.Resources.Plugin16;
            this.m_mnuPlugins.Name = "m_mnuPlugins";
            resources.ApplyResources(this.m_mnuPlugins, "m_mnuPlugins");
            // 
            // m_mnuActivatePlugins
            // 
            this.m_mnuActivatePlugins.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuActivatePlugins.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuActivatePlugins.Image = ZallaTec.Properties.Resources.Plugin16;
            this.m_mnuActivatePlugins.Name = "m_mnuActivatePlugins";
            resources.ApplyResources(this.m_mnuActivatePlugins, "m_mnuActivatePlugins");
            this.m_mnuActivatePlugins.Click += new System.EventHandler(this.m_mnuActivatePlugins_Click);
            // 
            // m_mnuActivateAtalaya
            // 
            this.m_mnuActivateAtalaya.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuActivateAtalaya.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuActivateAtalaya.Image = ZallaTec.Properties.Resources.Atalaya16;
            this.m_mnuActivateAtalaya.Name = "m_mnuActivateAtalaya";
            resources.ApplyResources(this.m_mnuActivateAtalaya, "m_mnuActivateAtalaya");
            this.m_mnuActivateAtalaya.Click += new System.EventHandler(this.m_mnuActivateAtalaya_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuContactPerMail,
            this.mnuContactData,
            this.mnuAbout});
            this.mnuHelp.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuHelp.Image = ZallaTec.Properties.Resources.question;
            this.mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            // 
            // mnuContactPerMail
            // 
            this.mnuContactPerMail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuContactPerMail.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuContactPerMail.Image = ZallaTec.Properties.Resources.message_closed_envelope;
            this.mnuContactPerMail.Name = "mnuContactPerMail";
            resources.ApplyResources(this.mnuContactPerMail, "mnuContactPerMail");
            this.mnuContactPerMail.Click += new System.EventHandler(this.mnuContactoMail_Click);
            // 
            // mnuContactData
            // 
            this.mnuContactData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuContactData.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuContactData.Image = ZallaTec.Properties.Resources.Contact16;
            this.mnuContactData.Name = "mnuContactData";
            resources.ApplyResources(this.mnuContactData, "mnuContactData");
            this.mnuContactData.Click += new System.EventHandler(this.mnuDatosContacto_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuAbout.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuAbout.Name = "mnuAbout";
            resources.ApplyResources(this.mnuAbout, "mnuAbout");
            this.mnuAbout.Click += new System.EventHandler(this.mnuAcercaDe_Click);
            // 
            // mnuVentanas
            // 
            this.mnuVentanas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.mnuVentanas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuArrangeIcons,
            this.m_mnuCascade,
            this.m_mnuTileHorizontal,
            this.m_mnuTileVertical});
            this.mnuVentanas.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mnuVentanas.Name = "mnuVentanas";
            resources.ApplyResources(this.mnuVentanas, "mnuVentanas");
            // 
            // m_mnuArrangeIcons
            // 
            this.m_mnuArrangeIcons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuArrangeIcons.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuArrangeIcons.Name = "m_mnuArrangeIcons";
            resources.ApplyResources(this.m_mnuArrangeIcons, "m_mnuArrangeIcons");
            this.m_mnuArrangeIcons.Click += new System.EventHandler(this.m_mnuArrangeIcons_Click);
            // 
            // m_mnuCascade
            // 
            this.m_mnuCascade.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuCascade.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuCascade.Name = "m_mnuCascade";
            resources.ApplyResources(this.m_mnuCascade, "m_mnuCascade");
            this.m_mnuCascade.Click += new System.EventHandler(this.m_mnuCascade_Click);
            // 
            // m_mnuTileHorizontal
            // 
            this.m_mnuTileHorizontal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuTileHorizontal.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuTileHorizontal.Name = "m_mnuTileHorizontal";
            resources.ApplyResources(this.m_mnuTileHorizontal, "m_mnuTileHorizontal");
            this.m_mnuTileHorizontal.Click += new System.EventHandler(this.m_mnuTileHorizontal_Click);
            // 
            // m_mnuTileVertical
            // 
            this.m_mnuTileVertical.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_mnuTileVertical.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.m_mnuTileVertical.Name = "m_mnuTileVertical";
            resources.ApplyResources(this.m_mnuTileVertical, "m_mnuTileVertical");
            this.m_mnuTileVertical.Click += new System.EventHandler(this.m_mnuTileVertical_Click);
            // 
            // Line1
            // 
            this.Line1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.Line1, "Line1");
            this.Line1.Name = "Line1";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundTexture")));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DropDownVisible = false;
            this.btnClose.Icon = ((System.Drawing.Image)(resources.GetObject("btnClose.Icon")));
            this.btnClose.InvalidateStyles = false;
            this.btnClose.Name = "btnClose";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // btnMinimize
            // 
            resources.ApplyResources(this.btnMinimize, "btnMinimize");
            this.btnMinimize.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("btnMinimize.BackgroundTexture")));
            this.btnMinimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMinimize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnMinimize.DropDownLocation = new System.Drawing.Point(0, 0);
            this.btnMinimize.DropDownVisible = false;
            this.btnMinimize.Icon = ((System.Drawing.Image)(resources.GetObject("btnMinimize.Icon")));
            this.btnMinimize.InvalidateStyles = false;
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            // 
            // Line2
            // 
            this.Line2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.Name = "Line2";
            // 
            // ssStatus
            // 
            this.ssStatus.BackColor = System.Drawing.Color.Gray;
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSeparator,
            this.m_lblCurrentAction,
            this.m_pbProgress});
            this.ssStatus.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.ssStatus, "ssStatus");
            this.ssStatus.Name = "ssStatus";
            // 
            // lblSeparator
            // 
            resources.ApplyResources(this.lblSeparator, "lblSeparator");
            this.lblSeparator.BackColor = System.Drawing.Color.Transparent;
            this.lblSeparator.Name = "lblSeparator";
            // 
            // m_lblCurrentAction
            // 
            resources.ApplyResources(this.m_lblCurrentAction, "m_lblCurrentAction");
            this.m_lblCurrentAction.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCurrentAction.Name = "m_lblCurrentAction";
            this.m_lblCurrentAction.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            // 
            // m_pbProgress
            // 
            this.m_pbProgress.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_pbProgress.BackColor = System.Drawing.Color.WhiteSmoke;
            this.m_pbProgress.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_pbProgress.Name = "m_pbProgress";
            resources.ApplyResources(this.m_pbProgress, "m_pbProgress");
            // 
            // m_cmdEmployees
            // 
            this.m_cmdEmployees.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdEmployees.BackgroundTexture")));
            this.m_cmdEmployees.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdEmployees.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdEmployees, "m_cmdEmployees");
            this.m_cmdEmployees.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdEmployees.DropDownVisible = false;
            this.m_cmdEmployees.Icon = global::ZallaTec.Properties.Resources.Agenda24;
            this.m_cmdEmployees.InvalidateStyles = false;
            this.m_cmdEmployees.Name = "m_cmdEmployees";
            this.m_cmdEmployees.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdEmployees.Click += new System.EventHandler(this.m_cmdEmployees_Click);
            // 
            // m_cmdWorkdays
            // 
            this.m_cmdWorkdays.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdWorkdays.BackgroundTexture")));
            this.m_cmdWorkdays.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdWorkdays.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdWorkdays, "m_cmdWorkdays");
            this.m_cmdWorkdays.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdWorkdays.DropDownVisible = false;
            this.m_cmdWorkdays.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdWorkdays.Icon")));
            this.m_cmdWorkdays.InvalidateStyles = false;
            this.m_cmdWorkdays.Name = "m_cmdWorkdays";
            this.m_cmdWorkdays.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdWorkdays.Click += new System.EventHandler(this.m_cmdWorkdays_Click);
            // 
            // m_cmdTerminal
            // 
            this.m_cmdTerminal.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdTerminal.BackgroundTexture")));
            this.m_cmdTerminal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdTerminal.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdTerminal, "m_cmdTerminal");
            this.m_cmdTerminal.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdTerminal.DropDownVisible = false;
            this.m_cmdTerminal.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdTerminal.Icon")));
            this.m_cmdTerminal.InvalidateStyles = false;
            this.m_cmdTerminal.Name = "m_cmdTerminal";
            this.m_cmdTerminal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdTerminal.Click += new System.EventHandler(this.m_cmdTerminal_Click);
            // 
            // separator5
            // 
            resources.ApplyResources(this.separator5, "separator5");
            this.separator5.Name = "separator5";
            this.separator5.PointColor = System.Drawing.Color.Transparent;
            this.separator5.ShadowColor = System.Drawing.Color.White;
            this.separator5.TileCount = 7;
            // 
            // m_cmdDownloadPunches
            // 
            this.m_cmdDownloadPunches.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDownloadPunches.BackgroundTexture")));
            this.m_cmdDownloadPunches.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDownloadPunches.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdDownloadPunches, "m_cmdDownloadPunches");
            this.m_cmdDownloadPunches.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDownloadPunches.DropDownVisible = false;
            this.m_cmdDownloadPunches.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdDownloadPunches.Icon")));
            this.m_cmdDownloadPunches.InvalidateStyles = false;
            this.m_cmdDownloadPunches.Name = "m_cmdDownloadPunches";
            this.m_cmdDownloadPunches.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdDownloadPunches.Click += new System.EventHandler(this.m_cmdDownloadPunches_Click);
            // 
            // m_cmdPunches
            // 
            this.m_cmdPunches.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPunches.BackgroundTexture")));
            this.m_cmdPunches.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPunches.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdPunches, "m_cmdPunches");
            this.m_cmdPunches.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPunches.DropDownVisible = false;
            this.m_cmdPunches.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPunches.Icon")));
            this.m_cmdPunches.InvalidateStyles = false;
            this.m_cmdPunches.Name = "m_cmdPunches";
            this.m_cmdPunches.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdPunches.Click += new System.EventHandler(this.m_cmdPunches_Click);
            // 
            // m_cmdClosure
            // 
            this.m_cmdClosure.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClosure.BackgroundTexture")));
            this.m_cmdClosure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClosure.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdClosure, "m_cmdClosure");
            this.m_cmdClosure.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClosure.DropDownVisible = false;
            this.m_cmdClosure.Icon = global::ZallaTec.Properties.Resources.Closure24;
            this.m_cmdClosure.InvalidateStyles = false;
            this.m_cmdClosure.Name = "m_cmdClosure";
            this.m_cmdClosure.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdClosure.Click += new System.EventHandler(this.m_cmdClosure_Click);
            // 
            // separator1
            // 
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.Name = "separator1";
            this.separator1.PointColor = System.Drawing.Color.Transparent;
            this.separator1.ShadowColor = System.Drawing.Color.White;
            this.separator1.TileCount = 7;
            // 
            // m_cmdEvents
            // 
            this.m_cmdEvents.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdEvents.BackgroundTexture")));
            this.m_cmdEvents.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdEvents.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdEvents, "m_cmdEvents");
            this.m_cmdEvents.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdEvents.DropDownVisible = false;
            this.m_cmdEvents.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdEvents.Icon")));
            this.m_cmdEvents.InvalidateStyles = false;
            this.m_cmdEvents.Name = "m_cmdEvents";
            this.m_cmdEvents.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdEvents.Click += new System.EventHandler(this.cmdEvent_Click);
            // 
            // m_cmdPayroll
            // 
            this.m_cmdPayroll.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPayroll.BackgroundTexture")));
            this.m_cmdPayroll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPayroll.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdPayroll, "m_cmdPayroll");
            this.m_cmdPayroll.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPayroll.DropDownVisible = false;
            this.m_cmdPayroll.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPayroll.Icon")));
            this.m_cmdPayroll.InvalidateStyles = false;
            this.m_cmdPayroll.Name = "m_cmdPayroll";
            this.m_cmdPayroll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdPayroll.Click += new System.EventHandler(this.m_cmdPayroll_Click);
            // 
            // separator6
            // 
            resources.ApplyResources(this.separator6, "separator6");
            this.separator6.Name = "separator6";
            this.separator6.PointColor = System.Drawing.Color.Transparent;
            this.separator6.ShadowColor = System.Drawing.Color.White;
            this.separator6.TileCount = 7;
            // 
            // m_cmdUsers
            // 
            this.m_cmdUsers.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdUsers.BackgroundTexture")));
            this.m_cmdUsers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdUsers.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdUsers, "m_cmdUsers");
            this.m_cmdUsers.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdUsers.DropDownVisible = false;
            this.m_cmdUsers.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdUsers.Icon")));
            this.m_cmdUsers.InvalidateStyles = false;
            this.m_cmdUsers.Name = "m_cmdUsers";
            this.m_cmdUsers.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdUsers.Click += new System.EventHandler(this.cmdUsuarios_Click);
            // 
            // m_cmdLanguage
            //
            this.m_cmdLanguage.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdLanguage.BackgroundTexture")));
            this.m_cmdLanguage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdLanguage.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdLanguage, "m_cmdLanguage");
            this.m_cmdLanguage.DropDownLocation = new System.Drawing.Point(33, 16);
            this.m_cmdLanguage.DropDownVisible = true;
            this.m_cmdLanguage.Icon = global::ZallaTec.Properties.Resources.Language24;
            this.m_cmdLanguage.InvalidateStyles = false;
            this.m_cmdLanguage.Name = "m_cmdLanguage";
            this.m_cmdLanguage.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.m_cmdLanguage.Click += new System.EventHandler(this.m_cmdLanguage_Click);
            // 
            // m_cmdClose
            // 
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = ZallaTec.Properties.Resources.close24;
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // separator8
            // 
            resources.ApplyResources(this.separator8, "separator8");
            this.separator8.Name = "separator8";
            this.separator8.PointColor = System.Drawing.Color.Transparent;
            this.separator8.ShadowColor = System.Drawing.Color.White;
            this.separator8.TileCount = 7;
            // 
            // tbMain
            // 
            this.tbMain.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("tbMain.BackgroundTexture")));
            this.tbMain.Controls.Add(this.separator8);
            this.tbMain.Controls.Add(this.m_lblCompany);
            this.tbMain.Controls.Add(this.m_cmdClose);
            this.tbMain.Controls.Add(this.m_cmbCompanies);
            this.tbMain.Controls.Add(this.m_lblDescription);
            this.tbMain.Controls.Add(this.m_cmdLanguage);
            this.tbMain.Controls.Add(this.m_cmdUsers);
            this.tbMain.Controls.Add(this.m_cmdChangePassword);
            this.tbMain.Controls.Add(this.separator6);
            this.tbMain.Controls.Add(this.m_cmdChangeUser);
            this.tbMain.Controls.Add(this.m_cmdPayroll);
            this.tbMain.Controls.Add(this.m_cmdEvents);
            this.tbMain.Controls.Add(this.separator1);
            this.tbMain.Controls.Add(this.m_cmdClosure);
            this.tbMain.Controls.Add(this.m_cmdPunches);
            this.tbMain.Controls.Add(this.m_cmdDownloadPunches);
            this.tbMain.Controls.Add(this.separator5);
            this.tbMain.Controls.Add(this.m_cmdTerminal);
            this.tbMain.Controls.Add(this.m_cmdWorkdays);
            this.tbMain.Controls.Add(this.m_cmdEmployees);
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
            this.tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.BottomToTop;
            this.tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
            // 
            // m_gbCloseButtons
            // 
            resources.ApplyResources(this.m_gbCloseButtons, "m_gbCloseButtons");
            this.m_gbCloseButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbCloseButtons.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_gbCloseButtons.Controls.Add(this.btnMinimize);
            this.m_gbCloseButtons.Controls.Add(this.btnClose);
            this.m_gbCloseButtons.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbCloseButtons.HeaderSize = 20;
            this.m_gbCloseButtons.Icon = null;
            this.m_gbCloseButtons.InvalidateStyles = true;
            this.m_gbCloseButtons.Name = "m_gbCloseButtons";
            this.m_gbCloseButtons.StyleDisabled.Body.Angle = 90;
            this.m_gbCloseButtons.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbCloseButtons.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbCloseButtons.StyleDisabled.Body.Style = DrasaNix.GradientStyle.BottomToTop;
            this.m_gbCloseButtons.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbCloseButtons.StyleDisabled.BorderWidth = 0;
            this.m_gbCloseButtons.StyleDisabled.Header.Angle = 90;
            this.m_gbCloseButtons.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbCloseButtons.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbCloseButtons.StyleDisabled.Header.Style = DrasaNix.GradientStyle.BottomToTop;
            this.m_gbCloseButtons.StyleDisabled.ShowSeparator = false;
            this.m_gbCloseButtons.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbCloseButtons.StyleNormal.Body.Angle = 90;
            this.m_gbCloseButtons.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbCloseButtons.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbCloseButtons.StyleNormal.Body.Style = DrasaNix.GradientStyle.BottomToTop;
            this.m_gbCloseButtons.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbCloseButtons.StyleNormal.BorderWidth = 0;
            this.m_gbCloseButtons.StyleNormal.Header.Angle = 90;
            this.m_gbCloseButtons.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbCloseButtons.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbCloseButtons.StyleNormal.Header.Style = DrasaNix.GradientStyle.BottomToTop;
            this.m_gbCloseButtons.StyleNormal.ShowSeparator = false;
            this.m_gbCloseButtons.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbCloseButtons.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            
            // 
            // frmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.m_gbCloseButtons);
            this.Controls.Add(this.ssStatus);
            this.Controls.Add(this.Line2);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.Line1);
            this.Controls.Add(this.m_mnuMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.m_mnuMain;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.MdiChildAdded += new System.EventHandler(this.frmMain_MdiChildAdded);
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPrincipal_KeyDown);
            this.mnuIdioma.ResumeLayout(false);
            this.m_mnuMain.ResumeLayout(false);
            this.m_mnuMain.PerformLayout();
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.tbMain.ResumeLayout(false);
            this.tbMain.PerformLayout();
            this.m_gbCloseButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();


        }
    }
}
