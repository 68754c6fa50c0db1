/*
 * Provides a calendar-event report panel. The user picks an employee range, center, department,
 * event type, date range, sort order and title; the panel saves these choices as named settings of
 * a report record, restores them, and exports the result rows to a spreadsheet. The host fills the
 * combos through the Set*Items methods, each of which puts an "All" or "None" entry first, before
 * ClearScreen or LoadReport selects items by index or key. AddSettings writes the selections under
 * fixed keys and FillDataInView reads the same keys back, both through m_currentReport, which
 * ClearScreen and LoadReport replace. Privilege flags lock the employee, center and department
 * combos and filter restored values. ExportToExcel reads the first table of the inherited DataSet
 * and writes a header row followed by one row per data row.
 */
namespace ZallaTec
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Utils;
    using TelneBex;
    using TelneBex.Employees;
    using TelneBex.Forms;
    using TelneBex.Idioma;
    using TelneBex.Reports;
    using NorreTra.Reports;
    using DrasaNix;
    using ZallaTec.Properties;
    using ZallaTec.Idioma;
    using XLSExportDemo;
    using static ZallaTec.Privileges;

    /// <summary>
    /// Besides the base report-selection behaviour, the class implements IExportableToExcel. The
    /// members m_currentReport, m_reportManager and newRecord are not declared here and come from
    /// the base class.
    /// </summary>
    public class CalendarEventsReport : ReportSelectionControl, IExportableToExcel
    {
        private const string user_dateKey = "{0};{1}";
        private IContainer components = null;
        private LiteGroup m_group;
        internal LiteComboBox m_cmbOrderBy;
        internal Label m_lblOrderBy;
        internal LiteComboBox m_cmbEvent;
        internal Label m_lblEvent;
        internal LiteComboBox m_cmbCenter;
        internal Label m_lblCenter;
        internal LiteComboBox m_cmbDepartment;
        internal Label m_lblDepartment;
        internal LiteComboBox m_cmbToEmployee;
        private Label m_lblToEvent;
        internal LiteComboBox m_cmbFromEmployee;
        private Label m_lblFromEmployee;
        private LiteTextBox m_txtTitle;
        private Label m_lblTitle;
        internal LiteDateTimePicker m_timePickerTo;
        internal Label m_lblDateTo;
        internal LiteDateTimePicker m_timePickerFrom;
        internal Label m_lblDateFrom;
        private LiteButton m_cmdSearchEmpFrom;
        private LiteButton m_cmdSearchEmpTo;

        /// <summary>
        /// Builds the controls and relabels center and department from template text with a
        /// trailing colon. It then fills the order-by combo with its two fixed entries; the other
        /// combos stay empty until the host calls the Set*Items methods.
        /// </summary>
        public CalendarEventsReport()
        {
            this.InitializeComponent();
            this.m_lblCenter.Text = Template.centerLabel + ":";
            this.m_lblDepartment.Text = Template.departmentLabel + ":";
            this.LoadOrderByCombo();
        }

        /// <summary>
        /// Writes the six column titles into row 0, from column 0 to column 5. Their order must
        /// match the values array built in ExportToExcel.
        /// </summary>
        public void SetHeader(ExcelDocument document)
        {
            document.WriteCell(0, 0, Reporte.Employee);
            document.WriteCell(0, 1, Reporte.StartDate);
            document.WriteCell(0, 2, Reporte.EndDate);
            document.WriteCell(0, 3, Reporte.Event);
            document.WriteCell(0, 4, Reporte.Days);
            document.WriteCell(0, 5, Reporte.Workday);
        }

        /// <summary>
        /// When the table has no rows, the loop does nothing and the file is still created, holding
        /// only the header row. Every row must contain the columns "Codigo" and "1" to "6", or the
        /// DataRow indexer throws.
        /// </summary>
        public void ExportToExcel(string path)
        {
            DataRow row = (base.DataSet.Tables[0].Rows.Count > 0) ? base.DataSet.Tables[0].Rows[0] : null;
            ExcelDocument excel = new ExcelDocument();
            int rowIndex = 1;
            // The header occupies row 0, so data rows start at rowIndex 1.
            this.SetHeader(excel);
            // Rows are written in table order. The sheet keeps whatever order the DataSet already
            // has, and nothing is sorted here.
            foreach (DataRow dataRow in base.DataSet.Tables[0].Rows)
            {
                // The employee cell joins the code and the column named "1" with " - ". Columns
                // "2" to "6" follow, giving six values that must line up with the six headers
                // written in SetHeader.
                object[] values = new object[] { 
                    string.Concat(new object[] { dataRow["Codigo"], " - ", dataRow["1"] }), dataRow["2"], dataRow["3"], dataRow["4"], dataRow["5"], dataRow["6"]
                 };
                // For example, the first data row is written to row 1, and rowIndex then becomes 2
                // for the next one.
                this.CreateRow(ref rowIndex, excel, 0, values);
            }
            FileStream stream = null;
            // FileMode.Create overwrites any existing file at the path.
            stream = new FileStream(path, FileMode.Create);
            excel.Save(stream);
            stream.Close();
            stream.Dispose();
        }

        /// <summary>
        /// Writes the values left to right, starting at firstColumn. With firstColumn 0 and six
        /// values, the cells land in columns 0 to 5 of the current row.
        /// </summary>
        private void CreateRow(ref int rowIndex, ExcelDocument excel, int firstColumn, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                excel.WriteCell(rowIndex, firstColumn + i, values[i]);
            }
            // The row counter is passed by ref so that consecutive calls write to consecutive
            // rows.
            rowIndex++;
        }

        public override bool Save()
        {
            // The title is read from the text box at save time, so unsaved edits are included.
            this.m_currentReport.Title = this.m_txtTitle.Text;
            // The saved report is always owned by the current user, even when it was loaded from
            // another owner.
            this.m_currentReport.OwnerId = UserInfo.Id;
            this.AddSettings();
            // The result of SaveReport is passed unchanged to the caller.
            return this.m_currentReport.SaveReport();
        }

        /// <summary>
        /// Every selection is stored as a string. Combos store their SelectedKey, and dates go
        /// through Conversor.DateToString, which FillDataInView reverses with
        /// Conversor.StringToDate.
        /// </summary>
        public override void AddSettings()
        {
            // These keys are read back by FillDataInView. A key renamed in one place and not the
            // other is silently ignored on load.
            base.AddSettingToReport("OrientacionPapel", ((int) this.m_orientation).ToString());
            base.AddSettingToReport("Desde", this.m_cmbFromEmployee.SelectedKey);
            base.AddSettingToReport("Hasta", this.m_cmbToEmployee.SelectedKey);
            base.AddSettingToReport("Centro", this.m_cmbCenter.SelectedKey);
            base.AddSettingToReport("Departamento", this.m_cmbDepartment.SelectedKey);
            base.AddSettingToReport("FechaDesde", Conversor.DateToString(this.m_timePickerFrom.Value));
            base.AddSettingToReport("FechaHasta", Conversor.DateToString(this.m_timePickerTo.Value));
            base.AddSettingToReport("Incidencia", this.m_cmbEvent.SelectedKey);
            base.AddSettingToReport("OrdenarPor", this.m_cmbOrderBy.SelectedKey);
        }

        private void CalendarEvents_Resize(object sender, EventArgs e)
        {
            // Any resize is overridden with the same fixed size, so the panel never grows or
            // shrinks with its host.
            base.Size = new Size(0x21b, 0xbc);
        }

        /// <summary>
        /// Resets every filter to its default and applies the privilege locks. It needs the combos
        /// already filled, because SelectedIndex 0 and SelectItem only work on existing items.
        /// </summary>
        public override void ClearScreen()
        {
            // Resetting creates an empty report owned by the current user and marks it new, so the
            // next Save stores a new record.
            this.m_currentReport = this.m_reportManager.CreateEmptyReport(this.ReportTag, UserInfo.Id);
            this.newRecord = true;
            this.m_txtTitle.Text = Reporte.CalendarIncidentsReport;
            // A fresh array sized by ColumnCount is created, and every column is then made visible
            // by the loop below.
            this.ViewCols = new bool[this.ColumnCount];
            // Setting SelectedIndex to 0 on these combos assumes the Set*Items methods have
            // already added their leading "All" or "None" entries. The order-by combo is filled in
            // the constructor, so "Code" is its default.
            this.m_cmbOrderBy.SelectedIndex = 0;
            this.m_cmbEvent.SelectedIndex = 0;
            // The start date is the first day of the current month, so by default the range covers
            // the whole current month.
            this.m_timePickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // The last day of the current month is the first of the month, plus one month, minus
            // one day. For example, 1 March becomes 1 April, then 31 March. This handles 28, 29,
            // 30 and 31 day months alike.
            this.m_timePickerTo.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1.0);
            for (int i = 0; i < this.ViewCols.Length; i++)
            {
                this.ViewCols[i] = true;
            }
            // Users who may only see themselves get their own code as the lower bound and "None"
            // as the upper bound. Both combos are locked so the range cannot be changed.
            if (base.ComboManager.CanOnlySeeMyself)
            {
                // The employee's own code is used as the item key, the same kind of key that
                // AddSettings stores under "Desde".
                this.m_cmbFromEmployee.SelectItem(ActivePrivileges.EmployeeCode);
                this.m_cmbToEmployee.SelectedIndex = 0;
                this.m_cmbFromEmployee.Enabled = false;
                this.m_cmbToEmployee.Enabled = false;
            }
            else
            {
                this.m_cmbFromEmployee.SelectedIndex = 0;
                this.m_cmbToEmployee.SelectedIndex = 0;
            }
            // A department or center restriction pins the combo to the employee's own value and
            // disables it. This must stay consistent with the checks in FillDataInView.
            if (ActivePrivileges.CanSeeEmployeesDepartment)
            {
                this.m_cmbDepartment.SelectItem(ActivePrivileges.EmployeeDepartment);
                this.m_cmbDepartment.Enabled = false;
            }
            else
            {
                this.m_cmbDepartment.SelectedIndex = 0;
            }
            if (ActivePrivileges.CanSeeEmployeesCenter)
            {
                this.m_cmbCenter.SelectItem(ActivePrivileges.EmployeeCenter);
                this.m_cmbCenter.Enabled = false;
            }
            else
            {
                this.m_cmbCenter.SelectedIndex = 0;
            }
            // The order-by combo is set to index 0 a second time, which gives the same result as
            // the earlier assignment.
            this.m_cmbOrderBy.SelectedIndex = 0;
        }

        /// <summary>
        /// The components container is released only on an explicit dispose, and the base class
        /// then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Forwards the call to the frmMasterReportView instance returned by GetInstance, so the
        /// orientation button being toggled belongs to that form and not to this panel.
        /// </summary>
        protected override void EnableOrientationBtn(bool enable)
        {
            frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
        }

        /// <summary>
        /// Only the keys listed here are restored. Unknown fields fall through and are skipped
        /// without error.
        /// </summary>
        protected void FillDataInView(SingleReportSetting setting)
        {
            // A setting with a null field name is ignored entirely.
            string field = setting.Field;
            if (field != null)
            {
                // The negated test sends "Centro" to the else-if below. Every other field is
                // matched inside this branch, which always returns.
                if (!(field == "Centro"))
                {
                    if (field == "Departamento")
                    {
                        // Same rule as for the center. A user tied to a department can only load a
                        // report saved with their own department, so a shared report cannot widen
                        // their view.
                        if(!(ActivePrivileges.CanSeeEmployeesDepartment) || (setting.Value == ActivePrivileges.EmployeeDepartment))
                        {
                            this.m_cmbDepartment.SelectItem(setting.Value);
                        }
                        return;
                    }
                    if (field == "FechaDesde")
                    {
                        // The stored text is parsed back into a date, the reverse of the
                        // DateToString call in AddSettings.
                        this.m_timePickerFrom.Value = Conversor.StringToDate(setting.Value);
                        return;
                    }
                    if (field == "FechaHasta")
                    {
                        this.m_timePickerTo.Value = Conversor.StringToDate(setting.Value);
                        return;
                    }
                    if (field == "Incidencia")
                    {
                        this.m_cmbEvent.SelectItem(setting.Value);
                        return;
                    }
                    if (field == "OrdenarPor")
                    {
                        this.m_cmbOrderBy.SelectItem(setting.Value);
                        return;
                    }
                    else if (field == "Desde")
                    {
                        // The stored employee code is selected by key in the from-employee combo.
                        this.m_cmbFromEmployee.SelectItem(setting.Value);
                        return;
                    }
                    else if (field == "Hasta")
                    {
                        this.m_cmbToEmployee.SelectItem(setting.Value);
                        return;
                    }
                    return;
                } else if (ActivePrivileges.CanSeeEmployeesCenter && !(setting.Value == ActivePrivileges.EmployeeCenter))
                {
                    // A user with a center restriction whose saved center differs from their own
                    // keeps the current center selection.
                    return;
                }
                
                // This line is reached only for "Centro", when the user has no center restriction
                // or the saved center equals their own.
                this.m_cmbCenter.SelectItem(setting.Value);
            }
        }

        /// <summary>
        /// Creates the controls, places them all inside m_group, applies localized layout from the
        /// resource file, and wires the click, selection and resize handlers. It must run before
        /// any other member touches a control.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CalendarEventsReport));
            this.m_group = new LiteGroup();
            this.m_cmdSearchEmpTo = new LiteButton();
            this.m_cmdSearchEmpFrom = new LiteButton();
            this.m_timePickerTo = new LiteDateTimePicker();
            this.m_lblDateTo = new Label();
            this.m_timePickerFrom = new LiteDateTimePicker();
            this.m_lblDateFrom = new Label();
            this.m_cmbOrderBy = new LiteComboBox();
            this.m_lblOrderBy = new Label();
            this.m_cmbEvent = new LiteComboBox();
            this.m_lblEvent = new Label();
            this.m_cmbCenter = new LiteComboBox();
            this.m_lblCenter = new Label();
            this.m_cmbDepartment = new LiteComboBox();
            this.m_lblDepartment = new Label();
            this.m_cmbToEmployee = new LiteComboBox();
            this.m_lblToEvent = new Label();
            this.m_cmbFromEmployee = new LiteComboBox();
            this.m_lblFromEmployee = new Label();
            this.m_txtTitle = new LiteTextBox();
            this.m_lblTitle = new Label();
            this.m_group.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = Color.Transparent;
            this.m_group.BackgroundTexture = Resources.noise;
            this.m_group.Controls.Add(this.m_cmdSearchEmpTo);
            this.m_group.Controls.Add(this.m_cmdSearchEmpFrom);
            this.m_group.Controls.Add(this.m_timePickerTo);
            this.m_group.Controls.Add(this.m_lblDateTo);
            this.m_group.Controls.Add(this.m_timePickerFrom);
            this.m_group.Controls.Add(this.m_lblDateFrom);
            this.m_group.Controls.Add(this.m_cmbOrderBy);
            this.m_group.Controls.Add(this.m_lblOrderBy);
            this.m_group.Controls.Add(this.m_cmbEvent);
            this.m_group.Controls.Add(this.m_lblEvent);
            this.m_group.Controls.Add(this.m_cmbCenter);
            this.m_group.Controls.Add(this.m_lblCenter);
            this.m_group.Controls.Add(this.m_cmbDepartment);
            this.m_group.Controls.Add(this.m_lblDepartment);
            this.m_group.Controls.Add(this.m_cmbToEmployee);
            this.m_group.Controls.Add(this.m_lblToEvent);
            this.m_group.Controls.Add(this.m_cmbFromEmployee);
            this.m_group.Controls.Add(this.m_lblFromEmployee);
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.ForeColor = Color.Black;
            this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_group.HeaderSize = 0x10;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = Color.Silver;
            this.m_group.StyleDisabled.Body.Style = GradientStyle.VerticalCenter;
            this.m_group.StyleDisabled.BorderColor = Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = Color.White;
            this.m_group.StyleDisabled.Header.Style = GradientStyle.TopCenter;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = Color.FromArgb(0xd8, 0xe4, 0xf2);
            this.m_group.StyleNormal.Body.Color2 = Color.FromArgb(0xba, 0xcd, 230);
            this.m_group.StyleNormal.Body.Style = GradientStyle.VerticalCenter;
            this.m_group.StyleNormal.BorderColor = Color.FromArgb(0x3e, 0x6a, 170);
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = Color.FromArgb(0x9d, 0xb7, 0xd1);
            this.m_group.StyleNormal.Header.Color2 = Color.White;
            this.m_group.StyleNormal.Header.Style = GradientStyle.TopCenter;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = Color.FromArgb(0x23, 70, 0x7d);
            this.m_group.TextAlign = ContentAlignment.MiddleCenter;
            resources.ApplyResources(this.m_cmdSearchEmpTo, "m_cmdSearchEmpTo");
            this.m_cmdSearchEmpTo.BackgroundTexture = null;
            this.m_cmdSearchEmpTo.Corners.BottomLeft = 3;
            this.m_cmdSearchEmpTo.Corners.BottomRight = 3;
            this.m_cmdSearchEmpTo.Corners.TopLeft = 3;
            this.m_cmdSearchEmpTo.Corners.TopRight = 3;
            this.m_cmdSearchEmpTo.Cursor = Cursors.Hand;
            this.m_cmdSearchEmpTo.DialogResult = DialogResult.None;
            this.m_cmdSearchEmpTo.DropDownLocation = new Point(0, 0);
            this.m_cmdSearchEmpTo.DropDownVisible = false;
            this.m_cmdSearchEmpTo.Icon = null;
            this.m_cmdSearchEmpTo.InvalidateStyles = false;
            this.m_cmdSearchEmpTo.Name = "m_cmdSearchEmpTo";
            this.m_cmdSearchEmpTo.TextAlign = ContentAlignment.MiddleCenter;
            this.m_cmdSearchEmpTo.Click += new EventHandler(this.m_cmdSearchEmpTo_Click);
            resources.ApplyResources(this.m_cmdSearchEmpFrom, "m_cmdSearchEmpFrom");
            this.m_cmdSearchEmpFrom.BackgroundTexture = null;
            this.m_cmdSearchEmpFrom.Cursor = Cursors.Hand;
            this.m_cmdSearchEmpFrom.DialogResult = DialogResult.None;
            this.m_cmdSearchEmpFrom.DropDownLocation = new Point(0, 0);
            this.m_cmdSearchEmpFrom.DropDownVisible = false;
            this.m_cmdSearchEmpFrom.Icon = null;
            this.m_cmdSearchEmpFrom.InvalidateStyles = false;
            this.m_cmdSearchEmpFrom.Name = "m_cmdSearchEmpFrom";
            this.m_cmdSearchEmpFrom.TextAlign = ContentAlignment.MiddleCenter;
            this.m_cmdSearchEmpFrom.Click += new EventHandler(this.m_cmdSearchEmpFrom_Click);
            resources.ApplyResources(this.m_timePickerTo, "m_timePickerTo");
            this.m_timePickerTo.ApplyEnterpriseStyle = true;
            this.m_timePickerTo.DbField = null;
            this.m_timePickerTo.DroppedDown = false;
            this.m_timePickerTo.InvalidateStyles = false;
            this.m_timePickerTo.IsDbNullable = false;
            this.m_timePickerTo.IsNull = false;
            this.m_timePickerTo.IsNullable = false;
            this.m_timePickerTo.MaxDate = new DateTime(0x270e, 12, 0x1f, 0, 0, 0, 0);
            this.m_timePickerTo.MinDate = new DateTime(0x76c, 1, 1, 0, 0, 0, 0);
            this.m_timePickerTo.Name = "m_timePickerTo";
            this.m_timePickerTo.StyleDisabled = ((StyleDateTimePicker) resources.GetObject("m_timePickerTo.StyleDisabled"));
            this.m_timePickerTo.StyleFocused = ((StyleDateTimePicker) resources.GetObject("m_timePickerTo.StyleFocused"));
            this.m_timePickerTo.StyleNormal = ((StyleDateTimePicker) resources.GetObject("m_timePickerTo.StyleNormal"));
            this.m_timePickerTo.Value = new DateTime(0x7d9, 5, 4, 0, 0, 0, 0);
            this.m_timePickerTo.Click += new EventHandler(this.m_timePickerTo_Click);
            resources.ApplyResources(this.m_lblDateTo, "m_lblDateTo");
            this.m_lblDateTo.Name = "m_lblDateTo";
            resources.ApplyResources(this.m_timePickerFrom, "m_timePickerFrom");
            this.m_timePickerFrom.ApplyEnterpriseStyle = true;
            this.m_timePickerFrom.DbField = null;
            this.m_timePickerFrom.DroppedDown = false;
            this.m_timePickerFrom.InvalidateStyles = false;
            this.m_timePickerFrom.IsDbNullable = false;
            this.m_timePickerFrom.IsNull = false;
            this.m_timePickerFrom.IsNullable = false;
            this.m_timePickerFrom.MaxDate = new DateTime(0x270e, 12, 0x1f, 0, 0, 0, 0);
            this.m_timePickerFrom.MinDate = new DateTime(0x76c, 1, 1, 0, 0, 0, 0);
            this.m_timePickerFrom.Name = "m_timePickerFrom";
            this.m_timePickerFrom.StyleDisabled = ((StyleDateTimePicker) resources.GetObject("m_timePickerFrom.StyleDisabled"));
            this.m_timePickerFrom.StyleFocused = ((StyleDateTimePicker) resources.GetObject("m_timePickerFrom.StyleFocused"));
            this.m_timePickerFrom.StyleNormal = ((StyleDateTimePicker) resources.GetObject("m_timePickerFrom.StyleNormal"));
            this.m_timePickerFrom.Value = new DateTime(0x7d9, 5, 4, 0, 0, 0, 0);
            resources.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
            this.m_lblDateFrom.Name = "m_lblDateFrom";
            resources.ApplyResources(this.m_cmbOrderBy, "m_cmbOrderBy");
            this.m_cmbOrderBy.DbField = null;
            this.m_cmbOrderBy.DroppedDown = false;
            this.m_cmbOrderBy.InvalidateStyles = false;
            this.m_cmbOrderBy.IsDbNullable = false;
            this.m_cmbOrderBy.MaxDropDownItems = 8;
            this.m_cmbOrderBy.Name = "m_cmbOrderBy";
            this.m_cmbOrderBy.SelectedIndex = -1;
            this.m_cmbOrderBy.SelectedItem = null;
            this.m_cmbOrderBy.StyleDisabled.BackColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbOrderBy.StyleDisabled.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbOrderBy.StyleDisabled.BorderWidth = 1;
            this.m_cmbOrderBy.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbOrderBy.StyleDisabled.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbOrderBy.StyleDisabled.TextColor = Color.Black;
            this.m_cmbOrderBy.StyleError.BackColor = Color.White;
            this.m_cmbOrderBy.StyleError.BorderColor = Color.Black;
            this.m_cmbOrderBy.StyleError.BorderWidth = 1;
            this.m_cmbOrderBy.StyleError.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbOrderBy.StyleError.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbOrderBy.StyleError.TextColor = Color.Black;
            this.m_cmbOrderBy.StyleFocused.BackColor = Color.White;
            this.m_cmbOrderBy.StyleFocused.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbOrderBy.StyleFocused.BorderWidth = 1;
            this.m_cmbOrderBy.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbOrderBy.StyleFocused.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbOrderBy.StyleFocused.TextColor = Color.Black;
            this.m_cmbOrderBy.StyleNormal.BackColor = Color.White;
            this.m_cmbOrderBy.StyleNormal.BorderColor = Color.Black;
            this.m_cmbOrderBy.StyleNormal.BorderWidth = 1;
            this.m_cmbOrderBy.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbOrderBy.StyleNormal.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbOrderBy.StyleNormal.TextColor = Color.Black;
            resources.ApplyResources(this.m_lblOrderBy, "m_lblOrderBy");
            this.m_lblOrderBy.Name = "m_lblOrderBy";
            resources.ApplyResources(this.m_cmbEvent, "m_cmbEvent");
            this.m_cmbEvent.DbField = null;
            this.m_cmbEvent.DroppedDown = false;
            this.m_cmbEvent.InvalidateStyles = false;
            this.m_cmbEvent.IsDbNullable = false;
            this.m_cmbEvent.MaxDropDownItems = 8;
            this.m_cmbEvent.Name = "m_cmbEvent";
            this.m_cmbEvent.SelectedIndex = -1;
            this.m_cmbEvent.SelectedItem = null;
            this.m_cmbEvent.StyleDisabled.BackColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbEvent.StyleDisabled.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbEvent.StyleDisabled.BorderWidth = 1;
            this.m_cmbEvent.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbEvent.StyleDisabled.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbEvent.StyleDisabled.TextColor = Color.Black;
            this.m_cmbEvent.StyleError.BackColor = Color.White;
            this.m_cmbEvent.StyleError.BorderColor = Color.Black;
            this.m_cmbEvent.StyleError.BorderWidth = 1;
            this.m_cmbEvent.StyleError.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbEvent.StyleError.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbEvent.StyleError.TextColor = Color.Black;
            this.m_cmbEvent.StyleFocused.BackColor = Color.White;
            this.m_cmbEvent.StyleFocused.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbEvent.StyleFocused.BorderWidth = 1;
            this.m_cmbEvent.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbEvent.StyleFocused.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbEvent.StyleFocused.TextColor = Color.Black;
            this.m_cmbEvent.StyleNormal.BackColor = Color.White;
            this.m_cmbEvent.StyleNormal.BorderColor = Color.Black;
            this.m_cmbEvent.StyleNormal.BorderWidth = 1;
            this.m_cmbEvent.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbEvent.StyleNormal.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbEvent.StyleNormal.TextColor = Color.Black;
            resources.ApplyResources(this.m_lblEvent, "m_lblEvent");
            this.m_lblEvent.Name = "m_lblEvent";
            resources.ApplyResources(this.m_cmbCenter, "m_cmbCenter");
            this.m_cmbCenter.DbField = null;
            this.m_cmbCenter.DroppedDown = false;
            this.m_cmbCenter.InvalidateStyles = false;
            this.m_cmbCenter.IsDbNullable = false;
            this.m_cmbCenter.MaxDropDownItems = 8;
            this.m_cmbCenter.Name = "m_cmbCenter";
            this.m_cmbCenter.SelectedIndex = -1;
            this.m_cmbCenter.SelectedItem = null;
            this.m_cmbCenter.StyleDisabled.BackColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbCenter.StyleDisabled.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbCenter.StyleDisabled.BorderWidth = 1;
            this.m_cmbCenter.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbCenter.StyleDisabled.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbCenter.StyleDisabled.TextColor = Color.Black;
            this.m_cmbCenter.StyleError.BackColor = Color.White;
            this.m_cmbCenter.StyleError.BorderColor = Color.Black;
            this.m_cmbCenter.StyleError.BorderWidth = 1;
            this.m_cmbCenter.StyleError.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbCenter.StyleError.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbCenter.StyleError.TextColor = Color.Black;
            this.m_cmbCenter.StyleFocused.BackColor = Color.White;
            this.m_cmbCenter.StyleFocused.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbCenter.StyleFocused.BorderWidth = 1;
            this.m_cmbCenter.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbCenter.StyleFocused.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbCenter.StyleFocused.TextColor = Color.Black;
            this.m_cmbCenter.StyleNormal.BackColor = Color.White;
            this.m_cmbCenter.StyleNormal.BorderColor = Color.Black;
            this.m_cmbCenter.StyleNormal.BorderWidth = 1;
            this.m_cmbCenter.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbCenter.StyleNormal.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbCenter.StyleNormal.TextColor = Color.Black;
            this.m_cmbCenter.Click += new EventHandler(this.m_cmbCenter_Click);
            resources.ApplyResources(this.m_lblCenter, "m_lblCenter");
            this.m_lblCenter.Name = "m_lblCenter";
            resources.ApplyResources(this.m_cmbDepartment, "m_cmbDepartment");
            this.m_cmbDepartment.DbField = null;
            this.m_cmbDepartment.DroppedDown = false;
            this.m_cmbDepartment.InvalidateStyles = false;
            this.m_cmbDepartment.IsDbNullable = false;
            this.m_cmbDepartment.MaxDropDownItems = 8;
            this.m_cmbDepartment.Name = "m_cmbDepartment";
            this.m_cmbDepartment.SelectedIndex = -1;
            this.m_cmbDepartment.SelectedItem = null;
            this.m_cmbDepartment.StyleDisabled.BackColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbDepartment.StyleDisabled.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbDepartment.StyleDisabled.BorderWidth = 1;
            this.m_cmbDepartment.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbDepartment.StyleDisabled.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbDepartment.StyleDisabled.TextColor = Color.Black;
            this.m_cmbDepartment.StyleError.BackColor = Color.White;
            this.m_cmbDepartment.StyleError.BorderColor = Color.Black;
            this.m_cmbDepartment.StyleError.BorderWidth = 1;
            this.m_cmbDepartment.StyleError.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbDepartment.StyleError.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbDepartment.StyleError.TextColor = Color.Black;
            this.m_cmbDepartment.StyleFocused.BackColor = Color.White;
            this.m_cmbDepartment.StyleFocused.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbDepartment.StyleFocused.BorderWidth = 1;
            this.m_cmbDepartment.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbDepartment.StyleFocused.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbDepartment.StyleFocused.TextColor = Color.Black;
            this.m_cmbDepartment.StyleNormal.BackColor = Color.White;
            this.m_cmbDepartment.StyleNormal.BorderColor = Color.Black;
            this.m_cmbDepartment.StyleNormal.BorderWidth = 1;
            this.m_cmbDepartment.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbDepartment.StyleNormal.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbDepartment.StyleNormal.TextColor = Color.Black;
            resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
            this.m_lblDepartment.Name = "m_lblDepartment";
            resources.ApplyResources(this.m_cmbToEmployee, "m_cmbToEmployee");
            this.m_cmbToEmployee.DbField = null;
            this.m_cmbToEmployee.DroppedDown = false;
            this.m_cmbToEmployee.InvalidateStyles = false;
            this.m_cmbToEmployee.IsDbNullable = false;
            this.m_cmbToEmployee.MaxDropDownItems = 8;
            this.m_cmbToEmployee.Name = "m_cmbToEmployee";
            this.m_cmbToEmployee.SelectedIndex = -1;
            this.m_cmbToEmployee.SelectedItem = null;
            this.m_cmbToEmployee.StyleDisabled.BackColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbToEmployee.StyleDisabled.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbToEmployee.StyleDisabled.BorderWidth = 1;
            this.m_cmbToEmployee.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbToEmployee.StyleDisabled.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbToEmployee.StyleDisabled.TextColor = Color.Black;
            this.m_cmbToEmployee.StyleError.BackColor = Color.White;
            this.m_cmbToEmployee.StyleError.BorderColor = Color.Black;
            this.m_cmbToEmployee.StyleError.BorderWidth = 1;
            this.m_cmbToEmployee.StyleError.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbToEmployee.StyleError.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbToEmployee.StyleError.TextColor = Color.Black;
            this.m_cmbToEmployee.StyleFocused.BackColor = Color.White;
            this.m_cmbToEmployee.StyleFocused.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbToEmployee.StyleFocused.BorderWidth = 1;
            this.m_cmbToEmployee.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbToEmployee.StyleFocused.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbToEmployee.StyleFocused.TextColor = Color.Black;
            this.m_cmbToEmployee.StyleNormal.BackColor = Color.White;
            this.m_cmbToEmployee.StyleNormal.BorderColor = Color.Black;
            this.m_cmbToEmployee.StyleNormal.BorderWidth = 1;
            this.m_cmbToEmployee.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbToEmployee.StyleNormal.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbToEmployee.StyleNormal.TextColor = Color.Black;
            resources.ApplyResources(this.m_lblToEvent, "m_lblToEvent");
            this.m_lblToEvent.Name = "m_lblToEvent";
            resources.ApplyResources(this.m_cmbFromEmployee, "m_cmbFromEmployee");
            this.m_cmbFromEmployee.DbField = null;
            this.m_cmbFromEmployee.DroppedDown = false;
            this.m_cmbFromEmployee.InvalidateStyles = false;
            this.m_cmbFromEmployee.IsDbNullable = false;
            this.m_cmbFromEmployee.MaxDropDownItems = 8;
            this.m_cmbFromEmployee.Name = "m_cmbFromEmployee";
            this.m_cmbFromEmployee.SelectedIndex = -1;
            this.m_cmbFromEmployee.SelectedItem = null;
            this.m_cmbFromEmployee.StyleDisabled.BackColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbFromEmployee.StyleDisabled.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbFromEmployee.StyleDisabled.BorderWidth = 1;
            this.m_cmbFromEmployee.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbFromEmployee.StyleDisabled.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbFromEmployee.StyleDisabled.TextColor = Color.Black;
            this.m_cmbFromEmployee.StyleError.BackColor = Color.White;
            this.m_cmbFromEmployee.StyleError.BorderColor = Color.Black;
            this.m_cmbFromEmployee.StyleError.BorderWidth = 1;
            this.m_cmbFromEmployee.StyleError.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbFromEmployee.StyleError.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbFromEmployee.StyleError.TextColor = Color.Black;
            this.m_cmbFromEmployee.StyleFocused.BackColor = Color.White;
            this.m_cmbFromEmployee.StyleFocused.BorderColor = Color.FromArgb(100, 0x7e, 190);
            this.m_cmbFromEmployee.StyleFocused.BorderWidth = 1;
            this.m_cmbFromEmployee.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbFromEmployee.StyleFocused.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbFromEmployee.StyleFocused.TextColor = Color.Black;
            this.m_cmbFromEmployee.StyleNormal.BackColor = Color.White;
            this.m_cmbFromEmployee.StyleNormal.BorderColor = Color.Black;
            this.m_cmbFromEmployee.StyleNormal.BorderWidth = 1;
            this.m_cmbFromEmployee.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_cmbFromEmployee.StyleNormal.GradientStyle = GradientStyle.TopLeft;
            this.m_cmbFromEmployee.StyleNormal.TextColor = Color.Black;
            this.m_cmbFromEmployee.SelectedIndexChanged += new EventHandler(this.m_cmbFromEmployee_SelectedIndexChanged);
            resources.ApplyResources(this.m_lblFromEmployee, "m_lblFromEmployee");
            this.m_lblFromEmployee.Name = "m_lblFromEmployee";
            this.m_txtTitle.AcceptsReturn = false;
            this.m_txtTitle.AcceptsTab = false;
            resources.ApplyResources(this.m_txtTitle, "m_txtTitle");
            this.m_txtTitle.DataType = TypeAllowed.CharacterValue;
            this.m_txtTitle.DbField = null;
            this.m_txtTitle.HideWhenDisabled = false;
            this.m_txtTitle.InvalidateStyles = false;
            this.m_txtTitle.IsDbNullable = false;
            this.m_txtTitle.MaxLength = 0x7fff;
            this.m_txtTitle.MultiLine = false;
            this.m_txtTitle.Name = "m_txtTitle";
            this.m_txtTitle.PasswordChar = '\0';
            this.m_txtTitle.ReadOnly = false;
            this.m_txtTitle.ScapeChar = '\'';
            this.m_txtTitle.ScrollBar = ScrollBars.None;
            this.m_txtTitle.Separator = DecimalCharacter.Dot;
            this.m_txtTitle.StyleDisabled.BackColor = Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_txtTitle.StyleDisabled.GradientStyle = GradientStyle.TopCenter;
            this.m_txtTitle.StyleDisabled.TextColor = Color.Black;
            this.m_txtTitle.StyleError.BackColor = Color.White;
            this.m_txtTitle.StyleError.BorderColor = Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_txtTitle.StyleError.GradientStyle = GradientStyle.TopCenter;
            this.m_txtTitle.StyleError.TextColor = Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_txtTitle.StyleFocused.GradientStyle = GradientStyle.TopCenter;
            this.m_txtTitle.StyleFocused.TextColor = Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.m_txtTitle.StyleNormal.GradientStyle = GradientStyle.TopCenter;
            this.m_txtTitle.StyleNormal.TextColor = Color.Black;
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.m_group);
            this.MaximumSize = new Size(630, 0xde);
            this.MinimumSize = new Size(630, 0xde);
            base.Name = "CalendarEventsReport";
            this.Resize += new EventHandler(this.CalendarEvents_Resize);
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Replaces m_currentReport with the stored report, marks it as not new, shows its title,
        /// and then passes each stored setting through FillDataInView.
        /// </summary>
        public override void LoadReport(string reportId)
        {
            try
            {
                this.m_currentReport = this.m_reportManager.LoadReport(reportId);
                this.newRecord = false;
                this.m_txtTitle.Text = this.m_currentReport.Title;
                // Settings are applied in the order they were stored. Because each one only
                // selects an item, the order does not change the result.
                foreach (SingleReportSetting setting in this.m_currentReport.Settings.Settings)
                {
                    this.FillDataInView(setting);
                }
            }
            catch (Exception exception)
            {
                // Any failure while loading, including an unknown report id, is reported to the
                // user and not rethrown. The screen may then show a partly filled report.
                MessageBox.Show(exception.Message, base.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The display texts come from localized resources. The keys "Code" and "Date" are what
        /// AddSettings stores under "OrdenarPor" and what FillDataInView selects on load.
        /// </summary>
        private void LoadOrderByCombo()
        {
            this.m_cmbOrderBy.AddItem(Reporte.Code, "Code");
            this.m_cmbOrderBy.AddItem(Reporte.Date, "Date");
        }

        private void m_cmbCenter_Click(object sender, EventArgs e)
        {
        }

        private void m_cmbFromEmployee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 of the from-employee combo is the leading "All" entry added in
            // SetFromEmployeeItems. With "All" chosen, no upper bound makes sense, so the to-combo
            // and its search button are disabled.
            this.m_cmbToEmployee.Enabled = this.m_cmbFromEmployee.SelectedIndex != 0;
            this.m_cmdSearchEmpTo.Enabled = this.m_cmbFromEmployee.SelectedIndex != 0;
        }

        /// <summary>
        /// Opens the employee search dialog and selects the returned code in the from-employee
        /// combo.
        /// </summary>
        private void m_cmdSearchEmpFrom_Click(object sender, EventArgs e)
        {
            string selectedEmpCode = frmEmployeeSearch.Open();
            // An empty string means the search dialog closed without a selection, and the current
            // choice is left unchanged.
            if (selectedEmpCode != string.Empty)
            {
                this.m_cmbFromEmployee.SelectItem(selectedEmpCode);
            }
            // Focus is returned to the host form after the modal search dialog closes.
            base.ParentForm.Activate();
        }

        /// <summary>
        /// Does the same as m_cmdSearchEmpFrom_Click, but for the upper bound of the employee
        /// range.
        /// </summary>
        private void m_cmdSearchEmpTo_Click(object sender, EventArgs e)
        {
            string selectedEmpCode = frmEmployeeSearch.Open();
            if (selectedEmpCode != string.Empty)
            {
                this.m_cmbToEmployee.SelectItem(selectedEmpCode);
            }
            base.ParentForm.Activate();
        }

        private void m_timePickerTo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The "All" entry goes first, ahead of the supplied items, so that index 0 in ClearScreen
        /// selects it.
        /// </summary>
        public void SetCenterItems(ImageComboItem[] items)
        {
            this.m_cmbCenter.AddItem(Miscelanea.All, "All");
            this.m_cmbCenter.AddRange(items);
        }

        /// <summary>
        /// Follows the same pattern as SetCenterItems: "All" first, so index 0 means every
        /// department.
        /// </summary>
        public void SetDepartmentItems(ImageComboItem[] items)
        {
            this.m_cmbDepartment.AddItem(Miscelanea.All, "All");
            this.m_cmbDepartment.AddRange(items);
        }

        /// <summary>
        /// Follows the same pattern for event types; ClearScreen selects index 0, the "All" entry.
        /// </summary>
        public void SetEventItems(ImageComboItem[] items)
        {
            this.m_cmbEvent.AddItem(Miscelanea.All, "All");
            this.m_cmbEvent.AddRange(items);
        }

        /// <summary>
        /// Index 0, the "All" entry added here, is the value that
        /// m_cmbFromEmployee_SelectedIndexChanged tests to disable the to-employee controls.
        /// </summary>
        public void SetFromEmployeeItems(ImageComboItem[] items)
        {
            this.m_cmbFromEmployee.AddItem(Miscelanea.All, "All");
            this.m_cmbFromEmployee.AddRange(items);
        }

        public void SetToEmployeeItems(ImageComboItem[] items)
        {
            // The to-employee list starts with "None" rather than "All", so index 0 here means no
            // upper bound on the employee range.
            this.m_cmbToEmployee.AddItem(Miscelanea.None, "None");
            this.m_cmbToEmployee.AddRange(items);
        }

        /// <summary>
        /// This is five columns because the employee column is not among the selectable view
        /// columns. ColumnNames must return exactly this many entries.
        /// </summary>
        public override int ColumnCount
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// The order of these names is the order of the ViewCols entries, which ClearScreen sizes
        /// with ColumnCount and sets to true. For example, index 3 is the days column.
        /// </summary>
        public override string[] ColumnNames
        {
            get
            {
                string[] resultado = new string[this.ColumnCount];
                resultado[0] = Reporte.StartDate;
                resultado[1] = Reporte.EndDate;
                resultado[2] = Reporte.Incident;
                resultado[3] = Reporte.Days;
                resultado[4] = Miscelanea.Workday;
                return resultado;
            }
        }

        /// <summary>
        /// ClearScreen passes this tag to CreateEmptyReport, so new reports are created for this
        /// report type.
        /// </summary>
        public override EnumReports ReportTag
        {
            get
            {
                return EnumReports.CalendarEventsReport;
            }
        }

        /// <summary>
        /// Reads the text box directly, so it reflects edits made since loading and not necessarily
        /// the stored report title.
        /// </summary>
        public override string Title
        {
            get
            {
                return this.m_txtTitle.Text;
            }
        }
    }
}
