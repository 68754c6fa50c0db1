/*
 * Provides the selection panel for the absenteeism report. The user picks an employee range,
 * centre, department, date range, totalization and two flags, which are stored as named settings
 * on a report object and restored from a saved one. ClearScreen starts a fresh report with
 * defaults and locks the filters the user's privileges restrict. LoadReport replays the stored
 * settings through FillDataInView, which respects those locks. Save copies the title and owner,
 * gathers settings through AddSettings, then writes the report. ClearScreen's index-0 selections
 * assume the Set...Items methods have already added each combo's sentinel item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorreTra.Reports;
using TelneBex;
using TelneBex.Reports;
using NorreTra;
using DrasaNix;
using TelneBex.Forms;

namespace ZallaTec
{
	/// <summary>
	/// Relies on members used here but declared in ReportSelectionControl, such as m_currentReport,
	/// m_reportManager, newRecord, ViewCols and ComboManager.
	/// </summary>
	public class AbsencesReportSelection : ReportSelectionControl
	{
		/// <summary>
		/// Released by Dispose, and only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds every input control; the panel itself adds only this group.
        /// </summary>
        private LiteGroup m_group;
        /// <summary>
        /// Its Enabled state is driven by m_cmbEmpFrom_SelectedIndexChanged together with the To
        /// combo.
        /// </summary>
        private LiteButton m_searchEmpTo;
        private LiteButton m_searchEmpFrom;
		internal LiteDateTimePicker m_timePickerTo;
		internal System.Windows.Forms.Label m_lblDateTo;
		internal LiteDateTimePicker m_timePickerFrom;
		internal System.Windows.Forms.Label m_lblDateFrom;
		internal LiteComboBox m_cmbCenter;
		internal System.Windows.Forms.Label m_lblCenter;
		internal LiteComboBox m_cmbDepartment;
		internal System.Windows.Forms.Label m_lblDepartment;
        internal LiteComboBox m_cmbEmpTo;
		private System.Windows.Forms.Label m_lblEmpTo;
        internal LiteComboBox m_cmbEmpFrom;
		private System.Windows.Forms.Label m_lblEmpFrom;
        private LiteTextBox m_txtTitle;
		private System.Windows.Forms.Label m_lblTitle;
		internal LiteComboBox m_cmbTotalize;
		internal System.Windows.Forms.Label m_lblTotalize;
        private CheckBox m_chkOnlyAbsent;
        private CheckBox m_chkPagePerUser;

		#region Visual Constructor

		public AbsencesReportSelection()
		{
			InitializeComponent();
			// These label texts are set after InitializeComponent so they take the place of the
			// resource texts it applies.
			m_lblCenter.Text = Template.centerLabel+":";
			m_lblDepartment.Text = Template.departmentLabel+":";
		}

		#endregion

		#region Report Multiple View

		/// <summary>
		/// This must equal the number of entries ColumnNames fills: one week column plus the seven
		/// days, Monday first.
		/// </summary>
		public override int ColumnCount
		{
			get
			{
                return 8;
			}
		}

		public override string[] ColumnNames
		{
			get
			{
				// Sized from ColumnCount so the two cannot disagree; a new array is built on every
				// read.
				string[] colNames = new string[this.ColumnCount];
				colNames[0] = TelneBex.Idioma.Reporte.Week;
				colNames[1] = Utils.CalendarFunctions.GetDayName(DayOfWeek.Monday);
				colNames[2] = Utils.CalendarFunctions.GetDayName(DayOfWeek.Tuesday);
				// Wednesday's name is cut to at most seven characters and a period is always
				// appended.
				colNames[3] = Utils.Functions.Substring(Utils.CalendarFunctions.GetDayName(DayOfWeek.Wednesday),0,7)+ ".";
				colNames[4] = Utils.CalendarFunctions.GetDayName(DayOfWeek.Thursday);
				colNames[5] = Utils.CalendarFunctions.GetDayName(DayOfWeek.Friday);
				colNames[6] = Utils.CalendarFunctions.GetDayName(DayOfWeek.Saturday);
                colNames[7] = Utils.CalendarFunctions.GetDayName(DayOfWeek.Sunday);
				return colNames;
			}
		}

		#endregion

		#region Overrided Methods

		public override EnumReports ReportTag
		{
            // The same report type ClearScreen passes to CreateEmptyReport.
            get { return NorreTra.Reports.EnumReports.repAusenteeism; }
		}

        public override String Title
        {
            // Reads the text box directly, so it reflects edits that have not been saved yet.
            get { return this.m_txtTitle.Text; }
        }

		/// <summary>
		/// The owner is reset to the current user on every save. Settings are gathered from the
		/// controls just before the report is written.
		/// </summary>
		public override bool Save()
		{
			this.m_currentReport.Title = this.m_txtTitle.Text;
			this.m_currentReport.OwnerId = UserInfo.Id;
			AddSettings();
			// Returns the report's own save result; nothing here catches an exception it throws.
			return m_currentReport.SaveReport();
		}

		public override void AddSettings()
		{
			// The orientation is stored as the integer value of the enum, written as text.
			AddSettingToReport(Constants.ReportAvailableSettings.orientationSetting,((int)this.m_orientation).ToString());
			// SelectedKey gives the item key, so when the sentinel is chosen the key stored is the
			// one SetFromEmployeeItems or SetToEmployeeItems gave it. FillDataInView matches
			// fields by literal names, so these constants and those literals must stay in step.
			AddSettingToReport(Constants.ReportAvailableSettings.empFromSetting,this.m_cmbEmpFrom.SelectedKey);
			AddSettingToReport(Constants.ReportAvailableSettings.empToSetting,this.m_cmbEmpTo.SelectedKey);
			AddSettingToReport(Constants.ReportAvailableSettings.centerSetting,m_cmbCenter.SelectedKey);
			AddSettingToReport(Constants.ReportAvailableSettings.departmentSetting,m_cmbDepartment.SelectedKey);
			// Written with DateToString and read back with StringToDate, so the two conversions
			// must agree on format.
			AddSettingToReport(Constants.ReportAvailableSettings.dateFromSetting,Utils.Conversor.DateToString(this.m_timePickerFrom.Value));
			AddSettingToReport(Constants.ReportAvailableSettings.dateToSetting,Utils.Conversor.DateToString(this.m_timePickerTo.Value));
			AddSettingToReport(Constants.ReportAvailableSettings.totalizeSetting,this.m_cmbTotalize.SelectedKey);
            // Booleans use the BoolToString and StringToBool pair in the same way as dates.
            AddSettingToReport(Constants.ReportAvailableSettings.pagePerUser, Utils.Conversor.BoolToString(m_chkPagePerUser.Checked));
			AddSettingToReport(Constants.ReportAvailableSettings.absentOnly, Utils.Conversor.BoolToString(m_chkOnlyAbsent.Checked));
		}

		/// <summary>
		/// Any failure is reported in a message box and not rethrown. Fields filled before the
		/// failure keep their loaded values.
		/// </summary>
		public override void LoadReport(string reportId)
		{
			try
			{
				// If this call throws, m_currentReport and newRecord keep their previous values.
				this.m_currentReport = this.m_reportManager.LoadReport(reportId);
				// Marked as an existing record before the fields are filled, so a later Save
				// updates this report.
				this.newRecord = false;
				this.m_txtTitle.Text = this.m_currentReport.Title;
				// Settings are applied in their stored order. A field name not listed in
				// FillDataInView is ignored.
				foreach (SingleReportSetting setting in this.m_currentReport.Settings.Settings)
				{
					FillDataInView(setting);
				}
			}
			catch(Exception exc)
			{
				// Uses the host form's caption as the message box title.
				MessageBox.Show(exc.Message,this.ParentForm.Text,MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		protected void FillDataInView(SingleReportSetting setting)
		{
			// Field names are matched as exact strings.
			switch(setting.Field)
			{
                // A user restricted to their own centre only gets the saved centre back when it
                // equals their own. Otherwise the locked value set by ClearScreen stays, so a
                // report saved by someone else cannot widen their view.
                case "Centro":
                    if (Privileges.ActivePrivileges.CanSeeEmployeesCenter == true)
                    {
                        if (setting.Value != Privileges.ActivePrivileges.EmployeeCenter)
                            break;
                    }
                    this.m_cmbCenter.SelectItem(setting.Value);
                    break;

                // Same rule as the centre: a restricted user keeps their own department unless the
                // saved one matches it.
                case "Departamento":
                    if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment == true)
                    {
                        if (setting.Value != Privileges.ActivePrivileges.EmployeeDepartment)
                            break;
                    }
                    this.m_cmbDepartment.SelectItem(setting.Value);
                    break;

                case "FechaDesde":
				{
					// A date outside the picker's MinDate to MaxDate range depends on how the
					// picker handles it.
					this.m_timePickerFrom.Value = Utils.Conversor.StringToDate(setting.Value);
					break;
				}

				case "FechaHasta":
				{
					this.m_timePickerTo.Value = Utils.Conversor.StringToDate(setting.Value);
					break;
				}

				case "AlmenosConUnaAusencia":
				{
					this.m_chkOnlyAbsent.Checked = Utils.Conversor.StringToBool(setting.Value);
					break;
				}

                case "PaginaPorEmpleado":
                {
                    this.m_chkPagePerUser.Checked = Utils.Conversor.StringToBool(setting.Value);
                    break;
                }

				case "Totalizar":
				{
					this.m_cmbTotalize.SelectItem(setting.Value);
					break;
				}

				// When the user may only see themselves, the employee that ClearScreen locked in
				// stays, whatever the saved report holds.
				case "Hasta":
				{
					if (this.ComboManager.CanOnlySeeMyself)
						break;
					this.m_cmbEmpTo.SelectItem(setting.Value);
					break;
				}

				// Same guard as the To bound, so the From bound cannot be widened by a saved
				// report.
				case "Desde":
				{
					if (this.ComboManager.CanOnlySeeMyself)
						break;
					this.m_cmbEmpFrom.SelectItem(setting.Value);
					break;
				}
			}	
		}

		/// <summary>
		/// With ColumnCount at 8, this yields eight true entries, the same state ClearScreen builds
		/// inline.
		/// </summary>
		private void InitializeToViewArray()
		{
			this.ViewCols = new bool[this.ColumnCount];
			for(int i=0; i < this.ViewCols.Length; i++)
			{
				this.ViewCols[i] = true;
			}
		}

		public override void ClearScreen()
		{
			// The opposite of LoadReport, which sets this flag to false.
			this.newRecord = true;
            this.m_chkOnlyAbsent.Checked = false;
            // New reports default to one page per employee, listing everyone, absent or not.
            this.m_chkPagePerUser.Checked = true;
			this.m_txtTitle.Text = TelneBex.Idioma.Reporte.AbsenteeismReport;
			this.m_currentReport = this.m_reportManager.CreateEmptyReport(EnumReports.repAusenteeism,UserInfo.Id);
			// Reallocated so its length follows ColumnCount; the loop below then marks every
			// column visible.
			this.ViewCols = new bool[this.ColumnCount];
			// The default range is the whole current month. For example, February in a leap year
			// gives the 1st to the 29th, and May gives the 1st to the 31st.
			this.m_timePickerFrom.Value = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1);
			this.m_timePickerTo.Value = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.DaysInMonth(DateTime.Now.Year,DateTime.Now.Month));
			this.m_currentReport = this.m_reportManager.CreateEmptyReport(EnumReports.repAusenteeism,UserInfo.Id);
			for(int i=0; i < this.ViewCols.Length; i++)
			{
				this.ViewCols[i] = true;
			}

            if (this.ComboManager.CanOnlySeeMyself)
            {
                // Selects by employee code, which must be one of the keys loaded by
                // SetFromEmployeeItems.
                this.m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                // Index 0 of the "To" combo is the "None" item, so the range collapses to the
                // single employee picked in "From". Both combos are then locked.
                this.m_cmbEmpTo.SelectedIndex = 0;
                // The disabling comes after both selections, so any enabling done by the From
                // combo's SelectedIndexChanged handler is overridden.
                this.m_cmbEmpFrom.Enabled = false;
                this.m_cmbEmpTo.Enabled = false;
            }
            else
            {
                // Resets to the sentinel items: "All" for "From" and "None" for "To".
                this.m_cmbEmpFrom.SelectedIndex = 0;
                this.m_cmbEmpTo.SelectedIndex = 0;
            }

            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment == true)
            {
                // Restricted users get their own department selected and the combo locked;
                // LoadReport only overrides this when the saved value matches it.
                this.m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                this.m_cmbDepartment.Enabled = false;
            }
            else
            {
                // Index 0 is the "All" item added by SetDepartmentItems.
                this.m_cmbDepartment.SelectedIndex = 0;
            }

            if (Privileges.ActivePrivileges.CanSeeEmployeesCenter == true)
            {
                this.m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                this.m_cmbCenter.Enabled = false;
            }
            else
            {
                // Index 0 is the "All" item added by SetCenterItems.
                this.m_cmbCenter.SelectedIndex = 0;
            }
		}

		#endregion

		#region Methods

        /// <summary>
        /// The sentinel must be added before the range. ClearScreen and the selection handler rely
        /// on it sitting at index 0.
        /// </summary>
        public void SetFromEmployeeItems(ImageComboItem[] items)
		{
			this.m_cmbEmpFrom.AddItem(ZallaTec.Idioma.Miscelanea.All,"All");
			this.m_cmbEmpFrom.AddRange(items);
		}

		/// <summary>
		/// The "To" list starts with "None" rather than "All", so index 0 means no upper bound.
		/// </summary>
		public void SetToEmployeeItems(ImageComboItem[] items)
		{
			this.m_cmbEmpTo.AddItem(ZallaTec.Idioma.Miscelanea.None,"None");
			this.m_cmbEmpTo.AddRange(items);
		}

		public void SetDepartmentItems(ImageComboItem[] items)
		{
			// The "All" sentinel goes first so that index 0 means no department filter.
			this.m_cmbDepartment.AddItem(ZallaTec.Idioma.Miscelanea.All,"All");
			this.m_cmbDepartment.AddRange(items);
		}

		public void SetCenterItems(ImageComboItem[] items)
		{
			// Same layout as the department combo, with "All" at index 0.
			this.m_cmbCenter.AddItem(ZallaTec.Idioma.Miscelanea.All,"All");
			this.m_cmbCenter.AddRange(items);
		}

		public void LoadTotalizeCombo()
		{
		}

        protected override void EnableOrientationBtn(bool enable)
        {
            // Delegates to the shared frmCheckReportView instance returned by GetInstance.
            frmCheckReportView.GetInstance().EnableOrientationBtn(enable);
        }

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only when disposing is true; the base class is always called
			// afterwards.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer Code
		/// <summary>
		/// Creates the controls, applies the localized resources, and wires three handlers: both
		/// search buttons and the From combo's selection change. Equal minimum and maximum sizes
		/// fix the panel at 630 by 290.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbsencesReportSelection));
            this.m_group = new DrasaNix.LiteGroup();
            this.m_chkPagePerUser = new System.Windows.Forms.CheckBox();
            this.m_chkOnlyAbsent = new System.Windows.Forms.CheckBox();
            this.m_searchEmpTo = new DrasaNix.LiteButton();
            this.m_searchEmpFrom = new DrasaNix.LiteButton();
            this.m_timePickerTo = new DrasaNix.LiteDateTimePicker();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_timePickerFrom = new DrasaNix.LiteDateTimePicker();
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_cmbTotalize = new DrasaNix.LiteComboBox();
            this.m_lblTotalize = new System.Windows.Forms.Label();
            this.m_cmbCenter = new DrasaNix.LiteComboBox();
            this.m_lblCenter = new System.Windows.Forms.Label();
            this.m_cmbDepartment = new DrasaNix.LiteComboBox();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_cmbEmpTo = new DrasaNix.LiteComboBox();
            this.m_lblEmpTo = new System.Windows.Forms.Label();
            this.m_cmbEmpFrom = new DrasaNix.LiteComboBox();
            this.m_lblEmpFrom = new System.Windows.Forms.Label();
            this.m_txtTitle = new DrasaNix.LiteTextBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = System.Drawing.Color.Transparent;
            this.m_group.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_group.Controls.Add(this.m_chkPagePerUser);
            this.m_group.Controls.Add(this.m_chkOnlyAbsent);
            this.m_group.Controls.Add(this.m_searchEmpTo);
            this.m_group.Controls.Add(this.m_searchEmpFrom);
            this.m_group.Controls.Add(this.m_timePickerTo);
            this.m_group.Controls.Add(this.m_lblDateTo);
            this.m_group.Controls.Add(this.m_timePickerFrom);
            this.m_group.Controls.Add(this.m_lblDateFrom);
            this.m_group.Controls.Add(this.m_cmbTotalize);
            this.m_group.Controls.Add(this.m_lblTotalize);
            this.m_group.Controls.Add(this.m_cmbCenter);
            this.m_group.Controls.Add(this.m_lblCenter);
            this.m_group.Controls.Add(this.m_cmbDepartment);
            this.m_group.Controls.Add(this.m_lblDepartment);
            this.m_group.Controls.Add(this.m_cmbEmpTo);
            this.m_group.Controls.Add(this.m_lblEmpTo);
            this.m_group.Controls.Add(this.m_cmbEmpFrom);
            this.m_group.Controls.Add(this.m_lblEmpFrom);
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.ForeColor = System.Drawing.Color.Black;
            this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_group.HeaderSize = 16;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkPagePerUser
            // 
            resources.ApplyResources(this.m_chkPagePerUser, "m_chkPagePerUser");
            this.m_chkPagePerUser.Name = "m_chkPagePerUser";
            this.m_chkPagePerUser.UseVisualStyleBackColor = true;
            // 
            // m_chkOnlyAbsent
            // 
            resources.ApplyResources(this.m_chkOnlyAbsent, "m_chkOnlyAbsent");
            this.m_chkOnlyAbsent.Name = "m_chkOnlyAbsent";
            this.m_chkOnlyAbsent.UseVisualStyleBackColor = true;
            // 
            // m_searchEmpTo
            // 
            resources.ApplyResources(this.m_searchEmpTo, "m_searchEmpTo");
            this.m_searchEmpTo.BackgroundTexture = null;
            this.m_searchEmpTo.Corners.BottomLeft = 3;
            this.m_searchEmpTo.Corners.BottomRight = 3;
            this.m_searchEmpTo.Corners.TopLeft = 3;
            this.m_searchEmpTo.Corners.TopRight = 3;
            this.m_searchEmpTo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_searchEmpTo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_searchEmpTo.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_searchEmpTo.DropDownVisible = false;
            this.m_searchEmpTo.Icon = null;
            this.m_searchEmpTo.InvalidateStyles = false;
            this.m_searchEmpTo.Name = "m_searchEmpTo";
            this.m_searchEmpTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_searchEmpTo.Click += new System.EventHandler(this.m_searchEmpTo_Click);
            // 
            // m_searchEmpFrom
            // 
            resources.ApplyResources(this.m_searchEmpFrom, "m_searchEmpFrom");
            this.m_searchEmpFrom.BackgroundTexture = null;
            this.m_searchEmpFrom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_searchEmpFrom.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_searchEmpFrom.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_searchEmpFrom.DropDownVisible = false;
            this.m_searchEmpFrom.Icon = null;
            this.m_searchEmpFrom.InvalidateStyles = false;
            this.m_searchEmpFrom.Name = "m_searchEmpFrom";
            this.m_searchEmpFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_searchEmpFrom.Click += new System.EventHandler(this.m_searchEmpFrom_Click);
            // 
            // m_timePickerTo
            // 
            resources.ApplyResources(this.m_timePickerTo, "m_timePickerTo");
            this.m_timePickerTo.ApplyEnterpriseStyle = true;
            this.m_timePickerTo.DbField = null;
            this.m_timePickerTo.DroppedDown = false;
            this.m_timePickerTo.InvalidateStyles = false;
            this.m_timePickerTo.IsDbNullable = false;
            this.m_timePickerTo.IsNull = false;
            this.m_timePickerTo.IsNullable = false;
            this.m_timePickerTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_timePickerTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_timePickerTo.Name = "m_timePickerTo";
            // 
            // 
            // 
            this.m_timePickerTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleDisabled")));
            // 
            // 
            // 
            this.m_timePickerTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleFocused")));
            // 
            // 
            // 
            this.m_timePickerTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleNormal")));
            this.m_timePickerTo.Value = new System.DateTime(2009, 5, 4, 0, 0, 0, 0);
            this.m_timePickerTo.YearDisplayMethod = DrasaNix.YearDisplayMode.LongSize;
            // 
            // m_lblDateTo
            // 
            resources.ApplyResources(this.m_lblDateTo, "m_lblDateTo");
            this.m_lblDateTo.Name = "m_lblDateTo";
            // 
            // m_timePickerFrom
            // 
            resources.ApplyResources(this.m_timePickerFrom, "m_timePickerFrom");
            this.m_timePickerFrom.ApplyEnterpriseStyle = true;
            this.m_timePickerFrom.DbField = null;
            this.m_timePickerFrom.DroppedDown = false;
            this.m_timePickerFrom.InvalidateStyles = false;
            this.m_timePickerFrom.IsDbNullable = false;
            this.m_timePickerFrom.IsNull = false;
            this.m_timePickerFrom.IsNullable = false;
            this.m_timePickerFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_timePickerFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_timePickerFrom.Name = "m_timePickerFrom";
            // 
            // 
            // 
            this.m_timePickerFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleDisabled")));
            // 
            // 
            // 
            this.m_timePickerFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleFocused")));
            // 
            // 
            // 
            this.m_timePickerFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleNormal")));
            this.m_timePickerFrom.Value = new System.DateTime(2009, 5, 4, 0, 0, 0, 0);
            this.m_timePickerFrom.YearDisplayMethod = DrasaNix.YearDisplayMode.LongSize;
            // 
            // m_lblDateFrom
            // 
            resources.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
            this.m_lblDateFrom.Name = "m_lblDateFrom";
            // 
            // m_cmbTotalize
            // 
            resources.ApplyResources(this.m_cmbTotalize, "m_cmbTotalize");
            this.m_cmbTotalize.DbField = null;
            this.m_cmbTotalize.DroppedDown = false;
            this.m_cmbTotalize.InvalidateStyles = false;
            this.m_cmbTotalize.IsDbNullable = false;
            this.m_cmbTotalize.MaxDropDownItems = 8;
            this.m_cmbTotalize.Name = "m_cmbTotalize";
            this.m_cmbTotalize.SelectedIndex = -1;
            this.m_cmbTotalize.SelectedItem = null;
            // 
            // 
            // 
            this.m_cmbTotalize.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbTotalize.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbTotalize.StyleDisabled.BorderWidth = 1;
            this.m_cmbTotalize.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbTotalize.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbTotalize.StyleDisabled.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbTotalize.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbTotalize.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbTotalize.StyleError.BorderWidth = 1;
            this.m_cmbTotalize.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbTotalize.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbTotalize.StyleError.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbTotalize.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbTotalize.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbTotalize.StyleFocused.BorderWidth = 1;
            this.m_cmbTotalize.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbTotalize.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbTotalize.StyleFocused.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbTotalize.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbTotalize.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbTotalize.StyleNormal.BorderWidth = 1;
            this.m_cmbTotalize.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbTotalize.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbTotalize.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTotalize
            // 
            resources.ApplyResources(this.m_lblTotalize, "m_lblTotalize");
            this.m_lblTotalize.Name = "m_lblTotalize";
            // 
            // m_cmbCenter
            // 
            resources.ApplyResources(this.m_cmbCenter, "m_cmbCenter");
            this.m_cmbCenter.DbField = null;
            this.m_cmbCenter.DroppedDown = false;
            this.m_cmbCenter.InvalidateStyles = false;
            this.m_cmbCenter.IsDbNullable = false;
            this.m_cmbCenter.MaxDropDownItems = 8;
            this.m_cmbCenter.Name = "m_cmbCenter";
            this.m_cmbCenter.SelectedIndex = -1;
            this.m_cmbCenter.SelectedItem = null;
            // 
            // 
            // 
            this.m_cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleDisabled.BorderWidth = 1;
            this.m_cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BorderWidth = 1;
            this.m_cmbCenter.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbCenter.StyleError.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleFocused.BorderWidth = 1;
            this.m_cmbCenter.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbCenter.StyleFocused.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleNormal.BorderWidth = 1;
            this.m_cmbCenter.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbCenter.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblCenter
            // 
            resources.ApplyResources(this.m_lblCenter, "m_lblCenter");
            this.m_lblCenter.Name = "m_lblCenter";
            // 
            // m_cmbDepartment
            // 
            resources.ApplyResources(this.m_cmbDepartment, "m_cmbDepartment");
            this.m_cmbDepartment.DbField = null;
            this.m_cmbDepartment.DroppedDown = false;
            this.m_cmbDepartment.InvalidateStyles = false;
            this.m_cmbDepartment.IsDbNullable = false;
            this.m_cmbDepartment.MaxDropDownItems = 8;
            this.m_cmbDepartment.Name = "m_cmbDepartment";
            this.m_cmbDepartment.SelectedIndex = -1;
            this.m_cmbDepartment.SelectedItem = null;
            // 
            // 
            // 
            this.m_cmbDepartment.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleDisabled.BorderWidth = 1;
            this.m_cmbDepartment.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbDepartment.StyleDisabled.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbDepartment.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BorderWidth = 1;
            this.m_cmbDepartment.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbDepartment.StyleError.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbDepartment.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleFocused.BorderWidth = 1;
            this.m_cmbDepartment.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbDepartment.StyleFocused.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbDepartment.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleNormal.BorderWidth = 1;
            this.m_cmbDepartment.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbDepartment.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
            this.m_lblDepartment.Name = "m_lblDepartment";
            // 
            // m_cmbEmpTo
            // 
            resources.ApplyResources(this.m_cmbEmpTo, "m_cmbEmpTo");
            this.m_cmbEmpTo.DbField = null;
            this.m_cmbEmpTo.DroppedDown = false;
            this.m_cmbEmpTo.InvalidateStyles = false;
            this.m_cmbEmpTo.IsDbNullable = false;
            this.m_cmbEmpTo.MaxDropDownItems = 8;
            this.m_cmbEmpTo.Name = "m_cmbEmpTo";
            this.m_cmbEmpTo.SelectedIndex = -1;
            this.m_cmbEmpTo.SelectedItem = null;
            // 
            // 
            // 
            this.m_cmbEmpTo.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleDisabled.BorderWidth = 1;
            this.m_cmbEmpTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbEmpTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleError.BorderWidth = 1;
            this.m_cmbEmpTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpTo.StyleError.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbEmpTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleFocused.BorderWidth = 1;
            this.m_cmbEmpTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpTo.StyleFocused.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbEmpTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleNormal.BorderWidth = 1;
            this.m_cmbEmpTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpTo.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblEmpTo
            // 
            resources.ApplyResources(this.m_lblEmpTo, "m_lblEmpTo");
            this.m_lblEmpTo.Name = "m_lblEmpTo";
            // 
            // m_cmbEmpFrom
            // 
            resources.ApplyResources(this.m_cmbEmpFrom, "m_cmbEmpFrom");
            this.m_cmbEmpFrom.DbField = null;
            this.m_cmbEmpFrom.DroppedDown = false;
            this.m_cmbEmpFrom.InvalidateStyles = false;
            this.m_cmbEmpFrom.IsDbNullable = false;
            this.m_cmbEmpFrom.MaxDropDownItems = 8;
            this.m_cmbEmpFrom.Name = "m_cmbEmpFrom";
            this.m_cmbEmpFrom.SelectedIndex = -1;
            this.m_cmbEmpFrom.SelectedItem = null;
            // 
            // 
            // 
            this.m_cmbEmpFrom.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleDisabled.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbEmpFrom.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleError.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpFrom.StyleError.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbEmpFrom.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleFocused.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_cmbEmpFrom.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleNormal.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpFrom.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmpFrom_SelectedIndexChanged);
            // 
            // m_lblEmpFrom
            // 
            resources.ApplyResources(this.m_lblEmpFrom, "m_lblEmpFrom");
            this.m_lblEmpFrom.Name = "m_lblEmpFrom";
            // 
            // m_txtTitle
            // 
            this.m_txtTitle.AcceptsReturn = false;
            this.m_txtTitle.AcceptsTab = false;
            resources.ApplyResources(this.m_txtTitle, "m_txtTitle");
            this.m_txtTitle.DataType = DrasaNix.TypeAllowed.Alpha;
            this.m_txtTitle.DbField = null;
            this.m_txtTitle.HideWhenDisabled = false;
            this.m_txtTitle.InvalidateStyles = false;
            this.m_txtTitle.IsDbNullable = false;
            this.m_txtTitle.MaxLength = 32767;
            this.m_txtTitle.MultiLine = false;
            this.m_txtTitle.Name = "m_txtTitle";
            this.m_txtTitle.PasswordChar = '\0';
            this.m_txtTitle.ReadOnly = false;
            this.m_txtTitle.ScapeChar = '\'';
            this.m_txtTitle.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtTitle.Separator = ((DrasaNix.DecimalCharacter)(46));
            // 
            // 
            // 
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
            // 
            // AbsencesReportSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.MaximumSize = new System.Drawing.Size(630, 290);
            this.MinimumSize = new System.Drawing.Size(630, 290);
            this.Name = "AbsencesReportSelection";
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

		}

        #endregion
        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
			// Index 0 is the "All" item that SetFromEmployeeItems adds first. With every employee
			// chosen, an upper bound has no meaning, so the "To" combo and its search button are
			// disabled.
			m_cmbEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
			this.m_searchEmpTo.Enabled = this.m_cmbEmpFrom.SelectedIndex != 0;
        }

		private void m_searchEmpFrom_Click(object sender, EventArgs e)
		{
			// Open returns the chosen employee key, or an empty string.
			string strSelectedKey = frmEmployeeSearch.Open();
			// An empty key means the search was closed without a choice, so the current selection
			// is kept.
			if (strSelectedKey != string.Empty)
			{
				this.m_cmbEmpFrom.SelectItem(strSelectedKey);
			}
			// Focus returns to the host form after the search dialog closes, whether or not a key
			// was chosen.
			this.ParentForm.Activate();
		}

		private void m_searchEmpTo_Click(object sender, EventArgs e)
		{
			// Same flow as the From button, but it fills the To combo. This button is disabled
			// together with that combo whenever From is on "All".
			string strSelectedKey = frmEmployeeSearch.Open();
			if (strSelectedKey != string.Empty)
			{
				this.m_cmbEmpTo.SelectItem(strSelectedKey);
			}
			this.ParentForm.Activate();
		}
		#endregion
	}
}
