using System;
using System.Drawing;
using System.Windows.Forms;
using ZallaTec.Controles.Profiles;
using TelneBex.Forms;

namespace ZallaTec
{
	/// <summary>
	/// Clase donde se manejan los turno de trabajos.
	/// </summary>
	public partial class frmWorkdays : StandardFormWithTabTemplate
	{
		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkdays));
			this.ilIcons = new System.Windows.Forms.ImageList(this.components);
			this.m_lvVariants = new DrasaNix.LiteTable();
			this.m_cmVariants = new XPTable.Models.ColumnModel();
			this.chId = new XPTable.Models.TextColumn();
			this.chVariantId = new XPTable.Models.TextColumn();
			this.chWorkdayVariant = new XPTable.Models.ComboBoxColumn();
			this.chAdd = new XPTable.Models.ButtonColumn();
			this.m_tmVariants = new XPTable.Models.TableModel();
			this.m_lvPayrolls = new DrasaNix.LiteTable();
			this.m_cmPayroll = new XPTable.Models.ColumnModel();
			this.chPayroll = new XPTable.Models.ComboBoxColumn();
			this.chDayType = new XPTable.Models.ComboBoxColumn();
			this.chAddPayroll = new XPTable.Models.ButtonColumn();
			this.m_tmPayroll = new XPTable.Models.TableModel();
			this.m_gbEventValidTimeSlots = new DrasaNix.LiteGroup();
			this.m_lvEventValidTimeSlots = new DrasaNix.LiteTable();
			this.m_cmIncidents = new XPTable.Models.ColumnModel();
			this.m_cmbColDay = new XPTable.Models.ComboBoxColumn();
			this.m_timeColFrom = new XPTable.Models.TimeColumn();
			this.m_timeColTo = new XPTable.Models.TimeColumn();
			this.m_cmbColIncidents = new XPTable.Models.ComboBoxColumn();
			this.m_cmdColAdd = new XPTable.Models.ButtonColumn();
			this.m_tmEvents = new XPTable.Models.TableModel();
			this.gbBreaks = new DrasaNix.LiteGroup();
			this.m_cmbBreaks = new DrasaNix.LiteComboBox();
			this.m_lblBreaks = new System.Windows.Forms.Label();
			this.m_gbEventJustification = new DrasaNix.LiteGroup();
			this.m_cmbJustifyFromStart = new DrasaNix.LiteComboBox();
			this.ici_SessionStart = new DrasaNix.ImageComboItem();
			this.ici_EarlyEntryLimit = new DrasaNix.ImageComboItem();
			this.ici_LateEntryLimit = new DrasaNix.ImageComboItem();
			this.m_cmbJustifyEntryEvent = new DrasaNix.LiteComboBox();
			this.ici_SessionEnd = new DrasaNix.ImageComboItem();
			this.ici_EarlyExitLimit = new DrasaNix.ImageComboItem();
			this.ici_LateExitLimit = new DrasaNix.ImageComboItem();
			this.m_chkJustifyFromStart = new DrasaNix.LiteCheckBox();
			this.m_chkJustifySessionTime = new DrasaNix.LiteCheckBox();
			this.m_chkJustifySessionEvents = new DrasaNix.LiteCheckBox();
			this.m_chkJustifyEntryEvent = new DrasaNix.LiteCheckBox();
			this.m_chkJustifyLateEntryCalendar = new DrasaNix.LiteCheckBox();
			this.m_lvMaxMinTime = new DrasaNix.LiteTable();
			this.m_cmMaxMinTime = new XPTable.Models.ColumnModel();
			this.chIncident = new XPTable.Models.ComboBoxColumn();
			this.chIncidentUpdate = new XPTable.Models.ComboBoxColumn();
			this.chMaxMin = new XPTable.Models.ComboBoxColumn();
			this.chVariantForce = new XPTable.Models.CheckBoxColumn();
			this.chTime = new XPTable.Models.TimeColumn();
			this.chReal = new XPTable.Models.CheckBoxColumn();
			this.chAddIncident = new XPTable.Models.ButtonColumn();
			this.m_tmMaxMinTime = new XPTable.Models.TableModel();
			this.m_gbMaximumMinimumTime = new DrasaNix.LiteGroup();
			this.m_chkHolidayMinimumTime = new DrasaNix.LiteCheckBox();
			this.m_chkObligatoryAttendance = new DrasaNix.LiteCheckBox();
			this.m_gbCloseEvent = new DrasaNix.RadioButtonGroup();
			this.m_udMaxHours = new DrasaNix.LiteTimeSpanUpDown();
			this.m_rbCloseOnNextPunch = new System.Windows.Forms.RadioButton();
			this.m_rbCloseMaxHours = new System.Windows.Forms.RadioButton();
			this.m_rbCloseOnSessionStart = new System.Windows.Forms.RadioButton();
			this.m_gbStartEvent = new DrasaNix.RadioButtonGroup();
			this.m_rbStartWithPunch = new System.Windows.Forms.RadioButton();
			this.m_rbStartOnSessionEnding = new System.Windows.Forms.RadioButton();
			this.m_chkJustifyOutWorkday = new DrasaNix.LiteCheckBox();
			this.m_cmRotatives = new XPTable.Models.ColumnModel();
			this.chShiftCode = new XPTable.Models.ComboBoxColumn();
			this.chBreak = new XPTable.Models.ComboBoxColumn();
			this.chAddRotative = new XPTable.Models.ButtonColumn();
			this.m_tmRotatives = new XPTable.Models.TableModel();
			this.m_cmdAssign = new DrasaNix.LiteButton();
			this.m_gbWorkdayLimits = new DrasaNix.LiteGroup();
			this.m_udUpperLimit = new DrasaNix.LiteTimeSpanUpDown();
			this.m_lblUpperLimit = new System.Windows.Forms.Label();
			this.m_lblLowerLimit = new System.Windows.Forms.Label();
			this.m_udLowerLimit = new DrasaNix.LiteTimeSpanUpDown();
			this.m_gbSecondSession = new DrasaNix.LiteGroup();
			this.m_udTotalTime2 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_lblTotalTime2 = new System.Windows.Forms.Label();
			this.m_udExit2 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_udLateExit2 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_lblExit2 = new System.Windows.Forms.Label();
			this.m_lblLateExit2 = new System.Windows.Forms.Label();
			this.m_lblEarlyExit2 = new System.Windows.Forms.Label();
			this.m_udEarlyExit2 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_udEntry2 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_udLateEntry2 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_lblEntry2 = new System.Windows.Forms.Label();
			this.m_lblLateEntry2 = new System.Windows.Forms.Label();
			this.m_lblEarlyEntry2 = new System.Windows.Forms.Label();
			this.m_udEarlyEntry2 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_gbWorkdayType = new DrasaNix.LiteGroup();
			this.m_gbShiftType = new DrasaNix.RadioButtonGroup();
			this.m_rbRotative = new System.Windows.Forms.RadioButton();
			this.m_rbNocturnal = new System.Windows.Forms.RadioButton();
			this.m_rbDiurnal = new System.Windows.Forms.RadioButton();
			this.m_chkExtendedWorkday = new DrasaNix.LiteCheckBox();
			this.m_gbFirstSession = new DrasaNix.LiteGroup();
			this.m_udTotalTime1 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_lblTotalTime1 = new System.Windows.Forms.Label();
			this.m_udExit1 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_udLateExit1 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_lblExit1 = new System.Windows.Forms.Label();
			this.m_lblLateExit1 = new System.Windows.Forms.Label();
			this.m_lblEarlyExit1 = new System.Windows.Forms.Label();
			this.m_udEntry1 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_udLateEntry1 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_lblEntry1 = new System.Windows.Forms.Label();
			this.m_lblLateEntry1 = new System.Windows.Forms.Label();
			this.m_lblEarlyEntry1 = new System.Windows.Forms.Label();
			this.m_udEarlyEntry1 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_udEarlyExit1 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_lvRotatives = new DrasaNix.LiteTable();
			this.m_tpVariants = new System.Windows.Forms.TabPage();
			this.m_chkVariants = new DrasaNix.LiteCheckBox();
			this.m_tpPayroll = new System.Windows.Forms.TabPage();
			this.m_tpEvents = new System.Windows.Forms.TabPage();
			this.m_tpOutOfBoundsEvents = new System.Windows.Forms.TabPage();
			this.m_tpObligatoryTime = new System.Windows.Forms.TabPage();
			this.m_gbObligatoryAttendance1 = new DrasaNix.LiteGroup();
			this.m_lblFrom = new System.Windows.Forms.Label();
			this.m_cmdCopy1 = new DrasaNix.LiteButton();
			this.m_lblTo = new System.Windows.Forms.Label();
			this.m_cmbObligatoryAttendanceFrom1 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_cmbObligatoryAttendanceTo1 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_gbObligatoryAttendance2 = new DrasaNix.LiteGroup();
			this.m_cmdCopy2 = new DrasaNix.LiteButton();
			this.m_lblFrom2 = new System.Windows.Forms.Label();
			this.m_lblTo2 = new System.Windows.Forms.Label();
			this.m_cmbObligatoryAttendanceFrom2 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_cmbObligatoryAttendanceTo2 = new DrasaNix.LiteTimeSpanUpDown();
			this.m_lblUserIncidents = new System.Windows.Forms.Label();
			this.m_cmbUserIncidents = new DrasaNix.LiteComboBox();
			this.m_tpRoundings = new System.Windows.Forms.TabPage();
			this.m_roundingProfile = new ZallaTec.Controles.Profiles.ProfileRounding();
			this.m_tcData.SuspendLayout();
			this.m_tpData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
			this.m_gbMain.SuspendLayout();
			this.m_tbMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvVariants)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lvPayrolls)).BeginInit();
			this.m_gbEventValidTimeSlots.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvEventValidTimeSlots)).BeginInit();
			this.gbBreaks.SuspendLayout();
			this.m_gbEventJustification.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvMaxMinTime)).BeginInit();
			this.m_gbMaximumMinimumTime.SuspendLayout();
			this.m_gbCloseEvent.SuspendLayout();
			this.m_gbStartEvent.SuspendLayout();
			this.m_gbWorkdayLimits.SuspendLayout();
			this.m_gbSecondSession.SuspendLayout();
			this.m_gbWorkdayType.SuspendLayout();
			this.m_gbShiftType.SuspendLayout();
			this.m_gbFirstSession.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvRotatives)).BeginInit();
			this.m_tpVariants.SuspendLayout();
			this.m_tpPayroll.SuspendLayout();
			this.m_tpEvents.SuspendLayout();
			this.m_tpOutOfBoundsEvents.SuspendLayout();
			this.m_tpObligatoryTime.SuspendLayout();
			this.m_gbObligatoryAttendance1.SuspendLayout();
			this.m_gbObligatoryAttendance2.SuspendLayout();
			this.m_tpRoundings.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tcData
			// 
			this.m_tcData.Controls.Add(this.m_tpVariants);
			this.m_tcData.Controls.Add(this.m_tpPayroll);
			this.m_tcData.Controls.Add(this.m_tpEvents);
			this.m_tcData.Controls.Add(this.m_tpOutOfBoundsEvents);
			this.m_tcData.Controls.Add(this.m_tpObligatoryTime);
			this.m_tcData.Controls.Add(this.m_tpRoundings);
			resources.ApplyResources(this.m_tcData, "m_tcData");
			this.m_tcData.ImageList = this.ilIcons;
			this.m_tcData.Controls.SetChildIndex(this.m_tpRoundings, 0);
			this.m_tcData.Controls.SetChildIndex(this.m_tpObligatoryTime, 0);
			this.m_tcData.Controls.SetChildIndex(this.m_tpOutOfBoundsEvents, 0);
			this.m_tcData.Controls.SetChildIndex(this.m_tpEvents, 0);
			this.m_tcData.Controls.SetChildIndex(this.m_tpPayroll, 0);
			this.m_tcData.Controls.SetChildIndex(this.m_tpVariants, 0);
			this.m_tcData.Controls.SetChildIndex(this.m_tpData, 0);
			// 
			// m_tpData
			// 
			this.m_tpData.Controls.Add(this.m_gbSecondSession);
			this.m_tpData.Controls.Add(this.m_gbWorkdayLimits);
			this.m_tpData.Controls.Add(this.m_gbFirstSession);
			this.m_tpData.Controls.Add(this.m_gbWorkdayType);
			this.m_tpData.Controls.Add(this.m_lvRotatives);
			resources.ApplyResources(this.m_tpData, "m_tpData");
			this.m_tpData.Controls.SetChildIndex(this.m_lvRotatives, 0);
			this.m_tpData.Controls.SetChildIndex(this.m_gbWorkdayType, 0);
			this.m_tpData.Controls.SetChildIndex(this.m_gbFirstSession, 0);
			this.m_tpData.Controls.SetChildIndex(this.m_gbWorkdayLimits, 0);
			this.m_tpData.Controls.SetChildIndex(this.m_gbSecondSession, 0);
			this.m_tpData.Controls.SetChildIndex(this.m_gbMain, 0);
			// 
			// m_chDescription
			// 
			((XPTable.Models.Column)(this.m_chDescription)).MaximumWidth = 236;
			resources.ApplyResources(this.m_chDescription, "m_chDescription");
			// 
			// m_lvItems
			// 
			resources.ApplyResources(this.m_lvItems, "m_lvItems");
			this.m_lvItems.ForeColor = System.Drawing.Color.Black;
			this.m_lvItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
			// 
			// m_txtDescription
			// 
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.m_txtDescription.StyleDisabled.BorderWidth = 2;
			this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
			this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.Black;
			this.m_txtDescription.StyleError.BorderWidth = 1;
			this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
			this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.Black;
			this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_txtDescription.StyleFocused.BorderWidth = 2;
			this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_txtDescription.StyleNormal.BorderWidth = 2;
			this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			// 
			// m_txtCode
			// 
			resources.ApplyResources(this.m_txtCode, "m_txtCode");
			// 
			// m_gbMain
			// 
			resources.ApplyResources(this.m_gbMain, "m_gbMain");
			this.m_gbMain.StyleDisabled.Body.Angle = 90;
			this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbMain.StyleDisabled.BorderWidth = 0;
			this.m_gbMain.StyleDisabled.Header.Angle = 90;
			this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbMain.StyleDisabled.ShowSeparator = false;
			this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbMain.StyleNormal.Body.Angle = 90;
			this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbMain.StyleNormal.BorderWidth = 0;
			this.m_gbMain.StyleNormal.Header.Angle = 90;
			this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbMain.StyleNormal.ShowSeparator = false;
			this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
			// 
			// separator4
			// 
			resources.ApplyResources(this.separator4, "separator4");
			// 
			// m_cmdClose
			// 
			this.m_cmdClose.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.Icon")));
			resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
			// 
			// separator3
			// 
			resources.ApplyResources(this.separator3, "separator3");
			// 
			// m_cmdDelete
			// 
			this.m_cmdDelete.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.Icon")));
			resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
			// 
			// m_cmdNew
			// 
			this.m_cmdNew.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdNew.Icon")));
			resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
			// 
			// m_cmdSave
			// 
			this.m_cmdSave.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdSave.Icon")));
			resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
			// 
			// separator2
			// 
			resources.ApplyResources(this.separator2, "separator2");
			// 
			// m_cmdNext
			// 
			this.m_cmdNext.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdNext.Icon")));
			resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
			// 
			// m_cmdPrevious
			// 
			this.m_cmdPrevious.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPrevious.Icon")));
			resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
			// 
			// m_tbMain
			// 
			this.m_tbMain.Corners.BottomLeft = 1;
			this.m_tbMain.Corners.BottomRight = 1;
			this.m_tbMain.Corners.TopLeft = 1;
			this.m_tbMain.Corners.TopRight = 1;
			resources.ApplyResources(this.m_tbMain, "m_tbMain");
			this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
			this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
			this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
			this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
			this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
			this.m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.Black;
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
			this.m_cmdAccept.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.Icon")));
			// 
			// ilIcons
			// 
			this.ilIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons.ImageStream")));
			this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.ilIcons.Images.SetKeyName(0, "");
			this.ilIcons.Images.SetKeyName(1, "");
			this.ilIcons.Images.SetKeyName(2, "");
			this.ilIcons.Images.SetKeyName(3, "Incidencias.ico");
			this.ilIcons.Images.SetKeyName(4, "tiempo_obligatorio.png");
			this.ilIcons.Images.SetKeyName(5, "horario_entradas.gif");
			// 
			// m_lvVariants
			// 
			this.m_lvVariants.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.m_lvVariants.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvVariants.ColumnModel = this.m_cmVariants;
			this.m_lvVariants.FullRowSelect = true;
			this.m_lvVariants.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lvVariants.HScroll = false;
			resources.ApplyResources(this.m_lvVariants, "m_lvVariants");
			this.m_lvVariants.MultiSelect = true;
			this.m_lvVariants.Name = "m_lvVariants";
			this.m_lvVariants.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvVariants.TableModel = this.m_tmVariants;
			this.m_lvVariants.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvVariants.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_lvVariants.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvVariants_CellButtonClicked);
			this.m_lvVariants.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvVariants_BeginEditing);
			this.m_lvVariants.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvVariants_EditingStopped);
			this.m_lvVariants.RowAdded += new XPTable.Events.TableModelEventHandler(this.m_lvVariants_RowAdded);
			this.m_lvVariants.RowRemoved += new XPTable.Events.TableModelEventHandler(this.m_lvVariants_RowRemoved);
			this.m_lvVariants.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvVariants_KeyDown);
			// 
			// m_cmVariants
			// 
			this.m_cmVariants.Columns.AddRange(new XPTable.Models.Column[] {
            this.chId,
            this.chVariantId,
            this.chWorkdayVariant,
            this.chAdd});
			this.m_cmVariants.HeaderHeight = 28;
			// 
			// chId
			// 
			this.chId.CanChangeVisibility = false;
			this.chId.DataType = XPTable.Editors.Input.Integer;
			this.chId.IsNullable = false;
			this.chId.MaximumWidth = 75;
			this.chId.MaxLength = 1;
			this.chId.MinimumWidth = 75;
			this.chId.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.chId, "chId");
			// 
			// chVariantId
			// 
			this.chVariantId.CanChangeVisibility = false;
			this.chVariantId.DataType = XPTable.Editors.Input.Text;
			this.chVariantId.IsNullable = false;
			this.chVariantId.MaximumWidth = 1024;
			this.chVariantId.MaxLength = 30;
			this.chVariantId.MinimumWidth = 16;
			this.chVariantId.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.chVariantId, "chVariantId");
			// 
			// chWorkdayVariant
			// 
			this.chWorkdayVariant.ApplyEnterpriseStyle = true;
			this.chWorkdayVariant.CanChangeVisibility = false;
			this.chWorkdayVariant.MaximumWidth = 1024;
			this.chWorkdayVariant.MinimumWidth = 16;
			resources.ApplyResources(this.chWorkdayVariant, "chWorkdayVariant");
			// 
			// chAdd
			// 
			this.chAdd.CanChangeVisibility = false;
			this.chAdd.MaximumWidth = 1024;
			this.chAdd.MinimumWidth = 16;
			resources.ApplyResources(this.chAdd, "chAdd");
			// 
			// m_tmVariants
			// 
			this.m_tmVariants.RowHeight = 25;
			// 
			// m_lvPayrolls
			// 
			this.m_lvPayrolls.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.m_lvPayrolls.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvPayrolls.ColumnModel = this.m_cmPayroll;
			this.m_lvPayrolls.FullRowSelect = true;
			this.m_lvPayrolls.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lvPayrolls.HScroll = false;
			resources.ApplyResources(this.m_lvPayrolls, "m_lvPayrolls");
			this.m_lvPayrolls.MultiSelect = true;
			this.m_lvPayrolls.Name = "m_lvPayrolls";
			this.m_lvPayrolls.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvPayrolls.TableModel = this.m_tmPayroll;
			this.m_lvPayrolls.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvPayrolls.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_lvPayrolls.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.lvPayroll_CellButtonClicked);
			this.m_lvPayrolls.BeginEditing += new XPTable.Events.CellEditEventHandler(this.lvPayroll_BeginEditing);
			this.m_lvPayrolls.EditingStopped += new XPTable.Events.CellEditEventHandler(this.lvPayroll_EditingStopped);
			this.m_lvPayrolls.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvPayroll_KeyDown);
			// 
			// m_cmPayroll
			// 
			this.m_cmPayroll.Columns.AddRange(new XPTable.Models.Column[] {
            this.chPayroll,
            this.chDayType,
            this.chAddPayroll});
			this.m_cmPayroll.HeaderHeight = 28;
			// 
			// chPayroll
			// 
			this.chPayroll.ApplyEnterpriseStyle = true;
			this.chPayroll.CanChangeVisibility = false;
			this.chPayroll.MaximumWidth = 1024;
			this.chPayroll.MinimumWidth = 16;
			resources.ApplyResources(this.chPayroll, "chPayroll");
			// 
			// chDayType
			// 
			this.chDayType.ApplyEnterpriseStyle = true;
			this.chDayType.CanChangeVisibility = false;
			this.chDayType.MaximumWidth = 1024;
			this.chDayType.MinimumWidth = 16;
			resources.ApplyResources(this.chDayType, "chDayType");
			// 
			// chAddPayroll
			// 
			this.chAddPayroll.CanChangeVisibility = false;
			this.chAddPayroll.MaximumWidth = 1024;
			this.chAddPayroll.MinimumWidth = 16;
			this.chAddPayroll.Sortable = false;
			resources.ApplyResources(this.chAddPayroll, "chAddPayroll");
			// 
			// m_tmPayroll
			// 
			this.m_tmPayroll.RowHeight = 25;
			// 
			// m_gbEventValidTimeSlots
			// 
			this.m_gbEventValidTimeSlots.BackColor = System.Drawing.Color.Transparent;
			this.m_gbEventValidTimeSlots.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbEventValidTimeSlots.BackgroundTexture")));
			this.m_gbEventValidTimeSlots.Controls.Add(this.m_lvEventValidTimeSlots);
			this.m_gbEventValidTimeSlots.Corners.BottomLeft = 3;
			this.m_gbEventValidTimeSlots.Corners.BottomRight = 3;
			this.m_gbEventValidTimeSlots.Corners.TopLeft = 3;
			this.m_gbEventValidTimeSlots.Corners.TopRight = 3;
			this.m_gbEventValidTimeSlots.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbEventValidTimeSlots.HeaderSize = 20;
			this.m_gbEventValidTimeSlots.Icon = null;
			this.m_gbEventValidTimeSlots.InvalidateStyles = false;
			resources.ApplyResources(this.m_gbEventValidTimeSlots, "m_gbEventValidTimeSlots");
			this.m_gbEventValidTimeSlots.Name = "m_gbEventValidTimeSlots";
			this.m_gbEventValidTimeSlots.StyleDisabled.Body.Angle = 90;
			this.m_gbEventValidTimeSlots.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbEventValidTimeSlots.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbEventValidTimeSlots.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbEventValidTimeSlots.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbEventValidTimeSlots.StyleDisabled.BorderWidth = 0;
			this.m_gbEventValidTimeSlots.StyleDisabled.Header.Angle = 90;
			this.m_gbEventValidTimeSlots.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbEventValidTimeSlots.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbEventValidTimeSlots.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbEventValidTimeSlots.StyleDisabled.ShowSeparator = false;
			this.m_gbEventValidTimeSlots.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbEventValidTimeSlots.StyleNormal.Body.Angle = 90;
			this.m_gbEventValidTimeSlots.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbEventValidTimeSlots.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbEventValidTimeSlots.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbEventValidTimeSlots.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbEventValidTimeSlots.StyleNormal.BorderWidth = 0;
			this.m_gbEventValidTimeSlots.StyleNormal.Header.Angle = 90;
			this.m_gbEventValidTimeSlots.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbEventValidTimeSlots.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbEventValidTimeSlots.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbEventValidTimeSlots.StyleNormal.ShowSeparator = false;
			this.m_gbEventValidTimeSlots.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbEventValidTimeSlots.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lvEventValidTimeSlots
			// 
			this.m_lvEventValidTimeSlots.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.m_lvEventValidTimeSlots, "m_lvEventValidTimeSlots");
			this.m_lvEventValidTimeSlots.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvEventValidTimeSlots.ColumnModel = this.m_cmIncidents;
			this.m_lvEventValidTimeSlots.FullRowSelect = true;
			this.m_lvEventValidTimeSlots.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lvEventValidTimeSlots.HScroll = false;
			this.m_lvEventValidTimeSlots.Name = "m_lvEventValidTimeSlots";
			this.m_lvEventValidTimeSlots.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvEventValidTimeSlots.TableModel = this.m_tmEvents;
			this.m_lvEventValidTimeSlots.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvEventValidTimeSlots.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_lvEventValidTimeSlots.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvEventValidTimeSlots_CellButtonClicked);
			this.m_lvEventValidTimeSlots.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvEventValidTimeSlots_BeginEditing);
			this.m_lvEventValidTimeSlots.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvEventValidTimeSlots_EditingStopped);
			this.m_lvEventValidTimeSlots.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvEventValidTimeSlots_KeyDown);
			// 
			// m_cmIncidents
			// 
			this.m_cmIncidents.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_cmbColDay,
            this.m_timeColFrom,
            this.m_timeColTo,
            this.m_cmbColIncidents,
            this.m_cmdColAdd});
			this.m_cmIncidents.HeaderHeight = 28;
			// 
			// m_cmbColDay
			// 
			this.m_cmbColDay.ApplyEnterpriseStyle = true;
			this.m_cmbColDay.CanChangeVisibility = false;
			this.m_cmbColDay.MaximumWidth = 168;
			this.m_cmbColDay.MinimumWidth = 110;
			resources.ApplyResources(this.m_cmbColDay, "m_cmbColDay");
			// 
			// m_timeColFrom
			// 
			this.m_timeColFrom.CanChangeVisibility = false;
			this.m_timeColFrom.Format = "hh:mm";
			this.m_timeColFrom.IsNullable = false;
			this.m_timeColFrom.MaximumWidth = 143;
			this.m_timeColFrom.MinimumWidth = 50;
			resources.ApplyResources(this.m_timeColFrom, "m_timeColFrom");
			// 
			// m_timeColTo
			// 
			this.m_timeColTo.CanChangeVisibility = false;
			this.m_timeColTo.Format = "hh:mm";
			this.m_timeColTo.IsNullable = false;
			this.m_timeColTo.MaximumWidth = 125;
			this.m_timeColTo.MinimumWidth = 50;
			resources.ApplyResources(this.m_timeColTo, "m_timeColTo");
			// 
			// m_cmbColIncidents
			// 
			this.m_cmbColIncidents.ApplyEnterpriseStyle = true;
			this.m_cmbColIncidents.CanChangeVisibility = false;
			this.m_cmbColIncidents.MaximumWidth = 220;
			this.m_cmbColIncidents.MinimumWidth = 120;
			resources.ApplyResources(this.m_cmbColIncidents, "m_cmbColIncidents");
			// 
			// m_cmdColAdd
			// 
			this.m_cmdColAdd.CanChangeVisibility = false;
			this.m_cmdColAdd.MaximumWidth = 25;
			this.m_cmdColAdd.MinimumWidth = 16;
			resources.ApplyResources(this.m_cmdColAdd, "m_cmdColAdd");
			// 
			// m_tmEvents
			// 
			this.m_tmEvents.RowHeight = 25;
			// 
			// gbBreaks
			// 
			this.gbBreaks.BackColor = System.Drawing.Color.Transparent;
			this.gbBreaks.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbBreaks.BackgroundTexture")));
			this.gbBreaks.Controls.Add(this.m_cmbBreaks);
			this.gbBreaks.Controls.Add(this.m_lblBreaks);
			this.gbBreaks.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.gbBreaks.HeaderSize = 20;
			this.gbBreaks.Icon = null;
			this.gbBreaks.InvalidateStyles = false;
			resources.ApplyResources(this.gbBreaks, "gbBreaks");
			this.gbBreaks.Name = "gbBreaks";
			this.gbBreaks.StyleDisabled.Body.Angle = 90;
			this.gbBreaks.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.gbBreaks.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.gbBreaks.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.gbBreaks.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.gbBreaks.StyleDisabled.BorderWidth = 0;
			this.gbBreaks.StyleDisabled.Header.Angle = 90;
			this.gbBreaks.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.gbBreaks.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.gbBreaks.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.gbBreaks.StyleDisabled.ShowSeparator = false;
			this.gbBreaks.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.gbBreaks.StyleNormal.Body.Angle = 90;
			this.gbBreaks.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.gbBreaks.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.gbBreaks.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.gbBreaks.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.gbBreaks.StyleNormal.BorderWidth = 0;
			this.gbBreaks.StyleNormal.Header.Angle = 90;
			this.gbBreaks.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.gbBreaks.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.gbBreaks.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.gbBreaks.StyleNormal.ShowSeparator = false;
			this.gbBreaks.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbBreaks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_cmbBreaks
			// 
			resources.ApplyResources(this.m_cmbBreaks, "m_cmbBreaks");
			this.m_cmbBreaks.DbField = "IdInterrupcion";
			this.m_cmbBreaks.DroppedDown = false;
			this.m_cmbBreaks.InvalidateStyles = false;
			this.m_cmbBreaks.IsDbNullable = true;
			this.m_cmbBreaks.MaxDropDownItems = 8;
			this.m_cmbBreaks.Name = "m_cmbBreaks";
			this.m_cmbBreaks.SelectedIndex = -1;
			this.m_cmbBreaks.SelectedItem = null;
			this.m_cmbBreaks.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.m_cmbBreaks.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_cmbBreaks.StyleDisabled.BorderWidth = 2;
			this.m_cmbBreaks.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbBreaks.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbBreaks.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_cmbBreaks.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbBreaks.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cmbBreaks.StyleError.BorderWidth = 2;
			this.m_cmbBreaks.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbBreaks.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbBreaks.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cmbBreaks.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbBreaks.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_cmbBreaks.StyleFocused.BorderWidth = 2;
			this.m_cmbBreaks.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbBreaks.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbBreaks.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.m_cmbBreaks.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbBreaks.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_cmbBreaks.StyleNormal.BorderWidth = 2;
			this.m_cmbBreaks.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbBreaks.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbBreaks.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			// 
			// m_lblBreaks
			// 
			resources.ApplyResources(this.m_lblBreaks, "m_lblBreaks");
			this.m_lblBreaks.Name = "m_lblBreaks";
			// 
			// m_gbEventJustification
			// 
			this.m_gbEventJustification.BackColor = System.Drawing.Color.Transparent;
			this.m_gbEventJustification.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbEventJustification.BackgroundTexture")));
			this.m_gbEventJustification.Controls.Add(this.m_cmbJustifyFromStart);
			this.m_gbEventJustification.Controls.Add(this.m_cmbJustifyEntryEvent);
			this.m_gbEventJustification.Controls.Add(this.m_chkJustifyFromStart);
			this.m_gbEventJustification.Controls.Add(this.m_chkJustifySessionTime);
			this.m_gbEventJustification.Controls.Add(this.m_chkJustifySessionEvents);
			this.m_gbEventJustification.Controls.Add(this.m_chkJustifyEntryEvent);
			this.m_gbEventJustification.Controls.Add(this.m_chkJustifyLateEntryCalendar);
			this.m_gbEventJustification.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbEventJustification.HeaderSize = 20;
			this.m_gbEventJustification.Icon = null;
			this.m_gbEventJustification.InvalidateStyles = false;
			resources.ApplyResources(this.m_gbEventJustification, "m_gbEventJustification");
			this.m_gbEventJustification.Name = "m_gbEventJustification";
			this.m_gbEventJustification.StyleDisabled.Body.Angle = 90;
			this.m_gbEventJustification.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbEventJustification.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbEventJustification.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbEventJustification.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbEventJustification.StyleDisabled.BorderWidth = 0;
			this.m_gbEventJustification.StyleDisabled.Header.Angle = 90;
			this.m_gbEventJustification.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbEventJustification.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbEventJustification.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbEventJustification.StyleDisabled.ShowSeparator = false;
			this.m_gbEventJustification.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbEventJustification.StyleNormal.Body.Angle = 90;
			this.m_gbEventJustification.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbEventJustification.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbEventJustification.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbEventJustification.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbEventJustification.StyleNormal.BorderWidth = 0;
			this.m_gbEventJustification.StyleNormal.Header.Angle = 90;
			this.m_gbEventJustification.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbEventJustification.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbEventJustification.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbEventJustification.StyleNormal.ShowSeparator = false;
			this.m_gbEventJustification.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbEventJustification.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_cmbJustifyFromStart
			// 
			resources.ApplyResources(this.m_cmbJustifyFromStart, "m_cmbJustifyFromStart");
			this.m_cmbJustifyFromStart.DbField = "JustificarIncidenciasValor";
			this.m_cmbJustifyFromStart.DroppedDown = false;
			this.m_cmbJustifyFromStart.InvalidateStyles = false;
			this.m_cmbJustifyFromStart.IsDbNullable = true;
			this.m_cmbJustifyFromStart.Items.AddRange(new object[] {
            this.ici_SessionStart,
            this.ici_EarlyEntryLimit,
            this.ici_LateEntryLimit});
			this.m_cmbJustifyFromStart.KeyType = DrasaNix.KeyType.Int;
			this.m_cmbJustifyFromStart.MaxDropDownItems = 8;
			this.m_cmbJustifyFromStart.Name = "m_cmbJustifyFromStart";
			this.m_cmbJustifyFromStart.SelectedIndex = -1;
			this.m_cmbJustifyFromStart.SelectedItem = null;
			// 
			// ici_SessionStart
			// 
			this.ici_SessionStart.Image = null;
			resources.ApplyResources(this.ici_SessionStart, "ici_SessionStart");
			this.ici_SessionStart.Key = "1";
			// 
			// ici_EarlyEntryLimit
			// 
			this.ici_EarlyEntryLimit.Image = null;
			resources.ApplyResources(this.ici_EarlyEntryLimit, "ici_EarlyEntryLimit");
			this.ici_EarlyEntryLimit.Key = "2";
			// 
			// ici_LateEntryLimit
			// 
			this.ici_LateEntryLimit.Image = null;
			resources.ApplyResources(this.ici_LateEntryLimit, "ici_LateEntryLimit");
			this.ici_LateEntryLimit.Key = "3";
			// 
			// m_cmbJustifyEntryEvent
			// 
			this.m_cmbJustifyEntryEvent.DbField = "JustIncidenciaEntradaValor";
			this.m_cmbJustifyEntryEvent.DroppedDown = false;
			this.m_cmbJustifyEntryEvent.InvalidateStyles = false;
			this.m_cmbJustifyEntryEvent.IsDbNullable = true;
			this.m_cmbJustifyEntryEvent.Items.AddRange(new object[] {
            this.ici_SessionEnd,
            this.ici_EarlyExitLimit,
            this.ici_LateExitLimit});
			this.m_cmbJustifyEntryEvent.KeyType = DrasaNix.KeyType.Int;
			resources.ApplyResources(this.m_cmbJustifyEntryEvent, "m_cmbJustifyEntryEvent");
			this.m_cmbJustifyEntryEvent.MaxDropDownItems = 8;
			this.m_cmbJustifyEntryEvent.Name = "m_cmbJustifyEntryEvent";
			this.m_cmbJustifyEntryEvent.SelectedIndex = -1;
			this.m_cmbJustifyEntryEvent.SelectedItem = null;
			// 
			// ici_SessionEnd
			// 
			this.ici_SessionEnd.Image = null;
			resources.ApplyResources(this.ici_SessionEnd, "ici_SessionEnd");
			this.ici_SessionEnd.Key = "1";
			// 
			// ici_EarlyExitLimit
			// 
			this.ici_EarlyExitLimit.Image = null;
			resources.ApplyResources(this.ici_EarlyExitLimit, "ici_EarlyExitLimit");
			this.ici_EarlyExitLimit.Key = "2";
			// 
			// ici_LateExitLimit
			// 
			this.ici_LateExitLimit.Image = null;
			resources.ApplyResources(this.ici_LateExitLimit, "ici_LateExitLimit");
			this.ici_LateExitLimit.Key = "3";
			// 
			// m_chkJustifyFromStart
			// 
			resources.ApplyResources(this.m_chkJustifyFromStart, "m_chkJustifyFromStart");
			this.m_chkJustifyFromStart.DbField = "JustificarIncidencias";
			this.m_chkJustifyFromStart.Error = false;
			this.m_chkJustifyFromStart.Name = "m_chkJustifyFromStart";
			this.m_chkJustifyFromStart.CheckedChanged += new System.EventHandler(this.m_chkJustifyFromStart_CheckedChanged);
			// 
			// m_chkJustifySessionTime
			// 
			resources.ApplyResources(this.m_chkJustifySessionTime, "m_chkJustifySessionTime");
			this.m_chkJustifySessionTime.DbField = "JustificarTiempoSession";
			this.m_chkJustifySessionTime.Error = false;
			this.m_chkJustifySessionTime.Name = "m_chkJustifySessionTime";
			// 
			// m_chkJustifySessionEvents
			// 
			resources.ApplyResources(this.m_chkJustifySessionEvents, "m_chkJustifySessionEvents");
			this.m_chkJustifySessionEvents.DbField = "JustificarSoloSesion";
			this.m_chkJustifySessionEvents.Error = false;
			this.m_chkJustifySessionEvents.Name = "m_chkJustifySessionEvents";
			// 
			// m_chkJustifyEntryEvent
			// 
			resources.ApplyResources(this.m_chkJustifyEntryEvent, "m_chkJustifyEntryEvent");
			this.m_chkJustifyEntryEvent.DbField = "JustificarIncidenciaEntrada";
			this.m_chkJustifyEntryEvent.Error = false;
			this.m_chkJustifyEntryEvent.Name = "m_chkJustifyEntryEvent";
			this.m_chkJustifyEntryEvent.CheckedChanged += new System.EventHandler(this.m_chkJustifyEntryEvent_CheckedChanged);
			// 
			// m_chkJustifyLateEntryCalendar
			// 
			resources.ApplyResources(this.m_chkJustifyLateEntryCalendar, "m_chkJustifyLateEntryCalendar");
			this.m_chkJustifyLateEntryCalendar.DbField = "JustificarRetrasoCalendario";
			this.m_chkJustifyLateEntryCalendar.Error = false;
			this.m_chkJustifyLateEntryCalendar.Name = "m_chkJustifyLateEntryCalendar";
			// 
			// m_lvMaxMinTime
			// 
			this.m_lvMaxMinTime.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.m_lvMaxMinTime, "m_lvMaxMinTime");
			this.m_lvMaxMinTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvMaxMinTime.ColumnModel = this.m_cmMaxMinTime;
			this.m_lvMaxMinTime.FullRowSelect = true;
			this.m_lvMaxMinTime.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lvMaxMinTime.HScroll = false;
			this.m_lvMaxMinTime.MultiSelect = true;
			this.m_lvMaxMinTime.Name = "m_lvMaxMinTime";
			this.m_lvMaxMinTime.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvMaxMinTime.TableModel = this.m_tmMaxMinTime;
			this.m_lvMaxMinTime.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvMaxMinTime.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_lvMaxMinTime.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvMaxMinTime_CellButtonClicked);
			this.m_lvMaxMinTime.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvMaxMinTime_BeginEditing);
			this.m_lvMaxMinTime.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvMaxMinTime_EditingStopped);
			this.m_lvMaxMinTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvMaxMinTime_KeyDown);
			// 
			// m_cmMaxMinTime
			// 
			this.m_cmMaxMinTime.Columns.AddRange(new XPTable.Models.Column[] {
            this.chIncident,
            this.chIncidentUpdate,
            this.chMaxMin,
            this.chVariantForce,
            this.chTime,
            this.chReal,
            this.chAddIncident});
			this.m_cmMaxMinTime.HeaderHeight = 28;
			// 
			// chIncident
			// 
			this.chIncident.ApplyEnterpriseStyle = true;
			this.chIncident.CanChangeVisibility = false;
			this.chIncident.MaximumWidth = 149;
			this.chIncident.MinimumWidth = 129;
			this.chIncident.Sortable = false;
			resources.ApplyResources(this.chIncident, "chIncident");
			// 
			// chIncidentUpdate
			// 
			this.chIncidentUpdate.ApplyEnterpriseStyle = true;
			this.chIncidentUpdate.CanChangeVisibility = false;
			this.chIncidentUpdate.MaximumWidth = 153;
			this.chIncidentUpdate.MinimumWidth = 153;
			this.chIncidentUpdate.Sortable = false;
			resources.ApplyResources(this.chIncidentUpdate, "chIncidentUpdate");
			// 
			// chMaxMin
			// 
			this.chMaxMin.ApplyEnterpriseStyle = true;
			this.chMaxMin.CanChangeVisibility = false;
			this.chMaxMin.MaximumWidth = 108;
			this.chMaxMin.MinimumWidth = 108;
			this.chMaxMin.Sortable = false;
			resources.ApplyResources(this.chMaxMin, "chMaxMin");
			// 
			// chVariantForce
			// 
			this.chVariantForce.Alignment = XPTable.Models.ColumnAlignment.Center;
			this.chVariantForce.CanChangeVisibility = false;
			this.chVariantForce.DrawText = false;
			this.chVariantForce.MaximumWidth = 48;
			this.chVariantForce.MinimumWidth = 46;
			this.chVariantForce.Sortable = false;
			resources.ApplyResources(this.chVariantForce, "chVariantForce");
			// 
			// chTime
			// 
			this.chTime.CanChangeVisibility = false;
			this.chTime.Format = "hh\'h\' mm\'m\'";
			this.chTime.IsNullable = false;
			this.chTime.MaximumWidth = 60;
			this.chTime.MinimumWidth = 60;
			this.chTime.Sortable = false;
			resources.ApplyResources(this.chTime, "chTime");
			// 
			// chReal
			// 
			this.chReal.Alignment = XPTable.Models.ColumnAlignment.Center;
			this.chReal.CanChangeVisibility = false;
			this.chReal.DrawText = false;
			this.chReal.MaximumWidth = 73;
			this.chReal.MinimumWidth = 73;
			this.chReal.Sortable = false;
			resources.ApplyResources(this.chReal, "chReal");
			// 
			// chAddIncident
			// 
			this.chAddIncident.CanChangeVisibility = false;
			this.chAddIncident.MaximumWidth = 25;
			this.chAddIncident.MinimumWidth = 25;
			this.chAddIncident.Sortable = false;
			resources.ApplyResources(this.chAddIncident, "chAddIncident");
			// 
			// m_tmMaxMinTime
			// 
			this.m_tmMaxMinTime.RowHeight = 25;
			// 
			// m_gbMaximumMinimumTime
			// 
			this.m_gbMaximumMinimumTime.BackColor = System.Drawing.Color.Transparent;
			this.m_gbMaximumMinimumTime.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbMaximumMinimumTime.BackgroundTexture")));
			this.m_gbMaximumMinimumTime.Controls.Add(this.m_lvMaxMinTime);
			this.m_gbMaximumMinimumTime.Controls.Add(this.m_chkHolidayMinimumTime);
			this.m_gbMaximumMinimumTime.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbMaximumMinimumTime.HeaderSize = 20;
			this.m_gbMaximumMinimumTime.Icon = null;
			this.m_gbMaximumMinimumTime.InvalidateStyles = false;
			resources.ApplyResources(this.m_gbMaximumMinimumTime, "m_gbMaximumMinimumTime");
			this.m_gbMaximumMinimumTime.Name = "m_gbMaximumMinimumTime";
			this.m_gbMaximumMinimumTime.StyleDisabled.Body.Angle = 90;
			this.m_gbMaximumMinimumTime.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbMaximumMinimumTime.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbMaximumMinimumTime.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbMaximumMinimumTime.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbMaximumMinimumTime.StyleDisabled.BorderWidth = 0;
			this.m_gbMaximumMinimumTime.StyleDisabled.Header.Angle = 90;
			this.m_gbMaximumMinimumTime.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbMaximumMinimumTime.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbMaximumMinimumTime.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbMaximumMinimumTime.StyleDisabled.ShowSeparator = false;
			this.m_gbMaximumMinimumTime.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbMaximumMinimumTime.StyleNormal.Body.Angle = 90;
			this.m_gbMaximumMinimumTime.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbMaximumMinimumTime.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbMaximumMinimumTime.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbMaximumMinimumTime.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbMaximumMinimumTime.StyleNormal.BorderWidth = 0;
			this.m_gbMaximumMinimumTime.StyleNormal.Header.Angle = 90;
			this.m_gbMaximumMinimumTime.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbMaximumMinimumTime.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbMaximumMinimumTime.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbMaximumMinimumTime.StyleNormal.ShowSeparator = false;
			this.m_gbMaximumMinimumTime.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbMaximumMinimumTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_chkHolidayMinimumTime
			// 
			resources.ApplyResources(this.m_chkHolidayMinimumTime, "m_chkHolidayMinimumTime");
			this.m_chkHolidayMinimumTime.DbField = "ForzarMinimoFestivo";
			this.m_chkHolidayMinimumTime.Error = false;
			this.m_chkHolidayMinimumTime.Name = "m_chkHolidayMinimumTime";
			// 
			// m_chkObligatoryAttendance
			// 
			resources.ApplyResources(this.m_chkObligatoryAttendance, "m_chkObligatoryAttendance");
			this.m_chkObligatoryAttendance.DbField = null;
			this.m_chkObligatoryAttendance.Error = false;
			this.m_chkObligatoryAttendance.Name = "m_chkObligatoryAttendance";
			this.m_chkObligatoryAttendance.UseVisualStyleBackColor = true;
			this.m_chkObligatoryAttendance.CheckedChanged += new System.EventHandler(this.m_chkObligatoryAttendance_CheckedChanged);
			// 
			// m_gbCloseEvent
			// 
			this.m_gbCloseEvent.BackColor = System.Drawing.Color.Transparent;
			this.m_gbCloseEvent.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbCloseEvent.BackgroundTexture")));
			this.m_gbCloseEvent.Controls.Add(this.m_udMaxHours);
			this.m_gbCloseEvent.Controls.Add(this.m_rbCloseOnNextPunch);
			this.m_gbCloseEvent.Controls.Add(this.m_rbCloseMaxHours);
			this.m_gbCloseEvent.Controls.Add(this.m_rbCloseOnSessionStart);
			this.m_gbCloseEvent.DbField = "ModoFinIncidenciaFuera";
			resources.ApplyResources(this.m_gbCloseEvent, "m_gbCloseEvent");
			this.m_gbCloseEvent.Error = false;
			this.m_gbCloseEvent.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbCloseEvent.HeaderSize = 20;
			this.m_gbCloseEvent.Icon = null;
			this.m_gbCloseEvent.InvalidateStyles = false;
			this.m_gbCloseEvent.IsNullable = false;
			this.m_gbCloseEvent.Name = "m_gbCloseEvent";
			this.m_gbCloseEvent.StyleDisabled.Body.Angle = 90;
			this.m_gbCloseEvent.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbCloseEvent.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbCloseEvent.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbCloseEvent.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbCloseEvent.StyleDisabled.BorderWidth = 0;
			this.m_gbCloseEvent.StyleDisabled.Header.Angle = 90;
			this.m_gbCloseEvent.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbCloseEvent.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbCloseEvent.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbCloseEvent.StyleDisabled.ShowSeparator = false;
			this.m_gbCloseEvent.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbCloseEvent.StyleNormal.Body.Angle = 90;
			this.m_gbCloseEvent.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbCloseEvent.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbCloseEvent.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbCloseEvent.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbCloseEvent.StyleNormal.BorderWidth = 0;
			this.m_gbCloseEvent.StyleNormal.Header.Angle = 90;
			this.m_gbCloseEvent.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbCloseEvent.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbCloseEvent.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbCloseEvent.StyleNormal.ShowSeparator = false;
			this.m_gbCloseEvent.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbCloseEvent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_udMaxHours
			// 
			this.m_udMaxHours.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udMaxHours.DbField = "TiempoFinIncidenciaFuera";
			this.m_udMaxHours.DefaultDataType = DrasaNix.DataType.Int;
			resources.ApplyResources(this.m_udMaxHours, "m_udMaxHours");
			this.m_udMaxHours.HideWhenDisabled = false;
			this.m_udMaxHours.InvalidateStyles = false;
			this.m_udMaxHours.IsDbNullable = false;
			this.m_udMaxHours.IsNull = false;
			this.m_udMaxHours.IsNullable = false;
			this.m_udMaxHours.Name = "m_udMaxHours";
			this.m_udMaxHours.StyleButtonsClick.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.m_udMaxHours.StyleButtonsClick.BorderWidth = 0;
			this.m_udMaxHours.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_udMaxHours.StyleButtonsClick.GradientInfo.Angle = 90;
			this.m_udMaxHours.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.Transparent;
			this.m_udMaxHours.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.Transparent;
			this.m_udMaxHours.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
			this.m_udMaxHours.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
			this.m_udMaxHours.StyleButtonsDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_udMaxHours.StyleButtonsDisabled.BorderWidth = 0;
			this.m_udMaxHours.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_udMaxHours.StyleButtonsDisabled.GradientInfo.Angle = 90;
			this.m_udMaxHours.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
			this.m_udMaxHours.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.Transparent;
			this.m_udMaxHours.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
			this.m_udMaxHours.StyleButtonsDisabled.TextColor = System.Drawing.Color.Black;
			this.m_udMaxHours.StyleButtonsNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_udMaxHours.StyleButtonsNormal.BorderWidth = 0;
			this.m_udMaxHours.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_udMaxHours.StyleButtonsNormal.GradientInfo.Angle = 90;
			this.m_udMaxHours.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.Transparent;
			this.m_udMaxHours.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.Transparent;
			this.m_udMaxHours.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
			this.m_udMaxHours.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
			this.m_udMaxHours.StyleButtonsOver.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
			this.m_udMaxHours.StyleButtonsOver.BorderWidth = 0;
			this.m_udMaxHours.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_udMaxHours.StyleButtonsOver.GradientInfo.Angle = 90;
			this.m_udMaxHours.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.Transparent;
			this.m_udMaxHours.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.Transparent;
			this.m_udMaxHours.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
			this.m_udMaxHours.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
			this.m_udMaxHours.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_udMaxHours.StyleDisabled.BorderWidth = 2;
			this.m_udMaxHours.StyleDisabled.DrawInnerButtons = true;
			this.m_udMaxHours.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_udMaxHours.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo")));
			this.m_udMaxHours.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_udMaxHours.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_udMaxHours.StyleError.BorderWidth = 2;
			this.m_udMaxHours.StyleError.DrawInnerButtons = true;
			this.m_udMaxHours.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_udMaxHours.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo1")));
			this.m_udMaxHours.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_udMaxHours.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_udMaxHours.StyleFocused.BorderWidth = 2;
			this.m_udMaxHours.StyleFocused.DrawInnerButtons = true;
			this.m_udMaxHours.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_udMaxHours.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo2")));
			this.m_udMaxHours.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_udMaxHours.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_udMaxHours.StyleNormal.BorderWidth = 2;
			this.m_udMaxHours.StyleNormal.DrawInnerButtons = true;
			this.m_udMaxHours.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_udMaxHours.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo3")));
			this.m_udMaxHours.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_udMaxHours.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToBeginning;
			this.m_udMaxHours.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_rbCloseOnNextPunch
			// 
			resources.ApplyResources(this.m_rbCloseOnNextPunch, "m_rbCloseOnNextPunch");
			this.m_rbCloseOnNextPunch.Checked = true;
			this.m_rbCloseOnNextPunch.Name = "m_rbCloseOnNextPunch";
			this.m_rbCloseOnNextPunch.TabStop = true;
			// 
			// m_rbCloseMaxHours
			// 
			resources.ApplyResources(this.m_rbCloseMaxHours, "m_rbCloseMaxHours");
			this.m_rbCloseMaxHours.Name = "m_rbCloseMaxHours";
			this.m_rbCloseMaxHours.CheckedChanged += new System.EventHandler(this.m_rbCloseMaxHours_CheckedChanged);
			// 
			// m_rbCloseOnSessionStart
			// 
			resources.ApplyResources(this.m_rbCloseOnSessionStart, "m_rbCloseOnSessionStart");
			this.m_rbCloseOnSessionStart.Name = "m_rbCloseOnSessionStart";
			// 
			// m_gbStartEvent
			// 
			this.m_gbStartEvent.BackColor = System.Drawing.Color.Transparent;
			this.m_gbStartEvent.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbStartEvent.BackgroundTexture")));
			this.m_gbStartEvent.Controls.Add(this.m_rbStartWithPunch);
			this.m_gbStartEvent.Controls.Add(this.m_rbStartOnSessionEnding);
			this.m_gbStartEvent.DbField = "ModoInicioIncidenciaFuera";
			resources.ApplyResources(this.m_gbStartEvent, "m_gbStartEvent");
			this.m_gbStartEvent.Error = false;
			this.m_gbStartEvent.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbStartEvent.HeaderSize = 20;
			this.m_gbStartEvent.Icon = null;
			this.m_gbStartEvent.InvalidateStyles = false;
			this.m_gbStartEvent.IsNullable = false;
			this.m_gbStartEvent.Name = "m_gbStartEvent";
			this.m_gbStartEvent.StyleDisabled.Body.Angle = 90;
			this.m_gbStartEvent.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbStartEvent.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbStartEvent.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbStartEvent.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbStartEvent.StyleDisabled.BorderWidth = 0;
			this.m_gbStartEvent.StyleDisabled.Header.Angle = 90;
			this.m_gbStartEvent.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbStartEvent.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbStartEvent.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbStartEvent.StyleDisabled.ShowSeparator = false;
			this.m_gbStartEvent.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbStartEvent.StyleNormal.Body.Angle = 90;
			this.m_gbStartEvent.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbStartEvent.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbStartEvent.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbStartEvent.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbStartEvent.StyleNormal.BorderWidth = 0;
			this.m_gbStartEvent.StyleNormal.Header.Angle = 90;
			this.m_gbStartEvent.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbStartEvent.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbStartEvent.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbStartEvent.StyleNormal.ShowSeparator = false;
			this.m_gbStartEvent.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbStartEvent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_rbStartWithPunch
			// 
			resources.ApplyResources(this.m_rbStartWithPunch, "m_rbStartWithPunch");
			this.m_rbStartWithPunch.Checked = true;
			this.m_rbStartWithPunch.Name = "m_rbStartWithPunch";
			this.m_rbStartWithPunch.TabStop = true;
			// 
			// m_rbStartOnSessionEnding
			// 
			resources.ApplyResources(this.m_rbStartOnSessionEnding, "m_rbStartOnSessionEnding");
			this.m_rbStartOnSessionEnding.Name = "m_rbStartOnSessionEnding";
			// 
			// m_chkJustifyOutWorkday
			// 
			resources.ApplyResources(this.m_chkJustifyOutWorkday, "m_chkJustifyOutWorkday");
			this.m_chkJustifyOutWorkday.DbField = "JustificarFueraHorario";
			this.m_chkJustifyOutWorkday.Error = false;
			this.m_chkJustifyOutWorkday.ForeColor = System.Drawing.Color.Black;
			this.m_chkJustifyOutWorkday.Name = "m_chkJustifyOutWorkday";
			this.m_chkJustifyOutWorkday.CheckedChanged += new System.EventHandler(this.m_chkJustifyOutWorkday_CheckedChanged);
			// 
			// m_cmRotatives
			// 
			this.m_cmRotatives.Columns.AddRange(new XPTable.Models.Column[] {
            this.chShiftCode,
            this.chBreak,
            this.chAddRotative});
			this.m_cmRotatives.HeaderHeight = 28;
			// 
			// chShiftCode
			// 
			this.chShiftCode.ApplyEnterpriseStyle = true;
			this.chShiftCode.CanChangeVisibility = false;
			this.chShiftCode.MaximumWidth = 1024;
			this.chShiftCode.MinimumWidth = 16;
			this.chShiftCode.Sortable = false;
			resources.ApplyResources(this.chShiftCode, "chShiftCode");
			// 
			// chBreak
			// 
			this.chBreak.ApplyEnterpriseStyle = true;
			this.chBreak.CanChangeVisibility = false;
			this.chBreak.MaximumWidth = 1024;
			this.chBreak.MinimumWidth = 16;
			this.chBreak.Sortable = false;
			resources.ApplyResources(this.chBreak, "chBreak");
			// 
			// chAddRotative
			// 
			this.chAddRotative.CanChangeVisibility = false;
			this.chAddRotative.MaximumWidth = 1024;
			this.chAddRotative.MinimumWidth = 16;
			resources.ApplyResources(this.chAddRotative, "chAddRotative");
			// 
			// m_tmRotatives
			// 
			this.m_tmRotatives.RowHeight = 25;
			// 
			// m_cmdAssign
			// 
			resources.ApplyResources(this.m_cmdAssign, "m_cmdAssign");
			this.m_cmdAssign.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAssign.BackgroundTexture")));
			this.m_cmdAssign.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAssign.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAssign.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAssign.DropDownVisible = false;
			this.m_cmdAssign.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdAssign.Icon")));
			this.m_cmdAssign.InvalidateStyles = false;
			this.m_cmdAssign.Name = "m_cmdAssign";
			this.m_cmdAssign.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdAssign.Click += new System.EventHandler(this.m_cmdAssign_Click);
			// 
			// m_gbWorkdayLimits
			// 
			resources.ApplyResources(this.m_gbWorkdayLimits, "m_gbWorkdayLimits");
			this.m_gbWorkdayLimits.BackColor = System.Drawing.Color.Transparent;
			this.m_gbWorkdayLimits.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbWorkdayLimits.BackgroundTexture")));
			this.m_gbWorkdayLimits.Controls.Add(this.m_udUpperLimit);
			this.m_gbWorkdayLimits.Controls.Add(this.m_lblUpperLimit);
			this.m_gbWorkdayLimits.Controls.Add(this.m_lblLowerLimit);
			this.m_gbWorkdayLimits.Controls.Add(this.m_udLowerLimit);
			this.m_gbWorkdayLimits.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbWorkdayLimits.HeaderSize = 20;
			this.m_gbWorkdayLimits.Icon = null;
			this.m_gbWorkdayLimits.InvalidateStyles = false;
			this.m_gbWorkdayLimits.Name = "m_gbWorkdayLimits";
			this.m_gbWorkdayLimits.StyleDisabled.Body.Angle = 90;
			this.m_gbWorkdayLimits.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbWorkdayLimits.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbWorkdayLimits.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbWorkdayLimits.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbWorkdayLimits.StyleDisabled.BorderWidth = 0;
			this.m_gbWorkdayLimits.StyleDisabled.Header.Angle = 90;
			this.m_gbWorkdayLimits.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbWorkdayLimits.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbWorkdayLimits.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbWorkdayLimits.StyleDisabled.ShowSeparator = false;
			this.m_gbWorkdayLimits.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbWorkdayLimits.StyleNormal.Body.Angle = 90;
			this.m_gbWorkdayLimits.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbWorkdayLimits.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbWorkdayLimits.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbWorkdayLimits.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbWorkdayLimits.StyleNormal.BorderWidth = 0;
			this.m_gbWorkdayLimits.StyleNormal.Header.Angle = 90;
			this.m_gbWorkdayLimits.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbWorkdayLimits.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbWorkdayLimits.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbWorkdayLimits.StyleNormal.ShowSeparator = false;
			this.m_gbWorkdayLimits.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbWorkdayLimits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_udUpperLimit
			// 
			this.m_udUpperLimit.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udUpperLimit.DbField = "Hasta";
			this.m_udUpperLimit.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udUpperLimit.HideWhenDisabled = false;
			this.m_udUpperLimit.InvalidateStyles = false;
			this.m_udUpperLimit.IsDbNullable = false;
			this.m_udUpperLimit.IsNull = false;
			this.m_udUpperLimit.IsNullable = false;
			resources.ApplyResources(this.m_udUpperLimit, "m_udUpperLimit");
			this.m_udUpperLimit.Name = "m_udUpperLimit";
			this.m_udUpperLimit.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udUpperLimit.Value = System.TimeSpan.Parse("12:17:45.3458625");
			// 
			// m_lblUpperLimit
			// 
			resources.ApplyResources(this.m_lblUpperLimit, "m_lblUpperLimit");
			this.m_lblUpperLimit.Name = "m_lblUpperLimit";
			// 
			// m_lblLowerLimit
			// 
			resources.ApplyResources(this.m_lblLowerLimit, "m_lblLowerLimit");
			this.m_lblLowerLimit.Name = "m_lblLowerLimit";
			// 
			// m_udLowerLimit
			// 
			this.m_udLowerLimit.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udLowerLimit.DbField = "Desde";
			this.m_udLowerLimit.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udLowerLimit.HideWhenDisabled = false;
			this.m_udLowerLimit.InvalidateStyles = false;
			this.m_udLowerLimit.IsDbNullable = false;
			this.m_udLowerLimit.IsNull = false;
			this.m_udLowerLimit.IsNullable = false;
			resources.ApplyResources(this.m_udLowerLimit, "m_udLowerLimit");
			this.m_udLowerLimit.Name = "m_udLowerLimit";
			this.m_udLowerLimit.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udLowerLimit.Value = System.TimeSpan.Parse("12:17:45.3458625");
			// 
			// m_gbSecondSession
			// 
			resources.ApplyResources(this.m_gbSecondSession, "m_gbSecondSession");
			this.m_gbSecondSession.BackColor = System.Drawing.Color.Transparent;
			this.m_gbSecondSession.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbSecondSession.BackgroundTexture")));
			this.m_gbSecondSession.Controls.Add(this.m_udTotalTime2);
			this.m_gbSecondSession.Controls.Add(this.m_lblTotalTime2);
			this.m_gbSecondSession.Controls.Add(this.m_udExit2);
			this.m_gbSecondSession.Controls.Add(this.m_udLateExit2);
			this.m_gbSecondSession.Controls.Add(this.m_lblExit2);
			this.m_gbSecondSession.Controls.Add(this.m_lblLateExit2);
			this.m_gbSecondSession.Controls.Add(this.m_lblEarlyExit2);
			this.m_gbSecondSession.Controls.Add(this.m_udEarlyExit2);
			this.m_gbSecondSession.Controls.Add(this.m_udEntry2);
			this.m_gbSecondSession.Controls.Add(this.m_udLateEntry2);
			this.m_gbSecondSession.Controls.Add(this.m_lblEntry2);
			this.m_gbSecondSession.Controls.Add(this.m_lblLateEntry2);
			this.m_gbSecondSession.Controls.Add(this.m_lblEarlyEntry2);
			this.m_gbSecondSession.Controls.Add(this.m_udEarlyEntry2);
			this.m_gbSecondSession.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbSecondSession.HeaderSize = 20;
			this.m_gbSecondSession.Icon = null;
			this.m_gbSecondSession.InvalidateStyles = false;
			this.m_gbSecondSession.Name = "m_gbSecondSession";
			this.m_gbSecondSession.StyleDisabled.Body.Angle = 90;
			this.m_gbSecondSession.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbSecondSession.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbSecondSession.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbSecondSession.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbSecondSession.StyleDisabled.BorderWidth = 0;
			this.m_gbSecondSession.StyleDisabled.Header.Angle = 90;
			this.m_gbSecondSession.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbSecondSession.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbSecondSession.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbSecondSession.StyleDisabled.ShowSeparator = false;
			this.m_gbSecondSession.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbSecondSession.StyleNormal.Body.Angle = 90;
			this.m_gbSecondSession.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbSecondSession.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbSecondSession.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbSecondSession.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbSecondSession.StyleNormal.BorderWidth = 0;
			this.m_gbSecondSession.StyleNormal.Header.Angle = 90;
			this.m_gbSecondSession.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbSecondSession.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbSecondSession.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbSecondSession.StyleNormal.ShowSeparator = false;
			this.m_gbSecondSession.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbSecondSession.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_udTotalTime2
			// 
			this.m_udTotalTime2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udTotalTime2.DbField = "TotalSegunda";
			this.m_udTotalTime2.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udTotalTime2.HideWhenDisabled = false;
			this.m_udTotalTime2.InvalidateStyles = false;
			this.m_udTotalTime2.IsDbNullable = true;
			this.m_udTotalTime2.IsNull = false;
			this.m_udTotalTime2.IsNullable = true;
			resources.ApplyResources(this.m_udTotalTime2, "m_udTotalTime2");
			this.m_udTotalTime2.Name = "m_udTotalTime2";
			this.m_udTotalTime2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToBeginning;
			this.m_udTotalTime2.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_lblTotalTime2
			// 
			resources.ApplyResources(this.m_lblTotalTime2, "m_lblTotalTime2");
			this.m_lblTotalTime2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_lblTotalTime2.Name = "m_lblTotalTime2";
			// 
			// m_udExit2
			// 
			this.m_udExit2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udExit2.DbField = "SalidaTeorica2";
			this.m_udExit2.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udExit2.HideWhenDisabled = false;
			this.m_udExit2.InvalidateStyles = false;
			this.m_udExit2.IsDbNullable = true;
			this.m_udExit2.IsNull = false;
			this.m_udExit2.IsNullable = true;
			resources.ApplyResources(this.m_udExit2, "m_udExit2");
			this.m_udExit2.Name = "m_udExit2";
			this.m_udExit2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udExit2.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_udLateExit2
			// 
			this.m_udLateExit2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udLateExit2.DbField = "FinSalida2";
			this.m_udLateExit2.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udLateExit2.HideWhenDisabled = false;
			this.m_udLateExit2.InvalidateStyles = false;
			this.m_udLateExit2.IsDbNullable = true;
			this.m_udLateExit2.IsNull = false;
			this.m_udLateExit2.IsNullable = true;
			resources.ApplyResources(this.m_udLateExit2, "m_udLateExit2");
			this.m_udLateExit2.Name = "m_udLateExit2";
			this.m_udLateExit2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udLateExit2.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_lblExit2
			// 
			resources.ApplyResources(this.m_lblExit2, "m_lblExit2");
			this.m_lblExit2.Name = "m_lblExit2";
			// 
			// m_lblLateExit2
			// 
			resources.ApplyResources(this.m_lblLateExit2, "m_lblLateExit2");
			this.m_lblLateExit2.Name = "m_lblLateExit2";
			// 
			// m_lblEarlyExit2
			// 
			resources.ApplyResources(this.m_lblEarlyExit2, "m_lblEarlyExit2");
			this.m_lblEarlyExit2.Name = "m_lblEarlyExit2";
			// 
			// m_udEarlyExit2
			// 
			this.m_udEarlyExit2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udEarlyExit2.DbField = "InicioSalida2";
			this.m_udEarlyExit2.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udEarlyExit2.HideWhenDisabled = false;
			this.m_udEarlyExit2.InvalidateStyles = false;
			this.m_udEarlyExit2.IsDbNullable = true;
			this.m_udEarlyExit2.IsNull = false;
			this.m_udEarlyExit2.IsNullable = true;
			resources.ApplyResources(this.m_udEarlyExit2, "m_udEarlyExit2");
			this.m_udEarlyExit2.Name = "m_udEarlyExit2";
			this.m_udEarlyExit2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udEarlyExit2.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_udEntry2
			// 
			this.m_udEntry2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udEntry2.DbField = "EntradaTeorica2";
			this.m_udEntry2.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udEntry2.HideWhenDisabled = false;
			this.m_udEntry2.InvalidateStyles = false;
			this.m_udEntry2.IsDbNullable = true;
			this.m_udEntry2.IsNull = false;
			this.m_udEntry2.IsNullable = true;
			resources.ApplyResources(this.m_udEntry2, "m_udEntry2");
			this.m_udEntry2.Name = "m_udEntry2";
			this.m_udEntry2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udEntry2.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_udLateEntry2
			// 
			this.m_udLateEntry2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udLateEntry2.DbField = "FinEntrada2";
			this.m_udLateEntry2.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udLateEntry2.HideWhenDisabled = false;
			this.m_udLateEntry2.InvalidateStyles = false;
			this.m_udLateEntry2.IsDbNullable = true;
			this.m_udLateEntry2.IsNull = false;
			this.m_udLateEntry2.IsNullable = true;
			resources.ApplyResources(this.m_udLateEntry2, "m_udLateEntry2");
			this.m_udLateEntry2.Name = "m_udLateEntry2";
			this.m_udLateEntry2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udLateEntry2.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_lblEntry2
			// 
			resources.ApplyResources(this.m_lblEntry2, "m_lblEntry2");
			this.m_lblEntry2.Name = "m_lblEntry2";
			// 
			// m_lblLateEntry2
			// 
			resources.ApplyResources(this.m_lblLateEntry2, "m_lblLateEntry2");
			this.m_lblLateEntry2.Name = "m_lblLateEntry2";
			// 
			// m_lblEarlyEntry2
			// 
			resources.ApplyResources(this.m_lblEarlyEntry2, "m_lblEarlyEntry2");
			this.m_lblEarlyEntry2.Name = "m_lblEarlyEntry2";
			// 
			// m_udEarlyEntry2
			// 
			this.m_udEarlyEntry2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udEarlyEntry2.DbField = "InicioEntrada2";
			this.m_udEarlyEntry2.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udEarlyEntry2.HideWhenDisabled = false;
			this.m_udEarlyEntry2.InvalidateStyles = false;
			this.m_udEarlyEntry2.IsDbNullable = true;
			this.m_udEarlyEntry2.IsNull = false;
			this.m_udEarlyEntry2.IsNullable = true;
			resources.ApplyResources(this.m_udEarlyEntry2, "m_udEarlyEntry2");
			this.m_udEarlyEntry2.Name = "m_udEarlyEntry2";
			this.m_udEarlyEntry2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udEarlyEntry2.Value = System.TimeSpan.Parse("00:00:00");
			this.m_udEarlyEntry2.IsNullChanged += new System.EventHandler(this.udSecondSession_IsNullChanged);
			// 
			// m_gbWorkdayType
			// 
			resources.ApplyResources(this.m_gbWorkdayType, "m_gbWorkdayType");
			this.m_gbWorkdayType.BackColor = System.Drawing.Color.Transparent;
			this.m_gbWorkdayType.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbWorkdayType.BackgroundTexture")));
			this.m_gbWorkdayType.Controls.Add(this.m_gbShiftType);
			this.m_gbWorkdayType.Controls.Add(this.m_chkExtendedWorkday);
			this.m_gbWorkdayType.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbWorkdayType.HeaderSize = 20;
			this.m_gbWorkdayType.Icon = null;
			this.m_gbWorkdayType.InvalidateStyles = false;
			this.m_gbWorkdayType.Name = "m_gbWorkdayType";
			this.m_gbWorkdayType.StyleDisabled.Body.Angle = 90;
			this.m_gbWorkdayType.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbWorkdayType.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbWorkdayType.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbWorkdayType.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbWorkdayType.StyleDisabled.BorderWidth = 0;
			this.m_gbWorkdayType.StyleDisabled.Header.Angle = 90;
			this.m_gbWorkdayType.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbWorkdayType.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbWorkdayType.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbWorkdayType.StyleDisabled.ShowSeparator = false;
			this.m_gbWorkdayType.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbWorkdayType.StyleNormal.Body.Angle = 90;
			this.m_gbWorkdayType.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbWorkdayType.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbWorkdayType.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbWorkdayType.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbWorkdayType.StyleNormal.BorderWidth = 0;
			this.m_gbWorkdayType.StyleNormal.Header.Angle = 90;
			this.m_gbWorkdayType.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbWorkdayType.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbWorkdayType.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbWorkdayType.StyleNormal.ShowSeparator = false;
			this.m_gbWorkdayType.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbWorkdayType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_gbWorkdayType.Click += new System.EventHandler(this.m_gbWorkdayType_Click);
			// 
			// m_gbShiftType
			// 
			this.m_gbShiftType.BackColor = System.Drawing.Color.Transparent;
			this.m_gbShiftType.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.m_gbShiftType.Controls.Add(this.m_rbRotative);
			this.m_gbShiftType.Controls.Add(this.m_rbNocturnal);
			this.m_gbShiftType.Controls.Add(this.m_rbDiurnal);
			this.m_gbShiftType.DbField = "TipoHorario";
			this.m_gbShiftType.Error = false;
			this.m_gbShiftType.HeaderPosition = DrasaNix.Enums.HeaderPosition.Neutral;
			this.m_gbShiftType.HeaderSize = 20;
			this.m_gbShiftType.Icon = null;
			this.m_gbShiftType.InvalidateStyles = false;
			this.m_gbShiftType.IsNullable = false;
			resources.ApplyResources(this.m_gbShiftType, "m_gbShiftType");
			this.m_gbShiftType.Name = "m_gbShiftType";
			this.m_gbShiftType.StyleDisabled.Body.Angle = 90;
			this.m_gbShiftType.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbShiftType.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbShiftType.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbShiftType.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbShiftType.StyleDisabled.BorderWidth = 0;
			this.m_gbShiftType.StyleDisabled.Header.Angle = 90;
			this.m_gbShiftType.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbShiftType.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbShiftType.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbShiftType.StyleDisabled.ShowSeparator = false;
			this.m_gbShiftType.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbShiftType.StyleNormal.Body.Angle = 90;
			this.m_gbShiftType.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbShiftType.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbShiftType.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbShiftType.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbShiftType.StyleNormal.BorderWidth = 0;
			this.m_gbShiftType.StyleNormal.Header.Angle = 90;
			this.m_gbShiftType.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbShiftType.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbShiftType.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbShiftType.StyleNormal.ShowSeparator = false;
			this.m_gbShiftType.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbShiftType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_rbRotative
			// 
			resources.ApplyResources(this.m_rbRotative, "m_rbRotative");
			this.m_rbRotative.Name = "m_rbRotative";
			this.m_rbRotative.CheckedChanged += new System.EventHandler(this.m_rbRotative_CheckedChanged);
			// 
			// m_rbNocturnal
			// 
			resources.ApplyResources(this.m_rbNocturnal, "m_rbNocturnal");
			this.m_rbNocturnal.Name = "m_rbNocturnal";
			this.m_rbNocturnal.CheckedChanged += new System.EventHandler(this.m_rbNocturnal_CheckedChanged);
			// 
			// m_rbDiurnal
			// 
			resources.ApplyResources(this.m_rbDiurnal, "m_rbDiurnal");
			this.m_rbDiurnal.Checked = true;
			this.m_rbDiurnal.Name = "m_rbDiurnal";
			this.m_rbDiurnal.TabStop = true;
			this.m_rbDiurnal.CheckedChanged += new System.EventHandler(this.m_rbDiurnal_CheckedChanged);
			// 
			// m_chkExtendedWorkday
			// 
			resources.ApplyResources(this.m_chkExtendedWorkday, "m_chkExtendedWorkday");
			this.m_chkExtendedWorkday.DbField = "HorarioExtendido";
			this.m_chkExtendedWorkday.Error = false;
			this.m_chkExtendedWorkday.Name = "m_chkExtendedWorkday";
			// 
			// m_gbFirstSession
			// 
			resources.ApplyResources(this.m_gbFirstSession, "m_gbFirstSession");
			this.m_gbFirstSession.BackColor = System.Drawing.Color.Transparent;
			this.m_gbFirstSession.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbFirstSession.BackgroundTexture")));
			this.m_gbFirstSession.Controls.Add(this.m_udTotalTime1);
			this.m_gbFirstSession.Controls.Add(this.m_lblTotalTime1);
			this.m_gbFirstSession.Controls.Add(this.m_udExit1);
			this.m_gbFirstSession.Controls.Add(this.m_udLateExit1);
			this.m_gbFirstSession.Controls.Add(this.m_lblExit1);
			this.m_gbFirstSession.Controls.Add(this.m_lblLateExit1);
			this.m_gbFirstSession.Controls.Add(this.m_lblEarlyExit1);
			this.m_gbFirstSession.Controls.Add(this.m_udEntry1);
			this.m_gbFirstSession.Controls.Add(this.m_udLateEntry1);
			this.m_gbFirstSession.Controls.Add(this.m_lblEntry1);
			this.m_gbFirstSession.Controls.Add(this.m_lblLateEntry1);
			this.m_gbFirstSession.Controls.Add(this.m_lblEarlyEntry1);
			this.m_gbFirstSession.Controls.Add(this.m_udEarlyEntry1);
			this.m_gbFirstSession.Controls.Add(this.m_udEarlyExit1);
			this.m_gbFirstSession.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbFirstSession.HeaderSize = 20;
			this.m_gbFirstSession.Icon = null;
			this.m_gbFirstSession.InvalidateStyles = false;
			this.m_gbFirstSession.Name = "m_gbFirstSession";
			this.m_gbFirstSession.StyleDisabled.Body.Angle = 90;
			this.m_gbFirstSession.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbFirstSession.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbFirstSession.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbFirstSession.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbFirstSession.StyleDisabled.BorderWidth = 0;
			this.m_gbFirstSession.StyleDisabled.Header.Angle = 90;
			this.m_gbFirstSession.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbFirstSession.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbFirstSession.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbFirstSession.StyleDisabled.ShowSeparator = false;
			this.m_gbFirstSession.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbFirstSession.StyleNormal.Body.Angle = 90;
			this.m_gbFirstSession.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbFirstSession.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbFirstSession.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbFirstSession.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbFirstSession.StyleNormal.BorderWidth = 0;
			this.m_gbFirstSession.StyleNormal.Header.Angle = 90;
			this.m_gbFirstSession.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbFirstSession.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbFirstSession.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbFirstSession.StyleNormal.ShowSeparator = false;
			this.m_gbFirstSession.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbFirstSession.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_udTotalTime1
			// 
			this.m_udTotalTime1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udTotalTime1.DbField = "TotalPrimera";
			this.m_udTotalTime1.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udTotalTime1.HideWhenDisabled = false;
			this.m_udTotalTime1.InvalidateStyles = false;
			this.m_udTotalTime1.IsDbNullable = false;
			this.m_udTotalTime1.IsNull = false;
			this.m_udTotalTime1.IsNullable = true;
			resources.ApplyResources(this.m_udTotalTime1, "m_udTotalTime1");
			this.m_udTotalTime1.Name = "m_udTotalTime1";
			this.m_udTotalTime1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToBeginning;
			this.m_udTotalTime1.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_lblTotalTime1
			// 
			resources.ApplyResources(this.m_lblTotalTime1, "m_lblTotalTime1");
			this.m_lblTotalTime1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_lblTotalTime1.Name = "m_lblTotalTime1";
			// 
			// m_udExit1
			// 
			this.m_udExit1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udExit1.DbField = "SalidaTeorica1";
			this.m_udExit1.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udExit1.HideWhenDisabled = false;
			this.m_udExit1.InvalidateStyles = false;
			this.m_udExit1.IsDbNullable = false;
			this.m_udExit1.IsNull = false;
			this.m_udExit1.IsNullable = true;
			resources.ApplyResources(this.m_udExit1, "m_udExit1");
			this.m_udExit1.Name = "m_udExit1";
			this.m_udExit1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udExit1.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_udLateExit1
			// 
			this.m_udLateExit1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udLateExit1.DbField = "FinSalida1";
			this.m_udLateExit1.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udLateExit1.HideWhenDisabled = false;
			this.m_udLateExit1.InvalidateStyles = false;
			this.m_udLateExit1.IsDbNullable = false;
			this.m_udLateExit1.IsNull = false;
			this.m_udLateExit1.IsNullable = true;
			resources.ApplyResources(this.m_udLateExit1, "m_udLateExit1");
			this.m_udLateExit1.Name = "m_udLateExit1";
			this.m_udLateExit1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udLateExit1.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_lblExit1
			// 
			resources.ApplyResources(this.m_lblExit1, "m_lblExit1");
			this.m_lblExit1.Name = "m_lblExit1";
			// 
			// m_lblLateExit1
			// 
			resources.ApplyResources(this.m_lblLateExit1, "m_lblLateExit1");
			this.m_lblLateExit1.Name = "m_lblLateExit1";
			// 
			// m_lblEarlyExit1
			// 
			resources.ApplyResources(this.m_lblEarlyExit1, "m_lblEarlyExit1");
			this.m_lblEarlyExit1.Name = "m_lblEarlyExit1";
			// 
			// m_udEntry1
			// 
			this.m_udEntry1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udEntry1.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_udEntry1.DbField = "EntradaTeorica1";
			this.m_udEntry1.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udEntry1.HideWhenDisabled = false;
			this.m_udEntry1.InvalidateStyles = false;
			this.m_udEntry1.IsDbNullable = false;
			this.m_udEntry1.IsNull = false;
			this.m_udEntry1.IsNullable = true;
			resources.ApplyResources(this.m_udEntry1, "m_udEntry1");
			this.m_udEntry1.Name = "m_udEntry1";
			this.m_udEntry1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udEntry1.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_udLateEntry1
			// 
			this.m_udLateEntry1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udLateEntry1.DbField = "FinEntrada1";
			this.m_udLateEntry1.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udLateEntry1.HideWhenDisabled = false;
			this.m_udLateEntry1.InvalidateStyles = false;
			this.m_udLateEntry1.IsDbNullable = false;
			this.m_udLateEntry1.IsNull = false;
			this.m_udLateEntry1.IsNullable = true;
			resources.ApplyResources(this.m_udLateEntry1, "m_udLateEntry1");
			this.m_udLateEntry1.Name = "m_udLateEntry1";
			this.m_udLateEntry1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udLateEntry1.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_lblEntry1
			// 
			resources.ApplyResources(this.m_lblEntry1, "m_lblEntry1");
			this.m_lblEntry1.Name = "m_lblEntry1";
			// 
			// m_lblLateEntry1
			// 
			resources.ApplyResources(this.m_lblLateEntry1, "m_lblLateEntry1");
			this.m_lblLateEntry1.Name = "m_lblLateEntry1";
			// 
			// m_lblEarlyEntry1
			// 
			resources.ApplyResources(this.m_lblEarlyEntry1, "m_lblEarlyEntry1");
			this.m_lblEarlyEntry1.Name = "m_lblEarlyEntry1";
			// 
			// m_udEarlyEntry1
			// 
			this.m_udEarlyEntry1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udEarlyEntry1.DbField = "InicioEntrada1";
			this.m_udEarlyEntry1.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udEarlyEntry1.HideWhenDisabled = false;
			this.m_udEarlyEntry1.InvalidateStyles = false;
			this.m_udEarlyEntry1.IsDbNullable = false;
			this.m_udEarlyEntry1.IsNull = false;
			this.m_udEarlyEntry1.IsNullable = true;
			resources.ApplyResources(this.m_udEarlyEntry1, "m_udEarlyEntry1");
			this.m_udEarlyEntry1.Name = "m_udEarlyEntry1";
			this.m_udEarlyEntry1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udEarlyEntry1.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_udEarlyExit1
			// 
			this.m_udEarlyExit1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_udEarlyExit1.DbField = "InicioSalida1";
			this.m_udEarlyExit1.DefaultDataType = DrasaNix.DataType.Int;
			this.m_udEarlyExit1.HideWhenDisabled = false;
			this.m_udEarlyExit1.InvalidateStyles = false;
			this.m_udEarlyExit1.IsDbNullable = false;
			this.m_udEarlyExit1.IsNull = false;
			this.m_udEarlyExit1.IsNullable = true;
			resources.ApplyResources(this.m_udEarlyExit1, "m_udEarlyExit1");
			this.m_udEarlyExit1.Name = "m_udEarlyExit1";
			this.m_udEarlyExit1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_udEarlyExit1.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_lvRotatives
			// 
			this.m_lvRotatives.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.m_lvRotatives, "m_lvRotatives");
			this.m_lvRotatives.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvRotatives.ColumnModel = this.m_cmRotatives;
			this.m_lvRotatives.FullRowSelect = true;
			this.m_lvRotatives.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lvRotatives.HScroll = false;
			this.m_lvRotatives.MultiSelect = true;
			this.m_lvRotatives.Name = "m_lvRotatives";
			this.m_lvRotatives.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvRotatives.TableModel = this.m_tmRotatives;
			this.m_lvRotatives.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvRotatives.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_lvRotatives.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvRotatives_CellButtonClicked);
			this.m_lvRotatives.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvRotatives_BeginEditing);
			this.m_lvRotatives.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvRotatives_EditingStopped);
			this.m_lvRotatives.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvRotatives_KeyDown);
			// 
			// m_tpVariants
			// 
			this.m_tpVariants.Controls.Add(this.m_chkVariants);
			this.m_tpVariants.Controls.Add(this.m_lvVariants);
			resources.ApplyResources(this.m_tpVariants, "m_tpVariants");
			this.m_tpVariants.Name = "m_tpVariants";
			this.m_tpVariants.UseVisualStyleBackColor = true;
			// 
			// m_chkVariants
			// 
			resources.ApplyResources(this.m_chkVariants, "m_chkVariants");
			this.m_chkVariants.DbField = "ControlVariante";
			this.m_chkVariants.Error = false;
			this.m_chkVariants.Name = "m_chkVariants";
			// 
			// m_tpPayroll
			// 
			this.m_tpPayroll.Controls.Add(this.m_lvPayrolls);
			resources.ApplyResources(this.m_tpPayroll, "m_tpPayroll");
			this.m_tpPayroll.Name = "m_tpPayroll";
			this.m_tpPayroll.UseVisualStyleBackColor = true;
			// 
			// m_tpEvents
			// 
			this.m_tpEvents.Controls.Add(this.m_gbEventValidTimeSlots);
			this.m_tpEvents.Controls.Add(this.gbBreaks);
			this.m_tpEvents.Controls.Add(this.m_gbMaximumMinimumTime);
			this.m_tpEvents.Controls.Add(this.m_gbEventJustification);
			resources.ApplyResources(this.m_tpEvents, "m_tpEvents");
			this.m_tpEvents.Name = "m_tpEvents";
			this.m_tpEvents.UseVisualStyleBackColor = true;
			// 
			// m_tpOutOfBoundsEvents
			// 
			this.m_tpOutOfBoundsEvents.Controls.Add(this.m_gbCloseEvent);
			this.m_tpOutOfBoundsEvents.Controls.Add(this.m_chkJustifyOutWorkday);
			this.m_tpOutOfBoundsEvents.Controls.Add(this.m_gbStartEvent);
			resources.ApplyResources(this.m_tpOutOfBoundsEvents, "m_tpOutOfBoundsEvents");
			this.m_tpOutOfBoundsEvents.Name = "m_tpOutOfBoundsEvents";
			this.m_tpOutOfBoundsEvents.UseVisualStyleBackColor = true;
			// 
			// m_tpObligatoryTime
			// 
			this.m_tpObligatoryTime.Controls.Add(this.m_gbObligatoryAttendance1);
			this.m_tpObligatoryTime.Controls.Add(this.m_gbObligatoryAttendance2);
			this.m_tpObligatoryTime.Controls.Add(this.m_lblUserIncidents);
			this.m_tpObligatoryTime.Controls.Add(this.m_cmbUserIncidents);
			this.m_tpObligatoryTime.Controls.Add(this.m_chkObligatoryAttendance);
			resources.ApplyResources(this.m_tpObligatoryTime, "m_tpObligatoryTime");
			this.m_tpObligatoryTime.Name = "m_tpObligatoryTime";
			this.m_tpObligatoryTime.UseVisualStyleBackColor = true;
			// 
			// m_gbObligatoryAttendance1
			// 
			this.m_gbObligatoryAttendance1.BackColor = System.Drawing.Color.Transparent;
			this.m_gbObligatoryAttendance1.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbObligatoryAttendance1.BackgroundTexture")));
			this.m_gbObligatoryAttendance1.Controls.Add(this.m_lblFrom);
			this.m_gbObligatoryAttendance1.Controls.Add(this.m_cmdCopy1);
			this.m_gbObligatoryAttendance1.Controls.Add(this.m_lblTo);
			this.m_gbObligatoryAttendance1.Controls.Add(this.m_cmbObligatoryAttendanceFrom1);
			this.m_gbObligatoryAttendance1.Controls.Add(this.m_cmbObligatoryAttendanceTo1);
			resources.ApplyResources(this.m_gbObligatoryAttendance1, "m_gbObligatoryAttendance1");
			this.m_gbObligatoryAttendance1.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbObligatoryAttendance1.HeaderSize = 20;
			this.m_gbObligatoryAttendance1.Icon = null;
			this.m_gbObligatoryAttendance1.InvalidateStyles = false;
			this.m_gbObligatoryAttendance1.Name = "m_gbObligatoryAttendance1";
			this.m_gbObligatoryAttendance1.StyleDisabled.Body.Angle = 90;
			this.m_gbObligatoryAttendance1.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbObligatoryAttendance1.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance1.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbObligatoryAttendance1.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbObligatoryAttendance1.StyleDisabled.BorderWidth = 0;
			this.m_gbObligatoryAttendance1.StyleDisabled.Header.Angle = 90;
			this.m_gbObligatoryAttendance1.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbObligatoryAttendance1.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance1.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbObligatoryAttendance1.StyleDisabled.ShowSeparator = false;
			this.m_gbObligatoryAttendance1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbObligatoryAttendance1.StyleNormal.Body.Angle = 90;
			this.m_gbObligatoryAttendance1.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance1.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance1.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbObligatoryAttendance1.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbObligatoryAttendance1.StyleNormal.BorderWidth = 0;
			this.m_gbObligatoryAttendance1.StyleNormal.Header.Angle = 90;
			this.m_gbObligatoryAttendance1.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbObligatoryAttendance1.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance1.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbObligatoryAttendance1.StyleNormal.ShowSeparator = false;
			this.m_gbObligatoryAttendance1.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblFrom
			// 
			resources.ApplyResources(this.m_lblFrom, "m_lblFrom");
			this.m_lblFrom.Name = "m_lblFrom";
			// 
			// m_cmdCopy1
			// 
			resources.ApplyResources(this.m_cmdCopy1, "m_cmdCopy1");
			this.m_cmdCopy1.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCopy1.BackgroundTexture")));
			this.m_cmdCopy1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdCopy1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdCopy1.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdCopy1.DropDownVisible = false;
			this.m_cmdCopy1.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdCopy1.Icon")));
			this.m_cmdCopy1.InvalidateStyles = false;
			this.m_cmdCopy1.Name = "m_cmdCopy1";
			this.m_cmdCopy1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdCopy1.Click += new System.EventHandler(this.m_cmdCopy1_Click);
			// 
			// m_lblTo
			// 
			resources.ApplyResources(this.m_lblTo, "m_lblTo");
			this.m_lblTo.Name = "m_lblTo";
			// 
			// m_cmbObligatoryAttendanceFrom1
			// 
			this.m_cmbObligatoryAttendanceFrom1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_cmbObligatoryAttendanceFrom1.DbField = "ObligatorioDesde1";
			this.m_cmbObligatoryAttendanceFrom1.DefaultDataType = DrasaNix.DataType.Int;
			this.m_cmbObligatoryAttendanceFrom1.HideWhenDisabled = false;
			this.m_cmbObligatoryAttendanceFrom1.InvalidateStyles = false;
			this.m_cmbObligatoryAttendanceFrom1.IsDbNullable = true;
			this.m_cmbObligatoryAttendanceFrom1.IsNull = false;
			this.m_cmbObligatoryAttendanceFrom1.IsNullable = true;
			resources.ApplyResources(this.m_cmbObligatoryAttendanceFrom1, "m_cmbObligatoryAttendanceFrom1");
			this.m_cmbObligatoryAttendanceFrom1.Name = "m_cmbObligatoryAttendanceFrom1";
			this.m_cmbObligatoryAttendanceFrom1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_cmbObligatoryAttendanceFrom1.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_cmbObligatoryAttendanceTo1
			// 
			resources.ApplyResources(this.m_cmbObligatoryAttendanceTo1, "m_cmbObligatoryAttendanceTo1");
			this.m_cmbObligatoryAttendanceTo1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_cmbObligatoryAttendanceTo1.DbField = "ObligatorioHasta1";
			this.m_cmbObligatoryAttendanceTo1.DefaultDataType = DrasaNix.DataType.Int;
			this.m_cmbObligatoryAttendanceTo1.HideWhenDisabled = false;
			this.m_cmbObligatoryAttendanceTo1.InvalidateStyles = false;
			this.m_cmbObligatoryAttendanceTo1.IsDbNullable = true;
			this.m_cmbObligatoryAttendanceTo1.IsNull = false;
			this.m_cmbObligatoryAttendanceTo1.IsNullable = true;
			this.m_cmbObligatoryAttendanceTo1.Name = "m_cmbObligatoryAttendanceTo1";
			this.m_cmbObligatoryAttendanceTo1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_cmbObligatoryAttendanceTo1.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_gbObligatoryAttendance2
			// 
			this.m_gbObligatoryAttendance2.BackColor = System.Drawing.Color.Transparent;
			this.m_gbObligatoryAttendance2.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbObligatoryAttendance2.BackgroundTexture")));
			this.m_gbObligatoryAttendance2.Controls.Add(this.m_cmdCopy2);
			this.m_gbObligatoryAttendance2.Controls.Add(this.m_lblFrom2);
			this.m_gbObligatoryAttendance2.Controls.Add(this.m_lblTo2);
			this.m_gbObligatoryAttendance2.Controls.Add(this.m_cmbObligatoryAttendanceFrom2);
			this.m_gbObligatoryAttendance2.Controls.Add(this.m_cmbObligatoryAttendanceTo2);
			resources.ApplyResources(this.m_gbObligatoryAttendance2, "m_gbObligatoryAttendance2");
			this.m_gbObligatoryAttendance2.HeaderPosition = DrasaNix.Enums.HeaderPosition.Superior;
			this.m_gbObligatoryAttendance2.HeaderSize = 20;
			this.m_gbObligatoryAttendance2.Icon = null;
			this.m_gbObligatoryAttendance2.InvalidateStyles = false;
			this.m_gbObligatoryAttendance2.Name = "m_gbObligatoryAttendance2";
			this.m_gbObligatoryAttendance2.StyleDisabled.Body.Angle = 90;
			this.m_gbObligatoryAttendance2.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbObligatoryAttendance2.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance2.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbObligatoryAttendance2.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbObligatoryAttendance2.StyleDisabled.BorderWidth = 0;
			this.m_gbObligatoryAttendance2.StyleDisabled.Header.Angle = 90;
			this.m_gbObligatoryAttendance2.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbObligatoryAttendance2.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance2.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbObligatoryAttendance2.StyleDisabled.ShowSeparator = false;
			this.m_gbObligatoryAttendance2.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbObligatoryAttendance2.StyleNormal.Body.Angle = 90;
			this.m_gbObligatoryAttendance2.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance2.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance2.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbObligatoryAttendance2.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbObligatoryAttendance2.StyleNormal.BorderWidth = 0;
			this.m_gbObligatoryAttendance2.StyleNormal.Header.Angle = 90;
			this.m_gbObligatoryAttendance2.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbObligatoryAttendance2.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance2.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_gbObligatoryAttendance2.StyleNormal.ShowSeparator = false;
			this.m_gbObligatoryAttendance2.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbObligatoryAttendance2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_cmdCopy2
			// 
			resources.ApplyResources(this.m_cmdCopy2, "m_cmdCopy2");
			this.m_cmdCopy2.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCopy2.BackgroundTexture")));
			this.m_cmdCopy2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdCopy2.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdCopy2.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdCopy2.DropDownVisible = false;
			this.m_cmdCopy2.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdCopy2.Icon")));
			this.m_cmdCopy2.InvalidateStyles = false;
			this.m_cmdCopy2.Name = "m_cmdCopy2";
			this.m_cmdCopy2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdCopy2.Click += new System.EventHandler(this.m_cmdCopy2_Click);
			// 
			// m_lblFrom2
			// 
			resources.ApplyResources(this.m_lblFrom2, "m_lblFrom2");
			this.m_lblFrom2.Name = "m_lblFrom2";
			// 
			// m_lblTo2
			// 
			resources.ApplyResources(this.m_lblTo2, "m_lblTo2");
			this.m_lblTo2.Name = "m_lblTo2";
			// 
			// m_cmbObligatoryAttendanceFrom2
			// 
			this.m_cmbObligatoryAttendanceFrom2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_cmbObligatoryAttendanceFrom2.DbField = "ObligatorioDesde2";
			this.m_cmbObligatoryAttendanceFrom2.DefaultDataType = DrasaNix.DataType.Int;
			this.m_cmbObligatoryAttendanceFrom2.HideWhenDisabled = false;
			this.m_cmbObligatoryAttendanceFrom2.InvalidateStyles = false;
			this.m_cmbObligatoryAttendanceFrom2.IsDbNullable = true;
			this.m_cmbObligatoryAttendanceFrom2.IsNull = false;
			this.m_cmbObligatoryAttendanceFrom2.IsNullable = true;
			resources.ApplyResources(this.m_cmbObligatoryAttendanceFrom2, "m_cmbObligatoryAttendanceFrom2");
			this.m_cmbObligatoryAttendanceFrom2.Name = "m_cmbObligatoryAttendanceFrom2";
			this.m_cmbObligatoryAttendanceFrom2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_cmbObligatoryAttendanceFrom2.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_cmbObligatoryAttendanceTo2
			// 
			resources.ApplyResources(this.m_cmbObligatoryAttendanceTo2, "m_cmbObligatoryAttendanceTo2");
			this.m_cmbObligatoryAttendanceTo2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_cmbObligatoryAttendanceTo2.DbField = "ObligatorioHasta2";
			this.m_cmbObligatoryAttendanceTo2.DefaultDataType = DrasaNix.DataType.Int;
			this.m_cmbObligatoryAttendanceTo2.HideWhenDisabled = false;
			this.m_cmbObligatoryAttendanceTo2.InvalidateStyles = false;
			this.m_cmbObligatoryAttendanceTo2.IsDbNullable = true;
			this.m_cmbObligatoryAttendanceTo2.IsNull = false;
			this.m_cmbObligatoryAttendanceTo2.IsNullable = true;
			this.m_cmbObligatoryAttendanceTo2.Name = "m_cmbObligatoryAttendanceTo2";
			this.m_cmbObligatoryAttendanceTo2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.ToClosest;
			this.m_cmbObligatoryAttendanceTo2.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_lblUserIncidents
			// 
			resources.ApplyResources(this.m_lblUserIncidents, "m_lblUserIncidents");
			this.m_lblUserIncidents.Name = "m_lblUserIncidents";
			// 
			// m_cmbUserIncidents
			// 
			this.m_cmbUserIncidents.DbField = "ObligatorioIdIncidencia";
			this.m_cmbUserIncidents.DroppedDown = false;
			this.m_cmbUserIncidents.InvalidateStyles = false;
			this.m_cmbUserIncidents.IsDbNullable = true;
			resources.ApplyResources(this.m_cmbUserIncidents, "m_cmbUserIncidents");
			this.m_cmbUserIncidents.MaxDropDownItems = 8;
			this.m_cmbUserIncidents.Name = "m_cmbUserIncidents";
			this.m_cmbUserIncidents.SelectedIndex = -1;
			this.m_cmbUserIncidents.SelectedItem = null;
			this.m_cmbUserIncidents.SelectedIndexChanged += new System.EventHandler(this.m_cmbUserIncidents_SelectedIndexChanged);
			// 
			// m_tpRoundings
			// 
			this.m_tpRoundings.Controls.Add(this.m_roundingProfile);
			resources.ApplyResources(this.m_tpRoundings, "m_tpRoundings");
			this.m_tpRoundings.Name = "m_tpRoundings";
			this.m_tpRoundings.UseVisualStyleBackColor = true;
			// 
			// m_roundingProfile
			// 
			resources.ApplyResources(this.m_roundingProfile, "m_roundingProfile");
			this.m_roundingProfile.IsPublicProfile = false;
			this.m_roundingProfile.Name = "m_roundingProfile";
			this.m_roundingProfile.TableName = null;
			// 
			// frmWorkdays
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_cmdAssign);
			this.Name = "frmWorkdays";
			this.TopMost = true;
			this.Controls.SetChildIndex(this.m_cmdAssign, 0);
			this.Controls.SetChildIndex(this.m_tcData, 0);
			this.Controls.SetChildIndex(this.m_cmdAccept, 0);
			this.Controls.SetChildIndex(this.m_lvItems, 0);
			this.Controls.SetChildIndex(this.m_cmdCancel, 0);
			this.Controls.SetChildIndex(this.m_tbMain, 0);
			this.m_tcData.ResumeLayout(false);
			this.m_tpData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
			this.m_gbMain.ResumeLayout(false);
			this.m_gbMain.PerformLayout();
			this.m_tbMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_lvVariants)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lvPayrolls)).EndInit();
			this.m_gbEventValidTimeSlots.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_lvEventValidTimeSlots)).EndInit();
			this.gbBreaks.ResumeLayout(false);
			this.gbBreaks.PerformLayout();
			this.m_gbEventJustification.ResumeLayout(false);
			this.m_gbEventJustification.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvMaxMinTime)).EndInit();
			this.m_gbMaximumMinimumTime.ResumeLayout(false);
			this.m_gbMaximumMinimumTime.PerformLayout();
			this.m_gbCloseEvent.ResumeLayout(false);
			this.m_gbCloseEvent.PerformLayout();
			this.m_gbStartEvent.ResumeLayout(false);
			this.m_gbStartEvent.PerformLayout();
			this.m_gbWorkdayLimits.ResumeLayout(false);
			this.m_gbWorkdayLimits.PerformLayout();
			this.m_gbSecondSession.ResumeLayout(false);
			this.m_gbSecondSession.PerformLayout();
			this.m_gbWorkdayType.ResumeLayout(false);
			this.m_gbWorkdayType.PerformLayout();
			this.m_gbShiftType.ResumeLayout(false);
			this.m_gbShiftType.PerformLayout();
			this.m_gbFirstSession.ResumeLayout(false);
			this.m_gbFirstSession.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvRotatives)).EndInit();
			this.m_tpVariants.ResumeLayout(false);
			this.m_tpVariants.PerformLayout();
			this.m_tpPayroll.ResumeLayout(false);
			this.m_tpEvents.ResumeLayout(false);
			this.m_tpOutOfBoundsEvents.ResumeLayout(false);
			this.m_tpOutOfBoundsEvents.PerformLayout();
			this.m_tpObligatoryTime.ResumeLayout(false);
			this.m_tpObligatoryTime.PerformLayout();
			this.m_gbObligatoryAttendance1.ResumeLayout(false);
			this.m_gbObligatoryAttendance1.PerformLayout();
			this.m_gbObligatoryAttendance2.ResumeLayout(false);
			this.m_gbObligatoryAttendance2.PerformLayout();
			this.m_tpRoundings.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
