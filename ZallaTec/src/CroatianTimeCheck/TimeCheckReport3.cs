/*
 * Edits the settings of a time-check report: an employee range, center, department, month and
 * year, held as named settings on the report in m_currentReport. ClearScreen starts a new report
 * and fixes the combos to what the user's privileges allow, while LoadReport opens a saved one and
 * replays each stored setting through FillDataInView under the same limits. Save writes the title,
 * the owner and the settings built by AddSettings back to that report. The Set*Items methods
 * refill the combos with a fixed entry at index 0, which the defaults and the From-employee
 * handler rely on, and the two buttons open dialogs that work on the report's column model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DrasaNix;
using ZallaTec;
using ZallaTec.Formularios.Reports;
using TelneBex.Reports;
using NorreTra.Idioma;
using NorreTra.Reports;

namespace CroatianTimeCheck
{
	public partial class TimeCheckReport3 : TelneBex.ReportSelectionControl
    {
        /// <summary>
        /// Number of custom columns; it sizes the key and text arrays and the list built in the
        /// constructor.
        /// </summary>
        private const int TotalCustomColumns = 18;

        private string[] m_columns;
        private string[] m_columnKeys;
        private List<CustomColumn> m_customColumns;

        private List<CheckedColumn> m_listColumnChecked = new List<CheckedColumn>();

        /// <summary>
        /// ColumnNames builds an array of this length but fills only the first TotalCustomColumns
        /// entries.
        /// </summary>
        public override int ColumnCount => 21;

        public override string[] ColumnNames
        {
            get
            {
                // Each name is the column key followed by its text, for indexes 0 to 17.
                var columnNames = new string[ColumnCount];

                for (var i = 0; i < TotalCustomColumns; ++i)
                    columnNames[i] = m_columnKeys[i] + m_columns[i];

                return columnNames;
            }
        }

        public override EnumReports ReportTag => EnumReports.rptIzvjestaj_34856_kp_ispis;

        public override string Title => m_txtTitle.Text;

        /// <summary>
        /// Hidden from the designer's property grid and left out of generated designer code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CheckedColumn> CheckedColumnsReport
        {
            get => m_listColumnChecked;
            set => m_listColumnChecked = value;
        }

        public override List<CustomColumn> CustomColumns => m_customColumns;

        public TimeCheckReport3()
        {
            InitializeComponent();

            LoadMonthCombo();
            LoadYearCombo();

            // Key and text arrays start with null entries; GetColumnKey and GetColumn read them by
            // index 0 to 17 and throw outside that range.
            m_columns = new string[TotalCustomColumns];
            m_columnKeys = new string[TotalCustomColumns];

            m_customColumns = new List<CustomColumn>();

            // The designer binds department, center, month and year to Parametro1 to Parametro4,
            // so custom columns take Parametro5 (i = 0) to Parametro22 (i = 17).
            for (var i = 0; i < TotalCustomColumns; ++i)
                m_customColumns.Add(new CustomColumn
                {
                    Data = string.Empty, DbField = "Parametro" + (i + 5)
                });
        }

        internal string GetColumnKey(int i)
        {
            return m_columnKeys[i];
        }

        public override void ClearScreen()
        {
            newRecord = true;
            // Starts a blank report owned by the current user, which Save, the condition dialog
            // and the column dialog then use.
            m_currentReport =
                m_reportManager.CreateEmptyReport(
                    EnumReports.rptIzvjestaj_34856_kp_ispis,
                    ZallaTec.UserInfo.Id);
            m_txtTitle.Text = "Izvještaj ERV ispis";

            // Users limited to themselves get their own code in From, index 0 in To, and both
            // combos locked.
            if (base.ComboManager.CanOnlySeeMyself)
            {
                m_cmbEmployeeFrom.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeCode);
                m_cmbEmployeeTo.SelectedIndex = 0;
                m_cmbEmployeeFrom.Enabled = false;
                m_cmbEmployeeTo.Enabled = false;
            }
            else
            {
                // Index 0 is the All entry added by SetFromEmployeeItems and the None entry added
                // by SetToEmployeeItems.
                m_cmbEmployeeFrom.SelectedIndex = 0;
                m_cmbEmployeeTo.SelectedIndex = 0;
            }

            // A user tied to a department is fixed to it; otherwise index 0, the All entry, is
            // chosen.
            if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment == true)
            {
                m_cmbDepartment.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
            else
            {
                m_cmbDepartment.SelectedIndex = 0;
            }

            if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter == true)
            {
                m_cmbCenter.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
            else
            {
                m_cmbCenter.SelectedIndex = 0;
            }

            // Selects by key text, so the month key is the unpadded number, e.g. "3" for March.
            m_cmbMonth.SelectItem(DateTime.Today.Month.ToString());
            m_cmbYear.SelectItem(DateTime.Today.Year.ToString());
        }

        public string GetColumn(int i)
        {
            return m_columns[i];
        }

        /// <summary>
        /// Add the from employee items to the combo
        /// </summary>
        /// <param name="items"></param>
        public void SetFromEmployeeItems(ImageComboItem[] items)
        {
            // Clearing first keeps repeated calls from stacking entries; the All entry always
            // lands at index 0.
            m_cmbEmployeeFrom.Clear();
            m_cmbEmployeeFrom.AddItem(NoneTexts.EmployeeAll, "All");
            m_cmbEmployeeFrom.AddRange(items);
        }

        /// <summary>
        /// Add the to employee items to the combo
        /// </summary>
        /// <param name="items"></param>
        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmployeeTo.Clear();
            m_cmbEmployeeTo.AddItem(NoneTexts.EmployeeNone, "None");
            m_cmbEmployeeTo.AddRange(items);
        }

        /// <summary>
        /// Add the to department items to the combo
        /// </summary>
        /// <param name="items"></param>
        public void SetDepartmentItems(ImageComboItem[] items)
        {
            m_cmbDepartment.Clear();
            m_cmbDepartment.AddItem(GeneralTexts.All, "All");
            m_cmbDepartment.AddRange(items);
        }

        /// <summary>
        /// Add the center items to the combo
        /// </summary>
        /// <param name="items"></param>
        public void SetCenterItems(ImageComboItem[] items)
        {
            m_cmbCenter.Clear();
            m_cmbCenter.AddItem(GeneralTexts.All, "All");
            m_cmbCenter.AddRange(items);
        }

        private void LoadMonthCombo()
        {
            base.ComboManager.FillMonthCombo(m_cmbMonth, true);
        }

        private void LoadYearCombo()
        {
            base.ComboManager.FillYearsCombo(m_cmbYear, true);
        }

        public override void LoadReport(string reportId)
        {
            try
            {
                m_currentReport = m_reportManager.LoadReport(reportId);
                // Condition and columns are read into the column model before the settings are
                // replayed.
                m_currentReport.GetColumnModel().LoadConditionFromReport(reportId);
                m_currentReport.GetColumnModel().LoadColumnsFromReport(reportId);
                // Marks the report as an existing one, in contrast to the true set by ClearScreen.
                newRecord = false;
                m_txtTitle.Text = m_currentReport.Title;

                // Each stored setting is applied in order; unknown fields such as OrientacionPapel
                // are skipped by FillDataInView.
                foreach (var rptConfig in m_currentReport.Settings.Settings)
                    FillDataInView(rptConfig);
            }
            catch (Exception ex)
            {
                // Any failure is shown with the parent form's title, and the combos keep whatever
                // was selected before the error.
                MessageBox.Show(ex.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Load the setting fields of the report
        /// </summary>
        /// <param name="setting"></param>
        private void FillDataInView(TelneBex.Reports.SingleReportSetting setting)
        {
            switch (setting.Field)
            {
                case "Desde":
                    // For users limited to themselves the saved employee is ignored, so the combo
                    // keeps the value ClearScreen set.
                    if (!base.ComboManager.CanOnlySeeMyself)
                        m_cmbEmployeeFrom.SelectItem(setting.Value);
                    break;
                case "Hasta":
                    if (!base.ComboManager.CanOnlySeeMyself)
                        m_cmbEmployeeTo.SelectItem(setting.Value);
                    break;
                case "Centro":
                    // A saved center is applied only when the user is not tied to a center, or
                    // when it equals the user's own center.
                    if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter == false
                        || setting.Value == ZallaTec.Privileges.ActivePrivileges.EmployeeCenter)
                        m_cmbCenter.SelectItem(setting.Value);
                    break;
                case "Departamento":
                    // Same rule as for center, using the user's department.
                    if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment == false
                        || setting.Value == ZallaTec.Privileges.ActivePrivileges.EmployeeDepartment)
                        m_cmbDepartment.SelectItem(setting.Value);
                    break;
                case "Mes":
                    m_cmbMonth.SelectItem(setting.Value);
                    break;
                case "Anho":
                    m_cmbYear.SelectItem(setting.Value);
                    break;
            }
        }


        public override void AddSettings()
        {
            // Field names match the keys FillDataInView reads back; orientation is saved as the
            // enum's integer value but is not restored there.
            AddSettingToReport("OrientacionPapel", ((int) m_orientation).ToString());
            AddSettingToReport("Desde", m_cmbEmployeeFrom.SelectedKey);
            AddSettingToReport("Hasta", m_cmbEmployeeTo.SelectedKey);
            AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
            AddSettingToReport("Mes", m_cmbMonth.SelectedKey);
            AddSettingToReport("Anho", m_cmbYear.SelectedKey);
        }

        public override bool Save()
        {
            // Title and owner are set before the settings so that SaveReport stores all of them
            // together.
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = ZallaTec.UserInfo.Id;

            AddSettings();

            return m_currentReport.SaveReport();
        }

        private void m_selectColsBtn_PerformClick(string[] columnNames)
        {
        }

        /// <summary>
        /// Empty override, so requests to enable or disable the orientation button have no effect
        /// here.
        /// </summary>
        protected override void EnableOrientationBtn(bool enable)
        {
        }

        private void m_cmbEmployeeFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // To is editable only for users not limited to themselves and only once From holds a
            // specific employee rather than the All entry at index 0.
            m_cmbEmployeeTo.Enabled = !base.ComboManager.CanOnlySeeMyself && (m_cmbEmployeeFrom.SelectedIndex != 0);
        }

        private void m_cmdCustomColumns_Click(object sender, EventArgs e)
        {
            /* Open the column order form */
            var colOrder = frmCroatianColumnOrder.GetInstance();
            // The controller is linked to the dialog and to the report's column model in both
            // directions before the model is loaded.
            var orderController = new OrderController();
            colOrder.AddController(orderController);

            orderController.AddView(colOrder);
            orderController.AddModel(m_currentReport.GetColumnModel());

            // The column model is reset to every column (All) each time the dialog opens, before
            // the form is shown.
            m_currentReport.GetColumnModel().LoadColumnsFromType(ReportColumnType.All);
            m_currentReport.GetColumnModel().LoadColumns();

            // Opens the column order form with the main form as its owner; the column model
            // already holds the reloaded columns.
            frmCroatianColumnOrder.Open(frmMain.GetInstance());
        }

        private void m_cmdSelectCondition_Click(object sender, EventArgs e)
        {
            IConditionalFormulaView conditionalForm;

            // Controller, view and column model are linked before column types and the stored
            // condition are loaded, so the dialog opens with them already in place.
            var conditionalController = new ConditionalFormulaController();
            conditionalForm = frmConditionalFormula.GetInstance();
            conditionalForm.AddController(conditionalController);
            conditionalController.AddView(conditionalForm);
            conditionalController.AddModel(m_currentReport.GetColumnModel());
            m_currentReport.GetColumnModel().LoadColumnTypes();
            m_currentReport.GetColumnModel().LoadCondition();
            // Modal, so the handler returns only after the dialog closes.
            conditionalForm.ShowDialog();
        }
    }
}
