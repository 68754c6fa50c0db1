/*
 * A report panel that gathers attendance-percentage filters (title, employee range, department,
 * centre and date range), keeps them in a report record and restores them from it. The hosting
 * code fills the combos through the Set...Items methods, each of which puts an "All" or "None"
 * entry at index 0; ClearScreen and the SelectedIndexChanged handler rely on that position.
 * ClearScreen starts a new record, LoadReport replaces it with a stored one through
 * FillDataInView, and Save writes the current control values back through AddSettings. Both the
 * reset and the load path apply the user's privilege limits, so a user limited to their own
 * centre, department or employee code cannot select others.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Stimulsoft.Report;

using TelneBex;
using TelneBex.Forms;
using TelneBex.Reports;

using NorreTra.Reports;

using DrasaNix;
using DrasaNix.Enums;

namespace ZallaTec.Formularios.Reports.Punch_reports
{
    public class AttendancePercentage : ReportSelectionControl
    {
        /// <summary>
        /// Taken from Template when the panel is constructed.
        /// </summary>
        private string m_companyId;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LiteGroup m_group;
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
        private Stimulsoft.Report.Design.StiReportDataSource stiReportDataSource5;
        private System.Data.Odbc.OdbcConnection odbcConnection1;
        /// <summary>
        /// Report definition read from the form's resources and bound to the ODBC data source
        /// registered under the name "odbcConnection1".
        /// </summary>
        private StiReport m_absenceReport;

        public AttendancePercentage()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Template provides the company id and the wording for the centre and department
            // labels.
            m_companyId = Template.companyId;
            m_lblCenter.Text = Template.centerLabel;
            m_lblDepartment.Text = Template.departmentLabel;
        }

        /// <summary>
        /// Sets the length of ViewCols in ClearScreen and InitializeToViewArray, so one flag exists
        /// per report column.
        /// </summary>
        public override int ColumnCount
        {
            get
            {
                return 8;
            }
        }

        /// <summary>
        /// The same value is passed to CreateEmptyReport in ClearScreen, so new records carry this
        /// report kind.
        /// </summary>
        public override EnumReports ReportTag
        {
            get
            {
                return EnumReports.repAttendancePercentage;
            }
        }

        /// <summary>
        /// Read straight from the text box, so it reflects edits that have not been saved yet.
        /// </summary>
        public override string Title
        {
            get
            {
                return m_txtTitle.Text;
            }
        }

        /// <summary>
        /// Always true for this panel.
        /// </summary>
        public override bool HasRows
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Sets the owner to the current user even when the record was loaded, then rebuilds the
        /// settings from the controls, and returns whatever SaveReport reports.
        /// </summary>
        public override bool Save()
        {
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = ZallaTec.UserInfo.Id;
            AddSettings();
            return m_currentReport.SaveReport();
        }

        /// <summary>
        /// The setting names written here must match the cases in FillDataInView, or a saved value
        /// is not restored on load.
        /// </summary>
        public override void AddSettings()
        {
            // The orientation is stored as the integer value of the enum.
            base.AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            base.AddSettingToReport("Desde", m_cmbEmpFrom.SelectedKey);
            base.AddSettingToReport("Hasta", m_cmbEmpTo.SelectedKey);
            base.AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            base.AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
            // Dates are stored as strings through Utils.Conversor and read back with StringToDate,
            // so both sides must use the same format.
            base.AddSettingToReport("FechaDesde", Utils.Conversor.DateToString(m_timePickerFrom.Value));
            base.AddSettingToReport("FechaHasta", Utils.Conversor.DateToString(m_timePickerTo.Value));
        }

        /// <summary>
        /// Loads a saved report and pushes each stored setting into the controls; any failure is
        /// shown to the user and the controls keep whatever was already set.
        /// </summary>
        public override void LoadReport(string reportId)
        {
            try
            {
                // If this throws, the previous record, title and newRecord flag are left as they
                // were.
                m_currentReport = m_reportManager.LoadReport(reportId);
                // Marks the screen as editing an existing report rather than a new one.
                newRecord = false;
                m_txtTitle.Text = m_currentReport.Title;
                // Settings are applied in stored order, so the "from" employee may change after
                // the "to" value and re-toggle the "to" combo's enabled state.
                foreach (SingleReportSetting set in m_currentReport.Settings.Settings)
                {
                    FillDataInView(set);
                }
            }
            catch (Exception ex)
            {
                // Uses the hosting form's caption, so the panel must already be placed on a form
                // when a load fails.
                MessageBox.Show(ex.Message, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Maps one stored setting back onto its control; a field name with no case here is
        /// ignored.
        /// </summary>
        protected void FillDataInView(SingleReportSetting setting)
        {
            switch (setting.Field)
            {
                case "Centro":
                    // When the user is limited to their own centre, a saved centre other than
                    // theirs is skipped, so the combo keeps the locked value set in ClearScreen or
                    // SetCenterItems.
                    if (Privileges.ActivePrivileges.CanSeeEmployeesCenter && setting.Value != Privileges.ActivePrivileges.EmployeeCenter)
                        break; //No puede ver los datos de aqui cualquier otro centro.
                    this.m_cmbCenter.SelectItem(setting.Value);
                    break;
                case "Departamento":
                    // Same rule for departments: a saved department outside the user's own is
                    // ignored rather than selected.
                    if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment && setting.Value != Privileges.ActivePrivileges.EmployeeDepartment)
                        break; //No puede ver los datos de aqui cualquier otro depto.
                    this.m_cmbDepartment.SelectItem(setting.Value);
                    break;
                case "FechaDesde":
                    // The stored text must be in the format DateToString wrote, or StringToDate
                    // fails and the rest of the load stops in LoadReport's catch.
                    this.m_timePickerFrom.Value = Utils.Conversor.StringToDate(setting.Value);
                    break;
                case "FechaHasta":
                    this.m_timePickerTo.Value = Utils.Conversor.StringToDate(setting.Value);
                    break;
                case "Hasta":
                    // Self-only users keep the employee range that ClearScreen locked in.
                    if (ComboManager.CanOnlySeeMyself)
                        break;
                    this.m_cmbEmpTo.SelectItem(setting.Value);
                    break;
                case "Desde":
                    if (ComboManager.CanOnlySeeMyself)
                        break;
                    // Selecting the "from" item raises SelectedIndexChanged, which enables or
                    // disables the "to" combo.
                    this.m_cmbEmpFrom.SelectItem(setting.Value);
                    break;
            }
        }

        /// <summary>
        /// Builds a visibility flag for each of the ColumnCount columns, all set to visible.
        /// </summary>
        private void InitializeToViewArray()
        {
            ViewCols = new bool[ColumnCount];
            for (int i = 0; i < ViewCols.Length; i++)
            {
                ViewCols[i] = true;
            }
        }

        /// <summary>
        /// Resets the panel to a new report for the current user, applying the same visibility
        /// limits used when loading.
        /// </summary>
        public override void ClearScreen()
        {
            newRecord = true;
            m_txtTitle.Text = TelneBex.Idioma.Reporte.AttendancePercentage;
			// The empty record is owned by the current user and tagged with this panel's report
			// kind.
			m_currentReport = m_reportManager.CreateEmptyReport(EnumReports.repAttendancePercentage, ZallaTec.UserInfo.Id);
            // Every column starts visible; the array length follows ColumnCount, so the two must
            // change together.
            this.ViewCols = new bool[ColumnCount];
            // The default range covers the whole current month, e.g. in February 2024 it runs from
            // the 1st to the 29th.
            m_timePickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // DaysInMonth gives the last day, e.g. 30 for April or 28 for a non-leap February.
            m_timePickerTo.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
            // An empty id marks the report as unsaved until Save stores it.
            m_currentReport.ReportId = string.Empty;
            for (int i = 0; i < this.ViewCols.Length; i++)
            {
                this.ViewCols[i] = true;
            }
            if (ComboManager.CanOnlySeeMyself)
            {
                // SelectItem is given the user's own employee code as the key, so the range starts
                // and ends at that employee.
                m_cmbEmpFrom.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeCode);
                // Index 0 in the "to" list is the "None" entry, so the range is just the user's
                // own code; both combos are then locked.
                m_cmbEmpTo.SelectedIndex = 0;
                // Both employee combos stay disabled until something sets Enabled again, for
                // instance the "from" combo's handler.
                m_cmbEmpFrom.Enabled = false;
                m_cmbEmpTo.Enabled = false;
            }
            else
            {
                // Defaults to "All" for the start and "None" for the end, which also disables the
                // "to" combo through the SelectedIndexChanged handler.
                m_cmbEmpFrom.SelectedIndex = 0;
                m_cmbEmpTo.SelectedIndex = 0;
            }

            // A user limited to their own department gets it preselected and cannot change it;
            // otherwise index 0 selects "All".
            if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                // The department is chosen by its key, so the list must already hold the user's
                // department or nothing is selected.
                m_cmbDepartment.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
            else
                m_cmbDepartment.SelectedIndex = 0;
            // The centre follows the same pattern, locked to the user's own centre when that limit
            // is set.
            if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                m_cmbCenter.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
            else m_cmbCenter.SelectedIndex = 0;
        }

        /// <summary>
        /// The "All" entry is inserted first so it sits at index 0, which the index-0 checks depend
        /// on; call this before AddRange and only once per fill.
        /// </summary>
        public void SetFromEmployeeItems(ImageComboItem[] items) 
        {
            this.m_cmbEmpFrom.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbEmpFrom.AddRange(items);
        }

        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            // "None" must be at index 0 of the "to" list for the defaults in ClearScreen.
            this.m_cmbEmpTo.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
            this.m_cmbEmpTo.AddRange(items);
        }

        /// <summary>
        /// "All" goes first so that ClearScreen's SelectedIndex = 0 picks it for users who can see
        /// every department.
        /// </summary>
        public void SetDepartmentItems(ImageComboItem[] items)
        {
            this.m_cmbDepartment.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbDepartment.AddRange(items);
        }

        /// <summary>
        /// Like the department list, "All" sits at index 0 for ClearScreen's default.
        /// </summary>
        public void SetCenterItems(ImageComboItem[] items)
        {
            this.m_cmbCenter.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbCenter.AddRange(items);
            // The centre is locked here as well as in ClearScreen because the list may be filled
            // after the screen was cleared, and SelectItem needs the items to exist.
            if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                m_cmbCenter.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
        }

        /// <summary>
        /// Overridden with an empty body, so calls that enable or disable the orientation button
        /// have no effect on this panel.
        /// </summary>
        protected override void EnableOrientationBtn(bool enable)
        {
        }

        /// <summary>
        /// Also runs when code changes the selection, for example in ClearScreen and
        /// FillDataInView, not only on user clicks.
        /// </summary>
        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 in the "from" list is the "All" entry added in SetFromEmployeeItems; while
            // it is chosen an upper bound means nothing, so the "to" combo is disabled.
            m_cmbEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
        }

        /// <summary>
        /// Opens the employee search and moves the "from" combo to the chosen employee by key.
        /// </summary>
        private void m_searchEmpFrom_Click(object sender, System.EventArgs e)
        {
            // An empty id means the search was closed without choosing, so the current selection
            // is kept.
            string empId = frmEmployeeSearch.Open();
            if (empId != string.Empty)
            {
                m_cmbEmpFrom.SelectItem(empId);
            }
            // Returns focus to the hosting form after the search dialog closes.
            this.ParentForm.Activate();
        }

        /// <summary>
        /// Same as the "from" search but sets the "to" combo; an empty result keeps the current
        /// selection.
        /// </summary>
        private void m_searchEmpTo_Click(object sender, System.EventArgs e)
        {
            string empId = frmEmployeeSearch.Open();
            if (empId != string.Empty)
            {
                m_cmbEmpTo.SelectItem(empId);
            }
            this.ParentForm.Activate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit Dispose, not during
            // finalisation.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class then releases the rest of the control's resources.
            base.Dispose(disposing);
        }

        
        #region C?digo generado por el Dise?ador de componentes

        /// <summary> 
        /// M?todo necesario para admitir el Dise?ador. No se puede modificar
        /// el contenido del m?todo con el editor de c?digo.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttendancePercentage));
            this.m_group = new LiteGroup();
            this.m_searchEmpTo = new LiteButton();
            this.m_searchEmpFrom = new LiteButton();
            this.m_timePickerTo = new LiteDateTimePicker();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_timePickerFrom = new LiteDateTimePicker();
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_cmbCenter = new LiteComboBox();
            this.m_lblCenter = new System.Windows.Forms.Label();
            this.m_cmbDepartment = new LiteComboBox();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_lblEmpTo = new System.Windows.Forms.Label();
            this.m_cmbEmpFrom = new LiteComboBox();
            this.m_lblEmpFrom = new System.Windows.Forms.Label();
            this.m_txtTitle = new LiteTextBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_cmbEmpTo = new LiteComboBox();
            this.odbcConnection1 = new System.Data.Odbc.OdbcConnection();
            this.stiReportDataSource5 = new Stimulsoft.Report.Design.StiReportDataSource("odbcConnection1", this.odbcConnection1);
            this.m_absenceReport = new Stimulsoft.Report.StiReport();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = System.Drawing.Color.Transparent;
            this.m_group.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_group.Controls.Add(this.m_searchEmpTo);
            this.m_group.Controls.Add(this.m_searchEmpFrom);
            this.m_group.Controls.Add(this.m_timePickerTo);
            this.m_group.Controls.Add(this.m_lblDateTo);
            this.m_group.Controls.Add(this.m_timePickerFrom);
            this.m_group.Controls.Add(this.m_lblDateFrom);
            this.m_group.Controls.Add(this.m_cmbCenter);
            this.m_group.Controls.Add(this.m_lblCenter);
            this.m_group.Controls.Add(this.m_cmbDepartment);
            this.m_group.Controls.Add(this.m_lblDepartment);
            this.m_group.Controls.Add(this.m_lblEmpTo);
            this.m_group.Controls.Add(this.m_cmbEmpFrom);
            this.m_group.Controls.Add(this.m_lblEmpFrom);
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.Controls.Add(this.m_cmbEmpTo);
            this.m_group.ForeColor = System.Drawing.Color.Black;
            this.m_group.HeaderPosition = HeaderPosition.Top;
            this.m_group.HeaderSize = 16;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Body.Style = GradientStyle.Vertical;
            this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleDisabled.Header.Style = GradientStyle.Object;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(216, 228, 242);
            this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
            this.m_group.StyleNormal.Body.Style = GradientStyle.Vertical;
            this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
            this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleNormal.Header.Style = GradientStyle.Object;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
            this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_timePickerTo.YearDisplayMethod = YearDisplayMode.Complete;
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
            this.m_timePickerFrom.YearDisplayMethod = YearDisplayMode.Complete;
            // 
            // m_lblDateFrom
            // 
            resources.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
            this.m_lblDateFrom.Name = "m_lblDateFrom";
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
            this.m_cmbCenter.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCenter.StyleDisabled")));
            this.m_cmbCenter.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCenter.StyleError")));
            this.m_cmbCenter.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCenter.StyleFocused")));
            this.m_cmbCenter.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCenter.StyleNormal")));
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
            this.m_cmbDepartment.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleDisabled")));
            this.m_cmbDepartment.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleError")));
            this.m_cmbDepartment.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleFocused")));
            this.m_cmbDepartment.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleNormal")));
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
            this.m_lblDepartment.Name = "m_lblDepartment";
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
            this.m_cmbEmpFrom.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmpFrom.StyleDisabled")));
            this.m_cmbEmpFrom.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmpFrom.StyleError")));
            this.m_cmbEmpFrom.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmpFrom.StyleFocused")));
            this.m_cmbEmpFrom.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmpFrom.StyleNormal")));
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
            this.m_txtTitle.DataType = TypeAllowed.Alphanumeric;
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
            this.m_txtTitle.Separator = DecimalCharacter.Comma;
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = GradientStyle.Object;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = GradientStyle.Object;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = GradientStyle.Object;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = GradientStyle.Object;
            this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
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
            this.m_cmbEmpTo.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmpTo.StyleDisabled")));
            this.m_cmbEmpTo.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmpTo.StyleError")));
            this.m_cmbEmpTo.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmpTo.StyleFocused")));
            this.m_cmbEmpTo.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmpTo.StyleNormal")));
            // 
            // odbcConnection1
            // 
            this.odbcConnection1.ConnectionString = "Dsn=VelsaFen;uid=root;";
            // 
            // stiReportDataSource5
            // 
            this.stiReportDataSource5.Item = this.odbcConnection1;
            this.stiReportDataSource5.Name = "odbcConnection1";
            // 
            // m_absenceReport
            // 
            this.m_absenceReport.EngineVersion = Stimulsoft.Report.Engine.StiEngineVersion.EngineV2;
            this.m_absenceReport.ReferencedAssemblies = new string[] {
        "System.Dll",
        "System.Drawing.Dll",
        "System.Windows.Forms.Dll",
        "System.Data.Dll",
        "System.Xml.Dll",
        "Stimulsoft.Controls.Dll",
        "Stimulsoft.Base.Dll",
        "Stimulsoft.Report.Dll"};
            this.m_absenceReport.ReportAlias = "sfrBreakdown";
            this.m_absenceReport.ReportDataSources.Add(this.stiReportDataSource5);
            this.m_absenceReport.ReportGuid = "17188edbe5ff44a6bb1f6b67c51570c1";
            this.m_absenceReport.ReportName = "sfrBreakdown";
            this.m_absenceReport.ReportSource = resources.GetString("m_absenceReport.ReportSource");
            this.m_absenceReport.ReportUnit = Stimulsoft.Report.StiReportUnitType.Centimeters;
            this.m_absenceReport.ScriptLanguage = Stimulsoft.Report.StiReportLanguageType.CSharp;
            // 
            // AttendancePercentage
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.MaximumSize = new System.Drawing.Size(629, 311);
            this.MinimumSize = new System.Drawing.Size(629, 311);
            this.Name = "AttendancePercentage";
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
