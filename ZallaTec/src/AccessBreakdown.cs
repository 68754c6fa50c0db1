/*
 * Collects the options of the access report from the user: an employee range, site, department,
 * date range, breakdown, grouping and totals. These are stored as named report settings. The
 * caller fills the employee, site and department combos through the Set...Items methods, then
 * calls ClearScreen, which resets every control and locks the fields the active privileges
 * restrict. AddSettings writes each control as a keyed string, and LoadReport passes each stored
 * setting to FillDataInView, which maps the keys back onto the controls while keeping the same
 * privilege locks. Two SelectedIndexChanged handlers keep dependent controls in step: the "to"
 * employee controls follow the "from" choice, and the totals box follows the breakdown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelneBex;
using ZTEnterpriseKernel = TelneBex;
using System.Collections.Generic;
using NorreTra.Reports;
using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace ZallaTec
{
    /// <summary>
    /// m_currentReport, m_reportManager, m_orientation, newRecord, ViewCols and ComboManager are
    /// not declared here, so they come from ReportSelectionControl, and these overrides read and
    /// write them.
    /// </summary>
    public class AccessBreakdown : TelneBex.ReportSelectionControl
    {
        private DrasaNix.LiteGroup m_group;
        private DrasaNix.LiteButton m_searchEmpTo;
        private DrasaNix.LiteButton m_searchEmpFrom;
        internal DrasaNix.LiteDateTimePicker m_timePickerTo;
        internal System.Windows.Forms.Label m_lblDateTo;
        internal DrasaNix.LiteDateTimePicker m_timePickerFrom;
        internal System.Windows.Forms.Label m_lblDateFrom;
        internal DrasaNix.LiteComboBox m_cmbBreakdown;
        internal System.Windows.Forms.Label m_lblBreakdown;
        internal DrasaNix.LiteComboBox m_cmbCenter;
        internal System.Windows.Forms.Label m_lblCenter;
        internal DrasaNix.LiteComboBox m_cmbDepartment;
        internal System.Windows.Forms.Label m_lblDepartment;
        internal DrasaNix.LiteComboBox m_cmbEmpTo;
        private System.Windows.Forms.Label m_lblEmpTo;
        internal DrasaNix.LiteComboBox m_cmbEmpFrom;
        private System.Windows.Forms.Label m_lblEmpFrom;
        private DrasaNix.LiteTextBox m_txtTitle;
        private System.Windows.Forms.Label m_lblTitle;
        internal DrasaNix.LiteComboBox m_cmbGroupBy;
        internal System.Windows.Forms.Label m_lblGroupBy;
        /// <summary>
        /// Its Checked state is saved as "VerTotal". m_cmbBreakdown_SelectedIndexChanged can force
        /// it checked and disable it.
        /// </summary>
        private CheckBox m_chckTotalize;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run first, because every label and combo field is null until it
        /// creates them. Only the grouping and breakdown options are built here. Employee, site and
        /// department items arrive later through the Set...Items methods.
        /// </summary>
        public AccessBreakdown()
        {
            InitializeComponent(); 
            // Labels take their text from the template so that the site and department names
            // follow the configured wording.
            this.m_lblCenter.Text = DrasaNix.Template.centerLabel + ":";
            this.m_lblDepartment.Text = DrasaNix.Template.departmentLabel + ":";
            this.LoadGroupByCombo();
            this.LoadTotalizeGroup();
        }

    #region Miembros de ReportSelectionControl

        /// <summary>
        /// Must equal the length of ColumnNames, because ColumnNames sizes its array from this
        /// value.
        /// </summary>
        public override int ColumnCount { get { return 5; } }

        /// <summary>
        /// A new array is built on each read, with the headers in a fixed order: Date, Terminal,
        /// Granted, Denied, Total. ViewCols is sized from the same ColumnCount, giving one flag per
        /// header.
        /// </summary>
        public override string[] ColumnNames
        {
            get
            {
                string[] arreglo = new string[ColumnCount];
                arreglo[0] = TelneBex.Idioma.Reporte.Date;
                arreglo[1] = TelneBex.Idioma.Reporte.Terminal;
                arreglo[2] = TelneBex.Idioma.Reporte.Granted;
                arreglo[3] = TelneBex.Idioma.Reporte.Denied;
                arreglo[4] = TelneBex.Idioma.Reporte.Total;
                return arreglo;
            }
        }

        /// <summary>
        /// The same report type that ClearScreen passes to CreateEmptyReport, so new and loaded
        /// reports share one kind.
        /// </summary>
        public override NorreTra.Reports.EnumReports ReportTag { get { return NorreTra.Reports.EnumReports.Accesos; } }

        /// <summary>
        /// Read live from the text box, so it reflects edits that have not been saved.
        /// </summary>
        public override string Title { get { return this.m_txtTitle.Text; } }

        public override void AddSettings()
        {
            // Every key written here must match a case in FillDataInView, or the value is lost on
            // reload. The orientation is stored as its integer enum value.
            this.AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            // Combos are stored by SelectedKey, and FillDataInView hands that same string back to
            // SelectItem. The first entries therefore store the keys "All" or "None" given in the
            // Set...Items methods.
            this.AddSettingToReport("Desde", this.m_cmbEmpFrom.SelectedKey);
            this.AddSettingToReport("Hasta", this.m_cmbEmpTo.SelectedKey);
            this.AddSettingToReport("Centro", this.m_cmbCenter.SelectedKey);
            this.AddSettingToReport("Departamento", this.m_cmbDepartment.SelectedKey);
            // Dates go through Conversor so that StringToDate in FillDataInView can read them
            // back.
            this.AddSettingToReport("FechaDesde", Utils.Conversor.DateToString(this.m_timePickerFrom.Value));
            this.AddSettingToReport("FechaHasta", Utils.Conversor.DateToString(this.m_timePickerTo.Value));
            this.AddSettingToReport("Desglose", this.m_cmbBreakdown.SelectedKey);
            // Written with BoolToString and read back with StringToBool, so both sides must use
            // Conversor.
            this.AddSettingToReport("VerTotal", Utils.Conversor.BoolToString(m_chckTotalize.Checked));
            this.AddSettingToReport("AgruparPor", this.m_cmbGroupBy.SelectedKey);
        }

        /// <summary>
        /// Returns whatever SaveReport reports. Unlike LoadReport, no exception is caught here, so
        /// a failure reaches the caller.
        /// </summary>
        public override bool Save()
        {
            this.m_currentReport.Title = this.m_txtTitle.Text;
            this.m_currentReport.OwnerId = UserInfo.Id;
            // The title and owner are set before the settings, so the saved record carries the
            // current user even when it was loaded from someone else's report.
            this.AddSettings();
            return this.m_currentReport.SaveReport();
        }

        public override void LoadReport(string reportId)
        {
            try
            {
                // Loading does not reset the screen. Any setting missing from the stored report
                // keeps whatever the controls showed before.
                this.m_currentReport = m_reportManager.LoadReport(reportId);
                // newRecord turns false only after the manager returns a report. If LoadReport
                // throws, the flag keeps the value ClearScreen or an earlier load gave it.
                this.newRecord = false;
                this.m_txtTitle.Text = this.m_currentReport.Title;
                // Settings are applied in stored order. Setting "Desde" fires
                // SelectedIndexChanged, which re-enables or disables the "to" combo.
                foreach(TelneBex.Reports.SingleReportSetting settings in this.m_currentReport.Settings.Settings)
                {
                    this.FillDataInView(settings);
                }
            }
            catch(Exception e)
            {
                // Any failure while loading is shown to the user and then swallowed. Controls
                // already filled keep their new values.
                MessageBox.Show(e.Message, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The switch compares keys as exact, case-sensitive strings. A key with no case, or one
        /// spelled differently from AddSettings, is ignored without notice.
        /// </summary>
        private void FillDataInView(TelneBex.Reports.SingleReportSetting setting)
        {
            switch(setting.Field)
            {
                case "Desde":
                    // Self-only users keep the employee range that ClearScreen locked in.
                    if(base.ComboManager.CanOnlySeeMyself)
                        break;
                    this.m_cmbEmpFrom.SelectItem(setting.Value);
                    break;
                case "Hasta":
                    if(base.ComboManager.CanOnlySeeMyself)
                        break;
                    this.m_cmbEmpTo.SelectItem(setting.Value);
                    break;
                case "Centro":
                    // Users limited to their own site keep the site that ClearScreen locked in. A
                    // saved site is applied only when it equals their own, so a stored report
                    // cannot widen what they see.
                    if(Privileges.ActivePrivileges.CanSeeEmployeesCenter)
                        if(setting.Value != Privileges.ActivePrivileges.EmployeeCenter)
                            break;
                    this.m_cmbCenter.SelectItem(setting.Value);
                    break;
                case "Departamento":
                    // Same rule as for the site: a saved department replaces the locked one only
                    // when it is the user's own department.
                    if(Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
                        if(setting.Value != Privileges.ActivePrivileges.EmployeeDepartment)
                            break;
                    this.m_cmbDepartment.SelectItem(setting.Value);
                    break;
                case "FechaDesde":
                    // If a conversion here throws, the exception reaches the catch in LoadReport,
                    // and the settings after this one are not applied.
                    this.m_timePickerFrom.Value = Utils.Conversor.StringToDate(setting.Value);
                    break;
                case "FechaHasta":
                    this.m_timePickerTo.Value = Utils.Conversor.StringToDate(setting.Value);
                    break;
                case "Desglose":
                    // When this changes the selected index, m_cmbBreakdown_SelectedIndexChanged
                    // runs and may lock the totals box.
                    this.m_cmbBreakdown.SelectItem(setting.Value);
                    break;
                case "AgruparPor":
                    this.m_cmbGroupBy.SelectItem(setting.Value);
                    break;
                case "VerTotal":
                    this.m_chckTotalize.Checked = Utils.Conversor.StringToBool(setting.Value);
                    break;
                case "OrientacionPapel":
                    // The stored integer is cast straight to StiPageOrientation, so it must be a
                    // value written by AddSettings.
                    m_orientation = (Stimulsoft.Report.Components.StiPageOrientation)setting.Value.ToInt();
                    break;
            }
        }

        /// <summary>
        /// Fills ViewCols with ColumnCount flags, five, all true, so every column is shown.
        /// </summary>
        private void InitializeToViewArray()
        {
            base.ViewCols = new bool[ColumnCount];
            for(int i = 0; i < base.ViewCols.Length; i++) base.ViewCols[i] = true;
        }

        public override void ClearScreen()
        {
            // Marks the panel as holding a report that has not been stored yet. LoadReport sets
            // this back to false.
            newRecord = true;
            this.m_txtTitle.Text = TelneBex.Idioma.Reporte.AccessReport;
            // These SelectedIndex = 0 calls need the Set...Items methods and LoadGroupByCombo to
            // have filled the combos first. Index 0 is "All" for most combos, "None" for the "to"
            // combo and "Employee" for grouping.
            this.m_cmbEmpFrom.SelectedIndex = 0;
            this.m_cmbEmpTo.SelectedIndex = 0;
            this.m_cmbGroupBy.SelectedIndex = 0;
            this.m_cmbBreakdown.SelectedIndex = 0;
            this.m_cmbCenter.SelectedIndex = 0;
            this.m_cmbDepartment.SelectedIndex = 0;
            // Starts a fresh report owned by the current user. Save later overwrites its title,
            // owner and settings.
            this.m_currentReport = this.m_reportManager.CreateEmptyReport(NorreTra.Reports.EnumReports.Accesos, UserInfo.Id);

            // Default range is the whole current month. For example, in a 30-day month this runs
            // from day 1 to day 30. DaysInMonth gives the last day, so February and leap years
            // come out right.
            this.m_timePickerFrom.Value = new DateTime(DateTime.Today.Year,DateTime.Now.Month , 1);
            this.m_timePickerTo.Value = new DateTime(DateTime.Today.Year,DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month));
            // Totals start on, which matches breakdown index 0 ("Breakdown"), the one choice that
            // leaves the box editable.
            this.m_chckTotalize.Checked = true;

            // Self-only users get their own code in "from" and "None" in "to". Both combos are
            // disabled, so the range cannot be changed. SelectItem runs after the SelectedIndex
            // resets above, so it is the final value.
            if(base.ComboManager.CanOnlySeeMyself)
            {
                this.m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                this.m_cmbEmpTo.SelectedIndex = 0;
                // The combos are disabled only after SelectItem. Choosing any employee past index
                // 0 runs the "from" handler, which would otherwise enable the "to" combo again.
                this.m_cmbEmpFrom.Enabled = false;
                this.m_cmbEmpTo.Enabled = false;
            }
            else
            {
                this.m_cmbEmpFrom.SelectedIndex = 0;
                this.m_cmbEmpTo.SelectedIndex = 0;
            }
            
            // The department and site locks are independent checks, so a user may have either
            // lock, both or neither.
            if(Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                this.m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                this.m_cmbDepartment.Enabled = false;
            }
            else this.m_cmbDepartment.SelectedIndex = 0;

            if(Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                this.m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                this.m_cmbCenter.Enabled = false;
            }
            else this.m_cmbCenter.SelectedIndex = 0;

            // All ColumnCount columns start visible. This repeats InitializeToViewArray.
            base.ViewCols = new bool[this.ColumnCount];
            for(int i = 0; i < base.ViewCols.Length; i++) base.ViewCols[i] = true;

            // Portrait is the default. AddSettings stores it as its integer value, and
            // FillDataInView casts it back.
            m_orientation = Stimulsoft.Report.Components.StiPageOrientation.Portrait;
        }

        /// <summary>
        /// The call goes to the shared frmCheckReportView obtained from GetInstance, so it changes
        /// that window's orientation button, not a control on this panel.
        /// </summary>
        protected override void EnableOrientationBtn(bool enable)
        {
            frmCheckReportView.GetInstance().EnableOrientationBtn(enable);
        }
    #endregion

        #region Miembros

        /// <summary>
        /// Items are appended without clearing the combo, so a second call would add a second "All"
        /// entry and repeat the employees.
        /// </summary>
        public void SetFromEmployeeItems(DrasaNix.ImageComboItem[] items)
        {
            // "All" is inserted before the employees so it sits at index 0. The handlers and
            // ClearScreen rely on that index.
            this.m_cmbEmpFrom.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbEmpFrom.AddRange(items);
        }
        
        /// <summary>
        /// Index 0 "None" is what ClearScreen selects for every user, including self-only users
        /// whose "to" combo is then locked.
        /// </summary>
        public void SetToEmployeeItems(DrasaNix.ImageComboItem[] items)
        {
            // The "to" combo starts with "None" rather than "All", meaning no upper employee
            // bound.
            this.m_cmbEmpTo.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
            this.m_cmbEmpTo.AddRange(items);
        }

        /// <summary>
        /// Index 0 "All" is what ClearScreen selects for users whose department is not locked.
        /// </summary>
        public void SetDepartmentItems(DrasaNix.ImageComboItem[] items)
        {
            this.m_cmbDepartment.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbDepartment.AddRange(items);
        }

        /// <summary>
        /// Index 0 "All" is what ClearScreen selects for users whose site is not locked.
        /// </summary>
        public void SetCenterItems(DrasaNix.ImageComboItem[] items)
        {
            this.m_cmbCenter.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbCenter.AddRange(items);
        }

        /// <summary>
        /// Entries are added to the grouping combo. The constructor has already put Employee and
        /// Terminal there, so "All" lands at index 2 unless LoadGroupByCombo clears the combo
        /// again.
        /// </summary>
        public void SetIncidentItems(DrasaNix.ImageComboItem[] items)
        {
            this.m_cmbGroupBy.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbGroupBy.AddRange(items);
        }
        
        public void LoadGroupByCombo()
        {
            // Clear runs first so repeated calls do not duplicate the two grouping options.
            this.m_cmbGroupBy.Clear();
            this.m_cmbGroupBy.AddItem(TelneBex.Idioma.Reporte.Employee, "Employee");
            this.m_cmbGroupBy.AddItem(TelneBex.Idioma.Reporte.Terminal, "Terminal");
            // Selecting index 0 here gives "Employee" as the grouping even before ClearScreen
            // runs.
            this.m_cmbGroupBy.SelectedIndex = 0;
        }

        public void LoadTotalizeGroup()
        {
            // The order matters: index 0 must be "Breakdown" for
            // m_cmbBreakdown_SelectedIndexChanged.
            this.m_cmbBreakdown.AddItem(TelneBex.Idioma.Reporte.WithDate, "Breakdown");
            this.m_cmbBreakdown.AddItem(TelneBex.Idioma.Reporte.WithoutDate, "NoBreakdown");
        }

        #endregion

        /// <summary>
        /// The handler also runs when ClearScreen or FillDataInView change the index in code, not
        /// only when the user picks, so loading a range re-enables the "to" side.
        /// </summary>
        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 of the "from" combo is the "All" entry added in SetFromEmployeeItems. While
            // "All" is chosen, an upper bound means nothing, so the "to" combo and its search
            // button are disabled.
            this.m_cmbEmpTo.Enabled = (this.m_cmbEmpFrom.SelectedIndex != 0);
            this.m_searchEmpTo.Enabled = (this.m_cmbEmpFrom.SelectedIndex != 0);
        }

        private void m_cmbBreakdown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is "Breakdown", as LoadTotalizeGroup adds it first. Only with a date
            // breakdown may the user turn totals off. "NoBreakdown" forces totals on and locks the
            // box, so a saved "VerTotal" of false cannot hold there.
            if(this.m_cmbBreakdown.SelectedIndex == 0) this.m_chckTotalize.Enabled = true;
            else
            {
                // Checked is set before Enabled is turned off, so the box is locked in its checked
                // state.
                this.m_chckTotalize.Checked = true;
                this.m_chckTotalize.Enabled = false;
            }
        }

        private void m_searchEmpFrom_Click(object sender, System.EventArgs e)
        {
            // Open shows the modal employee search and returns the chosen id, which SelectItem
            // matches against the combo's keys.
            string id = TelneBex.Forms.frmEmployeeSearch.Open();
            // An empty id means the search was closed without a choice, so the current selection
            // stays.
            if(id != string.Empty) this.m_cmbEmpFrom.SelectItem(id);
            // Focus is returned to the hosting form after the modal search closes.
            this.ParentForm.Activate();
        }

        /// <summary>
        /// Works like the "from" search. Its button is disabled while "from" shows "All", so
        /// normally it can only be clicked once a lower bound is set.
        /// </summary>
        private void m_searchEmpTo_Click(object sender, System.EventArgs e)
        {
            string id = TelneBex.Forms.frmEmployeeSearch.Open();
            if(id != string.Empty) this.m_cmbEmpTo.SelectItem(id);
            this.ParentForm.Activate();
        }


        #region AutoGenerated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose (disposing true). The base
            // class is called in both cases.
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessBreakdown));
            this.m_group = new DrasaNix.LiteGroup();
            this.m_chckTotalize = new System.Windows.Forms.CheckBox();
            this.m_searchEmpTo = new DrasaNix.LiteButton();
            this.m_searchEmpFrom = new DrasaNix.LiteButton();
            this.m_cmbGroupBy = new DrasaNix.LiteComboBox();
            this.m_lblGroupBy = new System.Windows.Forms.Label();
            this.m_cmbBreakdown = new DrasaNix.LiteComboBox();
            this.m_lblBreakdown = new System.Windows.Forms.Label();
            this.m_cmbCenter = new DrasaNix.LiteComboBox();
            this.m_lblCenter = new System.Windows.Forms.Label();
            this.m_cmbDepartment = new DrasaNix.LiteComboBox();
            this.m_cmbEmpTo = new DrasaNix.LiteComboBox();
            this.m_lblEmpTo = new System.Windows.Forms.Label();
            this.m_cmbEmpFrom = new DrasaNix.LiteComboBox();
            this.m_lblEmpFrom = new System.Windows.Forms.Label();
            this.m_txtTitle = new DrasaNix.LiteTextBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_timePickerTo = new DrasaNix.LiteDateTimePicker();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_timePickerFrom = new DrasaNix.LiteDateTimePicker();
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = System.Drawing.Color.Transparent;
            this.m_group.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_group.Controls.Add(this.m_chckTotalize);
            this.m_group.Controls.Add(this.m_searchEmpTo);
            this.m_group.Controls.Add(this.m_searchEmpFrom);
            this.m_group.Controls.Add(this.m_cmbGroupBy);
            this.m_group.Controls.Add(this.m_lblGroupBy);
            this.m_group.Controls.Add(this.m_cmbBreakdown);
            this.m_group.Controls.Add(this.m_lblBreakdown);
            this.m_group.Controls.Add(this.m_cmbCenter);
            this.m_group.Controls.Add(this.m_lblCenter);
            this.m_group.Controls.Add(this.m_cmbDepartment);
            this.m_group.Controls.Add(this.m_cmbEmpTo);
            this.m_group.Controls.Add(this.m_lblEmpTo);
            this.m_group.Controls.Add(this.m_cmbEmpFrom);
            this.m_group.Controls.Add(this.m_lblEmpFrom);
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.Controls.Add(this.m_timePickerTo);
            this.m_group.Controls.Add(this.m_lblDateTo);
            this.m_group.Controls.Add(this.m_timePickerFrom);
            this.m_group.Controls.Add(this.m_lblDateFrom);
            this.m_group.Controls.Add(this.m_lblDepartment);
            this.m_group.ForeColor = System.Drawing.Color.Black;
            this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_group.HeaderSize = 16;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Plain;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.Plain;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chckTotalize
            // 
            resources.ApplyResources(this.m_chckTotalize, "m_chckTotalize");
            this.m_chckTotalize.Name = "m_chckTotalize";
            this.m_chckTotalize.UseVisualStyleBackColor = true;
            // 
            // m_searchEmpTo
            // 
            resources.ApplyResources(this.m_searchEmpTo, "m_searchEmpTo");
            this.m_searchEmpTo.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_searchEmpTo.BackgroundTexture")));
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
            this.m_searchEmpFrom.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_searchEmpFrom.BackgroundTexture")));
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
            // m_cmbGroupBy
            // 
            resources.ApplyResources(this.m_cmbGroupBy, "m_cmbGroupBy");
            this.m_cmbGroupBy.DbField = null;
            this.m_cmbGroupBy.DroppedDown = false;
            this.m_cmbGroupBy.InvalidateStyles = false;
            this.m_cmbGroupBy.IsDbNullable = false;
            this.m_cmbGroupBy.MaxDropDownItems = 8;
            this.m_cmbGroupBy.Name = "m_cmbGroupBy";
            this.m_cmbGroupBy.SelectedIndex = -1;
            this.m_cmbGroupBy.SelectedItem = null;
            this.m_cmbGroupBy.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbGroupBy.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbGroupBy.StyleDisabled.BorderWidth = 1;
            this.m_cmbGroupBy.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbGroupBy.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbGroupBy.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbGroupBy.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.StyleError.BorderWidth = 1;
            this.m_cmbGroupBy.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbGroupBy.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbGroupBy.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbGroupBy.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbGroupBy.StyleFocused.BorderWidth = 1;
            this.m_cmbGroupBy.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbGroupBy.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbGroupBy.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbGroupBy.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.StyleNormal.BorderWidth = 1;
            this.m_cmbGroupBy.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbGroupBy.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbGroupBy.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblGroupBy
            // 
            resources.ApplyResources(this.m_lblGroupBy, "m_lblGroupBy");
            this.m_lblGroupBy.Name = "m_lblGroupBy";
            // 
            // m_cmbBreakdown
            // 
            resources.ApplyResources(this.m_cmbBreakdown, "m_cmbBreakdown");
            this.m_cmbBreakdown.DbField = null;
            this.m_cmbBreakdown.DroppedDown = false;
            this.m_cmbBreakdown.InvalidateStyles = false;
            this.m_cmbBreakdown.IsDbNullable = false;
            this.m_cmbBreakdown.MaxDropDownItems = 8;
            this.m_cmbBreakdown.Name = "m_cmbBreakdown";
            this.m_cmbBreakdown.SelectedIndex = -1;
            this.m_cmbBreakdown.SelectedItem = null;
            this.m_cmbBreakdown.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbBreakdown.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbBreakdown.StyleDisabled.BorderWidth = 1;
            this.m_cmbBreakdown.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBreakdown.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbBreakdown.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbBreakdown.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbBreakdown.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbBreakdown.StyleError.BorderWidth = 1;
            this.m_cmbBreakdown.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBreakdown.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbBreakdown.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbBreakdown.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbBreakdown.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbBreakdown.StyleFocused.BorderWidth = 1;
            this.m_cmbBreakdown.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBreakdown.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbBreakdown.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbBreakdown.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbBreakdown.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbBreakdown.StyleNormal.BorderWidth = 1;
            this.m_cmbBreakdown.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBreakdown.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbBreakdown.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbBreakdown.SelectedIndexChanged += new System.EventHandler(this.m_cmbBreakdown_SelectedIndexChanged);
            // 
            // m_lblBreakdown
            // 
            resources.ApplyResources(this.m_lblBreakdown, "m_lblBreakdown");
            this.m_lblBreakdown.Name = "m_lblBreakdown";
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
            this.m_cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleDisabled.BorderWidth = 1;
            this.m_cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BorderWidth = 1;
            this.m_cmbCenter.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbCenter.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleFocused.BorderWidth = 1;
            this.m_cmbCenter.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbCenter.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleNormal.BorderWidth = 1;
            this.m_cmbCenter.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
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
            this.m_cmbDepartment.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleDisabled.BorderWidth = 1;
            this.m_cmbDepartment.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbDepartment.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BorderWidth = 1;
            this.m_cmbDepartment.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbDepartment.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleFocused.BorderWidth = 1;
            this.m_cmbDepartment.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbDepartment.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleNormal.BorderWidth = 1;
            this.m_cmbDepartment.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbDepartment.StyleNormal.TextColor = System.Drawing.Color.Black;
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
            this.m_cmbEmpTo.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleDisabled.BorderWidth = 1;
            this.m_cmbEmpTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbEmpTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleError.BorderWidth = 1;
            this.m_cmbEmpTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbEmpTo.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleFocused.BorderWidth = 1;
            this.m_cmbEmpTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbEmpTo.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleNormal.BorderWidth = 1;
            this.m_cmbEmpTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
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
            this.m_cmbEmpFrom.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleDisabled.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbEmpFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleError.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbEmpFrom.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleFocused.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbEmpFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleNormal.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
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
            this.m_txtTitle.DataType = DrasaNix.TypeAllowed.Alphanumeric;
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
            this.m_txtTitle.Separator = DrasaNix.DecimalCharacter.Point;
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Plain;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.Plain;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Plain;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Plain;
            this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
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
            this.m_timePickerTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleDisabled")));
            this.m_timePickerTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleFocused")));
            this.m_timePickerTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleNormal")));
            this.m_timePickerTo.Value = new System.DateTime(2009, 5, 4, 0, 0, 0, 0);
            this.m_timePickerTo.YearDisplayMethod = DrasaNix.YearDisplayMode.Complete;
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
            this.m_timePickerFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleDisabled")));
            this.m_timePickerFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleFocused")));
            this.m_timePickerFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleNormal")));
            this.m_timePickerFrom.Value = new System.DateTime(2009, 5, 4, 0, 0, 0, 0);
            this.m_timePickerFrom.YearDisplayMethod = DrasaNix.YearDisplayMode.Complete;
            // 
            // m_lblDateFrom
            // 
            resources.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
            this.m_lblDateFrom.Name = "m_lblDateFrom";
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
            this.m_lblDepartment.Name = "m_lblDepartment";
            // 
            // AccessBreakdown
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.MaximumSize = new System.Drawing.Size(630, 290);
            this.MinimumSize = new System.Drawing.Size(630, 290);
            this.Name = "AccessBreakdown";
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
