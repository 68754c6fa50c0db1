using System.Windows.Forms;
using System;
using System.Drawing;
using TelneBex.Forms;
using DrasaNix;

namespace ZallaTec
{
    public partial class frmTerminals : StandardFormWithTabTemplate
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminals));
            this.m_mnuBells = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_mnuCopyBells = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPasteBells = new System.Windows.Forms.ToolStripMenuItem();
            this.ilIcons = new System.Windows.Forms.ImageList(this.components);
            this.m_cmbModel = new DrasaNix.LiteComboBox();
            this.m_rbAttendance = new System.Windows.Forms.RadioButton();
            this.m_rbAttendanceAccess = new System.Windows.Forms.RadioButton();
            this.m_rbAccess = new System.Windows.Forms.RadioButton();
            this.m_gbCommunication = new DrasaNix.RadioButtonGroup();
            this.m_rbSerial = new System.Windows.Forms.RadioButton();
            this.m_rbEthernet = new System.Windows.Forms.RadioButton();
            this.m_gbEvent = new DrasaNix.RadioButtonGroup();
            this.m_rbFKeys = new System.Windows.Forms.RadioButton();
            this.m_rbWorkcode = new System.Windows.Forms.RadioButton();
            this.m_lblEthernetPort = new System.Windows.Forms.Label();
            this.m_txtPort = new DrasaNix.LiteTextBox();
            this.m_lblAddress = new System.Windows.Forms.Label();
            this.m_txtAddress = new DrasaNix.LiteTextBox();
            this.m_cmbPort = new DrasaNix.LiteComboBox();
            this.m_lblSerialPort = new System.Windows.Forms.Label();
            this.m_gbDeviceType = new DrasaNix.RadioButtonGroup();
            this.m_tpBells = new System.Windows.Forms.TabPage();
            this.m_lvBells = new DrasaNix.LiteTable();
            this.m_cmBell = new XPTable.Models.ColumnModel();
            this.chBellDay = new XPTable.Models.TextColumn();
            this.chTime1 = new XPTable.Models.TimeColumn();
            this.chTime2 = new XPTable.Models.TimeColumn();
            this.chTime3 = new XPTable.Models.TimeColumn();
            this.chTime4 = new XPTable.Models.TimeColumn();
            this.chTime5 = new XPTable.Models.TimeColumn();
            this.chTime6 = new XPTable.Models.TimeColumn();
            this.m_tmBells = new XPTable.Models.TableModel();
            this.m_cmHolidays = new XPTable.Models.ColumnModel();
            this.chHolidayStart = new XPTable.Models.DateTimeColumn();
            this.chHolidayEnding = new XPTable.Models.DateTimeColumn();
            this.chAddHoliday = new XPTable.Models.ButtonColumn();
            this.m_tmHolidays = new XPTable.Models.TableModel();
            this.m_tpTimeSlots = new System.Windows.Forms.TabPage();
            this.m_lvTimeZones = new DrasaNix.LiteTable();
            this.m_cmTimeZones = new XPTable.Models.ColumnModel();
            this.chTzCode = new XPTable.Models.TextColumn();
            this.chTzDescription = new XPTable.Models.TextColumn();
            this.m_tmTimeSlots = new XPTable.Models.TableModel();
            this.m_tpGroups = new System.Windows.Forms.TabPage();
            this.m_lvGroups = new DrasaNix.LiteTable();
            this.m_cmGroups = new XPTable.Models.ColumnModel();
            this.chGrupo = new XPTable.Models.TextColumn();
            this.chGroupDescription = new XPTable.Models.TextColumn();
            this.chTimeZone1 = new XPTable.Models.ComboBoxColumn();
            this.chTimeZone2 = new XPTable.Models.ComboBoxColumn();
            this.chTimeZone3 = new XPTable.Models.ComboBoxColumn();
            this.m_tmGroups = new XPTable.Models.TableModel();
            this.m_cmdTest = new DrasaNix.LiteButton();
            this.m_tpPushSDK = new System.Windows.Forms.TabPage();
            this.m_tcPushSDK = new System.Windows.Forms.TabControl();
            this.m_tpDST = new System.Windows.Forms.TabPage();
            this.m_lgDST = new DrasaNix.LiteGroup();
            this.m_lblDSTExplanation = new System.Windows.Forms.Label();
            this.m_lgABD = new DrasaNix.LiteGroup();
            this.m_dpABDHour = new DrasaNix.LiteTimeSpanUpDown();
            this.m_cmbABDWeek = new DrasaNix.LiteComboBox();
            this.m_cmbABDDay = new DrasaNix.LiteComboBox();
            this.m_cmbABDMonth = new DrasaNix.LiteComboBox();
            this.m_lblABDMonth = new System.Windows.Forms.Label();
            this.m_lblABDWeek = new System.Windows.Forms.Label();
            this.m_lblABDHour = new System.Windows.Forms.Label();
            this.m_lblABDDay = new System.Windows.Forms.Label();
            this.m_lgAFD = new DrasaNix.LiteGroup();
            this.m_dpAFDHour = new DrasaNix.LiteTimeSpanUpDown();
            this.m_cmbAFDWeek = new DrasaNix.LiteComboBox();
            this.m_cmbAFDDay = new DrasaNix.LiteComboBox();
            this.m_cmbAFDMonth = new DrasaNix.LiteComboBox();
            this.m_lblAFDMonth = new System.Windows.Forms.Label();
            this.m_lblAFDWeek = new System.Windows.Forms.Label();
            this.m_lblADFHour = new System.Windows.Forms.Label();
            this.m_lblAFDDay = new System.Windows.Forms.Label();
            this.m_tpTools = new System.Windows.Forms.TabPage();
            this.m_btnQueryPunches = new DrasaNix.LiteButton();
            this.m_chkUpdateUsers = new DrasaNix.LiteCheckBox();
            this.m_chkEnableDST = new DrasaNix.LiteCheckBox();
            this.m_chkPushEnabled = new DrasaNix.LiteCheckBox();
            this.m_lgTerminalInfo = new DrasaNix.LiteGroup();
            this.m_txtSerial = new DrasaNix.LiteTextBox();
            this.m_cmbUtc = new DrasaNix.LiteComboBox();
            this.utc_12 = new DrasaNix.ImageComboItem();
            this.utc_11 = new DrasaNix.ImageComboItem();
            this.utc_10 = new DrasaNix.ImageComboItem();
            this.utc_9 = new DrasaNix.ImageComboItem();
            this.utc_8 = new DrasaNix.ImageComboItem();
            this.utc_7 = new DrasaNix.ImageComboItem();
            this.utc_6 = new DrasaNix.ImageComboItem();
            this.utc_5 = new DrasaNix.ImageComboItem();
            this.utc_4 = new DrasaNix.ImageComboItem();
            this.utc_3 = new DrasaNix.ImageComboItem();
            this.utc_2 = new DrasaNix.ImageComboItem();
            this.utc_1 = new DrasaNix.ImageComboItem();
            this.utc0 = new DrasaNix.ImageComboItem();
            this.utc1 = new DrasaNix.ImageComboItem();
            this.utc2 = new DrasaNix.ImageComboItem();
            this.utc3 = new DrasaNix.ImageComboItem();
            this.utc4 = new DrasaNix.ImageComboItem();
            this.utc5 = new DrasaNix.ImageComboItem();
            this.utc6 = new DrasaNix.ImageComboItem();
            this.utc7 = new DrasaNix.ImageComboItem();
            this.utc8 = new DrasaNix.ImageComboItem();
            this.utc9 = new DrasaNix.ImageComboItem();
            this.utc10 = new DrasaNix.ImageComboItem();
            this.utc11 = new DrasaNix.ImageComboItem();
            this.utc12 = new DrasaNix.ImageComboItem();
            this.utc13 = new DrasaNix.ImageComboItem();
            this.m_lblSerial = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.m_tpEvents = new System.Windows.Forms.TabPage();
            this.m_gbAllowedEvents = new DrasaNix.LiteGroup();
            this.terminalAllowedEventsControl1 = new ZallaTec.Formularios.Terminals.TerminalAllowedEventsControl();
            this.m_gbEventValidity = new DrasaNix.LiteGroup();
            this.terminalEventsControl1 = new ZallaTec.Formularios.Terminals.TerminalEventsControl();
            this.m_lblDeviceModelLabel = new System.Windows.Forms.Label();
            this.m_chkShowAdvancedOptions = new DrasaNix.LiteCheckBox();
            this.m_cmdAutodetect = new DrasaNix.LiteButton();
            this.m_lblDeviceModel = new System.Windows.Forms.Label();
            this.m_lblModelFamilyLabel = new System.Windows.Forms.Label();
            this.m_lblModelFamily = new System.Windows.Forms.Label();
            this.m_cmdTimeZones = new DrasaNix.LiteButton();
            this.m_cmdCopy = new DrasaNix.LiteButton();
            this.m_tcData.SuspendLayout();
            this.m_tpData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_gbMain.SuspendLayout();
            this.m_tbMain.SuspendLayout();
            this.m_mnuBells.SuspendLayout();
            this.m_gbCommunication.SuspendLayout();
            this.m_gbEvent.SuspendLayout();
            this.m_gbDeviceType.SuspendLayout();
            this.m_tpBells.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvBells)).BeginInit();
            this.m_tpTimeSlots.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvTimeZones)).BeginInit();
            this.m_tpGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvGroups)).BeginInit();
            this.m_tpPushSDK.SuspendLayout();
            this.m_tcPushSDK.SuspendLayout();
            this.m_tpDST.SuspendLayout();
            this.m_lgDST.SuspendLayout();
            this.m_lgABD.SuspendLayout();
            this.m_lgAFD.SuspendLayout();
            this.m_tpTools.SuspendLayout();
            this.m_lgTerminalInfo.SuspendLayout();
            this.m_tpEvents.SuspendLayout();
            this.m_gbAllowedEvents.SuspendLayout();
            this.m_gbEventValidity.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tcData
            // 
            this.m_tcData.Controls.Add(this.m_tpPushSDK);
            this.m_tcData.Controls.Add(this.m_tpBells);
            this.m_tcData.Controls.Add(this.m_tpTimeSlots);
            this.m_tcData.Controls.Add(this.m_tpGroups);
            this.m_tcData.Controls.Add(this.m_tpEvents);
            resources.ApplyResources(this.m_tcData, "m_tcData");
            this.m_tcData.ImageList = this.ilIcons;
            this.m_tcData.Controls.SetChildIndex(this.m_tpEvents, 0);
            this.m_tcData.Controls.SetChildIndex(this.m_tpGroups, 0);
            this.m_tcData.Controls.SetChildIndex(this.m_tpTimeSlots, 0);
            this.m_tcData.Controls.SetChildIndex(this.m_tpBells, 0);
            this.m_tcData.Controls.SetChildIndex(this.m_tpPushSDK, 0);
            this.m_tcData.Controls.SetChildIndex(this.m_tpData, 0);
            // 
            // m_tpData
            // 
            resources.ApplyResources(this.m_tpData, "m_tpData");
            // 
            // m_chDescription
            // 
            this.m_chDescription.MaximumWidth = 274;
            this.m_chDescription.MinimumWidth = 264;
            resources.ApplyResources(this.m_chDescription, "m_chDescription");
            // 
            // m_lvItems
            // 
            this.m_lvItems.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            resources.ApplyResources(this.m_lvItems, "m_lvItems");
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            // 
            // m_txtCode
            // 
            resources.ApplyResources(this.m_txtCode, "m_txtCode");
            // 
            // m_gbMain
            // 
            resources.ApplyResources(this.m_gbMain, "m_gbMain");
            this.m_gbMain.Controls.Add(this.m_lblModelFamily);
            this.m_gbMain.Controls.Add(this.m_lblModelFamilyLabel);
            this.m_gbMain.Controls.Add(this.m_lblDeviceModel);
            this.m_gbMain.Controls.Add(this.m_cmdAutodetect);
            this.m_gbMain.Controls.Add(this.m_lblEthernetPort);
            this.m_gbMain.Controls.Add(this.m_txtPort);
            this.m_gbMain.Controls.Add(this.m_lblDeviceModelLabel);
            this.m_gbMain.Controls.Add(this.m_gbEvent);
            this.m_gbMain.Controls.Add(this.m_gbCommunication);
            this.m_gbMain.Controls.Add(this.m_lblSerialPort);
            this.m_gbMain.Controls.Add(this.m_cmbPort);
            this.m_gbMain.Controls.Add(this.m_lblAddress);
            this.m_gbMain.Controls.Add(this.m_cmbModel);
            this.m_gbMain.Controls.Add(this.m_txtAddress);
            this.m_gbMain.Controls.Add(this.m_gbDeviceType);
            this.m_gbMain.StyleDisabled.Body.Angle = 90;
            this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleDisabled.BorderWidth = 0;
            this.m_gbMain.StyleDisabled.Header.Angle = 90;
            this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbMain.StyleDisabled.ShowSeparator = false;
            this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbMain.StyleNormal.Body.Angle = 90;
            this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleNormal.BorderWidth = 0;
            this.m_gbMain.StyleNormal.Header.Angle = 90;
            this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbMain.StyleNormal.ShowSeparator = false;
            this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbMain.Controls.SetChildIndex(this.m_gbDeviceType, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtCode, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtDescription, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblCode, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtAddress, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblDescription, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_cmbModel, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblAddress, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_cmbPort, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblSerialPort, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_gbCommunication, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_gbEvent, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblDeviceModelLabel, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtPort, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblEthernetPort, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_cmdAutodetect, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblDeviceModel, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblModelFamilyLabel, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblModelFamily, 0);
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            // 
            // m_cmdNew
            // 
            resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
            // 
            // m_cmdSave
            // 
            resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            // 
            // m_cmdNext
            // 
            resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
            // 
            // m_cmdPrevious
            // 
            resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
            // 
            // m_tbMain
            // 
            this.m_tbMain.BackgroundTexture = ((System.Drawing.Image)(global::ZallaTec.Properties.Resources.noise));
            this.m_tbMain.Controls.Add(this.m_cmdCopy);
            this.m_tbMain.Controls.Add(this.m_cmdTimeZones);
            this.m_tbMain.Corners.BottomLeft = 1;
            this.m_tbMain.Corners.BottomRight = 1;
            this.m_tbMain.Corners.TopLeft = 1;
            this.m_tbMain.Corners.TopRight = 1;
            resources.ApplyResources(this.m_tbMain, "m_tbMain");
            this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
            this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
            this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
            this.m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.Black;
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdPrevious, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdNext, 0);
            this.m_tbMain.Controls.SetChildIndex(this.separator2, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdSave, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdNew, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdDelete, 0);
            this.m_tbMain.Controls.SetChildIndex(this.separator3, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdClose, 0);
            this.m_tbMain.Controls.SetChildIndex(this.separator4, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdTimeZones, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdCopy, 0);
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            // 
            // m_lblCode
            // 
            resources.ApplyResources(this.m_lblCode, "m_lblCode");
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_mnuBells
            // 
            this.m_mnuBells.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.m_mnuBells.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuCopyBells,
            this.m_mnuPasteBells});
            this.m_mnuBells.Name = "m_mnuBells";
            resources.ApplyResources(this.m_mnuBells, "m_mnuBells");
            // 
            // m_mnuCopyBells
            // 
            this.m_mnuCopyBells.Name = "m_mnuCopyBells";
            resources.ApplyResources(this.m_mnuCopyBells, "m_mnuCopyBells");
            this.m_mnuCopyBells.Click += new System.EventHandler(this.m_mnuCopyBells_Click);
            // 
            // m_mnuPasteBells
            // 
            this.m_mnuPasteBells.Name = "m_mnuPasteBells";
            resources.ApplyResources(this.m_mnuPasteBells, "m_mnuPasteBells");
            this.m_mnuPasteBells.Click += new System.EventHandler(this.m_mnuPasteBells_Click);
            // 
            // ilIcons
            // 
            this.ilIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons.ImageStream")));
            this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilIcons.Images.SetKeyName(0, "");
            this.ilIcons.Images.SetKeyName(1, "");
            this.ilIcons.Images.SetKeyName(2, "");
            this.ilIcons.Images.SetKeyName(3, "");
            this.ilIcons.Images.SetKeyName(4, "horario_prohibido.gif");
            this.ilIcons.Images.SetKeyName(5, "terminal_conf.gif");
            this.ilIcons.Images.SetKeyName(6, "incidencia.gif");
            // 
            // m_cmbModel
            // 
            resources.ApplyResources(this.m_cmbModel, "m_cmbModel");
            this.m_cmbModel.DbField = "Modelo";
            this.m_cmbModel.DroppedDown = false;
            this.m_cmbModel.InvalidateStyles = false;
            this.m_cmbModel.IsDbNullable = false;
            this.m_cmbModel.KeyType = DrasaNix.KeyType.String;
            this.m_cmbModel.MaxDropDownItems = 8;
            this.m_cmbModel.Name = "m_cmbModel";
            this.m_cmbModel.SelectedIndex = -1;
            this.m_cmbModel.SelectedItem = null;
            this.m_cmbModel.SelectedIndexChanged += new System.EventHandler(this.m_cmbModel_SelectedIndexChanged);
            // 
            // m_rbAttendance
            // 
            resources.ApplyResources(this.m_rbAttendance, "m_rbAttendance");
            this.m_rbAttendance.Name = "m_rbAttendance";
            this.m_rbAttendance.TabStop = true;
            this.m_rbAttendance.UseVisualStyleBackColor = true;
            this.m_rbAttendance.CheckedChanged += new System.EventHandler(this.DeviceType_CheckedChanged);
            // 
            // m_rbAttendanceAccess
            // 
            resources.ApplyResources(this.m_rbAttendanceAccess, "m_rbAttendanceAccess");
            this.m_rbAttendanceAccess.Name = "m_rbAttendanceAccess";
            this.m_rbAttendanceAccess.TabStop = true;
            this.m_rbAttendanceAccess.UseVisualStyleBackColor = true;
            this.m_rbAttendanceAccess.CheckedChanged += new System.EventHandler(this.DeviceType_CheckedChanged);
            // 
            // m_rbAccess
            // 
            resources.ApplyResources(this.m_rbAccess, "m_rbAccess");
            this.m_rbAccess.Name = "m_rbAccess";
            this.m_rbAccess.TabStop = true;
            this.m_rbAccess.UseVisualStyleBackColor = true;
            this.m_rbAccess.CheckedChanged += new System.EventHandler(this.DeviceType_CheckedChanged);
            // 
            // m_gbCommunication
            // 
            resources.ApplyResources(this.m_gbCommunication, "m_gbCommunication");
            this.m_gbCommunication.BackColor = System.Drawing.Color.Transparent;
            this.m_gbCommunication.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbCommunication.BackgroundTexture")));
            this.m_gbCommunication.Controls.Add(this.m_rbSerial);
            this.m_gbCommunication.Controls.Add(this.m_rbEthernet);
            this.m_gbCommunication.DbField = "Ethernet";
            this.m_gbCommunication.Error = false;
            this.m_gbCommunication.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbCommunication.HeaderSize = 20;
            this.m_gbCommunication.Icon = null;
            this.m_gbCommunication.InvalidateStyles = false;
            this.m_gbCommunication.IsNullable = false;
            this.m_gbCommunication.Name = "m_gbCommunication";
            this.m_gbCommunication.StyleDisabled.Body.Angle = 90;
            this.m_gbCommunication.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbCommunication.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbCommunication.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbCommunication.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbCommunication.StyleDisabled.BorderWidth = 0;
            this.m_gbCommunication.StyleDisabled.Header.Angle = 90;
            this.m_gbCommunication.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbCommunication.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbCommunication.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbCommunication.StyleDisabled.ShowSeparator = false;
            this.m_gbCommunication.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbCommunication.StyleNormal.Body.Angle = 90;
            this.m_gbCommunication.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbCommunication.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbCommunication.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbCommunication.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbCommunication.StyleNormal.BorderWidth = 0;
            this.m_gbCommunication.StyleNormal.Header.Angle = 90;
            this.m_gbCommunication.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbCommunication.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbCommunication.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbCommunication.StyleNormal.ShowSeparator = false;
            this.m_gbCommunication.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbCommunication.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbSerial
            // 
            resources.ApplyResources(this.m_rbSerial, "m_rbSerial");
            this.m_rbSerial.Name = "m_rbSerial";
            this.m_rbSerial.TabStop = true;
            this.m_rbSerial.UseVisualStyleBackColor = true;
            // 
            // m_rbEthernet
            // 
            resources.ApplyResources(this.m_rbEthernet, "m_rbEthernet");
            this.m_rbEthernet.Name = "m_rbEthernet";
            this.m_rbEthernet.TabStop = true;
            this.m_rbEthernet.UseVisualStyleBackColor = true;
            this.m_rbEthernet.CheckedChanged += new System.EventHandler(this.m_rbEthernet_CheckedChanged);
            // 
            // m_gbEvent
            // 
            resources.ApplyResources(this.m_gbEvent, "m_gbEvent");
            this.m_gbEvent.BackColor = System.Drawing.Color.Transparent;
            this.m_gbEvent.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbEvent.BackgroundTexture")));
            this.m_gbEvent.Controls.Add(this.m_rbFKeys);
            this.m_gbEvent.Controls.Add(this.m_rbWorkcode);
            this.m_gbEvent.DbField = "Workcode";
            this.m_gbEvent.Error = false;
            this.m_gbEvent.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbEvent.HeaderSize = 20;
            this.m_gbEvent.Icon = null;
            this.m_gbEvent.InvalidateStyles = false;
            this.m_gbEvent.IsNullable = false;
            this.m_gbEvent.Name = "m_gbEvent";
            this.m_gbEvent.StyleDisabled.Body.Angle = 90;
            this.m_gbEvent.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbEvent.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEvent.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEvent.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbEvent.StyleDisabled.BorderWidth = 0;
            this.m_gbEvent.StyleDisabled.Header.Angle = 90;
            this.m_gbEvent.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbEvent.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEvent.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEvent.StyleDisabled.ShowSeparator = false;
            this.m_gbEvent.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbEvent.StyleNormal.Body.Angle = 90;
            this.m_gbEvent.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbEvent.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEvent.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEvent.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbEvent.StyleNormal.BorderWidth = 0;
            this.m_gbEvent.StyleNormal.Header.Angle = 90;
            this.m_gbEvent.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbEvent.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEvent.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEvent.StyleNormal.ShowSeparator = false;
            this.m_gbEvent.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbEvent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbFKeys
            // 
            resources.ApplyResources(this.m_rbFKeys, "m_rbFKeys");
            this.m_rbFKeys.Name = "m_rbFKeys";
            this.m_rbFKeys.TabStop = true;
            this.m_rbFKeys.UseVisualStyleBackColor = true;
            // 
            // m_rbWorkcode
            // 
            resources.ApplyResources(this.m_rbWorkcode, "m_rbWorkcode");
            this.m_rbWorkcode.Name = "m_rbWorkcode";
            this.m_rbWorkcode.TabStop = true;
            this.m_rbWorkcode.UseVisualStyleBackColor = true;
            // 
            // m_lblEthernetPort
            // 
            resources.ApplyResources(this.m_lblEthernetPort, "m_lblEthernetPort");
            this.m_lblEthernetPort.Name = "m_lblEthernetPort";
            // 
            // m_txtPort
            // 
            this.m_txtPort.AcceptsReturn = false;
            this.m_txtPort.AcceptsTab = false;
            this.m_txtPort.DataType = DrasaNix.TypeAllowed.Integer;
            this.m_txtPort.DbField = null;
            this.m_txtPort.HideWhenDisabled = false;
            this.m_txtPort.InvalidateStyles = false;
            this.m_txtPort.IsDbNullable = false;
            resources.ApplyResources(this.m_txtPort, "m_txtPort");
            this.m_txtPort.MaxLength = 5;
            this.m_txtPort.MultiLine = false;
            this.m_txtPort.Name = "m_txtPort";
            this.m_txtPort.PasswordChar = '\0';
            this.m_txtPort.ReadOnly = false;
            this.m_txtPort.ScapeChar = '\'';
            this.m_txtPort.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtPort.Separator = ((DrasaNix.DecimalCharacter)(46));
            // 
            // m_lblAddress
            // 
            resources.ApplyResources(this.m_lblAddress, "m_lblAddress");
            this.m_lblAddress.Name = "m_lblAddress";
            // 
            // m_txtAddress
            // 
            this.m_txtAddress.AcceptsReturn = false;
            this.m_txtAddress.AcceptsTab = false;
            this.m_txtAddress.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_txtAddress.DbField = "IP";
            this.m_txtAddress.HideWhenDisabled = false;
            this.m_txtAddress.InvalidateStyles = false;
            this.m_txtAddress.IsDbNullable = false;
            resources.ApplyResources(this.m_txtAddress, "m_txtAddress");
            this.m_txtAddress.MaxLength = 80;
            this.m_txtAddress.MultiLine = false;
            this.m_txtAddress.Name = "m_txtAddress";
            this.m_txtAddress.PasswordChar = '\0';
            this.m_txtAddress.ReadOnly = false;
            this.m_txtAddress.ScapeChar = '\'';
            this.m_txtAddress.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtAddress.Separator = ((DrasaNix.DecimalCharacter)(46));
            // 
            // m_cmbPort
            // 
            this.m_cmbPort.DbField = null;
            this.m_cmbPort.DroppedDown = false;
            this.m_cmbPort.InvalidateStyles = false;
            this.m_cmbPort.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbPort, "m_cmbPort");
            this.m_cmbPort.MaxDropDownItems = 8;
            this.m_cmbPort.Name = "m_cmbPort";
            this.m_cmbPort.SelectedIndex = -1;
            this.m_cmbPort.SelectedItem = null;
            // 
            // m_lblSerialPort
            // 
            resources.ApplyResources(this.m_lblSerialPort, "m_lblSerialPort");
            this.m_lblSerialPort.Name = "m_lblSerialPort";
            // 
            // m_gbDeviceType
            // 
            this.m_gbDeviceType.BackColor = System.Drawing.Color.Transparent;
            this.m_gbDeviceType.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbDeviceType.BackgroundTexture")));
            this.m_gbDeviceType.Controls.Add(this.m_rbAccess);
            this.m_gbDeviceType.Controls.Add(this.m_rbAttendanceAccess);
            this.m_gbDeviceType.Controls.Add(this.m_rbAttendance);
            this.m_gbDeviceType.DbField = "Tipo";
            this.m_gbDeviceType.Error = false;
            this.m_gbDeviceType.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbDeviceType.HeaderSize = 20;
            this.m_gbDeviceType.Icon = null;
            this.m_gbDeviceType.InvalidateStyles = false;
            this.m_gbDeviceType.IsNullable = false;
            resources.ApplyResources(this.m_gbDeviceType, "m_gbDeviceType");
            this.m_gbDeviceType.Name = "m_gbDeviceType";
            this.m_gbDeviceType.StyleDisabled.Body.Angle = 90;
            this.m_gbDeviceType.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbDeviceType.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbDeviceType.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDeviceType.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbDeviceType.StyleDisabled.BorderWidth = 0;
            this.m_gbDeviceType.StyleDisabled.Header.Angle = 90;
            this.m_gbDeviceType.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbDeviceType.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDeviceType.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDeviceType.StyleDisabled.ShowSeparator = false;
            this.m_gbDeviceType.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbDeviceType.StyleNormal.Body.Angle = 90;
            this.m_gbDeviceType.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbDeviceType.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbDeviceType.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDeviceType.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbDeviceType.StyleNormal.BorderWidth = 0;
            this.m_gbDeviceType.StyleNormal.Header.Angle = 90;
            this.m_gbDeviceType.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbDeviceType.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDeviceType.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbDeviceType.StyleNormal.ShowSeparator = false;
            this.m_gbDeviceType.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbDeviceType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tpBells
            // 
            this.m_tpBells.Controls.Add(this.m_lvBells);
            resources.ApplyResources(this.m_tpBells, "m_tpBells");
            this.m_tpBells.Name = "m_tpBells";
            this.m_tpBells.UseVisualStyleBackColor = true;
            // 
            // m_lvBells
            // 
            this.m_lvBells.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvBells.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvBells.ColumnModel = this.m_cmBell;
            this.m_lvBells.FullRowSelect = true;
            this.m_lvBells.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvBells.HScroll = false;
            resources.ApplyResources(this.m_lvBells, "m_lvBells");
            this.m_lvBells.MultiSelect = true;
            this.m_lvBells.Name = "m_lvBells";
            this.m_lvBells.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvBells.SelectionStyle = XPTable.Models.SelectionStyle.Grid;
            this.m_lvBells.TableModel = this.m_tmBells;
            this.m_lvBells.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvBells.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvBells.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvBells_EditingStopped);
            // 
            // m_cmBell
            // 
            this.m_cmBell.Columns.AddRange(new XPTable.Models.Column[] {
            this.chBellDay,
            this.chTime1,
            this.chTime2,
            this.chTime3,
            this.chTime4,
            this.chTime5,
            this.chTime6});
            this.m_cmBell.HeaderHeight = 28;
            // 
            // chBellDay
            // 
            this.chBellDay.CanChangeVisibility = false;
            this.chBellDay.DataType = XPTable.Editors.Input.String;
            this.chBellDay.Editable = false;
            this.chBellDay.IsNullable = false;
            this.chBellDay.MaximumWidth = 78;
            this.chBellDay.MaxLength = 255;
            this.chBellDay.MinimumWidth = 78;
            this.chBellDay.Separator = ((XPTable.Editors.Character)(46));
            this.chBellDay.Sortable = false;
            resources.ApplyResources(this.chBellDay, "chBellDay");
            // 
            // chTime1
            // 
            this.chTime1.CanChangeVisibility = false;
            this.chTime1.Format = "hh:mm";
            this.chTime1.IsNullable = true;
            this.chTime1.MaximumWidth = 55;
            this.chTime1.MinimumWidth = 51;
            this.chTime1.Sortable = false;
            resources.ApplyResources(this.chTime1, "chTime1");
            // 
            // chTime2
            // 
            this.chTime2.CanChangeVisibility = false;
            this.chTime2.Format = "hh:mm";
            this.chTime2.IsNullable = true;
            this.chTime2.MaximumWidth = 55;
            this.chTime2.MinimumWidth = 55;
            this.chTime2.Sortable = false;
            resources.ApplyResources(this.chTime2, "chTime2");
            // 
            // chTime3
            // 
            this.chTime3.CanChangeVisibility = false;
            this.chTime3.Format = "hh:mm";
            this.chTime3.IsNullable = true;
            this.chTime3.MaximumWidth = 55;
            this.chTime3.MinimumWidth = 55;
            this.chTime3.Sortable = false;
            resources.ApplyResources(this.chTime3, "chTime3");
            // 
            // chTime4
            // 
            this.chTime4.CanChangeVisibility = false;
            this.chTime4.Format = "hh:mm";
            this.chTime4.IsNullable = true;
            this.chTime4.MaximumWidth = 55;
            this.chTime4.MinimumWidth = 55;
            this.chTime4.Sortable = false;
            resources.ApplyResources(this.chTime4, "chTime4");
            // 
            // chTime5
            // 
            this.chTime5.CanChangeVisibility = false;
            this.chTime5.Format = "hh:mm";
            this.chTime5.IsNullable = true;
            this.chTime5.MaximumWidth = 55;
            this.chTime5.MinimumWidth = 55;
            this.chTime5.Sortable = false;
            resources.ApplyResources(this.chTime5, "chTime5");
            // 
            // chTime6
            // 
            this.chTime6.CanChangeVisibility = false;
            this.chTime6.Format = "hh:mm";
            this.chTime6.IsNullable = true;
            this.chTime6.MaximumWidth = 55;
            this.chTime6.MinimumWidth = 55;
            this.chTime6.Sortable = false;
            resources.ApplyResources(this.chTime6, "chTime6");
            // 
            // m_tmBells
            // 
            this.m_tmBells.RowHeight = 25;
            // 
            // m_cmHolidays
            // 
            this.m_cmHolidays.Columns.AddRange(new XPTable.Models.Column[] {
            this.chHolidayStart,
            this.chHolidayEnding,
            this.chAddHoliday});
            this.m_cmHolidays.HeaderHeight = 28;
            // 
            // chHolidayStart
            // 
            this.chHolidayStart.ApplyEnterpriseStyle = true;
            this.chHolidayStart.CanChangeVisibility = false;
            this.chHolidayStart.CustomDateTimeFormat = "dd/MM/yyyy";
            this.chHolidayStart.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.chHolidayStart.MaximumWidth = 180;
            this.chHolidayStart.MinDate = new System.DateTime(((long)(0)));
            this.chHolidayStart.MinimumWidth = 180;
            this.chHolidayStart.ShowYear = true;
            this.chHolidayStart.Sortable = false;
            resources.ApplyResources(this.chHolidayStart, "chHolidayStart");
            // 
            // chHolidayEnding
            // 
            this.chHolidayEnding.ApplyEnterpriseStyle = true;
            this.chHolidayEnding.CanChangeVisibility = false;
            this.chHolidayEnding.CustomDateTimeFormat = "dd/MM/yyyy";
            this.chHolidayEnding.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.chHolidayEnding.MaximumWidth = 180;
            this.chHolidayEnding.MinDate = new System.DateTime(((long)(0)));
            this.chHolidayEnding.MinimumWidth = 180;
            this.chHolidayEnding.ShowYear = true;
            this.chHolidayEnding.Sortable = false;
            resources.ApplyResources(this.chHolidayEnding, "chHolidayEnding");
            // 
            // chAddHoliday
            // 
            this.chAddHoliday.CanChangeVisibility = false;
            this.chAddHoliday.MaximumWidth = 25;
            this.chAddHoliday.MinimumWidth = 25;
            resources.ApplyResources(this.chAddHoliday, "chAddHoliday");
            // 
            // m_tmHolidays
            // 
            this.m_tmHolidays.RowHeight = 25;
            // 
            // m_tpTimeSlots
            // 
            this.m_tpTimeSlots.Controls.Add(this.m_lvTimeZones);
            resources.ApplyResources(this.m_tpTimeSlots, "m_tpTimeSlots");
            this.m_tpTimeSlots.Name = "m_tpTimeSlots";
            this.m_tpTimeSlots.UseVisualStyleBackColor = true;
            // 
            // m_lvTimeZones
            // 
            this.m_lvTimeZones.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvTimeZones.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvTimeZones.ColumnModel = this.m_cmTimeZones;
            this.m_lvTimeZones.FullRowSelect = true;
            this.m_lvTimeZones.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvTimeZones.HScroll = false;
            resources.ApplyResources(this.m_lvTimeZones, "m_lvTimeZones");
            this.m_lvTimeZones.Name = "m_lvTimeZones";
            this.m_lvTimeZones.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvTimeZones.TableModel = this.m_tmTimeSlots;
            this.m_lvTimeZones.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            // 
            // m_cmTimeZones
            // 
            this.m_cmTimeZones.Columns.AddRange(new XPTable.Models.Column[] {
            this.chTzCode,
            this.chTzDescription});
            this.m_cmTimeZones.HeaderHeight = 28;
            // 
            // chTzCode
            // 
            this.chTzCode.CanChangeVisibility = false;
            this.chTzCode.DataType = XPTable.Editors.Input.String;
            this.chTzCode.Editable = false;
            this.chTzCode.IsNullable = false;
            this.chTzCode.MaximumWidth = 60;
            this.chTzCode.MaxLength = 255;
            this.chTzCode.MinimumWidth = 60;
            this.chTzCode.Separator = ((XPTable.Editors.Character)(46));
            this.chTzCode.Sortable = false;
            resources.ApplyResources(this.chTzCode, "chTzCode");
            // 
            // chTzDescription
            // 
            this.chTzDescription.CanChangeVisibility = false;
            this.chTzDescription.DataType = XPTable.Editors.Input.String;
            this.chTzDescription.Editable = false;
            this.chTzDescription.IsNullable = false;
            this.chTzDescription.MaximumWidth = 500;
            this.chTzDescription.MaxLength = 255;
            this.chTzDescription.MinimumWidth = 500;
            this.chTzDescription.Separator = ((XPTable.Editors.Character)(46));
            this.chTzDescription.Sortable = false;
            resources.ApplyResources(this.chTzDescription, "chTzDescription");
            // 
            // m_tmTimeSlots
            // 
            this.m_tmTimeSlots.RowHeight = 25;
            // 
            // m_tpGroups
            // 
            this.m_tpGroups.Controls.Add(this.m_lvGroups);
            resources.ApplyResources(this.m_tpGroups, "m_tpGroups");
            this.m_tpGroups.Name = "m_tpGroups";
            this.m_tpGroups.UseVisualStyleBackColor = true;
            // 
            // m_lvGroups
            // 
            this.m_lvGroups.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvGroups.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvGroups.ColumnModel = this.m_cmGroups;
            this.m_lvGroups.FullRowSelect = true;
            this.m_lvGroups.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvGroups.HScroll = false;
            resources.ApplyResources(this.m_lvGroups, "m_lvGroups");
            this.m_lvGroups.Name = "m_lvGroups";
            this.m_lvGroups.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvGroups.TableModel = this.m_tmGroups;
            this.m_lvGroups.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvGroups.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvGroups_BeginEditing);
            // 
            // m_cmGroups
            // 
            this.m_cmGroups.Columns.AddRange(new XPTable.Models.Column[] {
            this.chGrupo,
            this.chGroupDescription,
            this.chTimeZone1,
            this.chTimeZone2,
            this.chTimeZone3});
            this.m_cmGroups.HeaderHeight = 28;
            // 
            // chGrupo
            // 
            this.chGrupo.CanChangeVisibility = false;
            this.chGrupo.DataType = XPTable.Editors.Input.String;
            this.chGrupo.Editable = false;
            this.chGrupo.IsNullable = false;
            this.chGrupo.MaximumWidth = 25;
            this.chGrupo.MaxLength = 255;
            this.chGrupo.MinimumWidth = 25;
            this.chGrupo.Separator = ((XPTable.Editors.Character)(46));
            resources.ApplyResources(this.chGrupo, "chGrupo");
            // 
            // chGroupDescription
            // 
            this.chGroupDescription.CanChangeVisibility = false;
            this.chGroupDescription.DataType = XPTable.Editors.Input.String;
            this.chGroupDescription.IsNullable = false;
            this.chGroupDescription.MaximumWidth = 109;
            this.chGroupDescription.MaxLength = 255;
            this.chGroupDescription.MinimumWidth = 109;
            this.chGroupDescription.Separator = ((XPTable.Editors.Character)(46));
            resources.ApplyResources(this.chGroupDescription, "chGroupDescription");
            // 
            // chTimeZone1
            // 
            this.chTimeZone1.ApplyEnterpriseStyle = true;
            this.chTimeZone1.CanChangeVisibility = false;
            this.chTimeZone1.MaximumWidth = 84;
            this.chTimeZone1.MinimumWidth = 84;
            resources.ApplyResources(this.chTimeZone1, "chTimeZone1");
            // 
            // chTimeZone2
            // 
            this.chTimeZone2.ApplyEnterpriseStyle = true;
            this.chTimeZone2.CanChangeVisibility = false;
            this.chTimeZone2.MaximumWidth = 84;
            this.chTimeZone2.MinimumWidth = 84;
            resources.ApplyResources(this.chTimeZone2, "chTimeZone2");
            // 
            // chTimeZone3
            // 
            this.chTimeZone3.ApplyEnterpriseStyle = true;
            this.chTimeZone3.CanChangeVisibility = false;
            this.chTimeZone3.MaximumWidth = 84;
            this.chTimeZone3.MinimumWidth = 84;
            resources.ApplyResources(this.chTimeZone3, "chTimeZone3");
            // 
            // m_tmGroups
            // 
            this.m_tmGroups.RowHeight = 25;
            // 
            // m_cmdTest
            // 
            resources.ApplyResources(this.m_cmdTest, "m_cmdTest");
            this.m_cmdTest.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdTest.BackgroundTexture")));
            this.m_cmdTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdTest.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdTest.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdTest.DropDownVisible = false;
            this.m_cmdTest.Icon = global::ZallaTec.Properties.Resources.test16;
            this.m_cmdTest.InvalidateStyles = false;
            this.m_cmdTest.Name = "m_cmdTest";
            this.m_cmdTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdTest.Click += new System.EventHandler(this.m_cmdTest_Click);
            // 
            // m_tpPushSDK
            // 
            this.m_tpPushSDK.Controls.Add(this.m_tcPushSDK);
            this.m_tpPushSDK.Controls.Add(this.m_chkUpdateUsers);
            this.m_tpPushSDK.Controls.Add(this.m_chkEnableDST);
            this.m_tpPushSDK.Controls.Add(this.m_chkPushEnabled);
            this.m_tpPushSDK.Controls.Add(this.m_lgTerminalInfo);
            resources.ApplyResources(this.m_tpPushSDK, "m_tpPushSDK");
            this.m_tpPushSDK.Name = "m_tpPushSDK";
            this.m_tpPushSDK.UseVisualStyleBackColor = true;
            // 
            // m_tcPushSDK
            // 
            this.m_tcPushSDK.Controls.Add(this.m_tpDST);
            this.m_tcPushSDK.Controls.Add(this.m_tpTools);
            resources.ApplyResources(this.m_tcPushSDK, "m_tcPushSDK");
            this.m_tcPushSDK.Name = "m_tcPushSDK";
            this.m_tcPushSDK.SelectedIndex = 0;
            // 
            // m_tpDST
            // 
            this.m_tpDST.Controls.Add(this.m_lgDST);
            resources.ApplyResources(this.m_tpDST, "m_tpDST");
            this.m_tpDST.Name = "m_tpDST";
            this.m_tpDST.UseVisualStyleBackColor = true;
            // 
            // m_lgDST
            // 
            this.m_lgDST.BackColor = System.Drawing.Color.Transparent;
            this.m_lgDST.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_lgDST.BackgroundTexture")));
            this.m_lgDST.Controls.Add(this.m_lblDSTExplanation);
            this.m_lgDST.Controls.Add(this.m_lgABD);
            this.m_lgDST.Controls.Add(this.m_lgAFD);
            resources.ApplyResources(this.m_lgDST, "m_lgDST");
            this.m_lgDST.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_lgDST.HeaderSize = 20;
            this.m_lgDST.Icon = null;
            this.m_lgDST.InvalidateStyles = false;
            this.m_lgDST.Name = "m_lgDST";
            this.m_lgDST.StyleDisabled.Body.Angle = 90;
            this.m_lgDST.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_lgDST.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_lgDST.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgDST.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_lgDST.StyleDisabled.BorderWidth = 0;
            this.m_lgDST.StyleDisabled.Header.Angle = 90;
            this.m_lgDST.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_lgDST.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_lgDST.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgDST.StyleDisabled.ShowSeparator = false;
            this.m_lgDST.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_lgDST.StyleNormal.Body.Angle = 90;
            this.m_lgDST.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_lgDST.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_lgDST.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgDST.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_lgDST.StyleNormal.BorderWidth = 0;
            this.m_lgDST.StyleNormal.Header.Angle = 90;
            this.m_lgDST.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_lgDST.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_lgDST.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgDST.StyleNormal.ShowSeparator = false;
            this.m_lgDST.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_lgDST.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDSTExplanation
            // 
            resources.ApplyResources(this.m_lblDSTExplanation, "m_lblDSTExplanation");
            this.m_lblDSTExplanation.Name = "m_lblDSTExplanation";
            // 
            // m_lgABD
            // 
            resources.ApplyResources(this.m_lgABD, "m_lgABD");
            this.m_lgABD.BackColor = System.Drawing.Color.Transparent;
            this.m_lgABD.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_lgABD.BackgroundTexture")));
            this.m_lgABD.Controls.Add(this.m_dpABDHour);
            this.m_lgABD.Controls.Add(this.m_cmbABDWeek);
            this.m_lgABD.Controls.Add(this.m_cmbABDDay);
            this.m_lgABD.Controls.Add(this.m_cmbABDMonth);
            this.m_lgABD.Controls.Add(this.m_lblABDMonth);
            this.m_lgABD.Controls.Add(this.m_lblABDWeek);
            this.m_lgABD.Controls.Add(this.m_lblABDHour);
            this.m_lgABD.Controls.Add(this.m_lblABDDay);
            this.m_lgABD.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_lgABD.HeaderSize = 20;
            this.m_lgABD.Icon = null;
            this.m_lgABD.InvalidateStyles = false;
            this.m_lgABD.Name = "m_lgABD";
            this.m_lgABD.StyleDisabled.Body.Angle = 90;
            this.m_lgABD.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_lgABD.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_lgABD.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgABD.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_lgABD.StyleDisabled.BorderWidth = 0;
            this.m_lgABD.StyleDisabled.Header.Angle = 90;
            this.m_lgABD.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_lgABD.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_lgABD.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgABD.StyleDisabled.ShowSeparator = false;
            this.m_lgABD.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_lgABD.StyleNormal.Body.Angle = 90;
            this.m_lgABD.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_lgABD.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_lgABD.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgABD.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_lgABD.StyleNormal.BorderWidth = 0;
            this.m_lgABD.StyleNormal.Header.Angle = 90;
            this.m_lgABD.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_lgABD.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_lgABD.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgABD.StyleNormal.ShowSeparator = false;
            this.m_lgABD.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_lgABD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_dpABDHour
            // 
            this.m_dpABDHour.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_dpABDHour.Corners.BottomLeft = 3;
            this.m_dpABDHour.Corners.BottomRight = 3;
            this.m_dpABDHour.Corners.TopLeft = 3;
            this.m_dpABDHour.Corners.TopRight = 3;
            this.m_dpABDHour.DbField = "ABDHour";
            this.m_dpABDHour.DefaultDataType = DrasaNix.DataType.TimeSpan;
            this.m_dpABDHour.HideWhenDisabled = false;
            this.m_dpABDHour.InvalidateStyles = false;
            this.m_dpABDHour.IsDbNullable = true;
            this.m_dpABDHour.IsNull = false;
            this.m_dpABDHour.IsNullable = false;
            resources.ApplyResources(this.m_dpABDHour, "m_dpABDHour");
            this.m_dpABDHour.Name = "m_dpABDHour";
            this.m_dpABDHour.StyleButtonsClick.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_dpABDHour.StyleButtonsClick.BorderWidth = 0;
            this.m_dpABDHour.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_dpABDHour.StyleButtonsClick.GradientInfo.Angle = 90;
            this.m_dpABDHour.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_dpABDHour.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_dpABDHour.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
            this.m_dpABDHour.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
            this.m_dpABDHour.StyleButtonsDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_dpABDHour.StyleButtonsDisabled.BorderWidth = 0;
            this.m_dpABDHour.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_dpABDHour.StyleButtonsDisabled.GradientInfo.Angle = 90;
            this.m_dpABDHour.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_dpABDHour.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_dpABDHour.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
            this.m_dpABDHour.StyleButtonsDisabled.TextColor = System.Drawing.Color.Black;
            this.m_dpABDHour.StyleButtonsNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_dpABDHour.StyleButtonsNormal.BorderWidth = 0;
            this.m_dpABDHour.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_dpABDHour.StyleButtonsNormal.GradientInfo.Angle = 90;
            this.m_dpABDHour.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_dpABDHour.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_dpABDHour.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
            this.m_dpABDHour.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
            this.m_dpABDHour.StyleButtonsOver.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_dpABDHour.StyleButtonsOver.BorderWidth = 0;
            this.m_dpABDHour.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_dpABDHour.StyleButtonsOver.GradientInfo.Angle = 90;
            this.m_dpABDHour.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_dpABDHour.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_dpABDHour.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
            this.m_dpABDHour.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
            this.m_dpABDHour.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_dpABDHour.StyleDisabled.BorderWidth = 2;
            this.m_dpABDHour.StyleDisabled.DrawInnerButtons = true;
            this.m_dpABDHour.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dpABDHour.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo")));
            this.m_dpABDHour.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_dpABDHour.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_dpABDHour.StyleError.BorderWidth = 2;
            this.m_dpABDHour.StyleError.DrawInnerButtons = true;
            this.m_dpABDHour.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dpABDHour.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo1")));
            this.m_dpABDHour.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_dpABDHour.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_dpABDHour.StyleFocused.BorderWidth = 2;
            this.m_dpABDHour.StyleFocused.DrawInnerButtons = true;
            this.m_dpABDHour.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dpABDHour.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo2")));
            this.m_dpABDHour.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_dpABDHour.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_dpABDHour.StyleNormal.BorderWidth = 2;
            this.m_dpABDHour.StyleNormal.DrawInnerButtons = true;
            this.m_dpABDHour.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dpABDHour.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo3")));
            this.m_dpABDHour.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_dpABDHour.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.Description;
            this.m_dpABDHour.Value = System.TimeSpan.Parse("03:00:00");
            // 
            // m_cmbABDWeek
            // 
            this.m_cmbABDWeek.DbField = "ABDWeek";
            this.m_cmbABDWeek.DroppedDown = false;
            this.m_cmbABDWeek.InvalidateStyles = false;
            this.m_cmbABDWeek.IsDbNullable = true;
            resources.ApplyResources(this.m_cmbABDWeek, "m_cmbABDWeek");
            this.m_cmbABDWeek.MaxDropDownItems = 8;
            this.m_cmbABDWeek.Name = "m_cmbABDWeek";
            this.m_cmbABDWeek.SelectedIndex = -1;
            this.m_cmbABDWeek.SelectedItem = null;
            this.m_cmbABDWeek.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbABDWeek.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbABDWeek.StyleDisabled.BorderWidth = 2;
            this.m_cmbABDWeek.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbABDWeek.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbABDWeek.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbABDWeek.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbABDWeek.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbABDWeek.StyleError.BorderWidth = 2;
            this.m_cmbABDWeek.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbABDWeek.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbABDWeek.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbABDWeek.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbABDWeek.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbABDWeek.StyleFocused.BorderWidth = 2;
            this.m_cmbABDWeek.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbABDWeek.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbABDWeek.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbABDWeek.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbABDWeek.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbABDWeek.StyleNormal.BorderWidth = 2;
            this.m_cmbABDWeek.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbABDWeek.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbABDWeek.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_cmbABDDay
            // 
            this.m_cmbABDDay.DbField = "ABDDay";
            this.m_cmbABDDay.DroppedDown = false;
            this.m_cmbABDDay.InvalidateStyles = false;
            this.m_cmbABDDay.IsDbNullable = true;
            resources.ApplyResources(this.m_cmbABDDay, "m_cmbABDDay");
            this.m_cmbABDDay.MaxDropDownItems = 8;
            this.m_cmbABDDay.Name = "m_cmbABDDay";
            this.m_cmbABDDay.SelectedIndex = -1;
            this.m_cmbABDDay.SelectedItem = null;
            // 
            // m_cmbABDMonth
            // 
            this.m_cmbABDMonth.DbField = "ABDMonth";
            this.m_cmbABDMonth.DroppedDown = false;
            this.m_cmbABDMonth.InvalidateStyles = false;
            this.m_cmbABDMonth.IsDbNullable = true;
            resources.ApplyResources(this.m_cmbABDMonth, "m_cmbABDMonth");
            this.m_cmbABDMonth.MaxDropDownItems = 8;
            this.m_cmbABDMonth.Name = "m_cmbABDMonth";
            this.m_cmbABDMonth.SelectedIndex = -1;
            this.m_cmbABDMonth.SelectedItem = null;
            // 
            // m_lblABDMonth
            // 
            resources.ApplyResources(this.m_lblABDMonth, "m_lblABDMonth");
            this.m_lblABDMonth.Name = "m_lblABDMonth";
            // 
            // m_lblABDWeek
            // 
            resources.ApplyResources(this.m_lblABDWeek, "m_lblABDWeek");
            this.m_lblABDWeek.Name = "m_lblABDWeek";
            // 
            // m_lblABDHour
            // 
            resources.ApplyResources(this.m_lblABDHour, "m_lblABDHour");
            this.m_lblABDHour.Name = "m_lblABDHour";
            // 
            // m_lblABDDay
            // 
            resources.ApplyResources(this.m_lblABDDay, "m_lblABDDay");
            this.m_lblABDDay.Name = "m_lblABDDay";
            // 
            // m_lgAFD
            // 
            resources.ApplyResources(this.m_lgAFD, "m_lgAFD");
            this.m_lgAFD.BackColor = System.Drawing.Color.Transparent;
            this.m_lgAFD.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_lgAFD.BackgroundTexture")));
            this.m_lgAFD.Controls.Add(this.m_dpAFDHour);
            this.m_lgAFD.Controls.Add(this.m_cmbAFDWeek);
            this.m_lgAFD.Controls.Add(this.m_cmbAFDDay);
            this.m_lgAFD.Controls.Add(this.m_cmbAFDMonth);
            this.m_lgAFD.Controls.Add(this.m_lblAFDMonth);
            this.m_lgAFD.Controls.Add(this.m_lblAFDWeek);
            this.m_lgAFD.Controls.Add(this.m_lblADFHour);
            this.m_lgAFD.Controls.Add(this.m_lblAFDDay);
            this.m_lgAFD.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_lgAFD.HeaderSize = 20;
            this.m_lgAFD.Icon = null;
            this.m_lgAFD.InvalidateStyles = false;
            this.m_lgAFD.Name = "m_lgAFD";
            this.m_lgAFD.StyleDisabled.Body.Angle = 90;
            this.m_lgAFD.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_lgAFD.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_lgAFD.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgAFD.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_lgAFD.StyleDisabled.BorderWidth = 0;
            this.m_lgAFD.StyleDisabled.Header.Angle = 90;
            this.m_lgAFD.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_lgAFD.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_lgAFD.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgAFD.StyleDisabled.ShowSeparator = false;
            this.m_lgAFD.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_lgAFD.StyleNormal.Body.Angle = 90;
            this.m_lgAFD.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_lgAFD.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_lgAFD.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgAFD.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_lgAFD.StyleNormal.BorderWidth = 0;
            this.m_lgAFD.StyleNormal.Header.Angle = 90;
            this.m_lgAFD.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_lgAFD.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_lgAFD.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgAFD.StyleNormal.ShowSeparator = false;
            this.m_lgAFD.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_lgAFD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_dpAFDHour
            // 
            this.m_dpAFDHour.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_dpAFDHour.DbField = "AFDHour";
            this.m_dpAFDHour.DefaultDataType = DrasaNix.DataType.TimeSpan;
            this.m_dpAFDHour.HideWhenDisabled = false;
            this.m_dpAFDHour.InvalidateStyles = false;
            this.m_dpAFDHour.IsDbNullable = true;
            this.m_dpAFDHour.IsNull = false;
            this.m_dpAFDHour.IsNullable = false;
            resources.ApplyResources(this.m_dpAFDHour, "m_dpAFDHour");
            this.m_dpAFDHour.Name = "m_dpAFDHour";
            this.m_dpAFDHour.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.Description;
            this.m_dpAFDHour.Value = System.TimeSpan.Parse("02:00:00");
            // 
            // m_cmbAFDWeek
            // 
            this.m_cmbAFDWeek.DbField = "AFDWeek";
            this.m_cmbAFDWeek.DroppedDown = false;
            this.m_cmbAFDWeek.InvalidateStyles = false;
            this.m_cmbAFDWeek.IsDbNullable = true;
            resources.ApplyResources(this.m_cmbAFDWeek, "m_cmbAFDWeek");
            this.m_cmbAFDWeek.MaxDropDownItems = 8;
            this.m_cmbAFDWeek.Name = "m_cmbAFDWeek";
            this.m_cmbAFDWeek.SelectedIndex = -1;
            this.m_cmbAFDWeek.SelectedItem = null;
            // 
            // m_cmbAFDDay
            // 
            this.m_cmbAFDDay.DbField = "AFDDay";
            this.m_cmbAFDDay.DroppedDown = false;
            this.m_cmbAFDDay.InvalidateStyles = false;
            this.m_cmbAFDDay.IsDbNullable = true;
            resources.ApplyResources(this.m_cmbAFDDay, "m_cmbAFDDay");
            this.m_cmbAFDDay.MaxDropDownItems = 8;
            this.m_cmbAFDDay.Name = "m_cmbAFDDay";
            this.m_cmbAFDDay.SelectedIndex = -1;
            this.m_cmbAFDDay.SelectedItem = null;
            // 
            // m_cmbAFDMonth
            // 
            this.m_cmbAFDMonth.DbField = "AFDMonth";
            this.m_cmbAFDMonth.DroppedDown = false;
            this.m_cmbAFDMonth.InvalidateStyles = false;
            this.m_cmbAFDMonth.IsDbNullable = true;
            resources.ApplyResources(this.m_cmbAFDMonth, "m_cmbAFDMonth");
            this.m_cmbAFDMonth.MaxDropDownItems = 8;
            this.m_cmbAFDMonth.Name = "m_cmbAFDMonth";
            this.m_cmbAFDMonth.SelectedIndex = -1;
            this.m_cmbAFDMonth.SelectedItem = null;
            // 
            // m_lblAFDMonth
            // 
            resources.ApplyResources(this.m_lblAFDMonth, "m_lblAFDMonth");
            this.m_lblAFDMonth.Name = "m_lblAFDMonth";
            // 
            // m_lblAFDWeek
            // 
            resources.ApplyResources(this.m_lblAFDWeek, "m_lblAFDWeek");
            this.m_lblAFDWeek.Name = "m_lblAFDWeek";
            // 
            // m_lblADFHour
            // 
            resources.ApplyResources(this.m_lblADFHour, "m_lblADFHour");
            this.m_lblADFHour.Name = "m_lblADFHour";
            // 
            // m_lblAFDDay
            // 
            resources.ApplyResources(this.m_lblAFDDay, "m_lblAFDDay");
            this.m_lblAFDDay.Name = "m_lblAFDDay";
            // 
            // m_tpTools
            // 
            this.m_tpTools.Controls.Add(this.m_btnQueryPunches);
            resources.ApplyResources(this.m_tpTools, "m_tpTools");
            this.m_tpTools.Name = "m_tpTools";
            this.m_tpTools.UseVisualStyleBackColor = true;
            // 
            // m_btnQueryPunches
            // 
            resources.ApplyResources(this.m_btnQueryPunches, "m_btnQueryPunches");
            this.m_btnQueryPunches.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_btnQueryPunches.BackgroundTexture")));
            this.m_btnQueryPunches.Corners.BottomLeft = 3;
            this.m_btnQueryPunches.Corners.BottomRight = 3;
            this.m_btnQueryPunches.Corners.TopLeft = 3;
            this.m_btnQueryPunches.Corners.TopRight = 3;
            this.m_btnQueryPunches.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnQueryPunches.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnQueryPunches.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_btnQueryPunches.DropDownVisible = false;
            this.m_btnQueryPunches.Icon = global::ZallaTec.Properties.Resources.punches24;
            this.m_btnQueryPunches.InvalidateStyles = false;
            this.m_btnQueryPunches.Name = "m_btnQueryPunches";
            this.m_btnQueryPunches.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_btnQueryPunches.Click += new System.EventHandler(this.m_btnQueryPunches_Click);
            // 
            // m_chkUpdateUsers
            // 
            resources.ApplyResources(this.m_chkUpdateUsers, "m_chkUpdateUsers");
            this.m_chkUpdateUsers.DbField = "UpdateUsers";
            this.m_chkUpdateUsers.Error = false;
            this.m_chkUpdateUsers.Name = "m_chkUpdateUsers";
            this.m_chkUpdateUsers.UseVisualStyleBackColor = true;
            // 
            // m_chkEnableDST
            // 
            resources.ApplyResources(this.m_chkEnableDST, "m_chkEnableDST");
            this.m_chkEnableDST.DbField = "ApplyDST";
            this.m_chkEnableDST.Error = false;
            this.m_chkEnableDST.Name = "m_chkEnableDST";
            this.m_chkEnableDST.UseVisualStyleBackColor = true;
            this.m_chkEnableDST.CheckedChanged += new System.EventHandler(this.m_chkEnableDST_CheckedChanged);
            // 
            // m_chkPushEnabled
            // 
            resources.ApplyResources(this.m_chkPushEnabled, "m_chkPushEnabled");
            this.m_chkPushEnabled.DbField = "EnablePush";
            this.m_chkPushEnabled.Error = false;
            this.m_chkPushEnabled.Name = "m_chkPushEnabled";
            this.m_chkPushEnabled.UseVisualStyleBackColor = true;
            this.m_chkPushEnabled.CheckedChanged += new System.EventHandler(this.m_chkPushEnabled_CheckedChanged);
            // 
            // m_lgTerminalInfo
            // 
            this.m_lgTerminalInfo.BackColor = System.Drawing.Color.Transparent;
            this.m_lgTerminalInfo.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_lgTerminalInfo.BackgroundTexture")));
            this.m_lgTerminalInfo.Controls.Add(this.m_txtSerial);
            this.m_lgTerminalInfo.Controls.Add(this.m_cmbUtc);
            this.m_lgTerminalInfo.Controls.Add(this.m_lblSerial);
            this.m_lgTerminalInfo.Controls.Add(this.label1);
            resources.ApplyResources(this.m_lgTerminalInfo, "m_lgTerminalInfo");
            this.m_lgTerminalInfo.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_lgTerminalInfo.HeaderSize = 20;
            this.m_lgTerminalInfo.Icon = null;
            this.m_lgTerminalInfo.InvalidateStyles = false;
            this.m_lgTerminalInfo.Name = "m_lgTerminalInfo";
            this.m_lgTerminalInfo.StyleDisabled.Body.Angle = 90;
            this.m_lgTerminalInfo.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_lgTerminalInfo.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_lgTerminalInfo.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgTerminalInfo.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_lgTerminalInfo.StyleDisabled.BorderWidth = 0;
            this.m_lgTerminalInfo.StyleDisabled.Header.Angle = 90;
            this.m_lgTerminalInfo.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_lgTerminalInfo.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_lgTerminalInfo.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgTerminalInfo.StyleDisabled.ShowSeparator = false;
            this.m_lgTerminalInfo.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_lgTerminalInfo.StyleNormal.Body.Angle = 90;
            this.m_lgTerminalInfo.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_lgTerminalInfo.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_lgTerminalInfo.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgTerminalInfo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_lgTerminalInfo.StyleNormal.BorderWidth = 0;
            this.m_lgTerminalInfo.StyleNormal.Header.Angle = 90;
            this.m_lgTerminalInfo.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_lgTerminalInfo.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_lgTerminalInfo.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_lgTerminalInfo.StyleNormal.ShowSeparator = false;
            this.m_lgTerminalInfo.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_lgTerminalInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtSerial
            // 
            this.m_txtSerial.AcceptsReturn = false;
            this.m_txtSerial.AcceptsTab = false;
            this.m_txtSerial.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_txtSerial.DbField = "NumeroSerie";
            this.m_txtSerial.HideWhenDisabled = false;
            this.m_txtSerial.InvalidateStyles = false;
            this.m_txtSerial.IsDbNullable = true;
            resources.ApplyResources(this.m_txtSerial, "m_txtSerial");
            this.m_txtSerial.MaxLength = 50;
            this.m_txtSerial.MultiLine = false;
            this.m_txtSerial.Name = "m_txtSerial";
            this.m_txtSerial.PasswordChar = '\0';
            this.m_txtSerial.ReadOnly = false;
            this.m_txtSerial.ScapeChar = '\'';
            this.m_txtSerial.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtSerial.Separator = ((DrasaNix.DecimalCharacter)(44));
            this.m_txtSerial.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtSerial.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_txtSerial.StyleDisabled.BorderWidth = 2;
            this.m_txtSerial.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtSerial.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtSerial.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_txtSerial.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtSerial.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtSerial.StyleError.BorderWidth = 1;
            this.m_txtSerial.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtSerial.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtSerial.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtSerial.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtSerial.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtSerial.StyleFocused.BorderWidth = 2;
            this.m_txtSerial.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtSerial.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtSerial.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtSerial.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtSerial.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtSerial.StyleNormal.BorderWidth = 2;
            this.m_txtSerial.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtSerial.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtSerial.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_cmbUtc
            // 
            this.m_cmbUtc.DbField = "Utc";
            this.m_cmbUtc.DroppedDown = false;
            this.m_cmbUtc.InvalidateStyles = false;
            this.m_cmbUtc.IsDbNullable = true;
            this.m_cmbUtc.Items.AddRange(new object[] {
            this.utc_12,
            this.utc_11,
            this.utc_10,
            this.utc_9,
            this.utc_8,
            this.utc_7,
            this.utc_6,
            this.utc_5,
            this.utc_4,
            this.utc_3,
            this.utc_2,
            this.utc_1,
            this.utc0,
            this.utc1,
            this.utc2,
            this.utc3,
            this.utc4,
            this.utc5,
            this.utc6,
            this.utc7,
            this.utc8,
            this.utc9,
            this.utc10,
            this.utc11,
            this.utc12,
            this.utc13});
            resources.ApplyResources(this.m_cmbUtc, "m_cmbUtc");
            this.m_cmbUtc.MaxDropDownItems = 8;
            this.m_cmbUtc.Name = "m_cmbUtc";
            this.m_cmbUtc.SelectedIndex = -1;
            this.m_cmbUtc.SelectedItem = null;
            // 
            // utc_12
            // 
            this.utc_12.Image = null;
            resources.ApplyResources(this.utc_12, "utc_12");
            this.utc_12.Key = "-12";
            // 
            // utc_11
            // 
            this.utc_11.Image = null;
            resources.ApplyResources(this.utc_11, "utc_11");
            this.utc_11.Key = "-11";
            // 
            // utc_10
            // 
            this.utc_10.Image = null;
            resources.ApplyResources(this.utc_10, "utc_10");
            this.utc_10.Key = "-10";
            // 
            // utc_9
            // 
            this.utc_9.Image = null;
            resources.ApplyResources(this.utc_9, "utc_9");
            this.utc_9.Key = "-9";
            // 
            // utc_8
            // 
            this.utc_8.Image = null;
            resources.ApplyResources(this.utc_8, "utc_8");
            this.utc_8.Key = "-8";
            // 
            // utc_7
            // 
            this.utc_7.Image = null;
            resources.ApplyResources(this.utc_7, "utc_7");
            this.utc_7.Key = "-7";
            // 
            // utc_6
            // 
            this.utc_6.Image = null;
            resources.ApplyResources(this.utc_6, "utc_6");
            this.utc_6.Key = "-6";
            // 
            // utc_5
            // 
            this.utc_5.Image = null;
            resources.ApplyResources(this.utc_5, "utc_5");
            this.utc_5.Key = "-5";
            // 
            // utc_4
            // 
            this.utc_4.Image = null;
            resources.ApplyResources(this.utc_4, "utc_4");
            this.utc_4.Key = "-4";
            // 
            // utc_3
            // 
            this.utc_3.Image = null;
            resources.ApplyResources(this.utc_3, "utc_3");
            this.utc_3.Key = "-3";
            // 
            // utc_2
            // 
            this.utc_2.Image = null;
            resources.ApplyResources(this.utc_2, "utc_2");
            this.utc_2.Key = "-2";
            // 
            // utc_1
            // 
            this.utc_1.Image = null;
            resources.ApplyResources(this.utc_1, "utc_1");
            this.utc_1.Key = "-1";
            // 
            // utc0
            // 
            this.utc0.Image = null;
            resources.ApplyResources(this.utc0, "utc0");
            this.utc0.Key = "0";
            // 
            // utc1
            // 
            this.utc1.Image = null;
            resources.ApplyResources(this.utc1, "utc1");
            this.utc1.Key = "1";
            // 
            // utc2
            // 
            this.utc2.Image = null;
            resources.ApplyResources(this.utc2, "utc2");
            this.utc2.Key = "2";
            // 
            // utc3
            // 
            this.utc3.Image = null;
            resources.ApplyResources(this.utc3, "utc3");
            this.utc3.Key = "3";
            // 
            // utc4
            // 
            this.utc4.Image = null;
            resources.ApplyResources(this.utc4, "utc4");
            this.utc4.Key = "4";
            // 
            // utc5
            // 
            this.utc5.Image = null;
            resources.ApplyResources(this.utc5, "utc5");
            this.utc5.Key = "5";
            // 
            // utc6
            // 
            this.utc6.Image = null;
            resources.ApplyResources(this.utc6, "utc6");
            this.utc6.Key = "6";
            // 
            // utc7
            // 
            this.utc7.Image = null;
            resources.ApplyResources(this.utc7, "utc7");
            this.utc7.Key = "7";
            // 
            // utc8
            // 
            this.utc8.Image = null;
            resources.ApplyResources(this.utc8, "utc8");
            this.utc8.Key = "8";
            // 
            // utc9
            // 
            this.utc9.Image = null;
            resources.ApplyResources(this.utc9, "utc9");
            this.utc9.Key = "9";
            // 
            // utc10
            // 
            this.utc10.Image = null;
            resources.ApplyResources(this.utc10, "utc10");
            this.utc10.Key = "10";
            // 
            // utc11
            // 
            this.utc11.Image = null;
            resources.ApplyResources(this.utc11, "utc11");
            this.utc11.Key = "11";
            // 
            // utc12
            // 
            this.utc12.Image = null;
            resources.ApplyResources(this.utc12, "utc12");
            this.utc12.Key = "12";
            // 
            // utc13
            // 
            this.utc13.Image = null;
            resources.ApplyResources(this.utc13, "utc13");
            this.utc13.Key = "13";
            // 
            // m_lblSerial
            // 
            resources.ApplyResources(this.m_lblSerial, "m_lblSerial");
            this.m_lblSerial.Name = "m_lblSerial";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // m_tpEvents
            // 
            this.m_tpEvents.Controls.Add(this.m_gbAllowedEvents);
            this.m_tpEvents.Controls.Add(this.m_gbEventValidity);
            resources.ApplyResources(this.m_tpEvents, "m_tpEvents");
            this.m_tpEvents.Name = "m_tpEvents";
            this.m_tpEvents.UseVisualStyleBackColor = true;
            // 
            // m_gbAllowedEvents
            // 
            this.m_gbAllowedEvents.BackColor = System.Drawing.Color.Transparent;
            this.m_gbAllowedEvents.BackgroundTexture = ((System.Drawing.Image)(global::ZallaTec.Properties.Resources.noise));
            this.m_gbAllowedEvents.Controls.Add(this.terminalAllowedEventsControl1);
            this.m_gbAllowedEvents.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_gbAllowedEvents.HeaderSize = 20;
            this.m_gbAllowedEvents.Icon = null;
            this.m_gbAllowedEvents.InvalidateStyles = false;
            resources.ApplyResources(this.m_gbAllowedEvents, "m_gbAllowedEvents");
            this.m_gbAllowedEvents.Name = "m_gbAllowedEvents";
            this.m_gbAllowedEvents.StyleDisabled.Body.Angle = 90;
            this.m_gbAllowedEvents.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbAllowedEvents.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbAllowedEvents.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbAllowedEvents.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbAllowedEvents.StyleDisabled.BorderWidth = 0;
            this.m_gbAllowedEvents.StyleDisabled.Header.Angle = 90;
            this.m_gbAllowedEvents.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbAllowedEvents.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbAllowedEvents.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbAllowedEvents.StyleDisabled.ShowSeparator = false;
            this.m_gbAllowedEvents.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbAllowedEvents.StyleNormal.Body.Angle = 90;
            this.m_gbAllowedEvents.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbAllowedEvents.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbAllowedEvents.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbAllowedEvents.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbAllowedEvents.StyleNormal.BorderWidth = 0;
            this.m_gbAllowedEvents.StyleNormal.Header.Angle = 90;
            this.m_gbAllowedEvents.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbAllowedEvents.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbAllowedEvents.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbAllowedEvents.StyleNormal.ShowSeparator = false;
            this.m_gbAllowedEvents.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbAllowedEvents.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // terminalAllowedEventsControl1
            // 
            resources.ApplyResources(this.terminalAllowedEventsControl1, "terminalAllowedEventsControl1");
            this.terminalAllowedEventsControl1.Name = "terminalAllowedEventsControl1";
            // 
            // m_gbEventValidity
            // 
            this.m_gbEventValidity.BackColor = System.Drawing.Color.Transparent;
            this.m_gbEventValidity.BackgroundTexture = ((System.Drawing.Image)(global::ZallaTec.Properties.Resources.noise));
            this.m_gbEventValidity.Controls.Add(this.terminalEventsControl1);
            this.m_gbEventValidity.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_gbEventValidity.HeaderSize = 20;
            this.m_gbEventValidity.Icon = null;
            this.m_gbEventValidity.InvalidateStyles = false;
            resources.ApplyResources(this.m_gbEventValidity, "m_gbEventValidity");
            this.m_gbEventValidity.Name = "m_gbEventValidity";
            this.m_gbEventValidity.StyleDisabled.Body.Angle = 90;
            this.m_gbEventValidity.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbEventValidity.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEventValidity.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEventValidity.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbEventValidity.StyleDisabled.BorderWidth = 0;
            this.m_gbEventValidity.StyleDisabled.Header.Angle = 90;
            this.m_gbEventValidity.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbEventValidity.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEventValidity.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEventValidity.StyleDisabled.ShowSeparator = false;
            this.m_gbEventValidity.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbEventValidity.StyleNormal.Body.Angle = 90;
            this.m_gbEventValidity.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbEventValidity.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEventValidity.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEventValidity.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbEventValidity.StyleNormal.BorderWidth = 0;
            this.m_gbEventValidity.StyleNormal.Header.Angle = 90;
            this.m_gbEventValidity.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbEventValidity.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEventValidity.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_gbEventValidity.StyleNormal.ShowSeparator = false;
            this.m_gbEventValidity.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbEventValidity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // terminalEventsControl1
            // 
            resources.ApplyResources(this.terminalEventsControl1, "terminalEventsControl1");
            this.terminalEventsControl1.Name = "terminalEventsControl1";
            // 
            // m_lblDeviceModelLabel
            // 
            resources.ApplyResources(this.m_lblDeviceModelLabel, "m_lblDeviceModelLabel");
            this.m_lblDeviceModelLabel.Name = "m_lblDeviceModelLabel";
            // 
            // m_chkShowAdvancedOptions
            // 
            resources.ApplyResources(this.m_chkShowAdvancedOptions, "m_chkShowAdvancedOptions");
            this.m_chkShowAdvancedOptions.BackColor = System.Drawing.Color.Transparent;
            this.m_chkShowAdvancedOptions.DbField = null;
            this.m_chkShowAdvancedOptions.Error = false;
            this.m_chkShowAdvancedOptions.Name = "m_chkShowAdvancedOptions";
            this.m_chkShowAdvancedOptions.UseVisualStyleBackColor = false;
            this.m_chkShowAdvancedOptions.CheckedChanged += new System.EventHandler(this.m_chkShowAdvancedOptions_CheckedChanged);
            // 
            // m_cmdAutodetect
            // 
            this.m_cmdAutodetect.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAutodetect.BackgroundTexture")));
            this.m_cmdAutodetect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAutodetect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAutodetect.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAutodetect.DropDownVisible = false;
            this.m_cmdAutodetect.Icon = global::ZallaTec.Properties.Resources.test16;
            resources.ApplyResources(this.m_cmdAutodetect, "m_cmdAutodetect");
            this.m_cmdAutodetect.InvalidateStyles = false;
            this.m_cmdAutodetect.Name = "m_cmdAutodetect";
            this.m_cmdAutodetect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAutodetect.Click += new System.EventHandler(this.m_cmdAutodetect_Click);
            // 
            // m_lblDeviceModel
            // 
            resources.ApplyResources(this.m_lblDeviceModel, "m_lblDeviceModel");
            this.m_lblDeviceModel.Name = "m_lblDeviceModel";
            // 
            // m_lblModelFamilyLabel
            // 
            resources.ApplyResources(this.m_lblModelFamilyLabel, "m_lblModelFamilyLabel");
            this.m_lblModelFamilyLabel.Name = "m_lblModelFamilyLabel";
            // 
            // m_lblModelFamily
            // 
            resources.ApplyResources(this.m_lblModelFamily, "m_lblModelFamily");
            this.m_lblModelFamily.Name = "m_lblModelFamily";
            // 
            // m_cmdTimeZones
            // 
            this.m_cmdTimeZones.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdTimeZones.BackgroundTexture")));
            this.m_cmdTimeZones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdTimeZones.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdTimeZones, "m_cmdTimeZones");
            this.m_cmdTimeZones.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdTimeZones.DropDownVisible = false;
            this.m_cmdTimeZones.Icon = global::ZallaTec.Properties.Resources.clockInline24;
            this.m_cmdTimeZones.InvalidateStyles = false;
            this.m_cmdTimeZones.Name = "m_cmdTimeZones";
            this.m_cmdTimeZones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdTimeZones.Click += new System.EventHandler(this.m_cmdTimeZones_Click);
            // 
            // m_cmdCopy
            // 
            this.m_cmdCopy.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCopy.BackgroundTexture")));
            this.m_cmdCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCopy.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdCopy, "m_cmdCopy");
            this.m_cmdCopy.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCopy.DropDownVisible = false;
            this.m_cmdCopy.Icon = global::ZallaTec.Properties.Resources.network24;
            this.m_cmdCopy.InvalidateStyles = false;
            this.m_cmdCopy.Name = "m_cmdCopy";
            this.m_cmdCopy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdCopy.Click += new System.EventHandler(this.m_cmdCopy_Click);
            // 
            // frmTerminals
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_chkShowAdvancedOptions);
            this.Controls.Add(this.m_cmdTest);
            this.MaximizeBox = true;
            this.Name = "frmTerminals";
            this.Load += new System.EventHandler(this.frmTerminals_Load);
            this.Controls.SetChildIndex(this.m_cmdTest, 0);
            this.Controls.SetChildIndex(this.m_tcData, 0);
            this.Controls.SetChildIndex(this.m_lvItems, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.m_tbMain, 0);
            this.Controls.SetChildIndex(this.m_chkShowAdvancedOptions, 0);
            this.m_tcData.ResumeLayout(false);
            this.m_tpData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.m_tbMain.ResumeLayout(false);
            this.m_mnuBells.ResumeLayout(false);
            this.m_gbCommunication.ResumeLayout(false);
            this.m_gbCommunication.PerformLayout();
            this.m_gbEvent.ResumeLayout(false);
            this.m_gbEvent.PerformLayout();
            this.m_gbDeviceType.ResumeLayout(false);
            this.m_gbDeviceType.PerformLayout();
            this.m_tpBells.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvBells)).EndInit();
            this.m_tpTimeSlots.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvTimeZones)).EndInit();
            this.m_tpGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvGroups)).EndInit();
            this.m_tpPushSDK.ResumeLayout(false);
            this.m_tpPushSDK.PerformLayout();
            this.m_tcPushSDK.ResumeLayout(false);
            this.m_tpDST.ResumeLayout(false);
            this.m_lgDST.ResumeLayout(false);
            this.m_lgABD.ResumeLayout(false);
            this.m_lgABD.PerformLayout();
            this.m_lgAFD.ResumeLayout(false);
            this.m_lgAFD.PerformLayout();
            this.m_tpTools.ResumeLayout(false);
            this.m_lgTerminalInfo.ResumeLayout(false);
            this.m_lgTerminalInfo.PerformLayout();
            this.m_tpEvents.ResumeLayout(false);
            this.m_gbAllowedEvents.ResumeLayout(false);
            this.m_gbEventValidity.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
