/*
 * Hosts the settings panel for a payroll report: a title box plus a start and an end payroll
 * selector. ClearScreen starts a blank report owned by the current user and resets the selectors.
 * Save writes the title, owner and settings to the current report before storing it, and
 * LoadReport restores them through FillDataInView. The host must fill both selectors with
 * SetFromPayrollItems and SetToPayrollItems before ClearScreen, since the reset selects index 0 in
 * each. The end selector is enabled only while the start selector is off its first entry.
 */
namespace ZallaTec
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DrasaNix;

    using TelneBex;
    using TelneBex.Idioma;
    using TelneBex.Reports;
    using NorreTra.Reports;

    public class PayrollReport : ReportSelectionControl
    {
        /// <summary>
        /// Composite format with two placeholders joined by a semicolon, so formatting "a" and "b"
        /// gives "a;b".
        /// </summary>
        private const string user_dateKey = "{0};{1}";

        /// <summary>
        /// Index 3 in ColumnNames is the PriceType column.
        /// </summary>
        private const int firstCustomColumn = 3;

        #region Controles
        private IContainer components;
        private LiteGroup m_group;
        private LiteTextBox m_txtTitle;
        private Label m_lblTitle;
        internal LiteComboBox m_cmbToPayroll;
        private Label m_lblFromPayroll;
        private Label m_lblToPayroll;
        internal LiteComboBox m_cmbFromPayroll;

        #endregion

        public PayrollReport()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// ClearScreen sizes the visibility flags from this count, so the flag array and
        /// ColumnNames both have five entries.
        /// </summary>
        public override int ColumnCount
        {
            get
            {
                return 5;
            }
        }
        /// <summary>
        /// The array length follows ColumnCount, so a column added there also needs its name added
        /// here.
        /// </summary>
        public override string[] ColumnNames
        {
            get
            {
                string[] columnNames = new string[this.ColumnCount];
                columnNames[0] = Reporte.From;
                columnNames[1] = Reporte.To;
                columnNames[2] = Reporte.Description;
                columnNames[3] = Reporte.PriceType;
                columnNames[4] = Reporte.Price;
                return columnNames;
            }
        }
        public override EnumReports ReportTag
        {
            get
            {
                return EnumReports.PayrollReport;
            }
        }
        /// <summary>
        /// Read straight from the text box, so it reflects edits that have not yet been saved.
        /// </summary>
        public override string Title
        {
            get
            {
                return this.m_txtTitle.Text;
            }
        }

        public override bool Save()
        {
            // The title and owner are set before AddSettings and SaveReport, so they are saved
            // together with the settings in one call.
            this.m_currentReport.Title = this.m_txtTitle.Text;
            this.m_currentReport.OwnerId = UserInfo.Id;
            this.AddSettings();

            // The report's own save result is returned unchanged to the caller.
            bool result = this.m_currentReport.SaveReport();

            return result;
        }

        //is a control function, to add settings to the report
        public override void AddSettings()
        {
            // The orientation enum is stored as its integer text, which FillDataInView turns back
            // with int.Parse.
            base.AddSettingToReport("OrientacionPapel", ((int)base.m_orientation).ToString());
            // When the first entry is selected, the stored key is "All"; the end selector likewise
            // stores "None" for its first entry.
            base.AddSettingToReport("DesdeCostes", this.m_cmbFromPayroll.SelectedKey);
            base.AddSettingToReport("HastaCostes", this.m_cmbToPayroll.SelectedKey);

            // The date range is saved as empty strings, so this report always stores blank dates.
            base.AddSettingToReport("Desde", string.Empty);
            base.AddSettingToReport("Hasta", string.Empty);

        }

        //is a control function, to load settings from the report
        public override void LoadReport(string reportId)
        {
            try
            {
                this.m_currentReport = this.m_reportManager.LoadReport(reportId);
                // Marks the report as existing, the opposite of what ClearScreen sets.
                this.newRecord = false;
                this.m_txtTitle.Text = this.m_currentReport.Title;
                // Settings are applied in stored order, so if a field appears twice the later
                // value is the one left in the view.
                foreach (var setting in this.m_currentReport.Settings.Settings)
                {
                    this.FillDataInView(setting);
                }
            }
            catch (Exception ex)
            {
                // Any failure during loading, including a bad setting value met in FillDataInView,
                // ends here; the message box caption is the hosting form's text.
                MessageBox.Show(ex.Message, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }


        private void FillDataInView(SingleReportSetting setting)
        {
            string settingField = setting.Field;

            // The paper orientation and the two payroll keys are put back into the view. Any
            // other stored field is ignored here, and the title comes from the report itself.
            switch (settingField)
            {
                case "OrientacionPapel":
                    // int.Parse throws on text that is not a whole number, and LoadReport's catch
                    // then shows the error, leaving the remaining settings unapplied.
                    base.m_orientation = (Stimulsoft.Report.Components.StiPageOrientation)int.Parse(setting.Value);
                    break;
                case "DesdeCostes":
                    // The stored key is matched against the selector's items, so a key saved as
                    // "All" reselects the first entry.
                    this.m_cmbFromPayroll.SelectItem(setting.Value);
                    break;
                case "HastaCostes":
                    this.m_cmbToPayroll.SelectItem(setting.Value);
                    break;
            }
        }

        public override void ClearScreen()
        {
            // The blank report carries this report's tag and the current user as owner, replacing
            // any report loaded before.
            this.m_currentReport = base.m_reportManager.CreateEmptyReport(this.ReportTag, UserInfo.Id);
            this.m_txtTitle.Text = Reporte.PayrollReport;
            this.newRecord = true;

            // Every column starts visible, and the array is sized from ColumnCount.
            this.ViewCols = new bool[this.ColumnCount];
            for (int i = 0; i < ViewCols.Length; i++)
            {
                this.ViewCols[i] = true;
            }
            // Index 0 is the "All" and "None" entries, so SetFromPayrollItems and
            // SetToPayrollItems must run before this, or index 0 may not exist.
            m_cmbFromPayroll.SelectedIndex = 0;
            m_cmbToPayroll.SelectedIndex = 0;
        }

        public void SetFromPayrollItems(ImageComboItem[] items)
        {
            // The "All" entry goes in before the supplied items so that it sits at index 0, which
            // ClearScreen and the selection handler rely on. When it is selected, its key "All" is
            // what gets saved.
            this.m_cmbFromPayroll.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbFromPayroll.AddRange(items);
        }
        public void SetToPayrollItems(ImageComboItem[] items)
        {
            // The "None" entry goes in first for the same reason, so it is the reset choice at
            // index 0.
            this.m_cmbToPayroll.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
            this.m_cmbToPayroll.AddRange(items);
        }

        protected override void EnableOrientationBtn(bool enable)
        {
            // Passed on to the shared master report view instance, which owns the orientation
            // button.
            frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
        }

        #region Events
        private void PayrollReport_Resize(object sender, EventArgs e)
        {
            // Every resize requests the same fixed size, so the parent cannot stretch the panel.
            this.Size = new Size(539, 188);
        }
        private void m_cmbFromPayroll_SelectedIndexChanged(object sender, EventArgs e) {
            // Index 0 is always the "All" entry that SetFromPayrollItems adds first, so the end
            // choice is only enabled once a specific start entry is picked.
            this.m_cmbToPayroll.Enabled = this.m_cmbFromPayroll.SelectedIndex != 0;

        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is not created in InitializeComponent, so the null check lets disposal
            // fall through to the base class alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayrollReport));
            this.m_group = new DrasaNix.LiteGroup();
            this.m_txtTitle = new DrasaNix.LiteTextBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_cmbToPayroll = new DrasaNix.LiteComboBox();
            this.m_lblFromPayroll = new System.Windows.Forms.Label();
            this.m_cmbFromPayroll = new DrasaNix.LiteComboBox();
            this.m_lblToPayroll = new System.Windows.Forms.Label();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = System.Drawing.Color.Transparent;
            this.m_group.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.Controls.Add(this.m_cmbToPayroll);
            this.m_group.Controls.Add(this.m_lblFromPayroll);
            this.m_group.Controls.Add(this.m_cmbFromPayroll);
            this.m_group.Controls.Add(this.m_lblToPayroll);
            this.m_group.Corners.BottomLeft = 3;
            this.m_group.Corners.BottomRight = 3;
            this.m_group.Corners.TopLeft = 3;
            this.m_group.Corners.TopRight = 3;
            this.m_group.ForeColor = System.Drawing.Color.Black;
            this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_group.HeaderSize = 16;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Horizontal;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.Horizontal;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtTitle
            // 
            this.m_txtTitle.AcceptsReturn = false;
            this.m_txtTitle.AcceptsTab = false;
            resources.ApplyResources(this.m_txtTitle, "m_txtTitle");
            this.m_txtTitle.Corners.BottomLeft = 3;
            this.m_txtTitle.Corners.BottomRight = 3;
            this.m_txtTitle.Corners.TopLeft = 3;
            this.m_txtTitle.Corners.TopRight = 3;
            this.m_txtTitle.DataType = DrasaNix.TypeAllowed.All;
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
            this.m_txtTitle.Separator = DrasaNix.DecimalCharacter.DOT;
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
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
            // 
            // m_cmbToPayroll
            // 
            resources.ApplyResources(this.m_cmbToPayroll, "m_cmbToPayroll");
            this.m_cmbToPayroll.DbField = null;
            this.m_cmbToPayroll.DroppedDown = false;
            this.m_cmbToPayroll.InvalidateStyles = false;
            this.m_cmbToPayroll.IsDbNullable = false;
            this.m_cmbToPayroll.MaxDropDownItems = 8;
            this.m_cmbToPayroll.Name = "m_cmbToPayroll";
            this.m_cmbToPayroll.SelectedIndex = -1;
            this.m_cmbToPayroll.SelectedItem = null;
            this.m_cmbToPayroll.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbToPayroll.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbToPayroll.StyleDisabled.BorderWidth = 1;
            this.m_cmbToPayroll.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbToPayroll.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbToPayroll.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbToPayroll.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbToPayroll.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbToPayroll.StyleError.BorderWidth = 1;
            this.m_cmbToPayroll.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbToPayroll.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbToPayroll.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbToPayroll.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbToPayroll.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbToPayroll.StyleFocused.BorderWidth = 1;
            this.m_cmbToPayroll.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbToPayroll.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbToPayroll.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbToPayroll.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbToPayroll.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbToPayroll.StyleNormal.BorderWidth = 1;
            this.m_cmbToPayroll.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbToPayroll.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbToPayroll.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblFromPayroll
            // 
            resources.ApplyResources(this.m_lblFromPayroll, "m_lblFromPayroll");
            this.m_lblFromPayroll.Name = "m_lblFromPayroll";
            // 
            // m_cmbFromPayroll
            // 
            resources.ApplyResources(this.m_cmbFromPayroll, "m_cmbFromPayroll");
            this.m_cmbFromPayroll.DbField = null;
            this.m_cmbFromPayroll.DroppedDown = false;
            this.m_cmbFromPayroll.InvalidateStyles = false;
            this.m_cmbFromPayroll.IsDbNullable = false;
            this.m_cmbFromPayroll.MaxDropDownItems = 8;
            this.m_cmbFromPayroll.Name = "m_cmbFromPayroll";
            this.m_cmbFromPayroll.SelectedIndex = -1;
            this.m_cmbFromPayroll.SelectedItem = null;
            this.m_cmbFromPayroll.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbFromPayroll.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbFromPayroll.StyleDisabled.BorderWidth = 1;
            this.m_cmbFromPayroll.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFromPayroll.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbFromPayroll.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbFromPayroll.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbFromPayroll.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbFromPayroll.StyleError.BorderWidth = 1;
            this.m_cmbFromPayroll.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFromPayroll.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbFromPayroll.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbFromPayroll.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbFromPayroll.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbFromPayroll.StyleFocused.BorderWidth = 1;
            this.m_cmbFromPayroll.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFromPayroll.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbFromPayroll.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbFromPayroll.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbFromPayroll.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbFromPayroll.StyleNormal.BorderWidth = 1;
            this.m_cmbFromPayroll.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFromPayroll.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbFromPayroll.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbFromPayroll.SelectedIndexChanged += new System.EventHandler(this.m_cmbFromPayroll_SelectedIndexChanged);
            // 
            // m_lblToPayroll
            // 
            resources.ApplyResources(this.m_lblToPayroll, "m_lblToPayroll");
            this.m_lblToPayroll.Name = "m_lblToPayroll";
            // 
            // PayrollReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.MaximumSize = new System.Drawing.Size(630, 225);
            this.MinimumSize = new System.Drawing.Size(630, 225);
            this.Name = "PayrollReport";
            this.Resize += new System.EventHandler(this.PayrollReport_Resize);
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
