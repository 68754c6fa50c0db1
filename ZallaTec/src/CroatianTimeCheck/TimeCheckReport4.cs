/*
 * Builds a fixed-size selection panel for the CroatianTimeCheckControl report; its layout, texts
 * and styles come from the resource file in InitializeComponent. ClearScreen starts a new report
 * with defaults narrowed by the user's privileges. LoadReport reopens a saved report and replays
 * each stored setting through FillDataInView. Save writes the on-screen choices back through
 * AddSettings. The Columns and Condition buttons hand the current report's column model to dialogs
 * that edit it, so a current report must exist before either button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using NorreTra;
using NorreTra.Reports;
using ZallaTec;
using ZallaTec.Formularios.Reports;
using TelneBex;
using TelneBex.Reports;

using DrasaNix;

namespace CroatianTimeCheck
{
    /// <summary>
    /// Selection panel for the monthly attendance-check report; fills the inherited current report
    /// from the chosen title, employee range, department, center, month and year, and restores them
    /// when a saved report is loaded.
    /// </summary>
    public class TimeCheckReport4 : ReportSelectionControl
    {
        /// <summary>
        /// Sizes m_columns, m_columnKeys and m_customColumns and is also returned as ColumnCount,
        /// so ColumnNames fills every slot it returns.
        /// </summary>
        private const int TotalCustomColumns = 7;

        /// <summary>
        /// Column texts and their keys, paired by index; both arrays start with every slot null.
        /// </summary>
        private string[] m_columns;
        private string[] m_columnKeys;
        /// <summary>
        /// Starts as an empty list; the CheckedColumnsReport setter may replace it with another
        /// list.
        /// </summary>
        private List<CheckedColumn> m_listColumnChecked = new List<CheckedColumn>();
        private List<CustomColumn> m_customColumns;

        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteGroup m_gbReportSelection;
        private DrasaNix.LiteTextBox m_txtTitle;
        private System.Windows.Forms.Label m_lblTitle;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployeeTo;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployeeFrom;
        private System.Windows.Forms.Label m_lblEmployeeTo;
        private System.Windows.Forms.Label m_lblEmployeeFrom;
        private DrasaNix.LiteComboBox m_cmbDepartment;
        private System.Windows.Forms.Label m_lblDepartment;
        private DrasaNix.LiteComboBox m_cmbCenter;
        private System.Windows.Forms.Label m_lblCenter;
        private DrasaNix.LiteButton m_cmdCustomColumns;
        private DrasaNix.LiteComboBox m_cmbFromMonth;
        private System.Windows.Forms.Label m_lblMonth;
        private DrasaNix.LiteComboBox m_cmbYear;
        private System.Windows.Forms.Label m_lblYear;
        private DrasaNix.LiteButton m_cmdSelectCondition;
        /// <summary>
        /// Stimulsoft report object created in InitializeComponent, with its report source read
        /// from the resource file.
        /// </summary>
        private Stimulsoft.Report.StiReport m_timeCheckReport;

        public override int ColumnCount { get { return TotalCustomColumns; } }
        /// <summary>
        /// Each name is the column key followed by the column text, one per slot; with
        /// TotalCustomColumns = 7 this always returns 7 entries.
        /// </summary>
        public override string[] ColumnNames
        {
            get
            {
                var columns = new string[ColumnCount];
                for (int i = 0; i < TotalCustomColumns; i++)
                {
                    columns[i] = m_columnKeys[i] + m_columns[i];
                }
                return columns;
            }
        }

        /// <summary>
        /// Must agree with the report type that ClearScreen passes to CreateEmptyReport.
        /// </summary>
        public override NorreTra.Reports.EnumReports ReportTag
        {
            get { return NorreTra.Reports.EnumReports.CroatianTimeCheckControl; }
        }

        /// <summary>
        /// Read live from the text box, so it includes edits not yet saved.
        /// </summary>
        public override string Title
        {
            get { return m_txtTitle.Text; }
        }

        /// <summary>
        /// Hidden from the designer so it does not serialize this runtime list into
        /// InitializeComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CheckedColumn> CheckedColumnsReport
        {
            get { return m_listColumnChecked; }
            set { this.m_listColumnChecked = value; }
        }

        public override List<CustomColumn> CustomColumns
        {
            get { return m_customColumns; }
        }

        public TimeCheckReport4()
        {
            InitializeComponent();
            // Month and year lists are filled once here, before ClearScreen or FillDataInView
            // select from them; the employee, department and center combos are filled later
            // through the Set...Items methods.
            LoadMonthCombo();
            LoadYearCombo();

            m_columns = new string[TotalCustomColumns];
            m_columnKeys = new string[TotalCustomColumns];
            

            m_customColumns = new List<CustomColumn>();

            for (int i = 0; i < TotalCustomColumns; i++)
            {
                // Custom columns go to Parametro5 through Parametro11 (i + 5 for i = 0..6),
                // because Parametro1 to Parametro4 are already bound to department, center, month
                // and year in InitializeComponent.
                m_customColumns.Add(new CustomColumn {Data = string.Empty, DbField = "Parametro" + (i+5)});
            }
           
        }

        /// <summary>
        /// Indexes 0 to 6 are valid; any other value throws IndexOutOfRangeException. GetColumn
        /// returns the text paired with the same index.
        /// </summary>
        internal string GetColumnKey(int i)
        {
            return m_columnKeys[i];
        }

        #region Overriden members

        /// <summary>
        /// Resets the panel for a new report: a new empty report owned by the current user, the
        /// default title, the first entry in each combo unless access rights fix the value, and the
        /// current month and year.
        /// </summary>
        public override void ClearScreen()
        {
            // Marks the report as not yet stored; LoadReport sets it back to false.
            newRecord = true;

            // The new report is owned by the logged-in user, and the Columns and Condition buttons
            // later work on its column model.
            m_currentReport = m_reportManager.CreateEmptyReport(NorreTra.Reports.EnumReports.CroatianTimeCheckControl,
                ZallaTec.UserInfo.Id);
            
            m_txtTitle.Text = "Izvještaj ERV ispis";

            // Restricted users see only themselves: From is fixed to their own code and To stays
            // at index 0, which is the "None" entry added by SetToEmployeeItems. Both combos are
            // disabled so the range cannot be widened.
            if (ComboManager.CanOnlySeeMyself)
            {
                m_cmbEmployeeFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                m_cmbEmployeeTo.SelectedIndex = 0;

                // Disabling after SelectItem keeps To locked even when the From handler, which
                // enables To for a non-zero index, has just run.
                m_cmbEmployeeFrom.Enabled = false;
                m_cmbEmployeeTo.Enabled = false;
            }
            else
            {
                m_cmbEmployeeFrom.SelectedIndex = 0;
                m_cmbEmployeeTo.SelectedIndex = 0;
            }

            // When CanSeeEmployeesDepartment is set, the user's own department is selected and the
            // combo locked; otherwise it starts at index 0, the "All" entry. The center block
            // below applies the same rule.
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

            // The month and year are selected by their numeric text, for example "3" and "2024",
            // so the keys filled by ComboManager must use the same unpadded form.
            m_cmbFromMonth.SelectItem(DateTime.Today.Month.ToString());
            m_cmbYear.SelectItem(DateTime.Today.Year.ToString());
        }

        public string GetColumn(int i)
        {
            return m_columns[i];
        }

        /// <summary>
        /// Every list fill clears the combo and puts a sentinel entry at index 0 ("All", or "None"
        /// for To). ClearScreen and the From handler depend on that position.
        /// </summary>
        public void SetFromEmployeeItems(DrasaNix.ImageComboItem[] items)
        {
            m_cmbEmployeeFrom.Clear();
            // The key "All" is what AddSettings saves as Desde when no specific employee is
            // chosen.
            m_cmbEmployeeFrom.AddItem(NorreTra.Idioma.NoneTexts.EmployeeAll, "All");
            m_cmbEmployeeFrom.AddRange(items);
        }

        public void SetToEmployeeItems(DrasaNix.ImageComboItem[] items)
        {
            m_cmbEmployeeTo.Clear();
            // The key "None" is likewise saved as Hasta when no upper bound is picked.
            m_cmbEmployeeTo.AddItem(NorreTra.Idioma.NoneTexts.EmployeeNone, "None");
            m_cmbEmployeeTo.AddRange(items);
        }

        public void SetDepartmentItems(DrasaNix.ImageComboItem[] items)
        {
            m_cmbDepartment.Clear();
            m_cmbDepartment.AddItem(NorreTra.Idioma.GeneralTexts.All, "All");
            m_cmbDepartment.AddRange(items);
        }

        public void SetCenterItems(DrasaNix.ImageComboItem[] items)
        {
            m_cmbCenter.Clear();
            m_cmbCenter.AddItem(NorreTra.Idioma.GeneralTexts.All, "All");
            m_cmbCenter.AddRange(items);
        }

        private void LoadMonthCombo()
        {
            // Filled before ClearScreen selects the current month by its numeric key.
            ComboManager.FillMonthCombo(m_cmbFromMonth,true);
        }

        private void LoadYearCombo()
        {
            ComboManager.FillYearsCombo(m_cmbYear, true);
        }


        public override void LoadReport(string reportId)
        {
            try
            {
                // The report is loaded first, then its saved condition and column order, and only
                // after that are the fields filled in, so the column model matches the report
                // before the view changes. Any failure is shown to the user and the panel keeps
                // whatever state it reached.
                m_currentReport = m_reportManager.LoadReport(reportId);
                m_currentReport.GetColumnModel().LoadConditionFromReport(reportId);
                m_currentReport.GetColumnModel().LoadColumnsFromReport(reportId);
                // From here on the panel treats the report as already stored.
                newRecord = false;

                m_txtTitle.Text = m_currentReport.Title;

                // Settings are applied in their stored order, each one touches only its own combo,
                // and names with no case in FillDataInView are passed over.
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

        /// <summary>
        /// Applies one saved setting to its combo. When the user is restricted to their own
        /// department or center, a saved value for another one is ignored and the locked combo
        /// keeps the value set by ClearScreen, so a shared report cannot widen the user's view.
        /// </summary>
        private void FillDataInView(SingleReportSetting setting)
        {
            // Returning on a skipped value has the same effect as break, because nothing follows
            // the switch. Example: a user restricted to center "C1" ignores a saved "C2" but
            // selects a saved "C1" again.
            switch (setting.Field)
            {
                case "Centro":
                    if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
                    {
                        if (setting.Value != Privileges.ActivePrivileges.EmployeeCenter) return;
                    }
                    m_cmbCenter.SelectItem(setting.Value);
                    break;

                case "Departamento":
                    if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
                    {
                        if (setting.Value != Privileges.ActivePrivileges.EmployeeDepartment) return;
                    }
                    m_cmbDepartment.SelectItem(setting.Value);
                    break;

                // A self-only user keeps the employee range already on screen, so a saved report
                // cannot change it.
                case "Desde":
                    if (ComboManager.CanOnlySeeMyself) return;
                    m_cmbEmployeeFrom.SelectItem(setting.Value);
                    break;
                
                case "Hasta":
                    if (ComboManager.CanOnlySeeMyself) return;
                    m_cmbEmployeeTo.SelectItem(setting.Value);
                    break;

                // Month and year are restored from the keys that AddSettings took from
                // SelectedKey.
                case "Mes":
                    m_cmbFromMonth.SelectItem(setting.Value);
                    break;

                case "Anho":
                    m_cmbYear.SelectItem(setting.Value);
                    break;

            }
        }

        /// <summary>
        /// The setting names written here must match the case labels in FillDataInView, or a saved
        /// value will not come back on reload. "OrientacionPapel" is written but has no matching
        /// case there.
        /// </summary>
        public override void AddSettings()
        {
            // The orientation enum is stored as its integer value in text form.
            AddSettingToReport("OrientacionPapel",((int)m_orientation).ToString());
            AddSettingToReport("Desde",m_cmbEmployeeFrom.SelectedKey);
            AddSettingToReport("Hasta",m_cmbEmployeeTo.SelectedKey);
            AddSettingToReport("Centro",m_cmbCenter.SelectedKey);
            AddSettingToReport("Departamento",m_cmbDepartment.SelectedKey);
            AddSettingToReport("Mes", m_cmbFromMonth.SelectedKey);
            AddSettingToReport("Anho", m_cmbYear.SelectedKey);
        }

        /// <summary>
        /// The title and owner are copied onto the report before AddSettings so that all of them
        /// are stored together by SaveReport.
        /// </summary>
        public override bool Save()
        {
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = ZallaTec.UserInfo.Id;
            
            AddSettings();

            // Returns SaveReport's result unchanged, so the caller learns whether the save
            // succeeded.
            return m_currentReport.SaveReport();
        }
        
        private void m_selectColsBtn_PerformClick(string[] columnNames)
        {
            
        }

        /// <summary>
        /// Left empty, so requests to enable or disable the orientation button have no effect here;
        /// AddSettings still writes m_orientation as it stands.
        /// </summary>
        protected override void EnableOrientationBtn(bool enable)
        {
        }

        private void m_cmbEmployeeFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 of From is the "All" entry, so a To bound only makes sense once a specific
            // employee is picked.
            m_cmbEmployeeTo.Enabled = m_cmbEmployeeFrom.SelectedIndex != 0;
        }

        /// <summary>
        /// The column model is filled with every column type (All) and then loaded before the
        /// order dialog opens, so the dialog shows the columns for this report type.
        /// </summary>
        private void m_cmdCustomColumns_Click(object sender, EventArgs e)
        {
            OrderColView v = frmCroatianColumnOrder.GetInstance();
            IOrderController c = new OrderController();

            // View and controller are linked both ways and then bound to the column model of the
            // current report, which must therefore exist.
            v.AddController(c);
            c.AddView(v);
            c.AddModel(m_currentReport.GetColumnModel());
            m_currentReport.GetColumnModel().LoadColumnsFromType(ReportColumnType.All);
            m_currentReport.GetColumnModel().LoadColumns();

            // The dialog is opened only after the model is loaded, with the main form instance
            // passed to Open.
            frmCroatianColumnOrder.Open(frmMain.GetInstance());
        }

        /// <summary>
        /// Column types and the current condition are loaded into the shared column model before
        /// the modal dialog opens, so the dialog edits the state saved with this report.
        /// </summary>
        private void m_cmdSelectCondition_Click(object sender, EventArgs e)
        {
            var v = frmConditionalFormula.GetInstance();
            var c = new ConditionalFormulaController();

            // Uses the same two-way wiring as the Columns button.
            v.AddController(c);
            c.AddView(v);
            c.AddModel(m_currentReport.GetColumnModel());

            m_currentReport.GetColumnModel().LoadColumnTypes();
            m_currentReport.GetColumnModel().LoadCondition();

            // ShowDialog is modal, so this handler does not return until the dialog is closed.
            v.ShowDialog();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose; the base class then frees its
            // own resources.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Positions, sizes and texts come from the resource file through ApplyResources. DbField
        /// binds the title to Titulo, the employee range to Desde and Hasta, and department,
        /// center, month and year to Parametro1 to Parametro4, which is why custom columns begin at
        /// Parametro5. Each combo starts at SelectedIndex -1, so nothing is selected until
        /// ClearScreen or LoadReport runs. Equal minimum and maximum sizes fix the panel at 623 by
        /// 260.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeCheckReport4));
            this.m_gbReportSelection = new DrasaNix.LiteGroup();
            this.m_cmdSelectCondition = new DrasaNix.LiteButton();
            this.m_cmdCustomColumns = new DrasaNix.LiteButton();
            this.m_cmbCenter = new DrasaNix.LiteComboBox();
            this.m_cmbYear = new DrasaNix.LiteComboBox();
            this.m_cmbFromMonth = new DrasaNix.LiteComboBox();
            this.m_cmbDepartment = new DrasaNix.LiteComboBox();
            this.m_lblYear = new System.Windows.Forms.Label();
            this.m_lblCenter = new System.Windows.Forms.Label();
            this.m_lblMonth = new System.Windows.Forms.Label();
            this.m_cmbEmployeeFrom = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_lblEmployeeTo = new System.Windows.Forms.Label();
            this.m_txtTitle = new DrasaNix.LiteTextBox();
            this.m_lblEmployeeFrom = new System.Windows.Forms.Label();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_cmbEmployeeTo = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_timeCheckReport = new Stimulsoft.Report.StiReport();
            this.m_gbReportSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbReportSelection
            // 
            resources.ApplyResources(this.m_gbReportSelection, "m_gbReportSelection");
            this.m_gbReportSelection.BackColor = System.Drawing.Color.Transparent;
            this.m_gbReportSelection.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            this.m_gbReportSelection.Controls.Add(this.m_cmdSelectCondition);
            this.m_gbReportSelection.Controls.Add(this.m_cmdCustomColumns);
            this.m_gbReportSelection.Controls.Add(this.m_cmbCenter);
            this.m_gbReportSelection.Controls.Add(this.m_cmbYear);
            this.m_gbReportSelection.Controls.Add(this.m_cmbFromMonth);
            this.m_gbReportSelection.Controls.Add(this.m_cmbDepartment);
            this.m_gbReportSelection.Controls.Add(this.m_lblYear);
            this.m_gbReportSelection.Controls.Add(this.m_lblCenter);
            this.m_gbReportSelection.Controls.Add(this.m_lblMonth);
            this.m_gbReportSelection.Controls.Add(this.m_cmbEmployeeFrom);
            this.m_gbReportSelection.Controls.Add(this.m_lblDepartment);
            this.m_gbReportSelection.Controls.Add(this.m_lblEmployeeTo);
            this.m_gbReportSelection.Controls.Add(this.m_txtTitle);
            this.m_gbReportSelection.Controls.Add(this.m_lblEmployeeFrom);
            this.m_gbReportSelection.Controls.Add(this.m_lblTitle);
            this.m_gbReportSelection.Controls.Add(this.m_cmbEmployeeTo);
            this.m_gbReportSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbReportSelection.HeaderSize = 16;
            this.m_gbReportSelection.Icon = null;
            this.m_gbReportSelection.InvalidateStyles = false;
            this.m_gbReportSelection.Name = "m_gbReportSelection";
            this.m_gbReportSelection.StyleDisabled.Body.Angle = 90;
            this.m_gbReportSelection.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_gbReportSelection.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_gbReportSelection.StyleDisabled.Body.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbReportSelection.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbReportSelection.StyleDisabled.BorderWidth = 1;
            this.m_gbReportSelection.StyleDisabled.Header.Angle = 90;
            this.m_gbReportSelection.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbReportSelection.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbReportSelection.StyleDisabled.Header.Style = DrasaNix.GradientStyle.FormBackground;
            this.m_gbReportSelection.StyleDisabled.ShowSeparator = true;
            this.m_gbReportSelection.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbReportSelection.StyleNormal.Body.Angle = 90;
            this.m_gbReportSelection.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_gbReportSelection.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_gbReportSelection.StyleNormal.Body.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbReportSelection.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_gbReportSelection.StyleNormal.BorderWidth = 1;
            this.m_gbReportSelection.StyleNormal.Header.Angle = 90;
            this.m_gbReportSelection.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_gbReportSelection.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbReportSelection.StyleNormal.Header.Style = DrasaNix.GradientStyle.FormBackground;
            this.m_gbReportSelection.StyleNormal.ShowSeparator = true;
            this.m_gbReportSelection.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_gbReportSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmdSelectCondition
            // 
            resources.ApplyResources(this.m_cmdSelectCondition, "m_cmdSelectCondition");
            this.m_cmdSelectCondition.BackgroundTexture = null;
            this.m_cmdSelectCondition.Corners.BottomLeft = 3;
            this.m_cmdSelectCondition.Corners.BottomRight = 3;
            this.m_cmdSelectCondition.Corners.TopLeft = 3;
            this.m_cmdSelectCondition.Corners.TopRight = 3;
            this.m_cmdSelectCondition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdSelectCondition.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdSelectCondition.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdSelectCondition.DropDownVisible = false;
            this.m_cmdSelectCondition.Icon = null;
            this.m_cmdSelectCondition.InvalidateStyles = false;
            this.m_cmdSelectCondition.Name = "m_cmdSelectCondition";
            this.m_cmdSelectCondition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdSelectCondition.Click += new System.EventHandler(this.m_cmdSelectCondition_Click);
            // 
            // m_cmdCustomColumns
            // 
            resources.ApplyResources(this.m_cmdCustomColumns, "m_cmdCustomColumns");
            this.m_cmdCustomColumns.BackgroundTexture = null;
            this.m_cmdCustomColumns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCustomColumns.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCustomColumns.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCustomColumns.DropDownVisible = false;
            this.m_cmdCustomColumns.Icon = null;
            this.m_cmdCustomColumns.InvalidateStyles = false;
            this.m_cmdCustomColumns.Name = "m_cmdCustomColumns";
            this.m_cmdCustomColumns.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCustomColumns.Click += new System.EventHandler(this.m_cmdCustomColumns_Click);
            // 
            // m_cmbCenter
            // 
            resources.ApplyResources(this.m_cmbCenter, "m_cmbCenter");
            this.m_cmbCenter.DbField = "Parametro2";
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
            // m_cmbYear
            // 
            this.m_cmbYear.DbField = "Parametro4";
            this.m_cmbYear.DroppedDown = false;
            this.m_cmbYear.InvalidateStyles = false;
            this.m_cmbYear.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbYear, "m_cmbYear");
            this.m_cmbYear.MaxDropDownItems = 8;
            this.m_cmbYear.Name = "m_cmbYear";
            this.m_cmbYear.SelectedIndex = -1;
            this.m_cmbYear.SelectedItem = null;
            this.m_cmbYear.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbYear.StyleDisabled")));
            this.m_cmbYear.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbYear.StyleError")));
            this.m_cmbYear.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbYear.StyleFocused")));
            this.m_cmbYear.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbYear.StyleNormal")));
            // 
            // m_cmbFromMonth
            // 
            this.m_cmbFromMonth.DbField = "Parametro3";
            this.m_cmbFromMonth.DroppedDown = false;
            this.m_cmbFromMonth.InvalidateStyles = false;
            this.m_cmbFromMonth.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbFromMonth, "m_cmbFromMonth");
            this.m_cmbFromMonth.MaxDropDownItems = 8;
            this.m_cmbFromMonth.Name = "m_cmbFromMonth";
            this.m_cmbFromMonth.SelectedIndex = -1;
            this.m_cmbFromMonth.SelectedItem = null;
            this.m_cmbFromMonth.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbFromMonth.StyleDisabled")));
            this.m_cmbFromMonth.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbFromMonth.StyleError")));
            this.m_cmbFromMonth.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbFromMonth.StyleFocused")));
            this.m_cmbFromMonth.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbFromMonth.StyleNormal")));
            // 
            // m_cmbDepartment
            // 
            this.m_cmbDepartment.DbField = "Parametro1";
            this.m_cmbDepartment.DroppedDown = false;
            this.m_cmbDepartment.InvalidateStyles = false;
            this.m_cmbDepartment.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbDepartment, "m_cmbDepartment");
            this.m_cmbDepartment.MaxDropDownItems = 8;
            this.m_cmbDepartment.Name = "m_cmbDepartment";
            this.m_cmbDepartment.SelectedIndex = -1;
            this.m_cmbDepartment.SelectedItem = null;
            this.m_cmbDepartment.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleDisabled")));
            this.m_cmbDepartment.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleError")));
            this.m_cmbDepartment.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleFocused")));
            this.m_cmbDepartment.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleNormal")));
            // 
            // m_lblYear
            // 
            resources.ApplyResources(this.m_lblYear, "m_lblYear");
            this.m_lblYear.Name = "m_lblYear";
            // 
            // m_lblCenter
            // 
            resources.ApplyResources(this.m_lblCenter, "m_lblCenter");
            this.m_lblCenter.Name = "m_lblCenter";
            // 
            // m_lblMonth
            // 
            resources.ApplyResources(this.m_lblMonth, "m_lblMonth");
            this.m_lblMonth.Name = "m_lblMonth";
            // 
            // m_cmbEmployeeFrom
            // 
            resources.ApplyResources(this.m_cmbEmployeeFrom, "m_cmbEmployeeFrom");
            this.m_cmbEmployeeFrom.DbField = "Desde";
            this.m_cmbEmployeeFrom.IsDbNullable = false;
            this.m_cmbEmployeeFrom.Name = "m_cmbEmployeeFrom";
            this.m_cmbEmployeeFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmployeeFrom_SelectedIndexChanged);
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
            this.m_lblDepartment.Name = "m_lblDepartment";
            // 
            // m_lblEmployeeTo
            // 
            resources.ApplyResources(this.m_lblEmployeeTo, "m_lblEmployeeTo");
            this.m_lblEmployeeTo.Name = "m_lblEmployeeTo";
            // 
            // m_txtTitle
            // 
            this.m_txtTitle.AcceptsReturn = false;
            this.m_txtTitle.AcceptsTab = false;
            resources.ApplyResources(this.m_txtTitle, "m_txtTitle");
            this.m_txtTitle.DataType = DrasaNix.TypeAllowed.Any;
            this.m_txtTitle.DbField = "Titulo";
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
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.FormBackground;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.FormBackground;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.FormBackground;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.FormBackground;
            this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblEmployeeFrom
            // 
            resources.ApplyResources(this.m_lblEmployeeFrom, "m_lblEmployeeFrom");
            this.m_lblEmployeeFrom.Name = "m_lblEmployeeFrom";
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
            // 
            // m_cmbEmployeeTo
            // 
            resources.ApplyResources(this.m_cmbEmployeeTo, "m_cmbEmployeeTo");
            this.m_cmbEmployeeTo.DbField = "Hasta";
            this.m_cmbEmployeeTo.IsDbNullable = false;
            this.m_cmbEmployeeTo.Name = "m_cmbEmployeeTo";
            // 
            // m_timeCheckReport
            // 
            this.m_timeCheckReport.EngineVersion = Stimulsoft.Report.Engine.StiEngineVersion.EngineV2;
            this.m_timeCheckReport.ReferencedAssemblies = new string[] {
        "System.Dll",
        "System.Drawing.Dll",
        "System.Windows.Forms.Dll",
        "System.Data.Dll",
        "System.Xml.Dll",
        "Stimulsoft.Controls.Dll",
        "Stimulsoft.Base.Dll",
        "Stimulsoft.Report.Dll"};
            this.m_timeCheckReport.ReportAlias = "Report";
            this.m_timeCheckReport.ReportGuid = "24adff09a683437fb7cdcd52d69418ed";
            this.m_timeCheckReport.ReportName = "Report";
            this.m_timeCheckReport.ReportSource = resources.GetString("m_timeCheckReport.ReportSource");
            this.m_timeCheckReport.ReportUnit = Stimulsoft.Report.StiReportUnitType.Centimeters;
            this.m_timeCheckReport.ScriptLanguage = Stimulsoft.Report.StiReportLanguageType.CSharp;
            // 
            // TimeCheckReport4
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbReportSelection);
            this.MaximumSize = new System.Drawing.Size(623, 260);
            this.MinimumSize = new System.Drawing.Size(623, 260);
            this.Name = "TimeCheckReport4";
            this.m_gbReportSelection.ResumeLayout(false);
            this.m_gbReportSelection.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
