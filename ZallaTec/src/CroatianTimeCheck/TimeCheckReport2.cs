/*
 * Builds a fixed-size selection panel, laid out in code through AddRow, where the user picks a
 * title, an employee range, department, center, month and year for the TimeCheckReport2 report.
 * ClearScreen starts a new report with defaults narrowed by the user's privileges. LoadReport
 * reopens a saved report and replays each stored setting through FillDataInView. Save copies the
 * title and owner onto the current report and writes the same setting names back through
 * AddSettings, so those names and the FillDataInView cases must stay in step. The Columns and
 * Condition buttons hand the current report's column model to dialogs that edit it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaNix;
using ZallaTec;
using ZallaTec.Formularios.Reports;
using TelneBex.Forms;
using TelneBex.Reports;
using NorreTra.Idioma;
using NorreTra.Reports;

namespace CroatianTimeCheck
{
    /// <summary>
    /// Selection panel of the "ERV ispis" time check report (TimeCheck2): title, employee range,
    /// department, center, month and year, with its 18 Croatian custom columns and condition.
    /// </summary>
    public class TimeCheckReport2 : TelneBex.ReportSelectionControl
    {
        /// <summary>
        /// Sizes m_columns, m_columnKeys and m_customColumns, and ColumnNames fills only this many
        /// of its ColumnCount entries.
        /// </summary>
        private const int TotalCustomColumns = 18;

        /// <summary>
        /// Column texts and their keys, paired by index, which ColumnNames joins as m_columnKeys[i]
        /// + m_columns[i]; both arrays start with every slot null.
        /// </summary>
        private string[] m_columns;
        private string[] m_columnKeys;
        private List<CustomColumn> m_customColumns;
        private List<CheckedColumn> m_listColumnChecked = new List<CheckedColumn>();

        private IContainer components = null;
        private LiteGroup m_gbReportSelection;
        private LiteTextBox m_txtTitle;
        private Label m_lblTitle;
        private ComboPlusSearchButton m_cmbEmployeeFrom;
        private ComboPlusSearchButton m_cmbEmployeeTo;
        private Label m_lblEmployeeFrom;
        private Label m_lblEmployeeTo;
        private LiteComboBox m_cmbDepartment;
        private Label m_lblDepartment;
        private LiteComboBox m_cmbCenter;
        private Label m_lblCenter;
        private LiteComboBox m_cmbMonth;
        private Label m_lblMonth;
        private LiteComboBox m_cmbYear;
        private Label m_lblYear;
        private LiteButton m_cmdCustomColumns;
        private LiteButton m_cmdSelectCondition;

        /// <summary>
        /// The report (TimeCheck2) has 21 columns, of which the first 18 are the custom ones.
        /// </summary>
        public override int ColumnCount => 21;

        public override string[] ColumnNames
        {
            get
            {
                // The array has 21 slots but the loop fills only indexes 0 to 17, so entries 18,
                // 19 and 20 are returned as null.
                var names = new string[ColumnCount];
                for (var i = 0; i < TotalCustomColumns; ++i)
                    names[i] = m_columnKeys[i] + m_columns[i];
                return names;
            }
        }

        public override EnumReports ReportTag => EnumReports.TimeCheckReport2;

        public override string Title => m_txtTitle.Text;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CheckedColumn> CheckedColumnsReport
        {
            get => m_listColumnChecked;
            set => m_listColumnChecked = value;
        }

        public override List<CustomColumn> CustomColumns => m_customColumns;

        public TimeCheckReport2()
        {
            InitializeComponent();

            // Month and year lists are filled once here, before ClearScreen or FillDataInView
            // select from them; the employee, department and center lists arrive later through the
            // Set...Items methods.
            LoadMonthCombo();
            LoadYearCombo();

            m_columns = new string[TotalCustomColumns];
            m_columnKeys = new string[TotalCustomColumns];

            // Parametro1 to Parametro4 hold department, center, month and year; the custom columns
            // follow from Parametro5.
            m_customColumns = new List<CustomColumn>();
            // Slot i maps to Parametro(i + 5), so i = 0 gives Parametro5 and i = 17 gives
            // Parametro22.
            for (var i = 0; i < TotalCustomColumns; ++i)
                m_customColumns.Add(new CustomColumn { Data = string.Empty, DbField = "Parametro" + (i + 5) });
        }

        /// <summary>
        /// Neither accessor checks its index: 0 to 17 are valid, and any other value throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal string GetColumnKey(int i)
        {
            return m_columnKeys[i];
        }

        public string GetColumn(int i)
        {
            return m_columns[i];
        }

        /// <summary>
        /// The employee, department and center combos must already hold their items, since
        /// SelectedIndex = 0 selects the sentinel entry that the Set...Items methods put first.
        /// </summary>
        public override void ClearScreen()
        {
            newRecord = true;
            m_currentReport = m_reportManager.CreateEmptyReport(EnumReports.TimeCheckReport2, ZallaTec.UserInfo.Id);
            m_txtTitle.Text = "Izvještaj ERV ispis";

            // A self-only user gets From fixed to their own code and To left at index 0, its
            // "None" entry. Both are disabled after selecting, so To stays locked even though the
            // From handler enables it for any non-zero index.
            if (ComboManager.CanOnlySeeMyself)
            {
                m_cmbEmployeeFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                m_cmbEmployeeTo.SelectedIndex = 0;
                m_cmbEmployeeFrom.Enabled = false;
                m_cmbEmployeeTo.Enabled = false;
            }
            else
            {
                m_cmbEmployeeFrom.SelectedIndex = 0;
                m_cmbEmployeeTo.SelectedIndex = 0;
            }

            // When CanSeeEmployeesDepartment is set, the user's own department is selected and
            // locked; otherwise the combo starts at index 0, "All". The center block below follows
            // the same rule.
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

            // Month and year are picked by their unpadded numeric text, so these keys must match
            // the form ComboManager used to fill the lists.
            m_cmbMonth.SelectItem(DateTime.Today.Month.ToString());
            m_cmbYear.SelectItem(DateTime.Today.Year.ToString());
        }

        /// <summary>
        /// The sentinel's key ("All" here, "None" for To) is what AddSettings stores when no
        /// specific item is chosen.
        /// </summary>
        public void SetFromEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmployeeFrom.Clear();
            m_cmbEmployeeFrom.AddItem(NoneTexts.EmployeeAll, "All");
            m_cmbEmployeeFrom.AddRange(items);
        }

        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmployeeTo.Clear();
            m_cmbEmployeeTo.AddItem(NoneTexts.EmployeeNone, "None");
            m_cmbEmployeeTo.AddRange(items);
        }

        public void SetDepartmentItems(ImageComboItem[] items)
        {
            m_cmbDepartment.Clear();
            m_cmbDepartment.AddItem(GeneralTexts.All, "All");
            m_cmbDepartment.AddRange(items);
        }

        public void SetCenterItems(ImageComboItem[] items)
        {
            m_cmbCenter.Clear();
            m_cmbCenter.AddItem(GeneralTexts.All, "All");
            m_cmbCenter.AddRange(items);
        }

        private void LoadMonthCombo()
        {
            ComboManager.FillMonthCombo(m_cmbMonth, true);
        }

        private void LoadYearCombo()
        {
            ComboManager.FillYearsCombo(m_cmbYear, true);
        }

        /// <summary>
        /// Loads the report, then its saved condition and column order into its column model, and
        /// fills the view only after that. On any exception a message box is shown and the panel
        /// keeps whatever state it had reached.
        /// </summary>
        public override void LoadReport(string reportId)
        {
            try
            {
                m_currentReport = m_reportManager.LoadReport(reportId);
                m_currentReport.GetColumnModel().LoadConditionFromReport(reportId);
                m_currentReport.GetColumnModel().LoadColumnsFromReport(reportId);
                newRecord = false;
                m_txtTitle.Text = m_currentReport.Title;

                foreach (SingleReportSetting setting in m_currentReport.Settings.Settings)
                    FillDataInView(setting);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A user limited to their own department or center keeps it: a saved other one is ignored.
        /// </summary>
        private void FillDataInView(SingleReportSetting setting)
        {
            // Names with no case here, such as "OrientacionPapel", are skipped. A self-only user
            // keeps the From and To values already on screen.
            switch (setting.Field)
            {
                case "Desde":
                    if (ComboManager.CanOnlySeeMyself) { break; }
                    m_cmbEmployeeFrom.SelectItem(setting.Value);
                    break;
                case "Hasta":
                    if (ComboManager.CanOnlySeeMyself) { break; }
                    m_cmbEmployeeTo.SelectItem(setting.Value);
                    break;
                case "Centro":
                    // Example: a user locked to center "C1" who loads a report saved with "C2"
                    // keeps "C1", while a saved "C1" is selected again.
                    if (!Privileges.ActivePrivileges.CanSeeEmployeesCenter
                        || setting.Value == Privileges.ActivePrivileges.EmployeeCenter)
                        m_cmbCenter.SelectItem(setting.Value);
                    break;
                case "Departamento":
                    if (!Privileges.ActivePrivileges.CanSeeEmployeesDepartment
                        || setting.Value == Privileges.ActivePrivileges.EmployeeDepartment)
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

        /// <summary>
        /// FillDataInView reads back these setting names; renaming one on only one side stops that
        /// value from being restored. The orientation is written as the integer value of
        /// m_orientation.
        /// </summary>
        public override void AddSettings()
        {
            AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            AddSettingToReport("Desde", m_cmbEmployeeFrom.SelectedKey);
            AddSettingToReport("Hasta", m_cmbEmployeeTo.SelectedKey);
            AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
            AddSettingToReport("Mes", m_cmbMonth.SelectedKey);
            AddSettingToReport("Anho", m_cmbYear.SelectedKey);
        }

        /// <summary>
        /// Needs a current report from ClearScreen or LoadReport. The title and owner are set
        /// before AddSettings so that SaveReport stores them together, and its result is returned
        /// unchanged.
        /// </summary>
        public override bool Save()
        {
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = ZallaTec.UserInfo.Id;
            AddSettings();
            return m_currentReport.SaveReport();
        }

        /// <summary>
        /// Left empty, so requests to enable or disable the orientation button have no effect on
        /// this panel.
        /// </summary>
        protected override void EnableOrientationBtn(bool enable)
        {
        }

        private void m_cmbEmployeeFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_cmbEmployeeTo.Enabled = m_cmbEmployeeFrom.SelectedIndex != 0;
        }

        /// <summary>
        /// The order dialog and its controller are linked both ways and bound to the current
        /// report's column model. That model is filled with all column types and then loaded, and
        /// only after that is the dialog opened with the main form instance.
        /// </summary>
        private void m_cmdCustomColumns_Click(object sender, EventArgs e)
        {
            var view = frmCroatianColumnOrder.GetInstance();
            var controller = new OrderController();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(m_currentReport.GetColumnModel());
            m_currentReport.GetColumnModel().LoadColumnsFromType(ReportColumnType.All);
            m_currentReport.GetColumnModel().LoadColumns();
            frmCroatianColumnOrder.Open(frmMain.GetInstance());
        }

        /// <summary>
        /// Uses the same wiring as the Columns button, but loads column types and the current
        /// condition. ShowDialog blocks until the dialog is closed.
        /// </summary>
        private void m_cmdSelectCondition_Click(object sender, EventArgs e)
        {
            IConditionalFormulaView view = frmConditionalFormula.GetInstance();
            var controller = new ConditionalFormulaController();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(m_currentReport.GetColumnModel());
            m_currentReport.GetColumnModel().LoadColumnTypes();
            m_currentReport.GetColumnModel().LoadCondition();
            view.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// DbField binds the title and employee range to Titulo, Desde and Hasta, and department,
        /// center, month and year to Parametro1 to Parametro4, which is why custom columns start at
        /// Parametro5. Equal minimum and maximum sizes fix the panel at 623 by 260.
        /// </summary>
        private void InitializeComponent()
        {
            m_gbReportSelection = new LiteGroup();
            m_lblTitle = new Label();
            m_txtTitle = new LiteTextBox();
            m_lblEmployeeFrom = new Label();
            m_cmbEmployeeFrom = new ComboPlusSearchButton();
            m_lblEmployeeTo = new Label();
            m_cmbEmployeeTo = new ComboPlusSearchButton();
            m_lblDepartment = new Label();
            m_cmbDepartment = new LiteComboBox();
            m_lblCenter = new Label();
            m_cmbCenter = new LiteComboBox();
            m_lblMonth = new Label();
            m_cmbMonth = new LiteComboBox();
            m_lblYear = new Label();
            m_cmbYear = new LiteComboBox();
            m_cmdCustomColumns = new LiteButton();
            m_cmdSelectCondition = new LiteButton();
            m_gbReportSelection.SuspendLayout();
            SuspendLayout();

            m_gbReportSelection.Location = new Point(0, 0);
            m_gbReportSelection.Size = new Size(623, 260);
            m_gbReportSelection.BackColor = Color.Transparent;
            m_gbReportSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            m_gbReportSelection.HeaderSize = 16;
            m_gbReportSelection.Name = "m_gbReportSelection";
            m_gbReportSelection.Text = "Time check report";

            AddRow(m_lblTitle, "Title:", m_txtTitle, 30, 440);
            m_txtTitle.DbField = "Titulo";
            AddRow(m_lblEmployeeFrom, "From employee:", m_cmbEmployeeFrom, 60, 300);
            m_cmbEmployeeFrom.DbField = "Desde";
            m_cmbEmployeeFrom.SelectedIndexChanged += m_cmbEmployeeFrom_SelectedIndexChanged;
            AddRow(m_lblEmployeeTo, "To employee:", m_cmbEmployeeTo, 90, 300);
            m_cmbEmployeeTo.DbField = "Hasta";
            AddRow(m_lblDepartment, "Department:", m_cmbDepartment, 120, 300);
            m_cmbDepartment.DbField = "Parametro1";
            AddRow(m_lblCenter, "Center:", m_cmbCenter, 150, 300);
            m_cmbCenter.DbField = "Parametro2";
            AddRow(m_lblMonth, "Month:", m_cmbMonth, 180, 150);
            m_cmbMonth.DbField = "Parametro3";
            AddRow(m_lblYear, "Year:", m_cmbYear, 210, 150);
            m_cmbYear.DbField = "Parametro4";

            m_cmdCustomColumns.Location = new Point(460, 60);
            m_cmdCustomColumns.Size = new Size(140, 25);
            m_cmdCustomColumns.Name = "m_cmdCustomColumns";
            m_cmdCustomColumns.Text = "Columns";
            m_cmdCustomColumns.Click += m_cmdCustomColumns_Click;
            m_cmdSelectCondition.Location = new Point(460, 90);
            m_cmdSelectCondition.Size = new Size(140, 25);
            m_cmdSelectCondition.Name = "m_cmdSelectCondition";
            m_cmdSelectCondition.Text = "Condition";
            m_cmdSelectCondition.Click += m_cmdSelectCondition_Click;
            m_gbReportSelection.Controls.Add(m_cmdCustomColumns);
            m_gbReportSelection.Controls.Add(m_cmdSelectCondition);

            Controls.Add(m_gbReportSelection);
            MaximumSize = new Size(623, 260);
            MinimumSize = new Size(623, 260);
            Size = new Size(623, 260);
            Name = "TimeCheckReport2";
            m_gbReportSelection.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Example: top = 60 puts the label at (15, 63) and the field at (130, 60). The 3-pixel
        /// offset centres the 15-pixel label against the 21-pixel field, and a label ending at x =
        /// 125 leaves a 5-pixel gap before the field.
        /// </summary>
        private void AddRow(Label label, string text, Control field, int top, int width)
        {
            label.Location = new Point(15, top + 3);
            label.Size = new Size(110, 15);
            label.Text = text;
            field.Location = new Point(130, top);
            field.Size = new Size(width, 21);
            m_gbReportSelection.Controls.Add(label);
            m_gbReportSelection.Controls.Add(field);
        }
    }
}
