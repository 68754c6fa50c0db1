/*
 * Collects the filters for a report of standard hours by month (an employee range, center,
 * department, year and an "only hired" flag) and stores them as named string settings on a report
 * object. ClearScreen starts a new, empty report and applies the defaults and privilege locks.
 * LoadReport replaces that report with a stored one and passes each stored setting to
 * FillDataInView, which puts it back into its control. Save writes the title and owner, gathers
 * the current control values through AddSettings, and then persists everything. The item setters
 * add a fixed first entry to each combo before the real items, and ClearScreen and the From
 * handler rely on that entry being at index 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Utils;

using DrasaNix;

using NorreTra.Reports;

using ZallaTec.Properties;

using TelneBex;
using TelneBex.Reports;

namespace ZallaTec {
    public class StandardHoursReport : ReportSelectionControl {
        private const string user_dateKey = "{0};{1}";
        private const int firstCustomColumn = 3;
        private IContainer components;
        private LiteGroup m_group;
        private LiteButton m_searchEmpTo;
        private LiteButton m_searchEmpFrom;
        internal LiteComboBox m_cmbCenter;
        internal Label m_lblCenter;
        internal LiteComboBox m_cmbDepartment;
        internal Label m_lblDepartment;
        internal LiteComboBox m_cmbEmpTo;
        private Label m_lblEmpTo;
        internal LiteComboBox m_cmbEmpFrom;
        private Label m_lblEmpFrom;
        private LiteTextBox m_txtTitle;
        private Label m_lblTitle;
        internal LiteComboBox m_comboYear;
        internal Label m_lblYear;
        private LiteCheckBox m_chkOnlyHiredOnSelection;

        /// <summary>
        /// LoadYear fills the year combo before ClearScreen can select the current year. The two
        /// label texts are assigned after InitializeComponent, so they replace the resource text
        /// applied there.
        /// </summary>
        public StandardHoursReport() {
            InitializeComponent();
            LoadYear();
            m_lblCenter.Text = Template.centerLabel + ":";
            m_lblDepartment.Text = Template.departmentLabel + ":";
        }

        #region IReportControl Members

        /// <summary>
        /// Twelve months plus one total column; ColumnNames and ViewCols are both sized from this.
        /// </summary>
        public override int ColumnCount {
            get { return 13; }
        }

        /// <summary>
        /// Yields 13 names: indexes 0–11 are months 1–12 and the last slot is the yearly total,
        /// e.g. index 0 is month 1.
        /// </summary>
        public override string[] ColumnNames {
            get {
                var month_names = new string[ColumnCount];
                // The loop bound is Length - 1, so with 13 columns i runs from 0 to 11 and slot 12
                // stays free for the total.
                for (var i = 0; i < month_names.Length - 1; i++) {
                    month_names[i] = CalendarFunctions.GetMonthName(i + 1);
                }

                month_names[month_names.Length - 1] = TelneBex.Idioma.Reporte.Total;
                return month_names;
            }
        }

        public override EnumReports ReportTag {
            get { return EnumReports.StandardHoursReport; }
        }

        public override string Title {
            get { return m_txtTitle.Text; }
        }

        /// <summary>
        /// Title and owner are set before the settings are gathered so everything is persisted by
        /// the one SaveReport call.
        /// </summary>
        public override bool Save() {
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = UserInfo.Id;

            AddSettings();

            // The result of SaveReport is returned unchanged, so a failed save reaches the caller
            // as false.
            return m_currentReport.SaveReport();
        }

        public override void AddSettings() {
            // These keys are the stored field names; FillDataInView matches the same strings, so
            // renaming one here without renaming it there loses that value on reload.
            AddSettingToReport("OrientacionPapel", ((int) m_orientation).ToString());
            // SelectedKey is the key of the selected item, so an unfiltered From range is stored
            // as "All" and an open To bound as "None".
            AddSettingToReport("Desde", m_cmbEmpFrom.SelectedKey);
            AddSettingToReport("Hasta", m_cmbEmpTo.SelectedKey);
            AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
            AddSettingToReport("Anho", m_comboYear.SelectedKey);
            // The flag is stored as text through Conversor.BoolToString and read back with
            // StringToBool in FillDataInView.
            AddSettingToReport("SoloAltas", Conversor.BoolToString(m_chkOnlyHiredOnSelection.Checked));
        }
        #endregion

        /// <summary>
        /// Settings are applied in stored order; if loading or any SelectItem throws, the message
        /// is shown and the fields already filled stay as they are.
        /// </summary>
        public override void LoadReport(string reportId) {
            try {
                // newRecord is cleared only after the load returns. If LoadReport throws, both
                // m_currentReport and newRecord keep their previous values.
                m_currentReport = m_reportManager.LoadReport(reportId);
                newRecord = false;

                m_txtTitle.Text = m_currentReport.Title;

                foreach (SingleReportSetting setting in m_currentReport.Settings.Settings) {
                    FillDataInView(setting);
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FillDataInView(SingleReportSetting setting) {
            var field = setting.Field;

            // Unknown fields, including "OrientacionPapel", are ignored here rather than raising
            // an error.
            switch (field) {
                case "Desde":
                    // A user who can only see themselves keeps the range that ClearScreen fixed; a
                    // stored bound would otherwise replace their own code.
                    if (ComboManager.CanOnlySeeMyself) { break; }
                    m_cmbEmpFrom.SelectItem(setting.Value);
                    break;
                case "Hasta":
                    if (ComboManager.CanOnlySeeMyself) { break; }
                    m_cmbEmpTo.SelectItem(setting.Value);
                    break;
                case "Centro":
                    m_cmbCenter.SelectItem(setting.Value);
                    break;
                case "Departamento":
                    m_cmbDepartment.SelectItem(setting.Value);
                    break;
                case "Anho":
                    m_comboYear.SelectItem(setting.Value);
                    break;
                case "SoloAltas":
                    m_chkOnlyHiredOnSelection.Checked = Utils.Conversor.StringToBool(setting.Value);
                    break;
            }
        }

        public override void ClearScreen() {
            // Any report loaded earlier is replaced here, so a later Save writes this empty report
            // as a new record.
            m_currentReport = m_reportManager.CreateEmptyReport(ReportTag, UserInfo.Id);
            m_txtTitle.Text = TelneBex.Idioma.Reporte.StandardHoursReport;
            newRecord = true;

            // A fresh array with every column visible, sized to ColumnCount.
            ViewCols = new bool[ColumnCount];
            for (var i = 0; i < ViewCols.Length; i++) {
                ViewCols[i] = true;
            }

            // New reports start with the "only hired" filter on.
            m_chkOnlyHiredOnSelection.Checked = true;
            // Defaults to the current year; if that year is not in the list filled by LoadYear,
            // SelectItem is left to decide the outcome.
            m_comboYear.SelectItem(DateTime.Now.Year.ToString());

            // A user limited to themselves gets their own code fixed as the lower bound with both
            // range boxes locked.
            if (ComboManager.CanOnlySeeMyself) {
                m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                m_cmbEmpTo.SelectedIndex = 0;
                // The Enabled flags are cleared after both selections are made.
                // m_cmbEmpFrom_SelectedIndexChanged sets the To box's Enabled from the From index,
                // so a selection change raised after this point would enable the To box again.
                m_cmbEmpFrom.Enabled = false;
                m_cmbEmpTo.Enabled = false;
            }
            else {
                // Index 0 of From is "All". Through m_cmbEmpFrom_SelectedIndexChanged this
                // disables the To box and its search button whenever that handler runs.
                m_cmbEmpFrom.SelectedIndex = 0;
                m_cmbEmpTo.SelectedIndex = 0;
            }

            // Department and center restrictions are applied independently, so a user can be
            // locked to both.
            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment) {
                m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
            else {
                m_cmbDepartment.SelectedIndex = 0;
            }

            if (Privileges.ActivePrivileges.CanSeeEmployeesCenter) {
                m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
            else {
                m_cmbCenter.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Items must be supplied after construction and before ClearScreen, which selects index 0
        /// and expects the "All" entry to sit there.
        /// </summary>
        public void SetFromEmployeeItems(ImageComboItem[] items) {
            // The "All" key is what AddSettings stores when no starting employee is picked, and
            // what the SelectItem in FillDataInView matches on reload.
            m_cmbEmpFrom.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbEmpFrom.AddRange(items);
        }

        /// <summary>
        /// Index 0 here is "None", not "All", so SelectedIndex = 0 in ClearScreen leaves the range
        /// open-ended rather than matching everyone.
        /// </summary>
        public void SetToEmployeeItems(ImageComboItem[] items) {
            m_cmbEmpTo.AddItem(Idioma.Miscelanea.None, "None");
            m_cmbEmpTo.AddRange(items);
        }

        public void SetDepartmentItems(ImageComboItem[] items) {
            m_cmbDepartment.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbDepartment.AddRange(items);

            // Repeated from ClearScreen so that the restriction holds even when the list is filled
            // after the screen was cleared.
            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment) {
                m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
        }

        public void SetCenterItems(ImageComboItem[] items) {
            m_cmbCenter.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbCenter.AddRange(items);

            // As with departments, the center lock is applied again here so it holds when the list
            // is filled after ClearScreen.
            if (Privileges.ActivePrivileges.CanSeeEmployeesCenter) {
                m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
        }

        private void LoadYear() {
            ComboManager.FillYearsCombo(m_comboYear, true);
        }

        protected override void EnableOrientationBtn(bool enable) {
            // The orientation button belongs to the shared master report view, reached through
            // GetInstance, not to this control.
            frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
        }

        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e) {
            // Index 0 of the "from" list is the "All" entry added in SetFromEmployeeItems, so the
            // upper bound and its search button are only usable once a single starting employee is
            // chosen.
            m_cmbEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
            // The search button follows the To box, so the upper bound cannot be set through the
            // search dialog while From is on "All".
            m_searchEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
        }

        private void m_searchEmpFrom_Click(object sender, EventArgs e) {
            // The search dialog returns the chosen employee code, or an empty string when nothing
            // is chosen.
            var employee_code = TelneBex.Forms.frmEmployeeSearch.Open();
            // An empty code is treated as a cancelled search and leaves the selection untouched.
            if (employee_code != string.Empty) {
                m_cmbEmpFrom.SelectItem(employee_code);
            }

            // Brings the report window back to the front after the search dialog closes.
            ParentForm.Activate();
        }

        private void m_searchEmpTo_Click(object sender, EventArgs e) {
            var employee_code = TelneBex.Forms.frmEmployeeSearch.Open();
            // The same empty-code rule as the From search applies here, and only the To selection
            // is changed.
            if (employee_code != string.Empty) {
                m_cmbEmpTo.SelectItem(employee_code);
            }

            ParentForm.Activate();
        }

        private void StandardHoursReport_Resize(object sender, EventArgs e) {
            // Any resize is undone so the panel keeps a fixed size; the check avoids reassigning
            // when nothing changed.
            if (Size != new Size(539, 188)) {
                Size = new Size(539, 188);
            }
        }

        #region Designer

        protected override void Dispose(bool disposing) {
            // components is disposed only when disposing is true and it was created; base.Dispose
            // runs in every case.
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every child control and suspends layout while they are added to the group.
        /// Position, size and text come from the resource file, keyed by each control's name. It
        /// then wires the click handlers of both search buttons, the From combo's
        /// SelectedIndexChanged and the control's Resize handler, and resumes layout last.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardHoursReport));
            this.m_group = new DrasaNix.LiteGroup();
            this.m_chkOnlyHiredOnSelection = new DrasaNix.LiteCheckBox();
            this.m_searchEmpTo = new DrasaNix.LiteButton();
            this.m_searchEmpFrom = new DrasaNix.LiteButton();
            this.m_cmbCenter = new DrasaNix.LiteComboBox();
            this.m_lblCenter = new System.Windows.Forms.Label();
            this.m_comboYear = new DrasaNix.LiteComboBox();
            this.m_lblYear = new System.Windows.Forms.Label();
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
            this.m_group.Controls.Add(this.m_chkOnlyHiredOnSelection);
            this.m_group.Controls.Add(this.m_searchEmpTo);
            this.m_group.Controls.Add(this.m_searchEmpFrom);
            this.m_group.Controls.Add(this.m_cmbCenter);
            this.m_group.Controls.Add(this.m_lblCenter);
            this.m_group.Controls.Add(this.m_comboYear);
            this.m_group.Controls.Add(this.m_lblYear);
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
            this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Horizontal;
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
            this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.Horizontal;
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
            // m_chkOnlyHiredOnSelection
            // 
            resources.ApplyResources(this.m_chkOnlyHiredOnSelection, "m_chkOnlyHiredOnSelection");
            this.m_chkOnlyHiredOnSelection.DbField = null;
            this.m_chkOnlyHiredOnSelection.Error = false;
            this.m_chkOnlyHiredOnSelection.Name = "m_chkOnlyHiredOnSelection";
            this.m_chkOnlyHiredOnSelection.UseVisualStyleBackColor = true;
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
            this.m_cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleDisabled.BorderWidth = 1;
            this.m_cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BorderWidth = 1;
            this.m_cmbCenter.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbCenter.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleFocused.BorderWidth = 1;
            this.m_cmbCenter.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbCenter.StyleFocused.TextColor = System.Drawing.Color.Black;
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
            // m_comboYear
            // 
            resources.ApplyResources(this.m_comboYear, "m_comboYear");
            this.m_comboYear.DbField = null;
            this.m_comboYear.DroppedDown = false;
            this.m_comboYear.InvalidateStyles = false;
            this.m_comboYear.IsDbNullable = false;
            this.m_comboYear.MaxDropDownItems = 8;
            this.m_comboYear.Name = "m_comboYear";
            this.m_comboYear.SelectedIndex = -1;
            this.m_comboYear.SelectedItem = null;
            this.m_comboYear.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_comboYear.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_comboYear.StyleDisabled.BorderWidth = 1;
            this.m_comboYear.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_comboYear.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_comboYear.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_comboYear.StyleError.BackColor = System.Drawing.Color.White;
            this.m_comboYear.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_comboYear.StyleError.BorderWidth = 1;
            this.m_comboYear.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_comboYear.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_comboYear.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_comboYear.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_comboYear.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_comboYear.StyleFocused.BorderWidth = 1;
            this.m_comboYear.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_comboYear.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_comboYear.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_comboYear.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_comboYear.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_comboYear.StyleNormal.BorderWidth = 1;
            this.m_comboYear.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_comboYear.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_comboYear.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblYear
            // 
            resources.ApplyResources(this.m_lblYear, "m_lblYear");
            this.m_lblYear.Name = "m_lblYear";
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
            this.m_cmbDepartment.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleDisabled.BorderWidth = 1;
            this.m_cmbDepartment.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbDepartment.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BorderWidth = 1;
            this.m_cmbDepartment.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbDepartment.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleFocused.BorderWidth = 1;
            this.m_cmbDepartment.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbDepartment.StyleFocused.TextColor = System.Drawing.Color.Black;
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
            this.m_cmbEmpTo.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleDisabled.BorderWidth = 1;
            this.m_cmbEmpTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleError.BorderWidth = 1;
            this.m_cmbEmpTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpTo.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleFocused.BorderWidth = 1;
            this.m_cmbEmpTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpTo.StyleFocused.TextColor = System.Drawing.Color.Black;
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
            this.m_cmbEmpFrom.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleDisabled.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleError.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpFrom.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleFocused.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_cmbEmpFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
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
            this.m_txtTitle.DataType = DrasaNix.TypeAllowed.AllCharactersExceptScapeChar;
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
            this.m_txtTitle.Separator = DrasaNix.DecimalCharacter.Dot;
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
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
            // StandardHoursReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.MaximumSize = new System.Drawing.Size(630, 222);
            this.MinimumSize = new System.Drawing.Size(630, 222);
            this.Name = "StandardHoursReport";
            this.Resize += new System.EventHandler(this.StandardHoursReport_Resize);
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
