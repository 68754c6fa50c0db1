/*
 * Provides the selection panel for a punches report. The host fills the combo boxes, and
 * ClearScreen sets defaults and locks the filters that the user's privileges confine. LoadReport
 * fetches a stored report and replays each setting through FillDataInView, while Save writes the
 * on-screen choices back through AddSettings. Several calls share the same state: m_currentReport
 * is the report object being edited, newRecord marks it as new or existing, ViewCols holds one
 * visibility flag per column, and m_orientation holds the paper orientation. Settings travel as
 * pairs of a key and a string value, so AddSettings and FillDataInView act as a matched writer and
 * reader, and FillDataInView skips stored employee, centre or department values that the
 * privileges rule out.
 */
using System;
using System.Windows.Forms;
using System.Data;
using NorreTra.Reports;
using Stimulsoft.Report.Components;
using Stimulsoft.Base;
using Stimulsoft.Report;


namespace ZallaTec
{
    	/// <summary>
    	/// Privilege flags are read from ComboManager and Privileges.ActivePrivileges each time
    	/// ClearScreen or FillDataInView runs, not once at construction, so each reset and each
    	/// load uses the flags current at that moment.
    	/// </summary>
    	public class PunchesReport : TelneBex.ReportSelectionControl
	    {
            /// <summary>
            /// InitializeComponent runs first, so the two label assignments below replace whatever
            /// text its ApplyResources calls gave the centre and department labels. The colon is
            /// appended here, so a template label Centre shows as Centre:.
            /// </summary>
            public PunchesReport()
            {
                InitializeComponent();
                m_lblCenter.Text = DrasaNix.Template.centerLabel + ":";
                m_lblDepartment.Text = DrasaNix.Template.departmentLabel + ":";
            }

            /// <summary>
            /// Must equal the number of entries in ColumnNames and the length of ViewCols; both are
            /// sized from it.
            /// </summary>
            public override int ColumnCount
            {
                get
                {
                    return 7;
                }
            }

            /// <summary>
            /// Builds a fresh array on every read, so a caller that changes it alters no later
            /// result. Indexes 0 to 6 fix the column order. Adding a name without raising
            /// ColumnCount makes the new index throw IndexOutOfRangeException.
            /// </summary>
            public override string[] ColumnNames
            {
                get
                {
                    string[] names = new string[ColumnCount];
                    names[0] = TelneBex.Idioma.Reporte.Date;
                    names[1] = TelneBex.Idioma.Reporte.Time;
                    names[2] = TelneBex.Idioma.Reporte.Incident;
                    names[3] = TelneBex.Idioma.Reporte.Terminal;
                    names[4] = TelneBex.Idioma.Reporte.Denied;
                    names[5] = TelneBex.Idioma.Reporte.Temperature;
                    names[6] = TelneBex.Idioma.Reporte.Masked;
                    return names;
                }
            }

            public override EnumReports ReportTag
            {
                get
                {
                    // This is the same enum value that ClearScreen passes to CreateEmptyReport
                    // when it makes a fresh report object.
                    return EnumReports.PunchesReport;
                }
            }

            public override string Title
            {
                get
                {
                    // Read live from the text box, so it includes edits not yet saved; Save copies
                    // the same text into m_currentReport.
                    return m_txtTitle.Text;
                }
            }

            /// <summary>
            /// Ownership is reassigned to the current user on every save, including saves of a
            /// loaded report.
            /// </summary>
            public override bool Save()
            {
                m_currentReport.Title = m_txtTitle.Text;
                m_currentReport.OwnerId = UserInfo.Id;
                // AddSettings must run before SaveReport so that the stored settings reflect the
                // controls at this moment. The method returns whatever SaveReport reports.
                AddSettings();
                return m_currentReport.SaveReport();
            }

            /// <summary>
            /// The keys written here must match the cases in FillDataInView exactly, or a saved
            /// value is silently dropped on reload. Dates and times go through Conversor so the
            /// stored text round-trips.
            /// </summary>
            public override void AddSettings()
            {
                AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
                AddSettingToReport("Desde", m_cmbEmpFrom.SelectedKey);
                AddSettingToReport("Hasta", m_cmbEmpTo.SelectedKey);
                AddSettingToReport("Centro", m_cmbCenter.SelectedKey);
                AddSettingToReport("Departamento", m_cmbDepartment.SelectedKey);
                AddSettingToReport("FechaDesde", Utils.Conversor.DateToString(m_timePickerFrom.Value));
                AddSettingToReport("FechaHasta", Utils.Conversor.DateToString(m_timePickerTo.Value));
                AddSettingToReport("Terminal", m_cmbTerminal.SelectedKey);
                AddSettingToReport("Incidencia", m_cmbEvent.SelectedKey);
                AddSettingToReport("HoraDesde", Utils.Conversor.TimeToString(m_udTimeFrom.Value));
                AddSettingToReport("HoraHasta", Utils.Conversor.TimeToString(m_udTimeTo.Value));
                // OrdenarPor stores a designer key, "0" for icOrderByEmployee or "1" for
                // icOrderByDateTime. FiltroPor stores one of all, attendance, access, temperature
                // or masked.
                AddSettingToReport("OrdenarPor", m_cmbOrderBy.SelectedKey);
                AddSettingToReport("FiltroPor", m_cmbFilterBy.SelectedKey);
            }

            /// <summary>
            /// A failure anywhere, such as an unknown id or an unparsable stored value, is reported
            /// in a message box; settings applied before the failure stay on screen.
            /// </summary>
            public override void LoadReport(string reportId)
            {
                try
                {
                    // If this throws, m_currentReport, newRecord and every control keep their
                    // previous state, because none of the lines below has run yet.
                    m_currentReport = m_reportManager.LoadReport(reportId);
                    // Clearing newRecord marks the panel as editing an existing report, so later
                    // saves update it.
                    newRecord = false;
                    m_txtTitle.Text = m_currentReport.Title;
                    // Settings are applied in stored order, one control each; unknown keys fall to
                    // the default case and are ignored.
                    foreach (TelneBex.Reports.SingleReportSetting sett in m_currentReport.Settings.Settings)
                    {
                        this.FillDataInView(sett);
                    }
                }
                catch (Exception e)
                {
                    // The box uses the host form's title as its caption and shows the exception
                    // message unchanged.
                    MessageBox.Show(e.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Maps one stored key to one control. A C# string switch compares with exact,
            /// case-sensitive equality, so "desde" would not match "Desde". The privilege guards
            /// mirror the locks ClearScreen sets, so a report saved by a user with wider scope is
            /// narrowed when a confined user opens it.
            /// </summary>
            private void FillDataInView(TelneBex.Reports.SingleReportSetting setting)
            {
                switch (setting.Field)
                {
                    case "Desde":
                        // Own-data users keep the employee range ClearScreen forced.
                        if (ComboManager.CanOnlySeeMyself) { break; }
                        m_cmbEmpFrom.SelectItem(setting.Value);
                        break;
                    case "Hasta":
                        if (ComboManager.CanOnlySeeMyself) { break; }
                        m_cmbEmpTo.SelectItem(setting.Value);
                        break;
                    case "Centro":
                        // A user confined to one centre keeps the centre ClearScreen forced; a
                        // saved report naming another centre is ignored rather than widening what
                        // they see.
                        if (Privileges.ActivePrivileges.CanSeeEmployeesCenter &&
                            setting.Value != Privileges.ActivePrivileges.EmployeeCenter) { break; }
                        m_cmbCenter.SelectItem(setting.Value);
                        break;
                    case "Departamento":
                        // Same rule as the centre: a saved department is applied only if it
                        // matches the user's own department or the user is not confined to one.
                        if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment &&
                            setting.Value != Privileges.ActivePrivileges.EmployeeDepartment) { break; }
                        m_cmbDepartment.SelectItem(setting.Value);
                        break;
                    case "FechaDesde":
                        // Conversor.StringToDate reverses the DateToString call in AddSettings;
                        // the two time cases below do the same with StringToTime.
                        m_timePickerFrom.Value = Utils.Conversor.StringToDate(setting.Value);
                        break;
                    case "FechaHasta":
                        m_timePickerTo.Value = Utils.Conversor.StringToDate(setting.Value);
                        break;
                    case "Terminal":
                        m_cmbTerminal.SelectItem(setting.Value);
                        break;
                    case "Incidencia":
                        m_cmbEvent.SelectItem(setting.Value);
                        break;
                    case "HoraDesde":
                        m_udTimeFrom.Value = Utils.Conversor.StringToTime(setting.Value);
                        break;
                    case "HoraHasta":
                        m_udTimeTo.Value = Utils.Conversor.StringToTime(setting.Value);
                        break;
                    case "OrdenarPor":
                        m_cmbOrderBy.SelectItem(setting.Value);
                        break;
                    case "FiltroPor":
                        m_cmbFilterBy.SelectItem(setting.Value);
                        break;
                    default:
                        break;
                }

            }


            /// <summary>
            /// Allocates ViewCols with ColumnCount flags, here 7, all set to true, which is the
            /// same state the end of ClearScreen leaves.
            /// </summary>
            private void InitializeToViewArray()
            {
                ViewCols = new bool[ColumnCount];
                for (int i = 0; i < ViewCols.Length; i++)
                {
                    ViewCols[i] = true;
                }
            }

        #region Override members

            public override void ClearScreen()
            {
                // Setting newRecord here marks the panel as holding a new report; only LoadReport
                // clears it again.
                newRecord = true;
                m_txtTitle.Text = TelneBex.Idioma.Reporte.PunchesReport;
                // Index 0 is the fixed entry each Set...Items method adds first. For m_cmbOrderBy,
                // whose items come from the designer, index 0 is icOrderByEmployee with key "0".
                m_cmbEmpFrom.SelectedIndex = 0;
                m_cmbEmpTo.SelectedIndex = 0;
                m_cmbEvent.SelectedIndex = 0;
                m_cmbTerminal.SelectedIndex = 0;
                m_cmbCenter.SelectedIndex = 0;
                m_cmbDepartment.SelectedIndex = 0;
                m_cmbTerminal.SelectedIndex = 0;
                m_cmbOrderBy.SelectedIndex = 0;
                // Whole day by default: 00:00:00 to 23:59:59, so no punch time is excluded until
                // the user narrows it.
                m_udTimeFrom.Value = new TimeSpan(0, 0, 0);
                m_udTimeTo.Value = new TimeSpan(23, 59, 59);
                // First day of the current month; together with the next line the default span is
                // the whole month, for example 1 to 30 April.
                m_timePickerFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Now.Month, 1);
                // DaysInMonth returns 28 to 31 from the year and month, so the end date is the
                // month's last day, for example 29 in a leap-year February.
                m_timePickerTo.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month));

                // A fresh report object owned by the current user replaces any loaded one, so a
                // later Save creates a new record instead of overwriting the previous report.
                m_currentReport = m_reportManager.CreateEmptyReport(EnumReports.PunchesReport, UserInfo.Id);

                // Own-data users get their own code in the "from" box and both employee boxes
                // locked, so neither saving nor loading can widen the range past themselves.
                if (ComboManager.CanOnlySeeMyself)
                {
                    m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                    m_cmbEmpTo.SelectedIndex = 0;
                    // The Enabled flags are set after the selections because the attached
                    // SelectedIndexChanged handler recomputes m_cmbEmpTo.Enabled whenever the from
                    // box changes index. Disabling both boxes afterwards keeps them locked.
                    m_cmbEmpFrom.Enabled = false;
                    m_cmbEmpTo.Enabled = false;
                }
                else
                {
                    m_cmbEmpFrom.SelectedIndex = 0;
                    m_cmbEmpTo.SelectedIndex = 0;
                }
                // A set flag confines the user to their own department: the box is pinned to
                // EmployeeDepartment and disabled, and FillDataInView skips any other stored
                // department. The centre block below follows the same pattern with EmployeeCenter.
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

                // Every column starts visible; ViewCols has one flag per ColumnNames entry.
                ViewCols = new bool[ColumnCount];
                for (int i = 0; i < ViewCols.Length; i++)
                {
                    ViewCols[i] = true;
                }
                // The paper orientation resets to portrait; AddSettings stores it as its integer
                // value.
                m_orientation = StiPageOrientation.Portrait;
            }
        #endregion

            public void SetFromEmployeeItems(DrasaNix.ImageComboItem[] items)
            {
                // Each Set...Items method must run before ClearScreen or LoadReport, since those
                // select index 0 or look items up by key. Index 0 is always the fixed "All" entry.
                m_cmbEmpFrom.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
                m_cmbEmpFrom.AddRange(items);
            }

            public void SetToEmployeeItems(DrasaNix.ImageComboItem[] items)
            {
                // The "to" list starts with "None" rather than "All"; with it selected the range
                // reduces to the single "from" employee or to everyone.
                m_cmbEmpTo.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
                m_cmbEmpTo.AddRange(items);
            }

            public void SetDepartmentItems(DrasaNix.ImageComboItem[] items)
            {
                m_cmbDepartment.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
                m_cmbDepartment.AddRange(items);
            }

            public void SetCenterItems(DrasaNix.ImageComboItem[] items)
            {
                m_cmbCenter.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
                m_cmbCenter.AddRange(items);
            }

            public void SetIncidentItems(DrasaNix.ImageComboItem[] items)
            {
                m_cmbEvent.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
                m_cmbEvent.AddRange(items);
            }

            public void SetTerminalItems(DrasaNix.ImageComboItem[] items)
            {
                m_cmbTerminal.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
                m_cmbTerminal.AddRange(items);
            }

            protected override void EnableOrientationBtn(bool enable)
            {
                // Delegates to the single viewer window returned by
                // frmCheckReportView.GetInstance, so the button state changes in that window, not
                // on this panel.
                frmCheckReportView.GetInstance().EnableOrientationBtn(enable);
            }

            #region Suceso de controles
                private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
                {
                    // Index 0 is the "All" entry added by SetFromEmployeeItems; with every
                    // employee chosen the "to" bound means nothing, so it is disabled.
                    m_cmbEmpTo.Enabled = (m_cmbEmpFrom.SelectedIndex != 0);
                }

                private void AccessPunches_Resize(object sender, EventArgs e)
                {
                    // Any resize snaps the panel back to 539 by 188, keeping the designer layout
                    // fixed inside its host.
                    Size = new System.Drawing.Size(539, 188);
                }
                /// <summary>
                /// This is the handler InitializeComponent attaches; the handler above has the same
                /// body but no attachment shown here.
                /// </summary>
                private void m_cmbEmpFrom_SelectedIndexChanged_1(object sender, EventArgs e)
                {
                    m_cmbEmpTo.Enabled = (m_cmbEmpFrom.SelectedIndex != 0);
                }
            #endregion
        #region Component Designer generated code
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Container that holds every label and input of the panel, all added in
        /// InitializeComponent. It is the only control added directly to the panel itself.
        /// </summary>
        private DrasaNix.LiteGroup m_group;

        internal DrasaNix.LiteComboBox m_cmbEvent;
        internal System.Windows.Forms.Label m_lblEvent;
        internal DrasaNix.LiteComboBox m_cmbTerminal;
        internal System.Windows.Forms.Label m_lblTerminal;
        internal DrasaNix.LiteComboBox m_cmbCenter;
        internal System.Windows.Forms.Label m_lblCenter;
        /// <summary>
        /// The employee range boxes get their lists at run time from SetFromEmployeeItems and
        /// SetToEmployeeItems, not from the designer.
        /// </summary>
        internal TelneBex.Forms.ComboPlusSearchButton m_cmbEmpTo;
        private System.Windows.Forms.Label m_lblEmpTo;
        private System.Windows.Forms.Label m_lblEmpFrom;
        private DrasaNix.LiteTextBox m_txtTitle;
        private System.Windows.Forms.Label m_lblTitle;
        internal DrasaNix.LiteDateTimePicker m_timePickerTo;
        internal System.Windows.Forms.Label m_lblDateTo;
        internal DrasaNix.LiteDateTimePicker m_timePickerFrom;
        internal System.Windows.Forms.Label m_lblDateFrom;
        internal System.Windows.Forms.Label m_lblDepartment;
        /// <summary>
        /// Time spinners holding TimeSpan values. The designer starts both at 00:00:00, and
        /// ClearScreen then sets the upper one to 23:59:59.
        /// </summary>
        private DrasaNix.LiteTimeSpanUpDown m_udTimeTo;
        private DrasaNix.LiteTimeSpanUpDown m_udTimeFrom;
        internal System.Windows.Forms.Label m_lblTimeTo;
        internal System.Windows.Forms.Label m_lblTimeFrom;
        internal TelneBex.Forms.ComboPlusSearchButton m_cmbEmpFrom;
        internal DrasaNix.LiteComboBox m_cmbDepartment;
        internal DrasaNix.LiteComboBox m_cmbOrderBy;
        internal System.Windows.Forms.Label label1;
        /// <summary>
        /// Order-by entries; their keys "0" and "1" are the values AddSettings stores under
        /// OrdenarPor.
        /// </summary>
        private DrasaNix.ImageComboItem icOrderByEmployee;
        private DrasaNix.ImageComboItem icOrderByDateTime;
        internal System.Windows.Forms.Label label2;
        internal DrasaNix.LiteComboBox m_cmbFilterBy;
        /// <summary>
        /// Filter entries in display order. InitializeComponent gives them the keys all,
        /// attendance, access, temperature and masked, which AddSettings stores under FiltroPor.
        /// </summary>
        private DrasaNix.ImageComboItem imageComboItem1;
        private DrasaNix.ImageComboItem imageComboItem2;
        private DrasaNix.ImageComboItem imageComboItem3;
        private DrasaNix.ImageComboItem imageComboItem4;
        private DrasaNix.ImageComboItem imageComboItem5;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only when disposing is true and it is not null.
            // base.Dispose runs in every case, so the inherited cleanup still happens.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, applies position and text from this type's resources through
        /// ApplyResources, and nests the controls in m_group. SuspendLayout and ResumeLayout
        /// bracket the setup so layout runs once at the end. Two events are wired here: the
        /// from-employee box to m_cmbEmpFrom_SelectedIndexChanged_1, and Resize to
        /// AccessPunches_Resize. m_cmbFilterBy starts on its first item, key all, and the other
        /// designer combos start with SelectedIndex -1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PunchesReport));
            m_group = new DrasaNix.LiteGroup();
            label2 = new System.Windows.Forms.Label();
            m_cmbFilterBy = new DrasaNix.LiteComboBox();
            imageComboItem1 = new DrasaNix.ImageComboItem();
            imageComboItem2 = new DrasaNix.ImageComboItem();
            imageComboItem3 = new DrasaNix.ImageComboItem();
            imageComboItem4 = new DrasaNix.ImageComboItem();
            imageComboItem5 = new DrasaNix.ImageComboItem();
            m_cmbOrderBy = new DrasaNix.LiteComboBox();
            icOrderByEmployee = new DrasaNix.ImageComboItem();
            icOrderByDateTime = new DrasaNix.ImageComboItem();
            m_udTimeTo = new DrasaNix.LiteTimeSpanUpDown();
            m_udTimeFrom = new DrasaNix.LiteTimeSpanUpDown();
            m_cmbEvent = new DrasaNix.LiteComboBox();
            m_lblEvent = new System.Windows.Forms.Label();
            m_cmbTerminal = new DrasaNix.LiteComboBox();
            m_lblTerminal = new System.Windows.Forms.Label();
            m_cmbCenter = new DrasaNix.LiteComboBox();
            m_lblCenter = new System.Windows.Forms.Label();
            m_cmbEmpTo = new TelneBex.Forms.ComboPlusSearchButton();
            m_lblEmpTo = new System.Windows.Forms.Label();
            m_lblEmpFrom = new System.Windows.Forms.Label();
            m_txtTitle = new DrasaNix.LiteTextBox();
            m_lblTitle = new System.Windows.Forms.Label();
            m_timePickerTo = new DrasaNix.LiteDateTimePicker();
            m_lblTimeTo = new System.Windows.Forms.Label();
            m_lblDateTo = new System.Windows.Forms.Label();
            m_lblTimeFrom = new System.Windows.Forms.Label();
            m_timePickerFrom = new DrasaNix.LiteDateTimePicker();
            m_lblDateFrom = new System.Windows.Forms.Label();
            m_lblDepartment = new System.Windows.Forms.Label();
            m_cmbEmpFrom = new TelneBex.Forms.ComboPlusSearchButton();
            m_cmbDepartment = new DrasaNix.LiteComboBox();
            label1 = new System.Windows.Forms.Label();
            m_group.SuspendLayout();
            SuspendLayout();
            // 
            // m_group
            // 
            resources.ApplyResources(m_group, "m_group");
            m_group.BackColor = System.Drawing.Color.Transparent;
            m_group.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            m_group.Controls.Add(label2);
            m_group.Controls.Add(m_cmbFilterBy);
            m_group.Controls.Add(m_cmbOrderBy);
            m_group.Controls.Add(m_udTimeTo);
            m_group.Controls.Add(m_udTimeFrom);
            m_group.Controls.Add(m_cmbEvent);
            m_group.Controls.Add(m_lblEvent);
            m_group.Controls.Add(m_cmbTerminal);
            m_group.Controls.Add(m_lblTerminal);
            m_group.Controls.Add(m_cmbCenter);
            m_group.Controls.Add(m_lblCenter);
            m_group.Controls.Add(m_cmbEmpTo);
            m_group.Controls.Add(m_lblEmpTo);
            m_group.Controls.Add(m_lblEmpFrom);
            m_group.Controls.Add(m_txtTitle);
            m_group.Controls.Add(m_lblTitle);
            m_group.Controls.Add(m_timePickerTo);
            m_group.Controls.Add(m_lblTimeTo);
            m_group.Controls.Add(m_lblDateTo);
            m_group.Controls.Add(m_lblTimeFrom);
            m_group.Controls.Add(m_timePickerFrom);
            m_group.Controls.Add(m_lblDateFrom);
            m_group.Controls.Add(m_lblDepartment);
            m_group.Controls.Add(m_cmbEmpFrom);
            m_group.Controls.Add(m_cmbDepartment);
            m_group.Controls.Add(label1);
            m_group.ForeColor = System.Drawing.Color.Black;
            m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            m_group.HeaderSize = 16;
            m_group.Icon = null;
            m_group.InvalidateStyles = false;
            m_group.Name = "m_group";
            m_group.StyleDisabled.Body.Angle = 90;
            m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Glass;
            m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            m_group.StyleDisabled.BorderWidth = 1;
            m_group.StyleDisabled.Header.Angle = 90;
            m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            m_group.StyleDisabled.ShowSeparator = true;
            m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            m_group.StyleNormal.Body.Angle = 90;
            m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(216, 228, 242);
            m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
            m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.Glass;
            m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
            m_group.StyleNormal.BorderWidth = 1;
            m_group.StyleNormal.Header.Angle = 90;
            m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
            m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            m_group.StyleNormal.ShowSeparator = true;
            m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
            m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // m_cmbFilterBy
            // 
            m_cmbFilterBy.Corners.BottomLeft = 3;
            m_cmbFilterBy.Corners.BottomRight = 3;
            m_cmbFilterBy.Corners.TopLeft = 3;
            m_cmbFilterBy.Corners.TopRight = 3;
            m_cmbFilterBy.DbField = null;
            m_cmbFilterBy.DroppedDown = false;
            m_cmbFilterBy.InvalidateStyles = false;
            m_cmbFilterBy.IsDbNullable = false;
            m_cmbFilterBy.Items.AddRange(new object[] {
            imageComboItem1,
            imageComboItem2,
            imageComboItem3,
            imageComboItem4,
            imageComboItem5});
            resources.ApplyResources(m_cmbFilterBy, "m_cmbFilterBy");
            m_cmbFilterBy.MaxDropDownItems = 8;
            m_cmbFilterBy.Name = "m_cmbFilterBy";
            m_cmbFilterBy.SelectedIndex = 0;
            m_cmbFilterBy.SelectedItem = imageComboItem1;
            m_cmbFilterBy.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbFilterBy.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbFilterBy.StyleDisabled.BorderWidth = 1;
            m_cmbFilterBy.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbFilterBy.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbFilterBy.StyleDisabled.TextColor = System.Drawing.Color.Black;
            m_cmbFilterBy.StyleError.BackColor = System.Drawing.Color.White;
            m_cmbFilterBy.StyleError.BorderColor = System.Drawing.Color.Black;
            m_cmbFilterBy.StyleError.BorderWidth = 1;
            m_cmbFilterBy.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbFilterBy.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbFilterBy.StyleError.TextColor = System.Drawing.Color.Black;
            m_cmbFilterBy.StyleFocused.BackColor = System.Drawing.Color.White;
            m_cmbFilterBy.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbFilterBy.StyleFocused.BorderWidth = 1;
            m_cmbFilterBy.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbFilterBy.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbFilterBy.StyleFocused.TextColor = System.Drawing.Color.Black;
            m_cmbFilterBy.StyleNormal.BackColor = System.Drawing.Color.White;
            m_cmbFilterBy.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_cmbFilterBy.StyleNormal.BorderWidth = 1;
            m_cmbFilterBy.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbFilterBy.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbFilterBy.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // imageComboItem1
            // 
            imageComboItem1.Image = null;
            resources.ApplyResources(imageComboItem1, "imageComboItem1");
            imageComboItem1.Key = "all";
            // 
            // imageComboItem2
            // 
            imageComboItem2.Image = null;
            resources.ApplyResources(imageComboItem2, "imageComboItem2");
            imageComboItem2.Key = "attendance";
            // 
            // imageComboItem3
            // 
            imageComboItem3.Image = null;
            resources.ApplyResources(imageComboItem3, "imageComboItem3");
            imageComboItem3.Key = "access";
            // 
            // imageComboItem4
            // 
            imageComboItem4.Image = null;
            resources.ApplyResources(imageComboItem4, "imageComboItem4");
            imageComboItem4.Key = "temperature";
            // 
            // imageComboItem5
            // 
            imageComboItem5.Image = null;
            resources.ApplyResources(imageComboItem5, "imageComboItem5");
            imageComboItem5.Key = "masked";
            // 
            // m_cmbOrderBy
            // 
            m_cmbOrderBy.DbField = null;
            m_cmbOrderBy.DroppedDown = false;
            m_cmbOrderBy.InvalidateStyles = false;
            m_cmbOrderBy.IsDbNullable = false;
            m_cmbOrderBy.Items.AddRange(new object[] {
            icOrderByEmployee,
            icOrderByDateTime});
            resources.ApplyResources(m_cmbOrderBy, "m_cmbOrderBy");
            m_cmbOrderBy.MaxDropDownItems = 8;
            m_cmbOrderBy.Name = "m_cmbOrderBy";
            m_cmbOrderBy.SelectedIndex = -1;
            m_cmbOrderBy.SelectedItem = null;
            m_cmbOrderBy.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbOrderBy.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbOrderBy.StyleDisabled.BorderWidth = 1;
            m_cmbOrderBy.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbOrderBy.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbOrderBy.StyleDisabled.TextColor = System.Drawing.Color.Black;
            m_cmbOrderBy.StyleError.BackColor = System.Drawing.Color.White;
            m_cmbOrderBy.StyleError.BorderColor = System.Drawing.Color.Black;
            m_cmbOrderBy.StyleError.BorderWidth = 1;
            m_cmbOrderBy.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbOrderBy.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbOrderBy.StyleError.TextColor = System.Drawing.Color.Black;
            m_cmbOrderBy.StyleFocused.BackColor = System.Drawing.Color.White;
            m_cmbOrderBy.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbOrderBy.StyleFocused.BorderWidth = 1;
            m_cmbOrderBy.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbOrderBy.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbOrderBy.StyleFocused.TextColor = System.Drawing.Color.Black;
            m_cmbOrderBy.StyleNormal.BackColor = System.Drawing.Color.White;
            m_cmbOrderBy.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_cmbOrderBy.StyleNormal.BorderWidth = 1;
            m_cmbOrderBy.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbOrderBy.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbOrderBy.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // icOrderByEmployee
            // 
            icOrderByEmployee.Image = null;
            resources.ApplyResources(icOrderByEmployee, "icOrderByEmployee");
            icOrderByEmployee.Key = "0";
            // 
            // icOrderByDateTime
            // 
            icOrderByDateTime.Image = null;
            resources.ApplyResources(icOrderByDateTime, "icOrderByDateTime");
            icOrderByDateTime.Key = "1";
            // 
            // m_udTimeTo
            // 
            m_udTimeTo.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            m_udTimeTo.DbField = null;
            m_udTimeTo.DefaultDataType = DrasaNix.DataType.TimeSpan;
            m_udTimeTo.HideWhenDisabled = false;
            m_udTimeTo.InvalidateStyles = false;
            m_udTimeTo.IsDbNullable = false;
            m_udTimeTo.IsNull = false;
            m_udTimeTo.IsNullable = true;
            resources.ApplyResources(m_udTimeTo, "m_udTimeTo");
            m_udTimeTo.Name = "m_udTimeTo";
            m_udTimeTo.StyleButtonsClick.BorderColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleButtonsClick.BorderWidth = 0;
            m_udTimeTo.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeTo.StyleButtonsClick.GradientInfo.Angle = 90;
            m_udTimeTo.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.FromArgb(213, 228, 255);
            m_udTimeTo.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.White;
            m_udTimeTo.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Button;
            m_udTimeTo.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleButtonsDisabled.BorderColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleButtonsDisabled.BorderWidth = 1;
            m_udTimeTo.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeTo.StyleButtonsDisabled.GradientInfo.Angle = 90;
            m_udTimeTo.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.White;
            m_udTimeTo.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.White;
            m_udTimeTo.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
            m_udTimeTo.StyleButtonsDisabled.TextColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleButtonsNormal.BorderColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleButtonsNormal.BorderWidth = 0;
            m_udTimeTo.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeTo.StyleButtonsNormal.GradientInfo.Angle = 90;
            m_udTimeTo.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.FromArgb(192, 212, 247);
            m_udTimeTo.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.White;
            m_udTimeTo.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Button;
            m_udTimeTo.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleButtonsOver.BorderColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleButtonsOver.BorderWidth = 0;
            m_udTimeTo.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeTo.StyleButtonsOver.GradientInfo.Angle = 90;
            m_udTimeTo.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.FromArgb(192, 212, 247);
            m_udTimeTo.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.White;
            m_udTimeTo.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Button;
            m_udTimeTo.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleDisabled.BorderWidth = 1;
            m_udTimeTo.StyleDisabled.DrawInnerButtons = true;
            m_udTimeTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeTo.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo")));
            m_udTimeTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleError.BorderColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleError.BorderWidth = 1;
            m_udTimeTo.StyleError.DrawInnerButtons = true;
            m_udTimeTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeTo.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo1")));
            m_udTimeTo.StyleError.TextColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleFocused.BorderColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleFocused.BorderWidth = 1;
            m_udTimeTo.StyleFocused.DrawInnerButtons = true;
            m_udTimeTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeTo.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo2")));
            m_udTimeTo.StyleFocused.TextColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_udTimeTo.StyleNormal.BorderWidth = 1;
            m_udTimeTo.StyleNormal.DrawInnerButtons = true;
            m_udTimeTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeTo.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo3")));
            m_udTimeTo.StyleNormal.TextColor = System.Drawing.Color.Black;
            m_udTimeTo.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.TimeSpan;
            m_udTimeTo.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_udTimeFrom
            // 
            m_udTimeFrom.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            m_udTimeFrom.DbField = null;
            m_udTimeFrom.DefaultDataType = DrasaNix.DataType.TimeSpan;
            m_udTimeFrom.HideWhenDisabled = false;
            m_udTimeFrom.InvalidateStyles = false;
            m_udTimeFrom.IsDbNullable = false;
            m_udTimeFrom.IsNull = false;
            m_udTimeFrom.IsNullable = true;
            resources.ApplyResources(m_udTimeFrom, "m_udTimeFrom");
            m_udTimeFrom.Name = "m_udTimeFrom";
            m_udTimeFrom.StyleButtonsClick.BorderColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleButtonsClick.BorderWidth = 0;
            m_udTimeFrom.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeFrom.StyleButtonsClick.GradientInfo.Angle = 90;
            m_udTimeFrom.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.FromArgb(213, 228, 255);
            m_udTimeFrom.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.White;
            m_udTimeFrom.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Button;
            m_udTimeFrom.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleButtonsDisabled.BorderColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleButtonsDisabled.BorderWidth = 1;
            m_udTimeFrom.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeFrom.StyleButtonsDisabled.GradientInfo.Angle = 90;
            m_udTimeFrom.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.White;
            m_udTimeFrom.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.White;
            m_udTimeFrom.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
            m_udTimeFrom.StyleButtonsDisabled.TextColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleButtonsNormal.BorderColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleButtonsNormal.BorderWidth = 0;
            m_udTimeFrom.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeFrom.StyleButtonsNormal.GradientInfo.Angle = 90;
            m_udTimeFrom.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.FromArgb(192, 212, 247);
            m_udTimeFrom.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.White;
            m_udTimeFrom.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Button;
            m_udTimeFrom.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleButtonsOver.BorderColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleButtonsOver.BorderWidth = 0;
            m_udTimeFrom.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeFrom.StyleButtonsOver.GradientInfo.Angle = 90;
            m_udTimeFrom.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.FromArgb(192, 212, 247);
            m_udTimeFrom.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.White;
            m_udTimeFrom.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Button;
            m_udTimeFrom.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleDisabled.BorderWidth = 1;
            m_udTimeFrom.StyleDisabled.DrawInnerButtons = true;
            m_udTimeFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeFrom.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo4")));
            m_udTimeFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleError.BorderWidth = 1;
            m_udTimeFrom.StyleError.DrawInnerButtons = true;
            m_udTimeFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeFrom.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo5")));
            m_udTimeFrom.StyleError.TextColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleFocused.BorderColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleFocused.BorderWidth = 1;
            m_udTimeFrom.StyleFocused.DrawInnerButtons = true;
            m_udTimeFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeFrom.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo6")));
            m_udTimeFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_udTimeFrom.StyleNormal.BorderWidth = 1;
            m_udTimeFrom.StyleNormal.DrawInnerButtons = true;
            m_udTimeFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_udTimeFrom.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo7")));
            m_udTimeFrom.StyleNormal.TextColor = System.Drawing.Color.Black;
            m_udTimeFrom.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.TimeSpan;
            m_udTimeFrom.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_cmbEvent
            // 
            m_cmbEvent.DbField = null;
            m_cmbEvent.DroppedDown = false;
            m_cmbEvent.InvalidateStyles = false;
            m_cmbEvent.IsDbNullable = false;
            resources.ApplyResources(m_cmbEvent, "m_cmbEvent");
            m_cmbEvent.MaxDropDownItems = 8;
            m_cmbEvent.Name = "m_cmbEvent";
            m_cmbEvent.SelectedIndex = -1;
            m_cmbEvent.SelectedItem = null;
            m_cmbEvent.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbEvent.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbEvent.StyleDisabled.BorderWidth = 1;
            m_cmbEvent.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbEvent.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbEvent.StyleDisabled.TextColor = System.Drawing.Color.Black;
            m_cmbEvent.StyleError.BackColor = System.Drawing.Color.White;
            m_cmbEvent.StyleError.BorderColor = System.Drawing.Color.Black;
            m_cmbEvent.StyleError.BorderWidth = 1;
            m_cmbEvent.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbEvent.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbEvent.StyleError.TextColor = System.Drawing.Color.Black;
            m_cmbEvent.StyleFocused.BackColor = System.Drawing.Color.White;
            m_cmbEvent.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbEvent.StyleFocused.BorderWidth = 1;
            m_cmbEvent.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbEvent.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbEvent.StyleFocused.TextColor = System.Drawing.Color.Black;
            m_cmbEvent.StyleNormal.BackColor = System.Drawing.Color.White;
            m_cmbEvent.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_cmbEvent.StyleNormal.BorderWidth = 1;
            m_cmbEvent.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbEvent.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbEvent.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblEvent
            // 
            resources.ApplyResources(m_lblEvent, "m_lblEvent");
            m_lblEvent.Name = "m_lblEvent";
            // 
            // m_cmbTerminal
            // 
            m_cmbTerminal.DbField = null;
            m_cmbTerminal.DroppedDown = false;
            m_cmbTerminal.InvalidateStyles = false;
            m_cmbTerminal.IsDbNullable = false;
            resources.ApplyResources(m_cmbTerminal, "m_cmbTerminal");
            m_cmbTerminal.MaxDropDownItems = 8;
            m_cmbTerminal.Name = "m_cmbTerminal";
            m_cmbTerminal.SelectedIndex = -1;
            m_cmbTerminal.SelectedItem = null;
            m_cmbTerminal.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbTerminal.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbTerminal.StyleDisabled.BorderWidth = 1;
            m_cmbTerminal.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbTerminal.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbTerminal.StyleDisabled.TextColor = System.Drawing.Color.Black;
            m_cmbTerminal.StyleError.BackColor = System.Drawing.Color.White;
            m_cmbTerminal.StyleError.BorderColor = System.Drawing.Color.Black;
            m_cmbTerminal.StyleError.BorderWidth = 1;
            m_cmbTerminal.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbTerminal.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbTerminal.StyleError.TextColor = System.Drawing.Color.Black;
            m_cmbTerminal.StyleFocused.BackColor = System.Drawing.Color.White;
            m_cmbTerminal.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbTerminal.StyleFocused.BorderWidth = 1;
            m_cmbTerminal.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbTerminal.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbTerminal.StyleFocused.TextColor = System.Drawing.Color.Black;
            m_cmbTerminal.StyleNormal.BackColor = System.Drawing.Color.White;
            m_cmbTerminal.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_cmbTerminal.StyleNormal.BorderWidth = 1;
            m_cmbTerminal.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbTerminal.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbTerminal.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTerminal
            // 
            resources.ApplyResources(m_lblTerminal, "m_lblTerminal");
            m_lblTerminal.Name = "m_lblTerminal";
            // 
            // m_cmbCenter
            // 
            m_cmbCenter.DbField = null;
            m_cmbCenter.DroppedDown = false;
            m_cmbCenter.InvalidateStyles = false;
            m_cmbCenter.IsDbNullable = false;
            resources.ApplyResources(m_cmbCenter, "m_cmbCenter");
            m_cmbCenter.MaxDropDownItems = 8;
            m_cmbCenter.Name = "m_cmbCenter";
            m_cmbCenter.SelectedIndex = -1;
            m_cmbCenter.SelectedItem = null;
            m_cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbCenter.StyleDisabled.BorderWidth = 1;
            m_cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.Black;
            m_cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
            m_cmbCenter.StyleError.BorderColor = System.Drawing.Color.Black;
            m_cmbCenter.StyleError.BorderWidth = 1;
            m_cmbCenter.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbCenter.StyleError.TextColor = System.Drawing.Color.Black;
            m_cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
            m_cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbCenter.StyleFocused.BorderWidth = 1;
            m_cmbCenter.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbCenter.StyleFocused.TextColor = System.Drawing.Color.Black;
            m_cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
            m_cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_cmbCenter.StyleNormal.BorderWidth = 1;
            m_cmbCenter.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbCenter.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblCenter
            // 
            resources.ApplyResources(m_lblCenter, "m_lblCenter");
            m_lblCenter.Name = "m_lblCenter";
            // 
            // m_cmbEmpTo
            // 
            m_cmbEmpTo.DbField = null;
            m_cmbEmpTo.IsDbNullable = false;
            resources.ApplyResources(m_cmbEmpTo, "m_cmbEmpTo");
            m_cmbEmpTo.Name = "m_cmbEmpTo";
            // 
            // m_lblEmpTo
            // 
            resources.ApplyResources(m_lblEmpTo, "m_lblEmpTo");
            m_lblEmpTo.Name = "m_lblEmpTo";
            // 
            // m_lblEmpFrom
            // 
            resources.ApplyResources(m_lblEmpFrom, "m_lblEmpFrom");
            m_lblEmpFrom.Name = "m_lblEmpFrom";
            // 
            // m_txtTitle
            // 
            m_txtTitle.AcceptsReturn = false;
            m_txtTitle.AcceptsTab = false;
            m_txtTitle.DataType = DrasaNix.TypeAllowed.Text;
            m_txtTitle.DbField = null;
            m_txtTitle.HideWhenDisabled = false;
            m_txtTitle.InvalidateStyles = false;
            m_txtTitle.IsDbNullable = false;
            resources.ApplyResources(m_txtTitle, "m_txtTitle");
            m_txtTitle.MaxLength = 32767;
            m_txtTitle.MultiLine = false;
            m_txtTitle.Name = "m_txtTitle";
            m_txtTitle.PasswordChar = '\0';
            m_txtTitle.ReadOnly = false;
            m_txtTitle.ScapeChar = '\'';
            m_txtTitle.ScrollBar = System.Windows.Forms.ScrollBars.None;
            m_txtTitle.Separator = DrasaNix.DecimalCharacter.Point;
            m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            m_txtTitle.StyleDisabled.BorderWidth = 1;
            m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            m_txtTitle.StyleError.BorderWidth = 1;
            m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            m_txtTitle.StyleFocused.BorderWidth = 1;
            m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_txtTitle.StyleNormal.BorderWidth = 1;
            m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(m_lblTitle, "m_lblTitle");
            m_lblTitle.Name = "m_lblTitle";
            // 
            // m_timePickerTo
            // 
            m_timePickerTo.ApplyEnterpriseStyle = true;
            m_timePickerTo.DbField = null;
            m_timePickerTo.DroppedDown = false;
            m_timePickerTo.InvalidateStyles = false;
            m_timePickerTo.IsDbNullable = false;
            m_timePickerTo.IsNull = false;
            m_timePickerTo.IsNullable = false;
            resources.ApplyResources(m_timePickerTo, "m_timePickerTo");
            m_timePickerTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            m_timePickerTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            m_timePickerTo.Name = "m_timePickerTo";
            m_timePickerTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleDisabled")));
            m_timePickerTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleFocused")));
            m_timePickerTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerTo.StyleNormal")));
            m_timePickerTo.Value = new System.DateTime(2009, 5, 4, 0, 0, 0, 0);
            m_timePickerTo.YearDisplayMethod = DrasaNix.YearDisplayMode.FourDigits;
            // 
            // m_lblTimeTo
            // 
            resources.ApplyResources(m_lblTimeTo, "m_lblTimeTo");
            m_lblTimeTo.Name = "m_lblTimeTo";
            // 
            // m_lblDateTo
            // 
            resources.ApplyResources(m_lblDateTo, "m_lblDateTo");
            m_lblDateTo.Name = "m_lblDateTo";
            // 
            // m_lblTimeFrom
            // 
            resources.ApplyResources(m_lblTimeFrom, "m_lblTimeFrom");
            m_lblTimeFrom.Name = "m_lblTimeFrom";
            // 
            // m_timePickerFrom
            // 
            m_timePickerFrom.ApplyEnterpriseStyle = true;
            m_timePickerFrom.DbField = null;
            m_timePickerFrom.DroppedDown = false;
            m_timePickerFrom.InvalidateStyles = false;
            m_timePickerFrom.IsDbNullable = false;
            m_timePickerFrom.IsNull = false;
            m_timePickerFrom.IsNullable = false;
            resources.ApplyResources(m_timePickerFrom, "m_timePickerFrom");
            m_timePickerFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            m_timePickerFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            m_timePickerFrom.Name = "m_timePickerFrom";
            m_timePickerFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleDisabled")));
            m_timePickerFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleFocused")));
            m_timePickerFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_timePickerFrom.StyleNormal")));
            m_timePickerFrom.Value = new System.DateTime(2009, 5, 4, 0, 0, 0, 0);
            m_timePickerFrom.YearDisplayMethod = DrasaNix.YearDisplayMode.FourDigits;
            // 
            // m_lblDateFrom
            // 
            resources.ApplyResources(m_lblDateFrom, "m_lblDateFrom");
            m_lblDateFrom.Name = "m_lblDateFrom";
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(m_lblDepartment, "m_lblDepartment");
            m_lblDepartment.Name = "m_lblDepartment";
            // 
            // m_cmbEmpFrom
            // 
            m_cmbEmpFrom.DbField = null;
            m_cmbEmpFrom.IsDbNullable = false;
            resources.ApplyResources(m_cmbEmpFrom, "m_cmbEmpFrom");
            m_cmbEmpFrom.Name = "m_cmbEmpFrom";
            m_cmbEmpFrom.SelectedIndexChanged += new System.EventHandler(m_cmbEmpFrom_SelectedIndexChanged_1);
            // 
            // m_cmbDepartment
            // 
            m_cmbDepartment.DbField = null;
            m_cmbDepartment.DroppedDown = false;
            m_cmbDepartment.InvalidateStyles = false;
            m_cmbDepartment.IsDbNullable = false;
            resources.ApplyResources(m_cmbDepartment, "m_cmbDepartment");
            m_cmbDepartment.MaxDropDownItems = 8;
            m_cmbDepartment.Name = "m_cmbDepartment";
            m_cmbDepartment.SelectedIndex = -1;
            m_cmbDepartment.SelectedItem = null;
            m_cmbDepartment.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbDepartment.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbDepartment.StyleDisabled.BorderWidth = 1;
            m_cmbDepartment.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbDepartment.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbDepartment.StyleDisabled.TextColor = System.Drawing.Color.Black;
            m_cmbDepartment.StyleError.BackColor = System.Drawing.Color.White;
            m_cmbDepartment.StyleError.BorderColor = System.Drawing.Color.Black;
            m_cmbDepartment.StyleError.BorderWidth = 1;
            m_cmbDepartment.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbDepartment.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbDepartment.StyleError.TextColor = System.Drawing.Color.Black;
            m_cmbDepartment.StyleFocused.BackColor = System.Drawing.Color.White;
            m_cmbDepartment.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);
            m_cmbDepartment.StyleFocused.BorderWidth = 1;
            m_cmbDepartment.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbDepartment.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbDepartment.StyleFocused.TextColor = System.Drawing.Color.Black;
            m_cmbDepartment.StyleNormal.BackColor = System.Drawing.Color.White;
            m_cmbDepartment.StyleNormal.BorderColor = System.Drawing.Color.Black;
            m_cmbDepartment.StyleNormal.BorderWidth = 1;
            m_cmbDepartment.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            m_cmbDepartment.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbDepartment.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // PunchesReport
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_group);
            Name = "PunchesReport";
            Resize += new System.EventHandler(AccessPunches_Resize);
            m_group.ResumeLayout(false);
            m_group.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        }
}
