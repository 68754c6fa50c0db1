/*
 * Builds the selection panel for the accrual report and turns its choices into named report
 * settings. The choices are an employee range, center, department, grouping, a period (free dates,
 * weeks, a month or a year), print options and a set of chosen accruals. Save sets title and owner
 * and calls AddSettings, which clears and rewrites every setting from the controls. LoadReport
 * resets the accrual flags and replays each stored setting through FillDataInView, so the field
 * names and value formats in those two methods must stay in step. ClearScreen restores defaults
 * for a new report and applies the user's privileges, and the term, year, group-by and employee
 * combos adjust each other's visibility and enabled state through their change handlers.
 * ExportToExcel writes the first DataSet table, sorted, to a spreadsheet file under SetHeader's
 * columns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Collections.Generic;
using Utils;
using DrasaNix;
using TelneBex;
using TelneBex.Reports;
using NorreTra;
using NorreTra.Reports;
using CommonData.CodeLenghts;
using ExtensionMethods;
using Shared.Common;

namespace ZallaTec
{
    /// <summary>
    /// Apart from the controls themselves, selection state lives in m_viewAccruals, the chosen
    /// accruals, and term, the current period mode.
    /// </summary>
    public class AccrualReport : ReportSelectionControl, IExportableToExcel
    {
        /// <summary>
        /// Keys of the two group-by items. m_cmbGroupBy_SelectedIndexChanged switches on them, and
        /// AddSettings saves the selected one under "AgruparPor".
        /// </summary>
        private const string DepartmentGroupKey = "Department";
        private const string EmployeeGroupKey = "Employee";
        private const string user_dateKey = "{0};{1}";
        /// <summary>
        /// Serves as ColumnCount, so ColumnNames, the ViewCols array built in ClearScreen and the
        /// custom part of the Excel header all take their size from it.
        /// </summary>
        private const int firstCustomColumn = 3;
        #region variables

        /// <summary>
        /// Set by the term combo handler from the selected key. The year handler reads it so that
        /// the week lists are rebuilt only in weekly mode; until the term handler first runs it
        /// holds the enum's default value.
        /// </summary>
        private Period term;
        /// <summary>
        /// Length of the flag array created in the constructor. It covers the plain indices 0-9999
        /// and the nine indices from 10000 that AddSettings encodes with "S".
        /// </summary>
        private const int m_nMax = 10010;
        private Dictionary<string, string> accrualDescription;
        private Dictionary<string, string> departmentDescription;
        private Dictionary<string, string> centerDescription;

        /// <summary>
        /// There is one visibility flag per accrual index. AddSettings reads indices 0-10008, and
        /// the selection dialog can replace this array through its ref argument.
        /// </summary>
        private bool[] m_viewAccruals;

        #endregion


        /// <summary>
        /// Creates the controls, fills the fixed combos and allocates an all-false flag array. No
        /// report is selected here; ClearScreen and LoadReport set the rest of the state.
        /// </summary>
        public AccrualReport()
        {
            InitializeComponent();
            LoadTermCombo();
            // The year combo must be filled before LoadWeekCombo, which parses m_cmbYear.Text to
            // build the week list.
            LoadYearCombo();
            LoadMonthCombo();
            LoadWeekCombo();
            LoadComboGroupBy();
            // The center and department labels come from the shared template text with a colon
            // appended.
            m_lblDepartment.Text = DrasaNix.Template.departmentLabel + ":";
            m_lblCenter.Text = DrasaNix.Template.centerLabel + ":";
            accrualDescription = new Dictionary<String, String>();
            m_viewAccruals = new bool[m_nMax];
        }
        /// <summary>
        /// Three fixed columns, matching the three names returned by ColumnNames.
        /// </summary>
        public override int ColumnCount => firstCustomColumn;

        public override string[] ColumnNames
        {
            get
            {
                // The array is sized by ColumnCount, so adding a column means raising
                // firstCustomColumn and filling the new slot. SetHeader writes these names from
                // spreadsheet column 5 onward, and CreateDetailRow must supply a value for each.
                string[] columns = new string[ColumnCount];

                columns[0] = TelneBex.Idioma.Reporte.Accrual;
                columns[1] = TelneBex.Idioma.Reporte.TimeNotH;
                columns[2] = TelneBex.Idioma.Reporte.Times;

                return columns;
            }
        }
        /// <summary>
        /// ClearScreen passes the same value to CreateEmptyReport.
        /// </summary>
        public override EnumReports ReportTag => EnumReports.ACCRUAL_REPORT;



        /// <summary>
        /// Read live from the title box, so it reflects edits that have not been saved.
        /// </summary>
        public override string Title => m_txtTitle.Text;

        /// <summary>
        /// Writes one setting per control from its current state, under the field names that
        /// FillDataInView switches on. Renaming a key here without renaming it there stops saved
        /// reports from restoring it. Booleans are written with ToStringExt, dates with
        /// ToDatabaseString, and the orientation as its integer value.
        /// </summary>
        public override void AddSettings()
        {
            // Existing settings are cleared first, so repeated saves do not pile up duplicate
            // "SeleccionBolsas" entries.
            m_currentReport.Settings.ClearSettings();

            // Selected keys are saved rather than display texts, and FillDataInView restores them
            // with SelectItem.
            AddSettingToReport("Desde", m_cmbEmpFrom.SelectedKey);
            AddSettingToReport("Hasta", m_cmbEmpTo.SelectedKey);
            AddSettingToReport("IncluirFichajes", m_chkIncludePunches.Checked.ToStringExt());
            AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
            AddSettingToReport("AgruparPor", m_cmbGroupBy.SelectedKey);
            AddSettingToReport("Periodo", m_cmbTerm.SelectedKey);
            AddSettingToReport("Anho", m_cmbYear.SelectedKey);
            AddSettingToReport("Mes", m_cmbMonth.SelectedKey);
            AddSettingToReport("DesdeSemana", m_cmbWeekFrom.SelectedKey);
            AddSettingToReport("HastaSemana", m_cmbWeekTo.SelectedKey);
            AddSettingToReport("PaginaPorEmpleado", m_chckBoxEmp.Checked.ToStringExt());
            AddSettingToReport("VerTotal", m_chckBoxTotal.Checked.ToStringExt());
            AddSettingToReport("FechaDesde", m_dtPickerFrom.Value.ToDatabaseString());
            AddSettingToReport("FechaHasta", m_dtPickerTo.Value.ToDatabaseString());
            // FillDataInView casts this integer back to StiPageOrientation.
            AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            string lacc = string.Empty;
            // Each flagged accrual index below 10000 is saved as its number left-padded with zeros
            // to CodeLengths.AccrualId, e.g. index 7 with a width of 4 becomes "0007". The
            // "IgnoreDuplicats" call adds one "SeleccionBolsas" entry per flagged accrual instead
            // of replacing the previous one.
            for (int i = 0; i < 10000; i++)
                if (m_viewAccruals[i])
                {
                    lacc = i.ToString().PadLeft(CodeLengths.AccrualId, '0');
                    AddSettingToReportIgnoreDuplicats("SeleccionBolsas", lacc);
                }
            // Indices 10000 to 10008 are saved as "S" plus (j - 9999), padded to one digit less
            // than the plain codes. With a padded width of 3, index 10000 becomes "S001".
            // FillDataInView must reverse this exact encoding.
            for (int j = 10000; j < 10009; j++)
                if (m_viewAccruals[j])
                {
                    lacc = "S" + (j - 9999).ToString().PadLeft(CodeLengths.AccrualId - 1, '0');
                    AddSettingToReportIgnoreDuplicats("SeleccionBolsas", lacc);
                }
        }

        /// <summary>
        /// Title and owner are set before the settings are rebuilt and the report is persisted. The
        /// return value is the result of SaveReport.
        /// </summary>
        public override bool Save()
        {
            m_currentReport.Title = this.m_txtTitle.Text;
            m_currentReport.OwnerId = UserInfo.Id;
            this.AddSettings();
            return m_currentReport.SaveReport();
        }

        /// <summary>
        /// Replaces m_currentReport with the stored report, marks the screen as editing an existing
        /// record, and restores the title and every stored setting into the controls.
        /// </summary>
        public override void LoadReport(string reportId)
        {
            try
            {
                // If loading fails here, the catch runs before anything else changes, so the
                // previous report, title and accrual flags stay in place.
                this.m_currentReport = m_reportManager.LoadReport(reportId);
                // newRecord is cleared only after a successful load; ClearScreen sets it back to
                // true.
                newRecord = false;

                this.m_txtTitle.Text = m_currentReport.Title;
                // All flags are cleared before the settings are applied, because "SeleccionBolsas"
                // entries only ever set flags to true. Without this, selections from a previously
                // loaded report would remain.
                for (int i = 0; i < m_viewAccruals.Length; i++)
                    m_viewAccruals[i] = false;

                // Settings are applied in stored order. Any exception, such as a malformed value,
                // aborts the remaining settings and is shown in a message box rather than
                // rethrown.
                foreach (SingleReportSetting setting in m_currentReport.Settings.Settings)
                    FillDataInView(setting);
            }
            catch (Exception ex)
            {
                // The caption is taken from the hosting form's title.
                MessageBox.Show(ex.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies one stored setting to its control. Field names that no case lists fall through
        /// the switch and change nothing. The three "SelecciónDeBolsas" cases read a
        /// one-character-per-accrual format that AddSettings does not write, so they apply only to
        /// settings stored in that form.
        /// </summary>
        private void FillDataInView(SingleReportSetting setting)
        {

            string strtmp;
            int i;

            switch (setting.Field)
            {
                case "Desde":
                    // A user who may only see themselves keeps the employee that ClearScreen
                    // locked in, and the saved range is skipped.
                    if (ComboManager.CanOnlySeeMyself) break;
                    m_cmbEmpFrom.SelectItem(setting.Value);
                    break;

                case "Hasta":
                    if (ComboManager.CanOnlySeeMyself) break;
                    m_cmbEmpTo.SelectItem(setting.Value);
                    break;

                case "OrientacionPapel":
                    m_orientation = (Stimulsoft.Report.Components.StiPageOrientation)setting.Value.ToInt();
                    break;

                case "Centro":
                    // A user restricted to their own center keeps that center. A saved center that
                    // differs from it is ignored, not applied.
                    if (Privileges.ActivePrivileges.CanSeeEmployeesCenter && setting.Value != Privileges.ActivePrivileges.EmployeeCenter)
                        break;
                    m_cmbCenter.SelectItem(setting.Value);
                    break;

                case "Departamento":
                    // A saved department is ignored in the same way when the user is restricted to
                    // their own department.
                    if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment && setting.Value != Privileges.ActivePrivileges.EmployeeDepartment)
                        break;
                    m_cmbDepartment.SelectItem(setting.Value);
                    break;

                case "AgruparPor":
                    m_cmbGroupBy.SelectItem(setting.Value);
                    break;

                case "IncluirFichajes":
                    m_chkIncludePunches.Checked = setting.Value.ToBool();
                    break;

                case "Periodo":
                    m_cmbTerm.SelectItem(setting.Value);
                    break;

                case "Anho":
                    m_cmbYear.SelectItem(setting.Value);
                    break;

                case "Mes":
                    m_cmbMonth.SelectItem(setting.Value);
                    break;

                case "DesdeSemana":
                    m_cmbWeekFrom.SelectItem(setting.Value);
                    break;

                case "HastaSemana":
                    m_cmbWeekTo.SelectItem(setting.Value);
                    break;

                case "PaginaPorEmpleado":
                    m_chckBoxEmp.Checked = setting.Value.StringToBool();
                    break;

                case "VerTotal":
                    m_chckBoxTotal.Checked = setting.Value.StringToBool();
                    break;

                case "FechaDesde":
                    // StringToDate parses the ToDatabaseString form that AddSettings wrote for the
                    // date pickers.
                    m_dtPickerFrom.Value = setting.Value.StringToDate();
                    break;

                case "FechaHasta":
                    m_dtPickerTo.Value = setting.Value.StringToDate();
                    break;

                case "SeleccionBolsas":
                    // This reverses the "S" encoding from AddSettings. "S001" becomes "10001",
                    // which parses to 10001, and the decrement gives 10000. This maps back to the
                    // saved index only when the padded width after "S" is 3 digits. Plain numeric
                    // codes go straight through as their index.
                    i = setting.Value.Replace("S", "10").ToInt();
                    if (setting.Value.StartsWith("S"))
                        i--;
                    // Repeated codes set the same flag again and do no harm. An index at or beyond
                    // m_nMax throws; LoadReport catches that, and the settings after it are not
                    // applied.
                    m_viewAccruals[i] = true;
                    break;

                // These settings hold one character per accrual, read as a boolean flag. Here
                // positions 0-49 map to indices 0-49. The string must have at least 50 characters
                // or indexing throws.
                case "SelecciónDeBolsas":
                    strtmp = setting.Value;
                    for (int j = 0; j < 50; j++)
                        this.m_viewAccruals[j] = strtmp[j].ToString().StringToBool();
                    break;

                // Characters 0-49 of this value map to accrual indices 50-99.
                case "SelecciónDeBolsas2":
                    strtmp = setting.Value;
                    for (int j = 50; j < 100; j++)
                        this.m_viewAccruals[j] = strtmp[j - 50].ToString().StringToBool();
                    break;

                // Only the first 9 characters are read; they map to indices 100-108.
                case "SelecciónDeBolsas3":
                    strtmp = setting.Value;
                    for (int j = 100; j < 109; j++)
                        this.m_viewAccruals[j] = strtmp[j - 100].ToString().StringToBool();
                    break;
            }
        }

        /// <summary>
        /// Returns every control and the accrual flags to the defaults for a new report. It also
        /// creates an empty report for the current user, so later AddSettings and Save calls work
        /// on that object rather than on any previously loaded report.
        /// </summary>
        public override void ClearScreen()
        {
            m_txtTitle.Text = TelneBex.Idioma.Reporte.AccrualReport;
            newRecord = true;
            // Index 0 is the Employee grouping and the None term, given the order in which
            // LoadComboGroupBy and LoadTermCombo add their items.
            m_cmbGroupBy.SelectedIndex = 0;
            m_cmbTerm.SelectedIndex = 0;
            // The default period is the current month. The end date is the first of the next month
            // minus one day; for example, 1 Feb 2024 gives 29 Feb 2024.
            m_cmbMonth.SelectItem(DateTime.Now.Month.ToString());
            // Month keys are unpadded numbers as LoadMonthCombo adds them, so
            // DateTime.Now.Month.ToString() matches; March, for example, selects key "3".
            m_cmbYear.SelectItem(DateTime.Now.Year.ToString());
            m_dtPickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            m_dtPickerTo.Value = m_dtPickerFrom.Value.AddMonths(1).AddDays(-1);
            m_chckBoxEmp.Checked = true;
            m_chckBoxTotal.Checked = false;
            // The report object is replaced here, so any report loaded earlier is no longer the
            // target of Save.
            m_currentReport = m_reportManager.CreateEmptyReport(EnumReports.ACCRUAL_REPORT, UserInfo.Id);
            m_chkIncludePunches.Checked = false;
            // Every one of the ColumnCount fixed columns is visible by default.
            ViewCols = new bool[this.ColumnCount];

            for (int i = 0; i < ViewCols.Length; i++)
                ViewCols[i] = true;

            // Clearing the flags keeps accruals chosen for an earlier report out of the new one.
            for (int i = 0; i < m_viewAccruals.Length; i++)
                this.m_viewAccruals[i] = false;

            // A user who can only see themselves is locked to their own employee code, with "To"
            // left at its first entry and both combos disabled.
            if (ComboManager.CanOnlySeeMyself)
            {
                // From is fixed to the user's own employee code.
                m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                m_cmbEmpTo.SelectedIndex = 0;
                m_cmbEmpFrom.Enabled = false;
                m_cmbEmpTo.Enabled = false;
            }
            else
            {
                // Index 0 is "All" for From and "None" for To, as added by SetFromEmployeeItems
                // and SetToEmployeeItems.
                m_cmbEmpFrom.SelectedIndex = 0;
                m_cmbEmpTo.SelectedIndex = 0;
            }


            // Restricted users have department and center preselected to their own and the combo
            // disabled. The same rule is applied again when the items are filled.
            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
            else
                m_cmbDepartment.SelectedIndex = 0;
            if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
            else
                m_cmbCenter.SelectedIndex = 0;
        }

        public void SetFromEmployeeItems(ImageComboItem[] items)
        {
            // Index 0 is always "All" here and "None" in the "To" combo. Other handlers treat
            // index 0 as "no range", so the extra item must be added before the employee items.
            m_cmbEmpFrom.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbEmpFrom.AddRange(items);
        }


        /// <summary>
        /// Uses the same layout as the From list, with a "None" item, keyed "None", at index 0
        /// ahead of the employees.
        /// </summary>
        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            m_cmbEmpTo.AddItem(Idioma.Miscelanea.None, "None");
            m_cmbEmpTo.AddRange(items);
        }

        /// <summary>
        /// Puts "All" first and appends the departments. For a user limited to their own
        /// department, it then selects that department and locks the combo, matching ClearScreen.
        /// </summary>
        public void SetDepartmentItems(ImageComboItem[] items)
        {
            m_cmbDepartment.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbDepartment.AddRange(items);
            if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                m_cmbDepartment.SelectItem(Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
        }

        /// <summary>
        /// Works like SetDepartmentItems, but for centers, keyed by the user's EmployeeCenter.
        /// </summary>
        public void SetCenterItems(ImageComboItem[] items)
        {
            m_cmbCenter.AddItem(Idioma.Miscelanea.All, "All");
            m_cmbCenter.AddRange(items);
            if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                m_cmbCenter.SelectItem(Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
        }

        /// <summary>
        /// Clear runs first so the list holds exactly these two items. The second label joins the
        /// localized department word, a lowercased "and" and a lowercased center word.
        /// </summary>
        private void LoadComboGroupBy()
        {
            m_cmbGroupBy.Clear();
            m_cmbGroupBy.AddItem(TelneBex.Idioma.Reporte.Employee, EmployeeGroupKey);
            m_cmbGroupBy.AddItem(Idioma.Miscelanea.Department + " " + Idioma.Miscelanea.And.ToLower() + " " + Idioma.Miscelanea.Center.ToLower(), DepartmentGroupKey);
            this.m_cmbGroupBy.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds both week lists for the year shown in m_cmbYear, keying each item by its week
        /// number as text, which is what "DesdeSemana" and "HastaSemana" store. The list ends at
        /// the week number that GetYearWeek gives for 31 December.
        /// </summary>
        private void LoadWeekCombo()
        {
            int numWeeks;
            string strWeek;

            m_cmbWeekFrom.Clear();
            m_cmbWeekTo.Clear();
            numWeeks = CalendarFunctions.GetYearWeek(new DateTime(m_cmbYear.Text.StringToInt(), 12, 31));
            int weekOfYear = CalendarFunctions.GetIso8601WeekOfYear(new DateTime(m_cmbYear.Text.StringToInt(), 1, 1));
            // Week 0 is included when 1 January falls in an ISO week other than 1, i.e. in the
            // previous year's last week. That way the first days of the year can still be chosen.
            int counter = weekOfYear != 1 ? 0 : weekOfYear;
            // If 1 January falls in week 52 of the previous year, counter is 0 and the list runs
            // from 0 to numWeeks. If it falls in week 1, the list starts at 1.
            for (int i = counter; i <= numWeeks; i++)
            {
                // Each item's text is the week's limits as formatted by SetWeekLimits, and both
                // lists receive identical items.
                strWeek = CalendarFunctions.SetWeekLimits(i, m_cmbYear.Text.StringToInt());
                m_cmbWeekFrom.AddItem(strWeek, i.ToString());
                m_cmbWeekTo.AddItem(strWeek, i.ToString());
            }
            m_cmbWeekFrom.SelectedIndex = 0;
            // By default the range covers the whole year, from the first to the last listed week.
            m_cmbWeekTo.SelectedIndex = m_cmbWeekTo.ItemCount - 1;
        }
        /// <summary>
        /// Adds months 1 to 12 with their numbers as keys, so "Mes" settings hold plain month
        /// numbers.
        /// </summary>
        private void LoadMonthCombo()
        {
            for (int i = 1; i < 13; i++)
                m_cmbMonth.AddItem(CalendarFunctions.GetMonthName(i), i.ToString());
        }

        private void LoadYearCombo()
        {
            ComboManager.FillYearsCombo(m_cmbYear, true);
        }

        /// <summary>
        /// The item order makes None index 0, which ClearScreen selects. Yearly is added with the
        /// "Annual" label.
        /// </summary>
        private void LoadTermCombo()
        {
            m_cmbTerm.AddItem(Idioma.Miscelanea.None, ((int)Period.None).ToString());
            m_cmbTerm.AddItem(Idioma.Miscelanea.Daily, ((int)Period.Daily).ToString());
            m_cmbTerm.AddItem(Idioma.Miscelanea.Weekly, ((int)Period.Weekly).ToString());
            m_cmbTerm.AddItem(Idioma.Miscelanea.Monthly, ((int)Period.Monthly).ToString());
            m_cmbTerm.AddItem(Idioma.Miscelanea.Annual, ((int)Period.Yearly).ToString());
        }


        /// <summary>
        /// Forwards the request to the viewer instance returned by
        /// frmPayrollReportViewer.GetInstance.
        /// </summary>
        protected override void EnableOrientationBtn(bool enable)
        {
            frmPayrollReportViewer.GetInstance().EnableOrientationBtn(enable);
        }

        /// <summary>
        /// Passing the array by ref lets the dialog edit the flags in place or swap in a new array.
        /// AddSettings and FillDataInView then use whichever array the field holds.
        /// </summary>
        private void m_cmdAccSel_Click(object sender, EventArgs e)
        {
            frmAccrualSelection.Open(ref m_viewAccruals);
        }

        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A "To" employee only makes sense once a specific "From" employee is chosen; "All" at
            // index 0 disables it.
            m_cmbEmpTo.Enabled = m_cmbEmpFrom.SelectedIndex != 0;
        }

        private void m_cmbTerm_SelectedIndex(object sender, EventArgs e)
        {
            // The term key is the Period value as an int string, as written in LoadTermCombo. Both
            // None and Daily use the free date range, and only Daily offers punches.
            term = (Period)Utils.Conversor.StringToInt(m_cmbTerm.SelectedKey);

            // Only the Weekly, Monthly and Yearly branches make the year controls visible. The
            // Daily and None branch leaves the year controls as they were, and the other branches
            // leave the punches checkbox as it was.
            switch (term)
            {
                case Period.Daily:
                case Period.None:
                    m_lblDateFrom.Visible = true;
                    m_lblDateTo.Visible = true;
                    m_dtPickerFrom.Visible = true;
                    m_dtPickerTo.Visible = true;
                    m_lblWeekFrom.Visible = false;
                    m_lblWeekTo.Visible = false;
                    m_cmbWeekFrom.Visible = false;
                    m_cmbWeekTo.Visible = false;
                    m_cmbMonth.Visible = false;
                    m_lblMonth.Visible = false;
                    this.m_chkIncludePunches.Visible = term == Period.Daily;
                    break;

                case Period.Weekly:
                    m_lblDateFrom.Visible = false;
                    m_lblDateTo.Visible = false;
                    m_dtPickerFrom.Visible = false;
                    m_dtPickerTo.Visible = false;
                    m_lblWeekFrom.Visible = true;
                    m_lblWeekTo.Visible = true;
                    m_cmbWeekFrom.Visible = true;
                    m_cmbWeekTo.Visible = true;
                    m_lblYear.Visible = true;
                    m_cmbYear.Visible = true;
                    m_cmbMonth.Visible = false;
                    m_lblMonth.Visible = false;
                    break;

                case Period.Monthly:
                    m_lblDateFrom.Visible = false;
                    m_lblDateTo.Visible = false;
                    m_dtPickerFrom.Visible = false;
                    m_dtPickerTo.Visible = false;
                    m_lblWeekFrom.Visible = false;
                    m_lblWeekTo.Visible = false;
                    m_cmbWeekFrom.Visible = false;
                    m_cmbWeekTo.Visible = false;
                    m_lblYear.Visible = true;
                    m_cmbYear.Visible = true;
                    m_lblMonth.Visible = true;
                    m_cmbMonth.Visible = true;
                    break;

                case Period.Yearly:
                    m_lblDateFrom.Visible = false;
                    m_lblDateTo.Visible = false;
                    m_dtPickerFrom.Visible = false;
                    m_dtPickerTo.Visible = false;
                    m_lblWeekFrom.Visible = false;
                    m_lblWeekTo.Visible = false;
                    m_cmbWeekFrom.Visible = false;
                    m_cmbWeekTo.Visible = false;
                    m_lblYear.Visible = true;
                    m_cmbYear.Visible = true;
                    m_lblMonth.Visible = false;
                    m_cmbMonth.Visible = false;
                    break;
            }
        }

        private void m_cmbYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Week limits depend on the year, so the week lists are rebuilt only while in weekly
            // mode and once a year is present.
            if (term == Period.Weekly && m_cmbYear.Text != String.Empty)
                LoadWeekCombo();
        }

        private void m_cmbGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (m_cmbGroupBy.SelectedKey)
            {
                // Grouping by department and center disables the employee range. Returning to
                // employee grouping re-enables "To" only when "From" is not "All".
                case DepartmentGroupKey:
                    {
                        m_cmbEmpFrom.Enabled = false;
                        m_cmbEmpTo.Enabled = false;
                        break;
                    }
                case EmployeeGroupKey:
                    {
                        // A user limited to themselves keeps both employee combos disabled
                        // whatever the grouping.
                        m_cmbEmpFrom.Enabled = !ComboManager.CanOnlySeeMyself;
                        m_cmbEmpTo.Enabled = !ComboManager.CanOnlySeeMyself && m_cmbEmpFrom.SelectedIndex != 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// The header has five fixed columns, then ColumnNames starting at column 5. This layout
        /// must match the eight values written by CreateDetailRow.
        /// </summary>
        public void SetHeader(XLSExportDemo.ExcelDocument document)
        {
            document.WriteCell(0, 0, TelneBex.Idioma.Reporte.Date);
            document.WriteCell(0, 1, TelneBex.Idioma.Reporte.Code);
            document.WriteCell(0, 2, TelneBex.Idioma.Reporte.DocNumber);
            document.WriteCell(0, 3, TelneBex.Idioma.Reporte.Surname);
            document.WriteCell(0, 4, TelneBex.Idioma.Reporte.Name);

            // Column 5 is the first slot after the five fixed headers, so with the current three
            // names the custom headers fill columns 5 to 7.
            int k = 5;
            foreach (string name in ColumnNames)
            {
                document.WriteCell(0, k, name);
                k++;
            }
        }

        /// <summary>
        /// Writes header row 0, then one spreadsheet row per row of the first DataSet table in
        /// sorted order starting at row 1, and saves the document to path.
        /// </summary>
        public void ExportToExcel(string path)
        {
            System.IO.FileStream fileStream;
            XLSExportDemo.ExcelDocument excel = new XLSExportDemo.ExcelDocument();
            int rowIndex = 1;
            // This is null when the first table is empty.
            DataRow dataRow = DataSet.Tables[0].Rows.Count > 0 ? DataSet.Tables[0].Rows[0] : null;
            string currentCode = string.Empty;

            SetHeader(excel);

            // Rows are ordered by employee code, then by the column named "5".
            DataSet.Tables[0].DefaultView.Sort = "Codigo, 5 ASC";
            // ToTable copies the sorted view into a new table, so the loop visits rows in sort
            // order. The sort expression stays set on the table's default view afterwards.
            foreach (DataRow row in DataSet.Tables[0].DefaultView.ToTable().Rows)
            {
                currentCode = row["Codigo"].ToString();
                // rowIndex is passed by ref, so each call moves the next write down one row.
                CreateDetailRow(ref rowIndex, excel, row);
            }

            // FileMode.Create overwrites an existing file at the path.
            fileStream = new System.IO.FileStream(path, System.IO.FileMode.Create);
            // The stream is closed only after the document has been written to it.
            excel.Save(fileStream);
            fileStream.Close();
            fileStream.Dispose();
        }

        /// <summary>
        /// Writes the values into consecutive columns of one row, starting at firstColumn, then
        /// advances rowIndex. For example, firstColumn 0 with eight values fills columns 0 to 7 of
        /// the current row.
        /// </summary>
        private void CreateRow(ref int rowIndex, XLSExportDemo.ExcelDocument excel, int firstColumn, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                excel.WriteCell(rowIndex, firstColumn + i, values[i]);
            }
            rowIndex++;
        }

        private void CreateDetailRow(ref int rowIndex, XLSExportDemo.ExcelDocument excel, DataRow row)
        {
            // The values follow the header order: date, code, document number, surname and name
            // from data columns "10", "Codigo", "23", "22" and "21", then the three accrual
            // columns "2", "3" and "4".
            CreateRow(ref rowIndex, excel, 0,

                    new object[] 
                    {
                        row["10"],
                        row["Codigo"],
                        row["23"],
                        row["22"],
                        row["21"],
                        row["2"],
                        row["3"],
                        row["4"]                    
                    });
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true, and always before the base
            // class releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds every selection control; InitializeComponent adds all of them to it.
        /// </summary>
        private DrasaNix.LiteGroup m_group;
        internal DrasaNix.LiteDateTimePicker m_dtPickerFrom;
        internal DrasaNix.LiteComboBox m_cmbWeekFrom;
        private DrasaNix.LiteButton m_cmdAccSel;
        private System.Windows.Forms.Label m_lblYear;
        internal DrasaNix.LiteComboBox m_cmbYear;
        private System.Windows.Forms.CheckBox m_chckBoxTotal;
        private System.Windows.Forms.CheckBox m_chckBoxEmp;
        internal DrasaNix.LiteComboBox m_cmbDepartment;
        internal DrasaNix.LiteComboBox m_cmbCenter;
        internal System.Windows.Forms.Label m_lblWeekTo;
        internal System.Windows.Forms.Label m_lblWeekFrom;
        internal DrasaNix.LiteComboBox m_cmbTerm;
        internal System.Windows.Forms.Label m_lblCenter;
        internal System.Windows.Forms.Label m_lblTerm;
        internal DrasaNix.LiteComboBox m_cmbGroupBy;
        internal System.Windows.Forms.Label m_lblDepartment;
        private System.Windows.Forms.Label m_lblEmpTo;
        private System.Windows.Forms.Label m_lblEmpFrom;
        private DrasaNix.LiteTextBox m_txtTitle;
        private System.Windows.Forms.Label m_lblTitle;
        private System.Windows.Forms.Label m_lblGroupBy;
        internal DrasaNix.LiteDateTimePicker m_dtPickerTo;
        internal DrasaNix.LiteComboBox m_cmbWeekTo;
        internal System.Windows.Forms.Label m_lblDateTo;
        internal System.Windows.Forms.Label m_lblDateFrom;
        internal DrasaNix.LiteComboBox m_cmbMonth;
        internal System.Windows.Forms.Label m_lblMonth;
        private System.Windows.Forms.CheckBox m_chkIncludePunches;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmpFrom;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmpTo;

        #endregion


        /// <summary>
        /// Creates the controls, places them in m_group and applies their positions and texts from
        /// the localized resources along with their styles. It also wires the accrual button's
        /// click and the change handlers of the term, group-by, year and From employee combos; the
        /// To employee combo gets no handler here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccrualReport));
            this.m_group = new DrasaNix.LiteGroup();
            this.m_chkIncludePunches = new System.Windows.Forms.CheckBox();
            this.m_cmdAccSel = new DrasaNix.LiteButton();
            this.m_chckBoxTotal = new System.Windows.Forms.CheckBox();
            this.m_chckBoxEmp = new System.Windows.Forms.CheckBox();
            this.m_cmbDepartment = new DrasaNix.LiteComboBox();
            this.m_cmbCenter = new DrasaNix.LiteComboBox();
            this.m_cmbTerm = new DrasaNix.LiteComboBox();
            this.m_lblCenter = new System.Windows.Forms.Label();
            this.m_lblTerm = new System.Windows.Forms.Label();
            this.m_cmbGroupBy = new DrasaNix.LiteComboBox();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_lblEmpTo = new System.Windows.Forms.Label();
            this.m_lblEmpFrom = new System.Windows.Forms.Label();
            this.m_txtTitle = new DrasaNix.LiteTextBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_lblGroupBy = new System.Windows.Forms.Label();
            this.m_cmbWeekTo = new DrasaNix.LiteComboBox();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_lblWeekFrom = new System.Windows.Forms.Label();
            this.m_cmbWeekFrom = new DrasaNix.LiteComboBox();
            this.m_dtPickerTo = new DrasaNix.LiteDateTimePicker();
            this.m_lblWeekTo = new System.Windows.Forms.Label();
            this.m_cmbMonth = new DrasaNix.LiteComboBox();
            this.m_dtPickerFrom = new DrasaNix.LiteDateTimePicker();
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_lblMonth = new System.Windows.Forms.Label();
            this.m_cmbYear = new DrasaNix.LiteComboBox();
            this.m_lblYear = new System.Windows.Forms.Label();
            this.m_cmbEmpFrom = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_cmbEmpTo = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = System.Drawing.Color.Transparent;
            this.m_group.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_group.Controls.Add(this.m_chkIncludePunches);
            this.m_group.Controls.Add(this.m_cmdAccSel);
            this.m_group.Controls.Add(this.m_chckBoxTotal);
            this.m_group.Controls.Add(this.m_chckBoxEmp);
            this.m_group.Controls.Add(this.m_cmbDepartment);
            this.m_group.Controls.Add(this.m_cmbCenter);
            this.m_group.Controls.Add(this.m_cmbTerm);
            this.m_group.Controls.Add(this.m_lblCenter);
            this.m_group.Controls.Add(this.m_lblTerm);
            this.m_group.Controls.Add(this.m_cmbGroupBy);
            this.m_group.Controls.Add(this.m_lblDepartment);
            this.m_group.Controls.Add(this.m_lblEmpTo);
            this.m_group.Controls.Add(this.m_lblEmpFrom);
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.Controls.Add(this.m_lblGroupBy);
            this.m_group.Controls.Add(this.m_cmbWeekTo);
            this.m_group.Controls.Add(this.m_lblDateTo);
            this.m_group.Controls.Add(this.m_lblWeekFrom);
            this.m_group.Controls.Add(this.m_cmbWeekFrom);
            this.m_group.Controls.Add(this.m_dtPickerTo);
            this.m_group.Controls.Add(this.m_lblWeekTo);
            this.m_group.Controls.Add(this.m_cmbMonth);
            this.m_group.Controls.Add(this.m_dtPickerFrom);
            this.m_group.Controls.Add(this.m_lblDateFrom);
            this.m_group.Controls.Add(this.m_lblMonth);
            this.m_group.Controls.Add(this.m_cmbYear);
            this.m_group.Controls.Add(this.m_lblYear);
            this.m_group.Controls.Add(this.m_cmbEmpFrom);
            this.m_group.Controls.Add(this.m_cmbEmpTo);
            this.m_group.ForeColor = System.Drawing.Color.Black;
            this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_group.HeaderSize = 16;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.TopToBottom2Color;
            this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.TopToBottom2Color;
            this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkIncludePunches
            // 
            resources.ApplyResources(this.m_chkIncludePunches, "m_chkIncludePunches");
            this.m_chkIncludePunches.Name = "m_chkIncludePunches";
            this.m_chkIncludePunches.UseVisualStyleBackColor = true;
            // 
            // m_cmdAccSel
            // 
            resources.ApplyResources(this.m_cmdAccSel, "m_cmdAccSel");
            this.m_cmdAccSel.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_cmdAccSel.Corners.BottomLeft = 3;
            this.m_cmdAccSel.Corners.BottomRight = 3;
            this.m_cmdAccSel.Corners.TopLeft = 3;
            this.m_cmdAccSel.Corners.TopRight = 3;
            this.m_cmdAccSel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccSel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccSel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccSel.DropDownVisible = false;
            this.m_cmdAccSel.Icon = global::ZallaTec.Properties.Resources.printer16;
            this.m_cmdAccSel.InvalidateStyles = false;
            this.m_cmdAccSel.Name = "m_cmdAccSel";
            this.m_cmdAccSel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccSel.Click += new System.EventHandler(this.m_cmdAccSel_Click);
            // 
            // m_chckBoxTotal
            // 
            resources.ApplyResources(this.m_chckBoxTotal, "m_chckBoxTotal");
            this.m_chckBoxTotal.Name = "m_chckBoxTotal";
            this.m_chckBoxTotal.UseVisualStyleBackColor = true;
            // 
            // m_chckBoxEmp
            // 
            resources.ApplyResources(this.m_chckBoxEmp, "m_chckBoxEmp");
            this.m_chckBoxEmp.Name = "m_chckBoxEmp";
            this.m_chckBoxEmp.UseVisualStyleBackColor = true;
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
            this.m_cmbDepartment.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbDepartment.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BorderWidth = 1;
            this.m_cmbDepartment.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleError.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbDepartment.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleFocused.BorderWidth = 1;
            this.m_cmbDepartment.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbDepartment.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleNormal.BorderWidth = 1;
            this.m_cmbDepartment.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbDepartment.StyleNormal.TextColor = System.Drawing.Color.Black;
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
            this.m_cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BorderWidth = 1;
            this.m_cmbCenter.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbCenter.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleFocused.BorderWidth = 1;
            this.m_cmbCenter.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbCenter.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleNormal.BorderWidth = 1;
            this.m_cmbCenter.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbCenter.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_cmbTerm
            // 
            resources.ApplyResources(this.m_cmbTerm, "m_cmbTerm");
            this.m_cmbTerm.DbField = null;
            this.m_cmbTerm.DroppedDown = false;
            this.m_cmbTerm.InvalidateStyles = false;
            this.m_cmbTerm.IsDbNullable = false;
            this.m_cmbTerm.MaxDropDownItems = 8;
            this.m_cmbTerm.Name = "m_cmbTerm";
            this.m_cmbTerm.SelectedIndex = -1;
            this.m_cmbTerm.SelectedItem = null;
            this.m_cmbTerm.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbTerm.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbTerm.StyleDisabled.BorderWidth = 1;
            this.m_cmbTerm.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbTerm.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbTerm.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbTerm.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbTerm.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbTerm.StyleError.BorderWidth = 1;
            this.m_cmbTerm.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbTerm.StyleError.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbTerm.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbTerm.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbTerm.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbTerm.StyleFocused.BorderWidth = 1;
            this.m_cmbTerm.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbTerm.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbTerm.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbTerm.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbTerm.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbTerm.StyleNormal.BorderWidth = 1;
            this.m_cmbTerm.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbTerm.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbTerm.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbTerm.SelectedIndexChanged += new System.EventHandler(this.m_cmbTerm_SelectedIndex);
            // 
            // m_lblCenter
            // 
            resources.ApplyResources(this.m_lblCenter, "m_lblCenter");
            this.m_lblCenter.Name = "m_lblCenter";
            // 
            // m_lblTerm
            // 
            resources.ApplyResources(this.m_lblTerm, "m_lblTerm");
            this.m_lblTerm.Name = "m_lblTerm";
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
            this.m_cmbGroupBy.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbGroupBy.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbGroupBy.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.StyleError.BorderWidth = 1;
            this.m_cmbGroupBy.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbGroupBy.StyleError.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbGroupBy.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbGroupBy.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbGroupBy.StyleFocused.BorderWidth = 1;
            this.m_cmbGroupBy.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbGroupBy.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbGroupBy.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbGroupBy.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.StyleNormal.BorderWidth = 1;
            this.m_cmbGroupBy.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbGroupBy.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbGroupBy.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbGroupBy.SelectedIndexChanged += new System.EventHandler(this.m_cmbGroupBy_SelectedIndexChanged);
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
            this.m_txtTitle.Separator = DrasaNix.DecimalCharacter.Period;
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
            // 
            // m_lblGroupBy
            // 
            resources.ApplyResources(this.m_lblGroupBy, "m_lblGroupBy");
            this.m_lblGroupBy.Name = "m_lblGroupBy";
            // 
            // m_cmbWeekTo
            // 
            resources.ApplyResources(this.m_cmbWeekTo, "m_cmbWeekTo");
            this.m_cmbWeekTo.DbField = null;
            this.m_cmbWeekTo.DroppedDown = false;
            this.m_cmbWeekTo.InvalidateStyles = false;
            this.m_cmbWeekTo.IsDbNullable = false;
            this.m_cmbWeekTo.MaxDropDownItems = 8;
            this.m_cmbWeekTo.Name = "m_cmbWeekTo";
            this.m_cmbWeekTo.SelectedIndex = -1;
            this.m_cmbWeekTo.SelectedItem = null;
            this.m_cmbWeekTo.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbWeekTo.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbWeekTo.StyleDisabled.BorderWidth = 1;
            this.m_cmbWeekTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbWeekTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekTo.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleError.BorderWidth = 1;
            this.m_cmbWeekTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekTo.StyleError.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbWeekTo.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbWeekTo.StyleFocused.BorderWidth = 1;
            this.m_cmbWeekTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbWeekTo.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWeekTo.StyleNormal.BorderWidth = 1;
            this.m_cmbWeekTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbWeekTo.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblDateTo
            // 
            resources.ApplyResources(this.m_lblDateTo, "m_lblDateTo");
            this.m_lblDateTo.Name = "m_lblDateTo";
            // 
            // m_lblWeekFrom
            // 
            resources.ApplyResources(this.m_lblWeekFrom, "m_lblWeekFrom");
            this.m_lblWeekFrom.Name = "m_lblWeekFrom";
            // 
            // m_cmbWeekFrom
            // 
            resources.ApplyResources(this.m_cmbWeekFrom, "m_cmbWeekFrom");
            this.m_cmbWeekFrom.DbField = null;
            this.m_cmbWeekFrom.DroppedDown = false;
            this.m_cmbWeekFrom.InvalidateStyles = false;
            this.m_cmbWeekFrom.IsDbNullable = false;
            this.m_cmbWeekFrom.MaxDropDownItems = 8;
            this.m_cmbWeekFrom.Name = "m_cmbWeekFrom";
            this.m_cmbWeekFrom.SelectedIndex = -1;
            this.m_cmbWeekFrom.SelectedItem = null;
            this.m_cmbWeekFrom.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbWeekFrom.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbWeekFrom.StyleDisabled.BorderWidth = 1;
            this.m_cmbWeekFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbWeekFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleError.BorderWidth = 1;
            this.m_cmbWeekFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbWeekFrom.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbWeekFrom.StyleFocused.BorderWidth = 1;
            this.m_cmbWeekFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbWeekFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbWeekFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWeekFrom.StyleNormal.BorderWidth = 1;
            this.m_cmbWeekFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWeekFrom.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbWeekFrom.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_dtPickerTo
            // 
            resources.ApplyResources(this.m_dtPickerTo, "m_dtPickerTo");
            this.m_dtPickerTo.ApplyEnterpriseStyle = true;
            this.m_dtPickerTo.DbField = null;
            this.m_dtPickerTo.DroppedDown = false;
            this.m_dtPickerTo.InvalidateStyles = false;
            this.m_dtPickerTo.IsDbNullable = false;
            this.m_dtPickerTo.IsNull = false;
            this.m_dtPickerTo.IsNullable = false;
            this.m_dtPickerTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_dtPickerTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_dtPickerTo.Name = "m_dtPickerTo";
            this.m_dtPickerTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtPickerTo.StyleDisabled")));
            this.m_dtPickerTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtPickerTo.StyleFocused")));
            this.m_dtPickerTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtPickerTo.StyleNormal")));
            this.m_dtPickerTo.Value = new System.DateTime(2009, 7, 1, 0, 0, 0, 0);
            // 
            // m_lblWeekTo
            // 
            resources.ApplyResources(this.m_lblWeekTo, "m_lblWeekTo");
            this.m_lblWeekTo.Name = "m_lblWeekTo";
            // 
            // m_cmbMonth
            // 
            resources.ApplyResources(this.m_cmbMonth, "m_cmbMonth");
            this.m_cmbMonth.DbField = null;
            this.m_cmbMonth.DroppedDown = false;
            this.m_cmbMonth.InvalidateStyles = false;
            this.m_cmbMonth.IsDbNullable = false;
            this.m_cmbMonth.MaxDropDownItems = 8;
            this.m_cmbMonth.Name = "m_cmbMonth";
            this.m_cmbMonth.SelectedIndex = -1;
            this.m_cmbMonth.SelectedItem = null;
            this.m_cmbMonth.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbMonth.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbMonth.StyleDisabled.BorderWidth = 1;
            this.m_cmbMonth.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonth.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbMonth.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonth.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbMonth.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbMonth.StyleError.BorderWidth = 1;
            this.m_cmbMonth.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonth.StyleError.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbMonth.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonth.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbMonth.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbMonth.StyleFocused.BorderWidth = 1;
            this.m_cmbMonth.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonth.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbMonth.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonth.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbMonth.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbMonth.StyleNormal.BorderWidth = 1;
            this.m_cmbMonth.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonth.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbMonth.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_dtPickerFrom
            // 
            resources.ApplyResources(this.m_dtPickerFrom, "m_dtPickerFrom");
            this.m_dtPickerFrom.ApplyEnterpriseStyle = true;
            this.m_dtPickerFrom.DbField = null;
            this.m_dtPickerFrom.DroppedDown = false;
            this.m_dtPickerFrom.InvalidateStyles = false;
            this.m_dtPickerFrom.IsDbNullable = false;
            this.m_dtPickerFrom.IsNull = false;
            this.m_dtPickerFrom.IsNullable = false;
            this.m_dtPickerFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_dtPickerFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_dtPickerFrom.Name = "m_dtPickerFrom";
            this.m_dtPickerFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtPickerFrom.StyleDisabled")));
            this.m_dtPickerFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtPickerFrom.StyleFocused")));
            this.m_dtPickerFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtPickerFrom.StyleNormal")));
            this.m_dtPickerFrom.Value = new System.DateTime(2009, 7, 1, 0, 0, 0, 0);
            // 
            // m_lblDateFrom
            // 
            resources.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
            this.m_lblDateFrom.Name = "m_lblDateFrom";
            // 
            // m_lblMonth
            // 
            resources.ApplyResources(this.m_lblMonth, "m_lblMonth");
            this.m_lblMonth.Name = "m_lblMonth";
            // 
            // m_cmbYear
            // 
            resources.ApplyResources(this.m_cmbYear, "m_cmbYear");
            this.m_cmbYear.DbField = null;
            this.m_cmbYear.DroppedDown = false;
            this.m_cmbYear.InvalidateStyles = false;
            this.m_cmbYear.IsDbNullable = false;
            this.m_cmbYear.MaxDropDownItems = 8;
            this.m_cmbYear.Name = "m_cmbYear";
            this.m_cmbYear.SelectedIndex = -1;
            this.m_cmbYear.SelectedItem = null;
            this.m_cmbYear.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbYear.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbYear.StyleDisabled.BorderWidth = 1;
            this.m_cmbYear.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbYear.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleError.BorderWidth = 1;
            this.m_cmbYear.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleError.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbYear.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbYear.StyleFocused.BorderWidth = 1;
            this.m_cmbYear.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbYear.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleNormal.BorderWidth = 1;
            this.m_cmbYear.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopToBottom1Color;
            this.m_cmbYear.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.SelectedIndexChanged += new System.EventHandler(this.m_cmbYear_SelectedIndexChanged);
            // 
            // m_lblYear
            // 
            resources.ApplyResources(this.m_lblYear, "m_lblYear");
            this.m_lblYear.Name = "m_lblYear";
            // 
            // m_cmbEmpFrom
            // 
            resources.ApplyResources(this.m_cmbEmpFrom, "m_cmbEmpFrom");
            this.m_cmbEmpFrom.DbField = null;
            this.m_cmbEmpFrom.IsDbNullable = false;
            this.m_cmbEmpFrom.Name = "m_cmbEmpFrom";
            this.m_cmbEmpFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmpFrom_SelectedIndexChanged);
            // 
            // m_cmbEmpTo
            // 
            resources.ApplyResources(this.m_cmbEmpTo, "m_cmbEmpTo");
            this.m_cmbEmpTo.DbField = null;
            this.m_cmbEmpTo.IsDbNullable = false;
            this.m_cmbEmpTo.Name = "m_cmbEmpTo";
            // 
            // AccrualReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.Name = "AccrualReport";
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
