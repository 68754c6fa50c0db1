/*
 * Provides a report-selection panel where the user sets a title plus a starting and an ending
 * event, and stores those choices as report settings. The host must fill both combos through
 * SetFromEventItems and SetToEventItems before ClearScreen runs, because ClearScreen selects index
 * 0 in each. Save copies the title and owner onto the inherited current report, writes the
 * settings through AddSettings, then saves. LoadReport replaces that report, restores the title
 * and reselects both combos by their stored event keys through FillDataInView. Picking a starting
 * event decides whether the ending combo is enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelneBex;
using TelneBex.Reports;
using NorreTra.Reports;
using DrasaNix;

namespace ZallaTec
{
    /// <summary>
    /// Inherits the current report, the report manager, orientation, newRecord and column
    /// visibility from ReportSelectionControl, and adds only the event-range parts on top.
    /// </summary>
    public class EventReport : ReportSelectionControl
    {
        #region Constants

        const string user_dateKey = "{0};{1}";
        const int firstCustomColumn = 3;

        #endregion

        #region Fields

        private IContainer components;
        internal LiteComboBox m_cmbFromEvent;
        private Label m_lblTitle;
        private Label m_lblFromEvent;
        internal LiteComboBox m_cmbToEvent;
        private LiteTextBox m_txtTitle;
        private Label m_lblToEvent;
        private LiteGroup m_group;

        #endregion

        #region Contructors

        public EventReport()
            : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sets the length of both the ColumnNames array and the ViewCols array built in
        /// ClearScreen, so a new column means changing this count and the names together.
        /// </summary>
        public override int ColumnCount
        {
            get { return 10; }
        }
        /// <summary>
        /// The order here must match the column indexes the report uses: code, description, type,
        /// paid, check, then five accruals.
        /// </summary>
        public override string[] ColumnNames
        {
            get
            {
                // The localized names are read on every get, so each call returns a new array.
                string[] names = new string[ColumnCount];

                names[0] = TelneBex.Idioma.Reporte.Code;
                names[1] = TelneBex.Idioma.Reporte.Description;
                names[2] = TelneBex.Idioma.Reporte.Type;
                names[3] = TelneBex.Idioma.Reporte.Paid;
                names[4] = TelneBex.Idioma.Reporte.Check;
                names[5] = TelneBex.Idioma.Reporte.Accrual + " 1";
                names[6] = TelneBex.Idioma.Reporte.Accrual + " 2";
                names[7] = TelneBex.Idioma.Reporte.Accrual + " 3";
                names[8] = TelneBex.Idioma.Reporte.Accrual + " 4";
                names[9] = TelneBex.Idioma.Reporte.Accrual + " 5";
                return names;
            }
        }
        public override EnumReports ReportTag
        {
            get { return EnumReports.EventReport; }
        }
        public override string Title
        {
            get { return m_txtTitle.Text; }
        }

        #endregion

        #region Functions

        #region Overriden Functions

        public override bool Save()
        {
            // The title is copied from the text box before AddSettings so the saved report carries
            // the current text, and ownership passes to the current user.
            this.m_currentReport.Title = this.m_txtTitle.Text;
            m_currentReport.OwnerId = UserInfo.Id;
            this.AddSettings();
            // The result comes straight from SaveReport, and the title and owner set above stay on
            // the report even when it returns false.
            return this.m_currentReport.SaveReport();
        }

        public override void AddSettings()
        {
            // The name-based event settings are always written empty; the range is stored only
            // through the ID settings below.
            AddSettingToReport(EnumReportSettings.FromEvent, string.Empty);
            AddSettingToReport(EnumReportSettings.ToEvent, string.Empty);
            AddSettingToReport(EnumReportSettings.Orientacion, ((int)m_orientation).ToString());
            // When index 0 is selected, the stored value is whatever key the leading entry was
            // added with in SetFromEventItems or SetToEventItems.
            AddSettingToReport(EnumReportSettings.FromEventID, m_cmbFromEvent.SelectedKey);
            AddSettingToReport(EnumReportSettings.ToEventID, m_cmbToEvent.SelectedKey);
        }
        public override void LoadReport(string reportId)
        {
            try
            {
                this.m_currentReport = m_reportManager.LoadReport(reportId);
                // Marks the panel as editing a saved report, the opposite of what ClearScreen
                // sets.
                this.newRecord = false;
                this.m_txtTitle.Text = this.m_currentReport.Title;
                // Only FromEventID and ToEventID are applied to the view; other stored settings
                // are ignored here.
                foreach (SingleReportSetting setting in this.m_currentReport.Settings.Settings)
                    FillDataInView(setting);
            }
            catch (Exception e)
            {
                // Load failures are shown to the user and the panel keeps whatever state it had
                // before the call.
                MessageBox.Show(e.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Selects by key, which matches the keys that AddSettings stored from SelectedKey, and a
        /// setting with any other field leaves the view unchanged.
        /// </summary>
        void FillDataInView(SingleReportSetting setting)
        {
            switch (setting.Field)
            {
                case EnumReportSettings.FromEventID:
                    this.m_cmbFromEvent.SelectItem(setting.Value);
                    break;
                case EnumReportSettings.ToEventID:
                    this.m_cmbToEvent.SelectItem(setting.Value);
                    break;
            }
        }
        public override void ClearScreen()
        {
            // Resets to a fresh unsaved report with the default title and every column visible;
            // ColumnCount is 10, so ViewCols gets 10 true entries.
            this.m_currentReport = m_reportManager.CreateEmptyReport(ReportTag, UserInfo.Id);
            // A new report starts with this default text, which Save later copies into the report
            // title.
            this.m_txtTitle.Text = TelneBex.Idioma.Reporte.IncidentReport;
            this.newRecord = true;
            this.ViewCols = new bool[ColumnCount];
            for (int i = 0; i < this.ViewCols.Length; i++)
                this.ViewCols[i] = true;

            // Both combos must already hold items from SetFromEventItems and SetToEventItems, or
            // index 0 does not exist.
            m_cmbFromEvent.SelectedIndex = 0;
            m_cmbToEvent.SelectedIndex = 0;
        }
        #endregion

        public void SetFromEventItems(ImageComboItem[] items)
        {
            // The "All" entry must be added before the real items so it sits at index 0, which
            // ClearScreen selects and the SelectedIndexChanged handler treats as no range.
            m_cmbFromEvent.AddItem(Idioma.Miscelanea.All, "All");
            // The combo is not cleared first, so a second call adds another "All" entry and
            // repeats the items.
            m_cmbFromEvent.AddRange(items);
        }

        public void SetToEventItems(ImageComboItem[] items)
        {
            // The "None" entry goes first so index 0 means no end event; ClearScreen resets to it.
            m_cmbToEvent.AddItem(Idioma.Miscelanea.None, "None");
            // As with the From combo, repeated calls append rather than replace.
            m_cmbToEvent.AddRange(items);
        }


        #region Protected Functions

        /// <summary>
        /// Forwards to the single master report view instance, so its orientation button follows
        /// this panel.
        /// </summary>
        protected override void EnableOrientationBtn(bool enable)
        {
            frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
        }

        /// <summary>
        /// Designer components are disposed only on explicit disposal, and the base class then
        /// releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Private Functions

        private void m_cmbFromEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "To" combo is usable only once a specific starting event is picked; index 0 is
            // the "All" entry added by SetFromEventItems, so a range end makes no sense for it.
            m_cmbToEvent.Enabled = m_cmbFromEvent.SelectedIndex != 0;
        }

        #endregion

        #endregion

        #region Events

        private void EventReport_Resize(object sender, EventArgs e)
        {
            // Any resize snaps the panel back to a fixed size.
            this.Size = new Size(539, 188);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the controls, places both labels, the title box and both combos inside m_group,
        /// and wires the From-event selection handler and the resize handler. It also sets the
        /// minimum and maximum size to the same value.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventReport));
            this.m_cmbFromEvent = new LiteComboBox();
            this.m_lblTitle = new Label();
            this.m_lblFromEvent = new Label();
            this.m_cmbToEvent = new LiteComboBox();
            this.m_txtTitle = new LiteTextBox();
            this.m_lblToEvent = new Label();
            this.m_group = new LiteGroup();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmbFromEvent
            // 
            resources.ApplyResources(this.m_cmbFromEvent, "m_cmbFromEvent");
            this.m_cmbFromEvent.Corners.BottomLeft = 3;
            this.m_cmbFromEvent.Corners.BottomRight = 3;
            this.m_cmbFromEvent.Corners.TopLeft = 3;
            this.m_cmbFromEvent.Corners.TopRight = 3;
            this.m_cmbFromEvent.DbField = null;
            this.m_cmbFromEvent.DroppedDown = false;
            this.m_cmbFromEvent.InvalidateStyles = false;
            this.m_cmbFromEvent.IsDbNullable = false;
            this.m_cmbFromEvent.MaxDropDownItems = 8;
            this.m_cmbFromEvent.Name = "m_cmbFromEvent";
            this.m_cmbFromEvent.SelectedIndex = -1;
            this.m_cmbFromEvent.SelectedItem = null;
            this.m_cmbFromEvent.StyleDisabled.BackColor = Color.White;
            this.m_cmbFromEvent.StyleDisabled.BorderColor = Color.Black;
            this.m_cmbFromEvent.StyleDisabled.BorderWidth = 1;
            this.m_cmbFromEvent.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFromEvent.StyleDisabled.GradientStyle = GradientStyle.None;
            this.m_cmbFromEvent.StyleDisabled.TextColor = Color.Black;
            this.m_cmbFromEvent.StyleError.BackColor = Color.White;
            this.m_cmbFromEvent.StyleError.BorderColor = Color.Black;
            this.m_cmbFromEvent.StyleError.BorderWidth = 1;
            this.m_cmbFromEvent.StyleError.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFromEvent.StyleError.GradientStyle = GradientStyle.None;
            this.m_cmbFromEvent.StyleError.TextColor = Color.Black;
            this.m_cmbFromEvent.StyleFocused.BackColor = Color.White;
            this.m_cmbFromEvent.StyleFocused.BorderColor = Color.FromArgb(100, 126, 190);
            this.m_cmbFromEvent.StyleFocused.BorderWidth = 1;
            this.m_cmbFromEvent.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFromEvent.StyleFocused.GradientStyle = GradientStyle.None;
            this.m_cmbFromEvent.StyleFocused.TextColor = Color.Black;
            this.m_cmbFromEvent.StyleNormal.BackColor = Color.White;
            this.m_cmbFromEvent.StyleNormal.BorderColor = Color.Black;
            this.m_cmbFromEvent.StyleNormal.BorderWidth = 1;
            this.m_cmbFromEvent.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFromEvent.StyleNormal.GradientStyle = GradientStyle.None;
            this.m_cmbFromEvent.StyleNormal.TextColor = Color.Black;
            this.m_cmbFromEvent.SelectedIndexChanged += new EventHandler(this.m_cmbFromEvent_SelectedIndexChanged);
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
            // 
            // m_lblFromEvent
            // 
            resources.ApplyResources(this.m_lblFromEvent, "m_lblFromEvent");
            this.m_lblFromEvent.Name = "m_lblFromEvent";
            // 
            // m_cmbToEvent
            // 
            resources.ApplyResources(this.m_cmbToEvent, "m_cmbToEvent");
            this.m_cmbToEvent.DbField = null;
            this.m_cmbToEvent.DroppedDown = false;
            this.m_cmbToEvent.InvalidateStyles = false;
            this.m_cmbToEvent.IsDbNullable = false;
            this.m_cmbToEvent.MaxDropDownItems = 8;
            this.m_cmbToEvent.Name = "m_cmbToEvent";
            this.m_cmbToEvent.SelectedIndex = -1;
            this.m_cmbToEvent.SelectedItem = null;
            this.m_cmbToEvent.StyleDisabled.BackColor = Color.White;
            this.m_cmbToEvent.StyleDisabled.BorderColor = Color.Black;
            this.m_cmbToEvent.StyleDisabled.BorderWidth = 1;
            this.m_cmbToEvent.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbToEvent.StyleDisabled.GradientStyle = GradientStyle.None;
            this.m_cmbToEvent.StyleDisabled.TextColor = Color.Black;
            this.m_cmbToEvent.StyleError.BackColor = Color.White;
            this.m_cmbToEvent.StyleError.BorderColor = Color.Black;
            this.m_cmbToEvent.StyleError.BorderWidth = 1;
            this.m_cmbToEvent.StyleError.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbToEvent.StyleError.GradientStyle = GradientStyle.None;
            this.m_cmbToEvent.StyleError.TextColor = Color.Black;
            this.m_cmbToEvent.StyleFocused.BackColor = Color.White;
            this.m_cmbToEvent.StyleFocused.BorderColor = Color.FromArgb(100, 126, 190);
            this.m_cmbToEvent.StyleFocused.BorderWidth = 1;
            this.m_cmbToEvent.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbToEvent.StyleFocused.GradientStyle = GradientStyle.None;
            this.m_cmbToEvent.StyleFocused.TextColor = Color.Black;
            this.m_cmbToEvent.StyleNormal.BackColor = Color.White;
            this.m_cmbToEvent.StyleNormal.BorderColor = Color.Black;
            this.m_cmbToEvent.StyleNormal.BorderWidth = 1;
            this.m_cmbToEvent.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbToEvent.StyleNormal.GradientStyle = GradientStyle.None;
            this.m_cmbToEvent.StyleNormal.TextColor = Color.Black;
            // 
            // m_txtTitle
            // 
            this.m_txtTitle.AcceptsReturn = false;
            this.m_txtTitle.AcceptsTab = false;
            resources.ApplyResources(this.m_txtTitle, "m_txtTitle");
            this.m_txtTitle.DataType = TypeAllowed.All;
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
            this.m_txtTitle.ScrollBar = ScrollBars.None;
            this.m_txtTitle.Separator = DecimalCharacter.Point;
            this.m_txtTitle.StyleDisabled.BackColor = Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = GradientStyle.Vertical;
            this.m_txtTitle.StyleDisabled.TextColor = Color.Black;
            this.m_txtTitle.StyleError.BackColor = Color.White;
            this.m_txtTitle.StyleError.BorderColor = Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = GradientStyle.Vertical;
            this.m_txtTitle.StyleError.TextColor = Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = GradientStyle.Vertical;
            this.m_txtTitle.StyleFocused.TextColor = Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = GradientStyle.Vertical;
            this.m_txtTitle.StyleNormal.TextColor = Color.Black;
            // 
            // m_lblToEvent
            // 
            resources.ApplyResources(this.m_lblToEvent, "m_lblToEvent");
            this.m_lblToEvent.Name = "m_lblToEvent";
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = Color.Transparent;
            this.m_group.BackgroundTexture = Properties.Resources.noise;
            this.m_group.Controls.Add(this.m_lblToEvent);
            this.m_group.Controls.Add(this.m_lblFromEvent);
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.Controls.Add(this.m_cmbFromEvent);
            this.m_group.Controls.Add(this.m_cmbToEvent);
            this.m_group.ForeColor = Color.Black;
            this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_group.HeaderSize = 16;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = Color.Silver;
            this.m_group.StyleDisabled.Body.Style = GradientStyle.Angle;
            this.m_group.StyleDisabled.BorderColor = Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = Color.White;
            this.m_group.StyleDisabled.Header.Style = GradientStyle.Vertical;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = Color.FromArgb(216, 228, 242);
            this.m_group.StyleNormal.Body.Color2 = Color.FromArgb(186, 205, 230);
            this.m_group.StyleNormal.Body.Style = GradientStyle.Angle;
            this.m_group.StyleNormal.BorderColor = Color.FromArgb(62, 106, 170);
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = Color.FromArgb(157, 183, 209);
            this.m_group.StyleNormal.Header.Color2 = Color.White;
            this.m_group.StyleNormal.Header.Style = GradientStyle.Vertical;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = Color.FromArgb(35, 70, 125);
            this.m_group.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // EventReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.MaximumSize = new Size(630, 222);
            this.MinimumSize = new Size(630, 222);
            this.Name = "EventReport";
            this.Resize += new EventHandler(this.EventReport_Resize);
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
