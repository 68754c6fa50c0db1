using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DrasaNix;
using TelneBex.Forms;

namespace CroatianTimeCheck
{
    public class TimeCheckReport : TelneBex.ReportSelectionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TimeCheckReport));
            this.m_gbReportSelection = new LiteGroup();
            this.m_cmdSelectCondition = new LiteButton();
            this.m_cmdCustomColumns = new LiteButton();
            this.m_cmbCenter = new LiteComboBox();
            this.m_cmbYear = new LiteComboBox();
            this.m_cmbMonth = new LiteComboBox();
            this.m_cmbDepartment = new LiteComboBox();
            this.m_lblYear = new System.Windows.Forms.Label();
            this.m_lblCenter = new System.Windows.Forms.Label();
            this.m_lblMonth = new System.Windows.Forms.Label();
            this.m_cmbEmployeeFrom = new ComboPlusSearchButton();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_lblEmployeeTo = new System.Windows.Forms.Label();
            this.m_txtTitle = new LiteTextBox();
            this.m_lblEmployeeFrom = new System.Windows.Forms.Label();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_cmbEmployeeTo = new ComboPlusSearchButton();
            this.m_timeCheckReport = new Stimulsoft.Report.StiReport();
            this.m_gbReportSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbReportSelection
            // 
            resources.ApplyResources(this.m_gbReportSelection, "m_gbReportSelection");
            this.m_gbReportSelection.BackColor = System.Drawing.Color.Transparent;
            this.m_gbReportSelection.BackgroundTexture = null;
            this.m_gbReportSelection.Controls.Add(this.m_cmdSelectCondition);
            this.m_gbReportSelection.Controls.Add(this.m_cmdCustomColumns);
            this.m_gbReportSelection.Controls.Add(this.m_cmbCenter);
            this.m_gbReportSelection.Controls.Add(this.m_cmbYear);
            this.m_gbReportSelection.Controls.Add(this.m_cmbMonth);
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
            this.m_gbReportSelection.StyleDisabled.Body.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_gbReportSelection.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbReportSelection.StyleDisabled.BorderWidth = 1;
            this.m_gbReportSelection.StyleDisabled.Header.Angle = 90;
            this.m_gbReportSelection.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbReportSelection.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbReportSelection.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbReportSelection.StyleDisabled.ShowSeparator = true;
            this.m_gbReportSelection.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbReportSelection.StyleNormal.Body.Angle = 90;
            this.m_gbReportSelection.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_gbReportSelection.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_gbReportSelection.StyleNormal.Body.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_gbReportSelection.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_gbReportSelection.StyleNormal.BorderWidth = 1;
            this.m_gbReportSelection.StyleNormal.Header.Angle = 90;
            this.m_gbReportSelection.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_gbReportSelection.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbReportSelection.StyleNormal.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbReportSelection.StyleNormal.ShowSeparator = true;
            this.m_gbReportSelection.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_gbReportSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmdSelectCondition
            // 
            resources.ApplyResources(this.m_cmdSelectCondition, "m_cmdSelectCondition");
            this.m_cmdSelectCondition.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSelectCondition.BackgroundTexture")));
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
            this.m_cmdCustomColumns.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCustomColumns.BackgroundTexture")));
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
            // m_cmbMonth
            // 
            this.m_cmbMonth.DbField = "Parametro3";
            this.m_cmbMonth.DroppedDown = false;
            this.m_cmbMonth.InvalidateStyles = false;
            this.m_cmbMonth.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbMonth, "m_cmbMonth");
            this.m_cmbMonth.MaxDropDownItems = 8;
            this.m_cmbMonth.Name = "m_cmbMonth";
            this.m_cmbMonth.SelectedIndex = -1;
            this.m_cmbMonth.SelectedItem = null;
            this.m_cmbMonth.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbMonth.StyleDisabled")));
            this.m_cmbMonth.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbMonth.StyleError")));
            this.m_cmbMonth.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbMonth.StyleFocused")));
            this.m_cmbMonth.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbMonth.StyleNormal")));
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
            this.m_cmbEmployeeFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmpFrom_SelectedIndexChanged);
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
            this.m_txtTitle.DataType = DrasaNix.TypeAllowed.None;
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
            this.m_txtTitle.Separator = DrasaNix.DecimalCharacter.Dot;
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Horizontal;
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
            // TimeCheckReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbReportSelection);
            this.MaximumSize = new System.Drawing.Size(623, 260);
            this.MinimumSize = new System.Drawing.Size(623, 260);
            this.Name = "TimeCheckReport";
            this.m_gbReportSelection.ResumeLayout(false);
            this.m_gbReportSelection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Properties

        public override int ColumnCount
        {
            get
            {
                return TotalCustomColumns + 3;
            }
        }

        public override string[] ColumnNames
        {
            get
            {
                string[] columnNames = new string[ColumnCount];
                for (int i = 0; i < TotalCustomColumns; i++)
                {
                    columnNames[i] = m_columnKeys[i] + m_columns[i];
                }
                return columnNames;
            }
        }

        public override NorreTra.Reports.EnumReports ReportTag
        {
            get
            {
                return NorreTra.Reports.EnumReports.CroatianCheckReport;
            }
        }

        public override string Title
        {
            get
            {
                return this.m_txtTitle.Text;
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Controls Declaration

        private LiteGroup m_gbReportSelection;
        private LiteTextBox m_txtTitle;
        private Label m_lblTitle;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployeeTo;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployeeFrom;
        private Label m_lblEmployeeTo;
        private Label m_lblEmployeeFrom;
        private LiteComboBox m_cmbDepartment;
        private Label m_lblDepartment;
        private LiteComboBox m_cmbCenter;
        private Label m_lblCenter;
        private LiteButton m_cmdCustomColumns;
        private LiteComboBox m_cmbMonth;
        private Label m_lblMonth;
        private LiteComboBox m_cmbYear;
        private Label m_lblYear;
        private LiteButton m_cmdSelectCondition;
        private Stimulsoft.Report.StiReport m_timeCheckReport;

        #endregion

        #region Report Columns
        #region Private Variables
        private string[] m_columns;
        private string[] m_columnKeys;
        private List<CheckedColumn> m_listColumnChecked = new List<CheckedColumn>();
        private List<NorreTra.Reports.CustomColumn> m_customColumns;
        private const int TotalCustomColumns = 18;
        #endregion

        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CheckedColumn> CheckedColumnsReport
        {
            get
            {
                return m_listColumnChecked;
            }
            set
            {
                m_listColumnChecked = value;
            }
        }

        public override List<NorreTra.Reports.CustomColumn> CustomColumns
        {
            get { return m_customColumns; }
        }
        #endregion

        #region Constructor
        public TimeCheckReport()
        {
            InitializeComponent();

            LoadMonthCombo();
            LoadYearCombo();
            m_columns = new string[TotalCustomColumns];
            m_columnKeys = new string[TotalCustomColumns];

            m_customColumns = new List<NorreTra.Reports.CustomColumn>();
            for (int i = 0; i < TotalCustomColumns; i++)
            {
                m_customColumns.Add(new NorreTra.Reports.CustomColumn()
                {
                    Data = string.Empty,
                    DbField = "Parametro" + (i + 5).ToString(),
                });
            }
        }
        #endregion
        #endregion

        #region Methods
        internal string GetColumnKey(int i)
        {
            return m_columnKeys[i];
        }

        public override void ClearScreen()
        {
            this.newRecord = true;
            this.m_currentReport = m_reportManager.CreateEmptyReport(NorreTra.Reports.EnumReports.CroatianCheckReport, ZallaTec.UserInfo.Id);

            m_txtTitle.Text = "Izvještaj evidencije radnog vremena";
            m_cmbMonth.SelectItem(DateTime.Today.Month.ToString());
            m_cmbYear.SelectItem(DateTime.Today.Year.ToString());

            if (ComboManager.CanOnlySeeMyself)
            {
                m_cmbEmployeeFrom.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeCode);
                m_cmbEmployeeTo.SelectedIndex = 0;
                m_cmbEmployeeFrom.Enabled = false;
                m_cmbEmployeeTo.Enabled = false;
            }
            else
            {
                m_cmbEmployeeFrom.SelectedIndex = 0;
                m_cmbEmployeeTo.SelectedIndex = 0;
            }

            if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
            {
                m_cmbDepartment.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeDepartment);
                m_cmbDepartment.Enabled = false;
            }
            else
            {
                m_cmbDepartment.SelectedIndex = 0;
            }

            if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter)
            {
                m_cmbCenter.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeCenter);
                m_cmbCenter.Enabled = false;
            }
            else
            {
                m_cmbCenter.SelectedIndex = 0;
            }
        }

        public string GetColumn(int i)
        {
            return m_columns[i];
        }

        public void SetFromEmployeeItems(DrasaNix.ImageComboItem[] items)
        {
            m_cmbEmployeeFrom.Clear();
            m_cmbEmployeeFrom.AddItem(NorreTra.Idioma.NoneTexts.EmployeeAll, "All");
            m_cmbEmployeeFrom.AddRange(items);
        }

        public void SetToEmployeeItems(DrasaNix.ImageComboItem[] items)
        {
            m_cmbEmployeeTo.Clear();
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

        #region Month
        private void LoadMonthCombo()
        {
            ComboManager.FillMonthCombo(m_cmbMonth, true);
        }
        #endregion
        #region Year
        private void LoadYearCombo()
        {
            ComboManager.FillYearsCombo(m_cmbYear, true);
        }
        #endregion

        public override void LoadReport(string reportId)
        {
            try
            {
                this.m_currentReport = m_reportManager.LoadReport(reportId);
                this.m_currentReport.GetColumnModel().LoadConditionFromReport(reportId);
                this.m_currentReport.GetColumnModel().LoadColumnsFromReport(reportId);
                this.newRecord = false;
                m_txtTitle.Text = this.m_currentReport.Title;

                foreach (TelneBex.Reports.SingleReportSetting setting in this.m_currentReport.Settings.Settings)
                {
                    FillDataInView(setting);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FillDataInView(TelneBex.Reports.SingleReportSetting setting)
        {
            switch (setting.Field)
            {
                case "Desde":
                    if (ComboManager.CanOnlySeeMyself) break;
                    m_cmbEmployeeFrom.SelectItem(setting.Value);
                    break;
                case "Hasta":
                    if (ComboManager.CanOnlySeeMyself) break;
                    m_cmbEmployeeTo.SelectItem(setting.Value);
                    break;
                case "Centro":
                    {
                        if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter
                            && setting.Value != ZallaTec.Privileges.ActivePrivileges.EmployeeCenter)
                            break;

                        m_cmbCenter.SelectItem(setting.Value);
                    }
                    break;
                case "Departamento":
                    {
                        if (ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment
                            && setting.Value != ZallaTec.Privileges.ActivePrivileges.EmployeeDepartment)
                            break;

                        m_cmbDepartment.SelectItem(setting.Value);
                    }
                    break;
                case "Mes":
                    {
                        m_cmbMonth.SelectItem(setting.Value);
                    }
                    break;
                case "Anho":
                    {
                        m_cmbYear.SelectItem(setting.Value);
                    }
                    break;
            }
        }

        public override void AddSettings()
        {
            this.AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            this.AddSettingToReport("Desde", this.m_cmbEmployeeFrom.SelectedKey);
            this.AddSettingToReport("Hasta", this.m_cmbEmployeeTo.SelectedKey);
            this.AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
            this.AddSettingToReport("Departamento", this.m_cmbDepartment.SelectedKey);
            AddSettingToReport("Mes", m_cmbMonth.SelectedKey);
            AddSettingToReport("Anho", m_cmbYear.SelectedKey);
        }

        public override bool Save()
        {
            this.m_currentReport.Title = this.m_txtTitle.Text;
            this.m_currentReport.OwnerId = ZallaTec.UserInfo.Id;
            this.AddSettings();
            return this.m_currentReport.SaveReport();
        }

        private void m_selectColsBtn_PerformClick(string[] columnNames)
        {
        }

        protected override void EnableOrientationBtn(bool enable)
        {
        }

        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_cmbEmployeeTo.Enabled = !(m_cmbEmployeeFrom.SelectedIndex == 0);
        }

        private void m_cmdCustomColumns_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.Reports.OrderColView view = ZallaTec.Formularios.Reports.frmCroatianColumnOrder.GetInstance();
            ZallaTec.Formularios.Reports.IOrderController controller = new ZallaTec.Formularios.Reports.OrderController();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(m_currentReport.GetColumnModel());
            m_currentReport.GetColumnModel().LoadColumnsFromType(TelneBex.Reports.ReportColumnType.All);
            m_currentReport.GetColumnModel().LoadColumns();
            ZallaTec.Formularios.Reports.frmCroatianColumnOrder.Open(ZallaTec.frmMain.GetInstance());
        }

        private void m_cmdSelectCondition_Click(object sender, EventArgs e)
        {
            ZallaTec.Formularios.Reports.IConditionalFormulaView view;
            ZallaTec.Formularios.Reports.IConditionalFormulaController controller = new ZallaTec.Formularios.Reports.ConditionalFormulaController();
            view = ZallaTec.Formularios.Reports.frmConditionalFormula.GetInstance();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(this.m_currentReport.GetColumnModel());
            this.m_currentReport.GetColumnModel().LoadColumnTypes();
            this.m_currentReport.GetColumnModel().LoadCondition();
            view.ShowDialog();
        }
        #endregion
    }
}
