/*
 * Builds the settings panel for the events and payroll report and moves those settings between the
 * panel's controls and the current report object. The constructor lays out labelled combos, date
 * pickers and check boxes on a fixed grid. The owner fills the employee, department and center
 * lists through the Set...Items methods, then calls ClearScreen for a new report or LoadReport for
 * a stored one, and either call sets m_currentReport. Save copies the title, the owner and the
 * key/value pairs from AddSettings into that report, and LoadReport reverses the trip through
 * FillDataInView, so both sides must agree on setting names and combo keys. The column and
 * condition buttons open editors bound to the same report's column model.
 */
using System;
using System.Windows.Forms;
using DrasaNix;
using NorreTra.Reports;
using TelneBex;
using TelneBex.Forms;
using TelneBex.Reports;
using ZallaTec.Formularios.Reports;
using ZallaTec.Formularios.Reports.View.Implementations;

namespace ZallaTec
{
    /// <summary>
    /// Events and payroll report screen (report type 09), held by frmTimePayrollSettings. Its
    /// settings are the ones TimePayrollReportGenerator reads; IxdeTraReport builds on it.
    /// </summary>
    public class TimePayrollReport : ReportSelectionControl
    {
        /// <summary>
        /// Container that every other control is added to; it is docked to fill the panel, so all
        /// the fixed coordinates below are relative to it.
        /// </summary>
        protected LiteGroup m_group;
        protected Label m_lblTitle;
        protected LiteTextBox m_txtTitle;
        protected Label m_lblEmpFrom;
        protected LiteComboBox m_cmbEmpFrom;
        protected Label m_lblEmpTo;
        protected LiteComboBox m_cmbEmpTo;
        protected Label m_lblDepartment;
        protected LiteComboBox m_cmbDepartment;
        protected Label m_lblCenter;
        protected LiteComboBox m_cmbCenter;
        protected Label m_lblWeekFrom;
        protected LiteDateTimePicker m_dtPickerFrom;
        protected Label m_lblWeekTo;
        protected LiteDateTimePicker m_dtPickerTo;
        protected Label m_lblGroupBy;
        /// <summary>
        /// Reachable from the rest of the assembly as well as from subclasses; its selected key is
        /// read back as an enum through the Breakdown property.
        /// </summary>
        protected internal LiteComboBox m_cmbBreakdown;
        protected Label m_lblViewPunches;
        protected LiteComboBox m_cmbPunchType;
        protected CheckBox m_chkShowNonWorkingDays;
        protected CheckBox m_chkPagePerUser;
        protected CheckBox m_chkValuation;
        protected CheckBox m_chkWeeklyTotal;
        protected CheckBox m_chkMonthlyTotal;
        protected CheckBox m_chkReportTotal;
        protected CheckBox m_chkDutyTime;
        protected CheckBox m_chkEmployeeTotal;
        protected LiteButton m_cmdSelectCondition;
        protected LiteButton m_cmdCustomCols;

        public TimePayrollReport()
        {
            m_group = new LiteGroup();
            m_group.Dock = DockStyle.Fill;
            Controls.Add(m_group);
            // Rows run top to bottom from y = 10: field rows are 28 apart (10, 38, ..., 234) and
            // the check-box rows that follow are 24 apart (262, 286, 310).
            int y = 10;
            m_lblTitle = AddLabel("Title", y);
            m_txtTitle = new LiteTextBox();
            Place(m_txtTitle, y);
            y += 28;
            m_lblEmpFrom = AddLabel(TelneBex.Idioma.Reporte.From, y);
            m_cmbEmpFrom = AddCombo(y);
            // Wired before the combo has any items, so the first selection made later, by
            // ClearScreen or a loaded "Desde" setting, is what first enables or disables the To
            // combo.
            m_cmbEmpFrom.SelectedIndexChanged += new EventHandler(m_cmbEmpFrom_SelectedIndexChanged);
            y += 28;
            m_lblEmpTo = AddLabel(TelneBex.Idioma.Reporte.To, y);
            m_cmbEmpTo = AddCombo(y);
            y += 28;
            m_lblDepartment = AddLabel(Template.departmentLabel, y);
            m_cmbDepartment = AddCombo(y);
            y += 28;
            m_lblCenter = AddLabel(Template.centerLabel, y);
            m_cmbCenter = AddCombo(y);
            y += 28;
            m_lblWeekFrom = AddLabel(TelneBex.Idioma.Reporte.From, y);
            m_dtPickerFrom = new LiteDateTimePicker();
            Place(m_dtPickerFrom, y);
            y += 28;
            m_lblWeekTo = AddLabel(TelneBex.Idioma.Reporte.To, y);
            m_dtPickerTo = new LiteDateTimePicker();
            Place(m_dtPickerTo, y);
            y += 28;
            m_lblGroupBy = AddLabel(string.Empty, y);
            m_cmbBreakdown = AddCombo(y);
            // The index order (daily, none, weekly) is the one frmReportColumnSelection maps to
            // ViewCols; the key is the Breakdown value the generator reads from "Desglose".
            m_cmbBreakdown.AddItem(ZallaTec.Idioma.Miscelanea.Daily, ((int)Breakdown.Daily).ToString());
            m_cmbBreakdown.AddItem(ZallaTec.Idioma.Miscelanea.None, ((int)Breakdown.None).ToString());
            m_cmbBreakdown.AddItem(ZallaTec.Idioma.Miscelanea.Weekly, ((int)Breakdown.Weekly).ToString());
            y += 28;
            m_lblViewPunches = AddLabel(TelneBex.Idioma.Reporte.ViewChecks, y);
            m_cmbPunchType = AddCombo(y);
            // Keys as the generator reads "VerFichajes": "12" shows the punches, "RoundedChecks"
            // rounds them.
            m_cmbPunchType.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
            m_cmbPunchType.AddItem("12", "12");
            m_cmbPunchType.AddItem("12 ~", "12RoundedChecks");
            y += 28;
            // Three check boxes per row, at x = 10, 210 and 410, each 190 wide so that neighbours
            // never overlap.
            m_chkShowNonWorkingDays = AddCheck(y, 10);
            m_chkPagePerUser = AddCheck(y, 210);
            m_chkValuation = AddCheck(y, 410);
            y += 24;
            m_chkWeeklyTotal = AddCheck(y, 10);
            m_chkMonthlyTotal = AddCheck(y, 210);
            m_chkReportTotal = AddCheck(y, 410);
            y += 24;
            m_chkDutyTime = AddCheck(y, 10);
            m_chkEmployeeTotal = AddCheck(y, 210);
            // Both buttons share the last check-box row, to the right of m_chkEmployeeTotal, at x
            // = 410 and 510.
            m_cmdCustomCols = new LiteButton();
            m_cmdCustomCols.Text = "Columns";
            m_cmdCustomCols.SetBounds(410, y, 90, 22);
            m_cmdCustomCols.Click += new EventHandler(m_cmdCustomCols_Click);
            m_cmdSelectCondition = new LiteButton();
            m_cmdSelectCondition.Text = "Condition";
            m_cmdSelectCondition.SetBounds(510, y, 90, 22);
            m_cmdSelectCondition.Click += new EventHandler(m_cmdSelectCondition_Click);
            m_group.Controls.Add(m_cmdSelectCondition);
            m_group.Controls.Add(m_cmdCustomCols);
            // The height is 40 past the last row: y ends at 310, so the panel is 629 by 350.
            Size = new System.Drawing.Size(629, y + 40);
        }

        /// <summary>
        /// Labels sit at x = 10 and 3 pixels below their row, so their text lines up with the
        /// 22-pixel-high field that Place puts beside them.
        /// </summary>
        private Label AddLabel(string text, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(10, y + 3, 150, 20);
            m_group.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Every field shares one column at x = 170 and is 300 wide, which leaves 10 pixels after
        /// the 150-wide labels.
        /// </summary>
        private void Place(Control control, int y)
        {
            control.SetBounds(170, y, 300, 22);
            m_group.Controls.Add(control);
        }

        /// <summary>
        /// Returns an empty combo that is already placed in the field column; callers add its items
        /// afterwards.
        /// </summary>
        private LiteComboBox AddCombo(int y)
        {
            LiteComboBox combo = new LiteComboBox();
            // Items measure their text with the current style's font, so each state has a style
            // before the first item is added.
            combo.StyleNormal = new StyleDropDownProperty();
            combo.StyleDisabled = new StyleDropDownProperty();
            combo.StyleFocused = new StyleDropDownProperty();
            combo.StyleError = new StyleDropDownProperty();
            Place(combo, y);
            return combo;
        }

        /// <summary>
        /// Unlike the fields, check boxes take their x from the caller, and no text is set on them
        /// here.
        /// </summary>
        private CheckBox AddCheck(int y, int x)
        {
            CheckBox check = new CheckBox();
            check.SetBounds(x, y, 190, 20);
            m_group.Controls.Add(check);
            return check;
        }

        /// <summary>
        /// Identifies this screen as the time payroll report; ClearScreen creates its empty report
        /// with the same value.
        /// </summary>
        public override EnumReports ReportTag
        {
            get { return EnumReports.REP_TIME_PAYROLL_REPORT; }
        }

        /// <summary>
        /// Fixed at 12: ClearScreen sizes ViewCols from it, and ColumnNames fills exactly this many
        /// entries.
        /// </summary>
        public override int ColumnCount
        {
            get { return 12; }
        }

        public override string Title
        {
            get { return m_txtTitle.Text; }
        }

        /// <summary>
        /// Delegates to m_currentReport, so ClearScreen or LoadReport must have run first.
        /// </summary>
        public override bool HasRows
        {
            get { return m_currentReport.HasRows; }
        }

        /// <summary>
        /// The breakdown chosen in the combo.
        /// </summary>
        public Breakdown Breakdown
        {
            // Converts the selected key back to an int and casts it. The keys are the enum values
            // written in the constructor, so the Weekly item's key converts back to
            // Breakdown.Weekly.
            get { return (Breakdown)Utils.Conversor.StringToInt(m_cmbBreakdown.SelectedKey); }
        }

        /// <summary>
        /// Names of the twelve view columns: the two daily ones, code and name, then the report's
        /// eight data columns.
        /// </summary>
        public override string[] ColumnNames
        {
            get
            {
                // Entries 4 to 11 come from GetColumn(0) to GetColumn(7); if the column model
                // holds fewer than eight columns, the remaining names are empty strings.
                string[] names = new string[ColumnCount];
                names[0] = TelneBex.Idioma.Reporte.Date;
                names[1] = TelneBex.Idioma.Reporte.WorkdayOrIncident;
                names[2] = TelneBex.Idioma.Reporte.Code;
                names[3] = TelneBex.Idioma.Reporte.Name;
                for (int i = 4; i < names.Length; i++)
                {
                    names[i] = GetColumn(i - 4).Name;
                }
                return names;
            }
        }

        /// <summary>
        /// The data column at the given position of the current report; an empty name past its last
        /// column.
        /// </summary>
        public ReportColumnView GetColumn(int index)
        {
            // The column list is fetched again on every call, so the names follow edits made in
            // the column editor. A column within range is wrapped with true as the third argument,
            // and a position past the end gets false.
            var columns = m_currentReport.GetColumnModel().GetColumns();
            if (index < columns.Count)
            {
                return new ReportColumnView(columns[index].Name, string.Empty, true);
            }
            return new ReportColumnView(string.Empty, string.Empty, false);
        }

        public override bool Save()
        {
            // Title and owner are refreshed from the screen before the settings are written, so
            // the saved report always carries the current user's id as owner. The method returns
            // whatever SaveReport returns.
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = ZallaTec.UserInfo.Id;
            AddSettings();
            return m_currentReport.SaveReport();
        }

        /// <summary>
        /// The setting names written here are the ones the generator and FillDataInView read.
        /// </summary>
        public override void AddSettings()
        {
            // Orientation is stored as the enum's integer value; FillDataInView has no case for
            // this field, so it is written here but not read back.
            AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            AddSettingToReport("Desde", m_cmbEmpFrom.SelectedKey);
            AddSettingToReport("Hasta", m_cmbEmpTo.SelectedKey);
            AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
            // Dates go through Utils.Conversor both ways: DateToString here and StringToDate in
            // FillDataInView.
            AddSettingToReport("FechaDesde", Utils.Conversor.DateToString(m_dtPickerFrom.Value));
            AddSettingToReport("FechaHasta", Utils.Conversor.DateToString(m_dtPickerTo.Value));
            AddSettingToReport("Desglose", m_cmbBreakdown.SelectedKey);
            AddSettingToReport("VerFichajes", m_cmbPunchType.SelectedKey);
            // An empty value shows every day; "0" leaves the rest days out.
            AddSettingToReport("MostrarTodosLosDias", m_chkShowNonWorkingDays.Checked ? string.Empty : "0");
        }

        public override void LoadReport(string reportId)
        {
            try
            {
                // If LoadReport itself throws, m_currentReport, newRecord and the controls keep
                // their previous values. If a failure happens later in the loop, only the settings
                // before it have been applied.
                m_currentReport = m_reportManager.LoadReport(reportId);
                newRecord = false;
                m_txtTitle.Text = m_currentReport.Title;
                // Settings are applied one at a time in stored order; a "Desde" value also
                // re-evaluates whether the To combo is enabled.
                foreach (SingleReportSetting setting in m_currentReport.Settings.Settings)
                {
                    FillDataInView(setting);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Field names with no matching case fall through the switch and are ignored; the method is
        /// virtual, so a subclass can handle more fields.
        /// </summary>
        protected virtual void FillDataInView(SingleReportSetting setting)
        {
            switch (setting.Field)
            {
                case "Desde":
                    m_cmbEmpFrom.SelectItem(setting.Value);
                    break;
                case "Hasta":
                    m_cmbEmpTo.SelectItem(setting.Value);
                    break;
                case "Centro":
                    m_cmbCenter.SelectItem(setting.Value);
                    break;
                case "Departamento":
                    m_cmbDepartment.SelectItem(setting.Value);
                    break;
                case "FechaDesde":
                    m_dtPickerFrom.Value = Utils.Conversor.StringToDate(setting.Value);
                    break;
                case "FechaHasta":
                    m_dtPickerTo.Value = Utils.Conversor.StringToDate(setting.Value);
                    break;
                case "Desglose":
                    m_cmbBreakdown.SelectItem(setting.Value);
                    break;
                case "VerFichajes":
                    m_cmbPunchType.SelectItem(setting.Value);
                    break;
                case "MostrarTodosLosDias":
                    // An empty or null value checks the box and anything else clears it, which
                    // round-trips with AddSettings: checked writes an empty string and unchecked
                    // writes "0".
                    m_chkShowNonWorkingDays.Checked = string.IsNullOrEmpty(setting.Value);
                    break;
            }
        }

        /// <summary>
        /// A new report for the current user: the current month, every employee, daily breakdown
        /// and every column shown.
        /// </summary>
        public override void ClearScreen()
        {
            newRecord = true;
            m_txtTitle.Text = TelneBex.Idioma.Reporte.EventsAndPayrollReport;
            // The empty report is created for the current user, and its id is then forced to an
            // empty string.
            m_currentReport = m_reportManager.CreateEmptyReport(EnumReports.REP_TIME_PAYROLL_REPORT, ZallaTec.UserInfo.Id);
            m_currentReport.ReportId = string.Empty;
            // A fresh flag array with ColumnCount (12) entries, all set to true.
            ViewCols = new bool[ColumnCount];
            for (int i = 0; i < ViewCols.Length; i++)
            {
                ViewCols[i] = true;
            }
            // The range covers the whole current month: a 30-day month gives day 1 to day 30, and
            // DaysInMonth also yields 28 or 29 for February.
            m_dtPickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            m_dtPickerTo.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
            // Index 0 is the leading item added by the Set...Items methods ("All" for From, "None"
            // for To). When the From selection changes to All, m_cmbEmpFrom_SelectedIndexChanged
            // disables To. For the breakdown and punch combos, index 0 is Daily and None.
            SelectFirst(m_cmbEmpFrom);
            SelectFirst(m_cmbEmpTo);
            SelectFirst(m_cmbDepartment);
            SelectFirst(m_cmbCenter);
            SelectFirst(m_cmbBreakdown);
            SelectFirst(m_cmbPunchType);
            m_chkShowNonWorkingDays.Checked = true;
        }

        private static void SelectFirst(LiteComboBox combo)
        {
            // Does nothing on an empty combo, so ClearScreen can run before the lists are filled
            // without throwing.
            if (combo.Items.Count > 0)
            {
                combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// "All" comes first, so index 0 selects every employee.
        /// </summary>
        public void SetFromEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmpFrom.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            m_cmbEmpFrom.AddRange(items);
        }

        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            // The To list starts with "None" rather than "All".
            m_cmbEmpTo.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
            m_cmbEmpTo.AddRange(items);
        }

        public void SetDepartmentItems(ImageComboItem[] items)
        {
            m_cmbDepartment.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            m_cmbDepartment.AddRange(items);
        }

        public void SetCenterItems(ImageComboItem[] items)
        {
            m_cmbCenter.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            m_cmbCenter.AddRange(items);
        }

        protected override void EnableOrientationBtn(bool enable)
        {
            frmPayrollReportViewer.GetInstance().EnableOrientationBtn(enable);
        }

        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The To combo is usable only while a specific employee is chosen in From; index 0
            // (All) disables it.
            m_cmbEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
        }

        /// <summary>
        /// Opens the column editor on this report's column model, as the time check screens do.
        /// </summary>
        private void m_cmdCustomCols_Click(object sender, EventArgs e)
        {
            // The editor window is a singleton reused across clicks. Each click creates a new
            // controller, links it with the view in both directions and gives it the report's
            // column model; the columns are loaded, and the window then opens as a non-modal child
            // of the main form.
            OrderColView view = frmTimePayrollColumnOrder.GetInstance();
            IOrderController controller = new OrderController();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(m_currentReport.GetColumnModel());
            m_currentReport.GetColumnModel().LoadColumns();
            frmTimePayrollColumnOrder.Open(frmMain.GetInstance());
        }

        private void m_cmdSelectCondition_Click(object sender, EventArgs e)
        {
            // Unlike the column editor, the condition editor is shown modally, after the model has
            // loaded its column types and its current condition.
            IConditionalFormulaView view = frmConditionalFormula.GetInstance();
            IConditionalFormulaController controller = new ConditionalFormulaController();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(m_currentReport.GetColumnModel());
            m_currentReport.GetColumnModel().LoadColumnTypes();
            m_currentReport.GetColumnModel().LoadCondition();
            view.ShowDialog();
        }
    }
}
