/*
 * Collects filters for the employee report and stores each one as a named setting on the report
 * object held in m_currentReport. ClearScreen replaces that object with an empty report and sets
 * defaults. Where privileges require it, ClearScreen locks the employee, department and centre
 * combos to the user's own values. LoadReport instead loads a saved report and replays its
 * settings through FillDataInView under the same restrictions. Save copies the title and owner,
 * writes the settings with AddSettings and then persists the report. The Set*Items methods put a
 * leading All or None entry at index 0 of each combo, which the defaults select.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DrasaNix;

using NorreTra.Reports;

using TelneBex;
using TelneBex.Reports;

using ZallaTec.Formularios.Reports;
using ZallaTec.Formularios.Reports.View.Implementations;

namespace ZallaTec
{
    /// <summary>
    /// Settings screen of the employee report (TelneBex.Reports.Employee): employee range,
    /// department, centre, hired/dismissed situation, order and up to eight employee data columns
    /// chosen in frmEmployeeColumnOrder.
    /// </summary>
    public class EmployeeReport : ReportSelectionControl
    {
        /// <summary>
        /// Code and name come first; the chosen columns fill the template slots from here on.
        /// </summary>
        private const int firstCustomColumn = 3;

        /// <summary>
        /// Parent of every label, combo and button; the Add helpers in the designer region place
        /// each control inside it.
        /// </summary>
        private LiteGroup m_group;
        private Label m_lblTitle;
        private LiteTextBox m_txtTitle;
        private Label m_lblEmpFrom;
        /// <summary>
        /// Index 0 is the All entry from SetFromEmployeeItems; selecting it disables the To combo
        /// and its search button.
        /// </summary>
        internal LiteComboBox m_cmbEmpFrom;
        private LiteButton m_searchEmpFrom;
        private Label m_lblEmpTo;
        /// <summary>
        /// Index 0 is the None entry from SetToEmployeeItems.
        /// </summary>
        internal LiteComboBox m_cmbEmpTo;
        private LiteButton m_searchEmpTo;
        internal Label m_lblDepartment;
        internal LiteComboBox m_cmbDepartment;
        internal Label m_lblCenter;
        internal LiteComboBox m_cmbCenter;
        private Label m_lblSituation;
        internal LiteComboBox m_cmbSituation;
        private Label m_lblOrderBy;
        internal LiteComboBox m_cmbOrderBy;
        /// <summary>
        /// Opens the column editor; it sits on the Order by row.
        /// </summary>
        private LiteButton m_selectColsBtn;

        public EmployeeReport()
        {
            // Must come first, because the labels and combos used below are created here.
            InitializeComponent();
            // The centre and department captions from Template replace the ones
            // InitializeComponent gave these labels.
            m_lblCenter.Text = Template.centerLabel + ":";
            m_lblDepartment.Text = Template.departmentLabel + ":";

            // The keys are what the generator reads from SituacionEmpleado and OrdenarPor.
            m_cmbSituation.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbSituation.AddItem(Idioma.Miscelanea.Hired, "Hired");
            m_cmbSituation.AddItem(Idioma.Miscelanea.Dismissed, "Dismissed");
            m_cmbOrderBy.AddItem(TelneBex.Idioma.Reporte.Code, "Code");
            m_cmbOrderBy.AddItem(TelneBex.Idioma.Reporte.Name, "Name");
            m_cmbOrderBy.AddItem(TelneBex.Idioma.Reporte.Surname, "Surname");
        }

        #region IReportControl Members

        /// <summary>
        /// The ten column slots of the report template.
        /// </summary>
        public override int ColumnCount
        {
            // Fixed at ten whatever the number of chosen columns, so ColumnNames and ViewCols are
            // always ten long.
            get { return 10; }
        }

        /// <summary>
        /// Code and name, then the names of the chosen columns in their order; unused slots are
        /// empty.
        /// </summary>
        public override string[] ColumnNames
        {
            get
            {
                string[] names = new string[ColumnCount];
                names[0] = TelneBex.Idioma.Reporte.Code;
                names[1] = TelneBex.Idioma.Reporte.Name;
                // Reads m_currentReport, so ClearScreen or LoadReport must have run first.
                List<ReportColumn> cols = m_currentReport.GetColumnModel().GetColumns();
                // Slot i takes chosen column i - 2, starting at slot 2. With three chosen columns,
                // slots 2, 3 and 4 get their names and slots 5 to 9 stay empty. Eight columns fill
                // slots 2 to 9, and any column beyond the eighth gets no slot.
                for (int i = firstCustomColumn - 1; i < names.Length; i++)
                {
                    int col = i - firstCustomColumn + 1;
                    names[i] = col < cols.Count ? cols[col].Name : string.Empty;
                }
                return names;
            }
        }

        public override EnumReports ReportTag
        {
            get { return EnumReports.Employee; }
        }

        public override string Title
        {
            get { return m_txtTitle.Text; }
        }

        public override bool Save()
        {
            // The owner is always set to the current user, so saving a loaded report makes whoever
            // saves it the owner.
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = UserInfo.Id;

            // Settings are added before SaveReport so they are persisted with the report; the
            // return value is whatever SaveReport returns.
            AddSettings();

            return m_currentReport.SaveReport();
        }

        public override void AddSettings()
        {
            // The orientation is saved as the integer value of m_orientation. The other keys must
            // match the cases in FillDataInView, or the saved values will not be put back on
            // screen.
            AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            // The key of the first entry is All here, and None for Hasta, as set by the Set*Items
            // methods.
            AddSettingToReport("Desde", m_cmbEmpFrom.SelectedKey);
            AddSettingToReport("Hasta", m_cmbEmpTo.SelectedKey);
            AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
            AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            AddSettingToReport("SituacionEmpleado", m_cmbSituation.SelectedKey);
            AddSettingToReport("OrdenarPor", m_cmbOrderBy.SelectedKey);
        }
        #endregion

        public override void LoadReport(string reportId)
        {
            try
            {
                // The generator loads its saved columns when it is built.
                m_currentReport = m_reportManager.LoadReport(reportId);
                // Marks the screen as editing an existing report rather than a new one.
                newRecord = false;

                m_txtTitle.Text = m_currentReport.Title;

                // Settings are applied in stored order; a field with no case in FillDataInView is
                // ignored.
                foreach (SingleReportSetting setting in m_currentReport.Settings.Settings)
                {
                    FillDataInView(setting);
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported under the parent form's caption; whatever was assigned
                // before the exception stays on screen.
                MessageBox.Show(ex.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FillDataInView(SingleReportSetting setting)
        {
            switch (setting.Field)
            {
                case "Desde":
                    // For a user who can only see themselves, the saved bounds are skipped and the
                    // employee combos keep their current selection.
                    if (ComboManager.CanOnlySeeMyself) { break; }
                    m_cmbEmpFrom.SelectItem(setting.Value);
                    break;
                case "Hasta":
                    if (ComboManager.CanOnlySeeMyself) { break; }
                    m_cmbEmpTo.SelectItem(setting.Value);
                    break;
                case "Departamento":
                    // A user limited by this privilege gets the saved department only when it
                    // equals their own; otherwise the combo keeps its value.
                    if (!Privileges.ActivePrivileges.CanSeeEmployeesDepartment || setting.Value == Privileges.ActivePrivileges.EmployeeDepartment)
                    {
                        m_cmbDepartment.SelectItem(setting.Value);
                    }
                    break;
                case "Centro":
                    // Same rule as the department, using the user's centre.
                    if (!Privileges.ActivePrivileges.CanSeeEmployeesCenter || setting.Value == Privileges.ActivePrivileges.EmployeeCenter)
                    {
                        m_cmbCenter.SelectItem(setting.Value);
                    }
                    break;
                case "SituacionEmpleado":
                    m_cmbSituation.SelectItem(setting.Value);
                    break;
                case "OrdenarPor":
                    m_cmbOrderBy.SelectItem(setting.Value);
                    break;
            }
        }

        public override void ClearScreen()
        {
            // Replaces any loaded report with an empty one of this type owned by the current user.
            m_currentReport = m_reportManager.CreateEmptyReport(ReportTag, UserInfo.Id);
            m_txtTitle.Text = TelneBex.Idioma.Reporte.EmployeeReport;
            newRecord = true;

            ViewCols = new bool[ColumnCount];
            for (int i = 0; i < ViewCols.Length; i++)
            {
                // Only the first firstCustomColumn - 1 slots start visible. With firstCustomColumn
                // 3, slots 0 and 1 (code and name) are true and slots 2 to 9 are false.
                ViewCols[i] = i < firstCustomColumn - 1;
            }

            m_cmbSituation.SelectedIndex = 0;
            m_cmbOrderBy.SelectedIndex = 0;

            // From is fixed to the user's own employee code and To to index 0 (None), and both are
            // disabled.
            if (ComboManager.CanOnlySeeMyself)
            {
                m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                m_cmbEmpTo.SelectedIndex = 0;
                m_cmbEmpFrom.Enabled = false;
                m_cmbEmpTo.Enabled = false;
            }
            else
            {
                m_cmbEmpFrom.SelectedIndex = 0;
                m_cmbEmpTo.SelectedIndex = 0;
            }

            // With this privilege set, the department is fixed to the user's own and locked;
            // otherwise it starts at All.
            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
            else
            {
                m_cmbDepartment.SelectedIndex = 0;
            }

            // Same handling as the department, using the user's centre.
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
            // Items are appended after the All entry, so All is at index 0 only if the combo was
            // empty before the call.
            m_cmbEmpFrom.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbEmpFrom.AddRange(items);
        }

        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            // The To combo starts with None instead of All, keyed "None".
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

        protected override void EnableOrientationBtn(bool enable)
        {
            // Delegates to the shared master report view.
            frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
        }

        /// <summary>
        /// Opens the column editor on this report's column model, as the workday report does.
        /// </summary>
        private void m_selectColsBtn_Click(object sender, EventArgs e)
        {
            OrderColView view = frmEmployeeColumnOrder.GetInstance();
            // A new controller is created on each click and linked to the view in both directions
            // before the report's column model is attached to it.
            IOrderController controller = new OrderController();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(m_currentReport.GetColumnModel());
            // The columns are loaded after the model is attached and before the editor opens with
            // the main form as owner.
            m_currentReport.GetColumnModel().LoadColumns();
            frmEmployeeColumnOrder.Open(frmMain.GetInstance());
        }

        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "All": no upper bound applies.
            m_cmbEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
            // The To search button follows the same rule as the To combo.
            m_searchEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
        }

        private void m_searchEmpFrom_Click(object sender, EventArgs e)
        {
            string code = TelneBex.Forms.frmEmployeeSearch.Open();
            // An empty code leaves the current selection unchanged.
            if (code != string.Empty)
            {
                m_cmbEmpFrom.SelectItem(code);
            }
            // Returns activation to the hosting form after the search dialog closes.
            ParentForm.Activate();
        }

        private void m_searchEmpTo_Click(object sender, EventArgs e)
        {
            string code = TelneBex.Forms.frmEmployeeSearch.Open();
            if (code != string.Empty)
            {
                m_cmbEmpTo.SelectItem(code);
            }
            ParentForm.Activate();
        }

        #region Designer

        private Label AddLabel(string text, int y)
        {
            // Shifted 3 pixels below y so the text lines up with the 21-pixel control on the same
            // row.
            Label label = new Label { Text = text, Location = new Point(12, y + 3), Size = new Size(130, 16), BackColor = Color.Transparent };
            m_group.Controls.Add(label);
            return label;
        }

        private LiteComboBox AddCombo(int y, int width)
        {
            // Every combo starts at x 148, to the right of the 130-pixel labels at x 12.
            LiteComboBox combo = new LiteComboBox { Location = new Point(148, y), Size = new Size(width, 21) };
            m_group.Controls.Add(combo);
            return combo;
        }

        private LiteButton AddButton(string text, int x, int y, int width)
        {
            LiteButton button = new LiteButton { Text = text, Location = new Point(x, y), Size = new Size(width, 21), Cursor = Cursors.Hand };
            m_group.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Rows are 26 pixels apart, starting at y 24. The search buttons at x 594 sit just right
        /// of the 440-wide employee combos, which end at 588. Event handlers are hooked only after
        /// every control exists.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            m_group = new LiteGroup { Location = new Point(0, 0), Size = new Size(630, 222), Text = TelneBex.Idioma.Reporte.EmployeeReport, BackgroundTexture = Properties.Resources.noise };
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
            m_lblSituation = AddLabel(TelneBex.Idioma.Reporte.EmployeeStatus + ":", 154);
            m_cmbSituation = AddCombo(154, 180);
            m_lblOrderBy = AddLabel(TelneBex.Idioma.Reporte.OrderBy + ":", 180);
            m_cmbOrderBy = AddCombo(180, 180);
            m_selectColsBtn = AddButton("...", 338, 180, 60);

            m_cmbEmpFrom.SelectedIndexChanged += new EventHandler(m_cmbEmpFrom_SelectedIndexChanged);
            m_searchEmpFrom.Click += new EventHandler(m_searchEmpFrom_Click);
            m_searchEmpTo.Click += new EventHandler(m_searchEmpTo_Click);
            m_selectColsBtn.Click += new EventHandler(m_selectColsBtn_Click);

            Controls.Add(m_group);
            Name = "EmployeeReport";
            Size = new Size(630, 222);
            ResumeLayout(false);
        }
        #endregion
    }
}
