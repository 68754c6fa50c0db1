/*
 * Builds and drives the settings panel for the employee access report, storing each choice as a
 * named setting on the current report object. The host fills each combo through the Set…Items
 * methods, and each adds a sentinel entry at index 0 first. It must do this before ClearScreen or
 * LoadReport, because both select entries by index or key. The user's privileges can lock the
 * employee, department and centre combos to the user's own values, both on reset and on load. Save
 * copies the title and owner, writes every setting through AddSettings, then hands off to
 * SaveReport.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DrasaNix;

using NorreTra.Reports;

using TelneBex;
using TelneBex.Reports;

namespace ZallaTec
{
    /// <summary>
    /// Settings screen of the access report (TelneBex.Reports.EmployeeAccess): employee range,
    /// department, centre, terminal and whether rows go by employee or by terminal.
    /// </summary>
    public class EmployeeAccessReport : ReportSelectionControl
    {
        private LiteGroup m_group;
        private Label m_lblTitle;
        private LiteTextBox m_txtTitle;
        private Label m_lblEmpFrom;
        internal LiteComboBox m_cmbEmpFrom;
        private LiteButton m_searchEmpFrom;
        private Label m_lblEmpTo;
        internal LiteComboBox m_cmbEmpTo;
        private LiteButton m_searchEmpTo;
        internal Label m_lblDepartment;
        internal LiteComboBox m_cmbDepartment;
        internal Label m_lblCenter;
        internal LiteComboBox m_cmbCenter;
        private Label m_lblTerminal;
        internal LiteComboBox m_cmbTerminal;
        private Label m_lblOrderBy;
        internal LiteComboBox m_cmbOrderBy;

        public EmployeeAccessReport()
        {
            InitializeComponent();
            m_lblCenter.Text = Template.centerLabel + ":";
            m_lblDepartment.Text = Template.departmentLabel + ":";

            // The generator groups by employee for "Employee" and by terminal otherwise.
            m_cmbOrderBy.AddItem(TelneBex.Idioma.Reporte.Employee, "Employee");
            // Employee is added first, so the SelectedIndex = 0 in ClearScreen makes grouping by
            // employee the default.
            m_cmbOrderBy.AddItem(TelneBex.Idioma.Reporte.Terminal, "Terminal");
        }

        #region IReportControl Members

        /// <summary>
        /// The five columns of the report template, all shown.
        /// </summary>
        public override int ColumnCount
        {
            // Must match the length of ColumnNames, because ClearScreen sizes ViewCols from this
            // value.
            get { return 5; }
        }

        /// <summary>
        /// The terminal (or the employee, when grouped by terminal), the access type and the
        /// three time slot groups.
        /// </summary>
        public override string[] ColumnNames
        {
            get
            {
                // The first column is the opposite of the grouping: with "Employee" selected it is
                // Terminal, with "Terminal" it is Employee.
                return new string[] {
                    m_cmbOrderBy.SelectedKey == "Employee" ? TelneBex.Idioma.Reporte.Terminal : TelneBex.Idioma.Reporte.Employee,
                    Idioma.Miscelanea.HasAccess,
                    TelneBex.Idioma.Reporte.GroupTS1,
                    TelneBex.Idioma.Reporte.TimeSlot2,
                    TelneBex.Idioma.Reporte.TimeSlot3 };
            }
        }

        public override EnumReports ReportTag
        {
            get { return EnumReports.EmployeeAccess; }
        }

        public override string Title
        {
            get { return m_txtTitle.Text; }
        }

        public override bool Save()
        {
            // Title and owner are set before the settings are added, so everything is in place
            // when SaveReport runs; its result is passed straight back to the caller.
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = UserInfo.Id;

            AddSettings();

            return m_currentReport.SaveReport();
        }

        public override void AddSettings()
        {
            // These keys are the same strings FillDataInView switches on, so a key renamed here
            // and not there is silently ignored when loading.
            AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            AddSettingToReport("Desde", m_cmbEmpFrom.SelectedKey);
            AddSettingToReport("Hasta", m_cmbEmpTo.SelectedKey);
            AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
            AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            AddSettingToReport("Terminal", m_cmbTerminal.SelectedKey);
            AddSettingToReport("OrdenarPor", m_cmbOrderBy.SelectedKey);
        }
        #endregion

        public override void LoadReport(string reportId)
        {
            try
            {
                // newRecord turns false only if loading succeeds; on an exception the error is
                // shown and the fields keep their earlier values.
                m_currentReport = m_reportManager.LoadReport(reportId);
                newRecord = false;

                m_txtTitle.Text = m_currentReport.Title;

                // Settings are applied in stored order; a field with no matching case in
                // FillDataInView is skipped.
                foreach (SingleReportSetting setting in m_currentReport.Settings.Settings)
                {
                    FillDataInView(setting);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FillDataInView(SingleReportSetting setting)
        {
            switch (setting.Field)
            {
                case "Desde":
                    // Users who can only see themselves keep the employee that ClearScreen fixed,
                    // and the stored value is ignored.
                    if (ComboManager.CanOnlySeeMyself) { break; }
                    m_cmbEmpFrom.SelectItem(setting.Value);
                    break;
                case "Hasta":
                    if (ComboManager.CanOnlySeeMyself) { break; }
                    m_cmbEmpTo.SelectItem(setting.Value);
                    break;
                case "Departamento":
                    // For a user limited to a department, a stored department is applied only if
                    // it equals their own; for example a saved "All" leaves their own department
                    // selected.
                    if (!Privileges.ActivePrivileges.CanSeeEmployeesDepartment || setting.Value == Privileges.ActivePrivileges.EmployeeDepartment)
                    {
                        m_cmbDepartment.SelectItem(setting.Value);
                    }
                    break;
                case "Centro":
                    if (!Privileges.ActivePrivileges.CanSeeEmployeesCenter || setting.Value == Privileges.ActivePrivileges.EmployeeCenter)
                    {
                        m_cmbCenter.SelectItem(setting.Value);
                    }
                    break;
                case "Terminal":
                    m_cmbTerminal.SelectItem(setting.Value);
                    break;
                case "OrdenarPor":
                    m_cmbOrderBy.SelectItem(setting.Value);
                    break;
            }
        }

        public override void ClearScreen()
        {
            // ClearScreen builds a fresh report and newRecord becomes true, so a later Save
            // creates a new record rather than overwriting a loaded one.
            m_currentReport = m_reportManager.CreateEmptyReport(ReportTag, UserInfo.Id);
            m_txtTitle.Text = TelneBex.Idioma.Reporte.EmployeeAccessReport;
            newRecord = true;

            // Every one of the ColumnCount columns starts visible.
            ViewCols = new bool[ColumnCount];
            for (int i = 0; i < ViewCols.Length; i++)
            {
                ViewCols[i] = true;
            }

            m_cmbTerminal.SelectedIndex = 0;
            m_cmbOrderBy.SelectedIndex = 0;

            if (ComboManager.CanOnlySeeMyself)
            {
                // Selecting an index raises m_cmbEmpFrom_SelectedIndexChanged, which may re-enable
                // the "to" combo. That is why the two Enabled = false lines come after the
                // selections.
                m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                // Index 0 of the "to" combo is the "None" entry added by SetToEmployeeItems.
                m_cmbEmpTo.SelectedIndex = 0;
                m_cmbEmpFrom.Enabled = false;
                m_cmbEmpTo.Enabled = false;
            }
            else
            {
                m_cmbEmpFrom.SelectedIndex = 0;
                m_cmbEmpTo.SelectedIndex = 0;
            }

            // When this privilege is set, the department is pinned to the user's own and the combo
            // is locked.
            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
            else
            {
                m_cmbDepartment.SelectedIndex = 0;
            }

            if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
            else
            {
                m_cmbCenter.SelectedIndex = 0;
            }
        }

        public void SetFromEmployeeItems(ImageComboItem[] items)
        {
            // Each setter first adds a sentinel whose key is "All" (or "None") so that it sits at
            // index 0, which ClearScreen and the from-employee handler rely on. Every call
            // appends, so calling a setter twice repeats the list.
            m_cmbEmpFrom.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbEmpFrom.AddRange(items);
        }

        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmpTo.AddItem(Idioma.Miscelanea.None, "None");
            m_cmbEmpTo.AddRange(items);
        }

        public void SetDepartmentItems(ImageComboItem[] items)
        {
            m_cmbDepartment.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbDepartment.AddRange(items);
        }

        public void SetCenterItems(ImageComboItem[] items)
        {
            m_cmbCenter.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbCenter.AddRange(items);
        }

        public void SetTerminalItems(ImageComboItem[] items)
        {
            m_cmbTerminal.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbTerminal.AddRange(items);
        }

        protected override void EnableOrientationBtn(bool enable)
        {
            // Delegates to the shared report viewer form instance, which owns the orientation
            // button.
            frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
        }

        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "All": no upper bound applies.
            m_cmbEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
            // The search button follows the "to" combo, so neither can be used while "All" is
            // chosen.
            m_searchEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
        }

        private void m_searchEmpFrom_Click(object sender, EventArgs e)
        {
            string code = TelneBex.Forms.frmEmployeeSearch.Open();
            // An empty code means the search closed without a choice, and the selection is left
            // unchanged.
            if (code != string.Empty)
            {
                m_cmbEmpFrom.SelectItem(code);
            }
            // Focus goes back to the host form after the search window closes.
            ParentForm.Activate();
        }

        private void m_searchEmpTo_Click(object sender, EventArgs e)
        {
            string code = TelneBex.Forms.frmEmployeeSearch.Open();
            if (code != string.Empty)
            {
                m_cmbEmpTo.SelectItem(code);
            }
            // Same as the "from" search: an empty code leaves the "to" selection as it was, and
            // focus returns to the host form.
            ParentForm.Activate();
        }

        #region Designer

        private Label AddLabel(string text, int y)
        {
            // Labels sit at x = 12, 3 pixels below their row's y, so they line up with the
            // 21-pixel controls at x = 148.
            Label label = new Label { Text = text, Location = new Point(12, y + 3), Size = new Size(130, 16), BackColor = Color.Transparent };
            m_group.Controls.Add(label);
            return label;
        }

        private LiteComboBox AddCombo(int y, int width)
        {
            // Combos start at x = 148; the employee combos are 440 wide to leave room for the
            // 24-pixel "..." button at x = 594.
            LiteComboBox combo = new LiteComboBox { Location = new Point(148, y), Size = new Size(width, 21) };
            m_group.Controls.Add(combo);
            return combo;
        }

        private LiteButton AddButton(string text, int x, int y, int width)
        {
            // Buttons are placed on m_group at the position given, one row height (21) tall.
            LiteButton button = new LiteButton { Text = text, Location = new Point(x, y), Size = new Size(width, 21), Cursor = Cursors.Hand };
            m_group.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Rows are 26 pixels apart, starting at y = 24. Event handlers are attached only after
        /// every control exists, because the from-employee handler touches the "to" combo and
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            m_group = new LiteGroup { Location = new Point(0, 0), Size = new Size(630, 222), Text = TelneBex.Idioma.Reporte.EmployeeAccessReport, BackgroundTexture = Properties.Resources.noise };
            m_lblTitle = AddLabel(TelneBex.Idioma.Reporte.Description + ":", 24);
            m_txtTitle = new LiteTextBox { Location = new Point(148, 24), Size = new Size(470, 21), DataType = TypeAllowed.AllCharactersExceptScapeChar, ScapeChar = '\'' };
            m_group.Controls.Add(m_txtTitle);
            m_lblEmpFrom = AddLabel(TelneBex.Idioma.Reporte.FromEmployee + ":", 50);
            m_cmbEmpFrom = AddCombo(50, 440);
            m_searchEmpFrom = AddButton("...", 594, 50, 24);
            m_lblEmpTo = AddLabel(TelneBex.Idioma.Reporte.ToEmployee + ":", 76);
            m_cmbEmpTo = AddCombo(76, 440);
            m_searchEmpTo = AddButton("...", 594, 76, 24);
            m_lblDepartment = AddLabel(TelneBex.Idioma.Reporte.Department + ":", 102);
            m_cmbDepartment = AddCombo(102, 470);
            m_lblCenter = AddLabel(TelneBex.Idioma.Reporte.Center + ":", 128);
            m_cmbCenter = AddCombo(128, 470);
            m_lblTerminal = AddLabel(TelneBex.Idioma.Reporte.Terminal + ":", 154);
            m_cmbTerminal = AddCombo(154, 470);
            m_lblOrderBy = AddLabel(TelneBex.Idioma.Reporte.OrderBy + ":", 180);
            m_cmbOrderBy = AddCombo(180, 180);

            m_cmbEmpFrom.SelectedIndexChanged += new EventHandler(m_cmbEmpFrom_SelectedIndexChanged);
            m_searchEmpFrom.Click += new EventHandler(m_searchEmpFrom_Click);
            m_searchEmpTo.Click += new EventHandler(m_searchEmpTo_Click);

            Controls.Add(m_group);
            Name = "EmployeeAccessReport";
            Size = new Size(630, 222);
            ResumeLayout(false);
        }
        #endregion
    }
}
