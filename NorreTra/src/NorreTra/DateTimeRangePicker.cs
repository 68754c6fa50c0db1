/*
 * Shows a small form that collects a date-and-time range and, when a database manager is given, a
 * company key, and hands both back through static fields. All callers share one form held in
 * m_instance: CreateInstance builds it once, attaches the manager, sets the title and refills the
 * company list before each show. AcceptMethod combines the date pickers and time up-downs into
 * m_range and reads the selected key into m_company, while CancelMethod drops the shared instance
 * so the next open builds a new one. Building an instance resets both static results.
 */
using BD;
using CommonData.Class;
using LiteControls.Forms;
using Shared.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrasaNix;

namespace NorreTra
{
    public class DateTimeRangePicker : NakedInputForm
    {
        #region Fields
        /// <summary>
        /// When this is null, ReadCompanies hides the company controls and skips the database.
        /// </summary>
        private DbManagerBase m_dbManager = null;
        #endregion
        #region Static Fields
        /// <summary>
        /// These results are static, so every caller reads what the last accepted dialog stored
        /// until a new instance is built.
        /// </summary>
        private static DateTimeRange? m_range;
        /// <summary>
        /// Set only by a successful AcceptMethod; it holds the key of the selected combo item, not
        /// its display text.
        /// </summary>
        private static string m_company;
        private static DateTimeRangePicker m_instance;
        #endregion
        #region Designer Fields
        private IContainer components;
        private Label m_lbFromDate;
        private Label m_lbToDate;
        private Label m_lbToTime;
        private Label m_lbFromTime;
        public LiteTimeSpanUpDown m_ptFromTime;
        public LiteDateTimePicker m_pdFromDate;
        public LiteTimeSpanUpDown m_ptToTime;
        public LiteDateTimePicker m_pdToDate;
        private Label m_lblCompany;
        private LiteComboBox m_cmbCompanies;
        #endregion
        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because ResetInstance writes to the pickers it
        /// creates and then replaces their designer values with the current date and time.
        /// </summary>
        public DateTimeRangePicker() {
            InitializeComponent();
            Initialize();
        }
        public DateTimeRangePicker(DbManagerBase dbManager)
            : this() {
            m_dbManager = dbManager;
        }
        #endregion
        #region Private Methods
        private void Initialize() {
            // This runs only from the constructor, so a reused instance keeps the previous result
            // and control values.
            ResetInstance();
        }
        #endregion
        #region Static Properties
        public static DateTimeRange? Range {
            get { return m_range; }
        }
        #endregion
        #region Static Methods
        /// <summary>
        /// Passing no manager hides the company choice. Unlike the two-argument overload, this one
        /// does not clear m_range before showing, so a dialog closed without accepting returns
        /// whatever m_range already held.
        /// </summary>
        public static DateTimeRange? Open(string text)
        {
            CreateInstance(null, text);
            m_instance.ShowDialog();

            return m_range;
        }

        /// <summary>
        /// Since m_company is cleared here and only AcceptMethod assigns it, a non-null result
        /// always comes from an accept and carries a range; its company part is whatever
        /// SelectedKey returned, which may be empty.
        /// </summary>
        public static (string company, DateTimeRange? range)? Open(string text, DbManagerBase dbManager)
        {
            CreateInstance(dbManager, text);
            m_range = null;
            m_company = null;
            m_instance.ShowDialog();

            // This returns null only when no company is chosen and no range was accepted, which
            // includes a cancel on a fresh instance.
            return !string.IsNullOrEmpty(m_company) || m_range.HasValue
                  ? (m_company, m_range)
                  : default((string, DateTimeRange?)?);
        }

        /// <summary>
        /// This overload shows the dialog without blocking, so results must be read later through
        /// Range.
        /// </summary>
        public static void Open(System.Windows.Forms.Form parent, string text, DbManagerBase dbManager) {
            CreateInstance(dbManager, text);

            m_instance.WindowState = FormWindowState.Normal;
            // Setting an MDI parent requires a modeless Show; a form with MdiParent set cannot be
            // shown with ShowDialog.
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }
        private static void CreateInstance(DbManagerBase dbManager, string text = null)
        {
            if (null == m_instance) {
                // The shared instance is built once; later calls reuse it with their own
                // dbManager argument.
                m_instance = new DateTimeRangePicker(dbManager);
            }
            // The manager is assigned before ReadCompanies, because ReadCompanies reads it to
            // decide whether the company controls are shown.
            m_instance.m_dbManager = dbManager;
            // An empty or null title leaves the previous caption on a reused instance.
            if (!string.IsNullOrEmpty(text)) {
                m_instance.Text = text;
            }
            // The list is rebuilt on every open, so company changes in the database show up
            // without a new instance.
            m_instance.ReadCompanies();
        }
        /// <summary>
        /// The form is returned ready but not shown, so the caller decides how to display it.
        /// </summary>
        public static DateTimeRangePicker GetInstance(DbManagerBase dbManager, string text = null)
        {
            CreateInstance(dbManager, text);
            return m_instance;
        }
        private void ResetInstance()
        {
            DateTime now = DateTime.Now;
            m_range = null;
            // Both ends start at now. For example, at 14:30 the range opens as today 14:30 to
            // today 14:30.
            m_pdFromDate.Value = now.Date;
            m_pdToDate.Value = now.Date;
            m_ptFromTime.Value = now.TimeOfDay;
            m_ptToTime.Value = now.TimeOfDay;
            m_company = null;
        }
        protected override void ClearInstance()
        {
            m_instance = null;
        }
        #endregion
        #region Methods
        internal void ReadCompanies()
        {
            // Without a manager the company choice is hidden, and the selected key stays empty.
            if (m_dbManager == null) {
                m_lblCompany.Visible = false;
                m_cmbCompanies.Visible = false;
                return;
            }
            m_lblCompany.Visible = true;
            m_cmbCompanies.Visible = true;
            // Clearing first stops entries from an earlier open from being listed twice.
            m_cmbCompanies.Clear();

            CompanyConfiguration[] companyArray = GetCompanyArray();
            if (companyArray != null) {
                foreach (CompanyConfiguration item in companyArray) {
                    string companyId = item.CompanyId;
                    // A missing value gives a null name, and concatenation then shows it as empty;
                    // for example, key 01 with name Main appears as "01 - Main" and returns key
                    // 01.
                    string name = item["Descripcion", "Valor"]?.ToString();
                    m_cmbCompanies.AddItem(
                        companyId + " - " + name,
                        companyId);
                }
            }
            else
              MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        private CompanyConfiguration[] GetCompanyArray()
        {
            // A null collection from the manager becomes null here, which ReadCompanies reports as
            // an error; an empty one yields an empty list with no message.
            return m_dbManager.GetCompaniesConfiguration(null, null)?.ToArray();
        }
        #endregion
        #region Overrides from NakedInputForm

        public override void AcceptMethod() {
            try {
                // Only the date part of each picker is kept; the time comes from the up-down
                // control.
                m_range = DateTimeRange.Create(m_pdFromDate.Value.Date, m_ptFromTime.Value,
                                               m_pdToDate.Value.Date, m_ptToTime.Value, true);
                // The key is the CompanyId passed as the second argument to AddItem in
                // ReadCompanies.
                m_company = m_cmbCompanies.SelectedKey;
                // Close is reached only after both results are stored, so a thrown range error
                // leaves the dialog open.
                Close();
            }
            catch (InvalidRangeException exc) {
                // On an invalid range the dialog stays open and the caller sees no range if it is
                // closed some other way.
                m_range = null;
                // Only InvalidRangeException is caught here; any other exception from Create or
                // SelectedKey propagates to the caller.
                MessageBox.Show(exc.Message, exc.GetType().Name,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void CancelMethod() {
            // Dropping the instance makes the next Open build a fresh form, and its constructor
            // resets the static results.
            ClearInstance();
            Close();
        }

        #endregion
        #region Designer

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DateTimeRangePicker));
            m_lbFromDate = new Label();
            m_lbToDate = new Label();
            m_lbToTime = new Label();
            m_lbFromTime = new Label();
            m_ptFromTime = new LiteTimeSpanUpDown();
            m_pdFromDate = new LiteDateTimePicker();
            m_ptToTime = new LiteTimeSpanUpDown();
            m_pdToDate = new LiteDateTimePicker();
            m_lblCompany = new Label();
            m_cmbCompanies = new LiteComboBox();
            SuspendLayout();
            //
            // m_cmdCancel
            //
            m_cmdCancel.Corners.BottomLeft = 3;
            m_cmdCancel.Corners.BottomRight = 3;
            m_cmdCancel.Corners.TopLeft = 3;
            m_cmdCancel.Corners.TopRight = 3;
            m_cmdCancel.DialogResult = DialogResult.Cancel;
            m_cmdCancel.Location = new Point(155, 169);
            //
            // m_cmdAccept
            //
            m_cmdAccept.Location = new Point(44, 169);
            //
            // m_lbFromDate
            //
            m_lbFromDate.AutoSize = true;
            m_lbFromDate.Location = new Point(12, 52);
            m_lbFromDate.Name = "m_lbFromDate";
            m_lbFromDate.Size = new Size(65, 13);
            m_lbFromDate.TabIndex = 2;
            m_lbFromDate.Text = "From date";
            //
            // m_lbToDate
            //
            m_lbToDate.AutoSize = true;
            m_lbToDate.Location = new Point(12, 109);
            m_lbToDate.Name = "m_lbToDate";
            m_lbToDate.Size = new Size(49, 13);
            m_lbToDate.TabIndex = 3;
            m_lbToDate.Text = "To date";
            //
            // m_lbToTime
            //
            m_lbToTime.AutoSize = true;
            m_lbToTime.Location = new Point(172, 109);
            m_lbToTime.Name = "m_lbToTime";
            m_lbToTime.Size = new Size(49, 13);
            m_lbToTime.TabIndex = 5;
            m_lbToTime.Text = "To time";
            //
            // m_lbFromTime
            //
            m_lbFromTime.AutoSize = true;
            m_lbFromTime.Location = new Point(166, 52);
            m_lbFromTime.Name = "m_lbFromTime";
            m_lbFromTime.Size = new Size(65, 13);
            m_lbFromTime.TabIndex = 4;
            m_lbFromTime.Text = "From time";
            //
            // m_ptFromTime
            //
            m_ptFromTime.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_ptFromTime.Border = BorderStyle.Fixed3D;
            m_ptFromTime.Corners.BottomLeft = 3;
            m_ptFromTime.Corners.BottomRight = 3;
            m_ptFromTime.Corners.TopLeft = 3;
            m_ptFromTime.Corners.TopRight = 3;
            m_ptFromTime.DbField = null;
            m_ptFromTime.DefaultDataType = DataType.TimeSpan;
            m_ptFromTime.HideWhenDisabled = false;
            m_ptFromTime.InvalidateStyles = false;
            m_ptFromTime.IsDbNullable = false;
            m_ptFromTime.IsNull = false;
            m_ptFromTime.IsNullable = false;
            m_ptFromTime.Location = new Point(169, 68);
            m_ptFromTime.Name = "m_ptFromTime";
            m_ptFromTime.NotNullFormat = "hh:mm:ss";
            m_ptFromTime.NullValueString = "Ne postoji";
            m_ptFromTime.Size = new Size(123, 28);
            m_ptFromTime.StyleButtonsClick.BorderColor = Color.FromArgb(69, 106, 21);
            m_ptFromTime.StyleButtonsClick.BorderWidth = 0;
            m_ptFromTime.StyleButtonsClick.Font = new Font("Microsoft Sans Serif", 8.25f);
            m_ptFromTime.StyleButtonsClick.GradientInfo.Angle = 90;
            m_ptFromTime.StyleButtonsClick.GradientInfo.Color1 = Color.Transparent;
            m_ptFromTime.StyleButtonsClick.GradientInfo.Color2 = Color.Transparent;
            m_ptFromTime.StyleButtonsClick.GradientInfo.Style = GradientStyle.None;
            m_ptFromTime.StyleButtonsClick.TextColor = Color.Black;
            m_ptFromTime.StyleButtonsDisabled.BorderColor = Color.FromArgb(200, 200, 200);
            m_ptFromTime.StyleButtonsDisabled.BorderWidth = 0;
            m_ptFromTime.StyleButtonsDisabled.Font = new Font("Microsoft Sans Serif", 8.25f);
            m_ptFromTime.StyleButtonsDisabled.GradientInfo.Angle = 90;
            m_ptFromTime.StyleButtonsDisabled.GradientInfo.Color1 = Color.Transparent;
            m_ptFromTime.StyleButtonsDisabled.GradientInfo.Color2 = Color.Transparent;
            m_ptFromTime.StyleButtonsDisabled.GradientInfo.Style = GradientStyle.None;
            m_ptFromTime.StyleButtonsDisabled.TextColor = Color.FromArgb(160, 160, 160);
            m_ptFromTime.StyleButtonsNormal.BorderColor = Color.FromArgb(121, 188, 40);
            m_ptFromTime.StyleButtonsNormal.BorderWidth = 0;
            m_ptFromTime.StyleButtonsNormal.Font = new Font("Microsoft Sans Serif", 8.25f);
            m_ptFromTime.StyleButtonsNormal.GradientInfo.Angle = 90;
            m_ptFromTime.StyleButtonsNormal.GradientInfo.Color1 = Color.Transparent;
            m_ptFromTime.StyleButtonsNormal.GradientInfo.Color2 = Color.Transparent;
            m_ptFromTime.StyleButtonsNormal.GradientInfo.Style = GradientStyle.None;
            m_ptFromTime.StyleButtonsNormal.TextColor = Color.Black;
            m_ptFromTime.StyleButtonsOver.BorderColor = Color.FromArgb(97, 149, 29);
            m_ptFromTime.StyleButtonsOver.BorderWidth = 0;
            m_ptFromTime.StyleButtonsOver.Font = new Font("Microsoft Sans Serif", 8.25f);
            m_ptFromTime.StyleButtonsOver.GradientInfo.Angle = 90;
            m_ptFromTime.StyleButtonsOver.GradientInfo.Color1 = Color.Transparent;
            m_ptFromTime.StyleButtonsOver.GradientInfo.Color2 = Color.Transparent;
            m_ptFromTime.StyleButtonsOver.GradientInfo.Style = GradientStyle.None;
            m_ptFromTime.StyleButtonsOver.TextColor = Color.Black;
            m_ptFromTime.StyleDisabled.BorderColor = Color.FromArgb(180, 180, 180);
            m_ptFromTime.StyleDisabled.BorderWidth = 2;
            m_ptFromTime.StyleDisabled.DrawInnerButtons = true;
            m_ptFromTime.StyleDisabled.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_ptFromTime.StyleDisabled.GradientInfo = (GradientInfo)resources.GetObject("resource.GradientInfo");
            m_ptFromTime.StyleDisabled.TextColor = Color.FromArgb(160, 160, 160);
            m_ptFromTime.StyleError.BorderColor = Color.FromArgb(170, 0, 0);
            m_ptFromTime.StyleError.BorderWidth = 2;
            m_ptFromTime.StyleError.DrawInnerButtons = true;
            m_ptFromTime.StyleError.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_ptFromTime.StyleError.GradientInfo = (GradientInfo)resources.GetObject("resource.GradientInfo1");
            m_ptFromTime.StyleError.TextColor = Color.FromArgb(120, 0, 0);
            m_ptFromTime.StyleFocused.BorderColor = Color.FromArgb(121, 188, 40);
            m_ptFromTime.StyleFocused.BorderWidth = 2;
            m_ptFromTime.StyleFocused.DrawInnerButtons = true;
            m_ptFromTime.StyleFocused.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_ptFromTime.StyleFocused.GradientInfo = (GradientInfo)resources.GetObject("resource.GradientInfo2");
            m_ptFromTime.StyleFocused.TextColor = Color.FromArgb(120, 120, 120);
            m_ptFromTime.StyleNormal.BorderColor = Color.FromArgb(120, 120, 120);
            m_ptFromTime.StyleNormal.BorderWidth = 2;
            m_ptFromTime.StyleNormal.DrawInnerButtons = true;
            m_ptFromTime.StyleNormal.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_ptFromTime.StyleNormal.GradientInfo = (GradientInfo)resources.GetObject("resource.GradientInfo3");
            m_ptFromTime.StyleNormal.TextColor = Color.FromArgb(120, 120, 120);
            m_ptFromTime.TabIndex = 11;
            m_ptFromTime.TimeSpanSaveMethod = TimeSpanSaveMethod.Ticks;
            m_ptFromTime.ToolTipText = null;
            m_ptFromTime.Value = TimeSpan.Parse("12:00:00");
            //
            // m_pdFromDate
            //
            m_pdFromDate.ApplyEnterpriseStyle = true;
            m_pdFromDate.DbField = null;
            m_pdFromDate.DroppedDown = false;
            m_pdFromDate.InvalidateStyles = false;
            m_pdFromDate.IsDbNullable = false;
            m_pdFromDate.IsNull = false;
            m_pdFromDate.IsNullable = false;
            m_pdFromDate.Location = new Point(15, 68);
            m_pdFromDate.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            m_pdFromDate.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            m_pdFromDate.Name = "m_pdFromDate";
            m_pdFromDate.NotNullFormat = "dd/MM/yyyy";
            m_pdFromDate.NullValueString = null;
            m_pdFromDate.Size = new Size(131, 28);
            m_pdFromDate.StyleDisabled = (StyleDateTimePicker)resources.GetObject("m_pdFromDate.StyleDisabled");
            m_pdFromDate.StyleFocused = (StyleDateTimePicker)resources.GetObject("m_pdFromDate.StyleFocused");
            m_pdFromDate.StyleNormal = (StyleDateTimePicker)resources.GetObject("m_pdFromDate.StyleNormal");
            m_pdFromDate.TabIndex = 10;
            m_pdFromDate.Text = "16/09/2009";
            m_pdFromDate.ToolTipText = null;
            m_pdFromDate.Value = new DateTime(2009, 9, 16, 0, 0, 0, 0);
            //
            // m_ptToTime
            //
            m_ptToTime.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_ptToTime.Border = BorderStyle.Fixed3D;
            m_ptToTime.DbField = null;
            m_ptToTime.DefaultDataType = DataType.TimeSpan;
            m_ptToTime.HideWhenDisabled = false;
            m_ptToTime.InvalidateStyles = false;
            m_ptToTime.IsDbNullable = false;
            m_ptToTime.IsNull = false;
            m_ptToTime.IsNullable = false;
            m_ptToTime.Location = new Point(169, 125);
            m_ptToTime.Name = "m_ptToTime";
            m_ptToTime.NotNullFormat = "hh:mm:ss";
            m_ptToTime.NullValueString = "Ne postoji";
            m_ptToTime.Size = new Size(123, 28);
            m_ptToTime.TabIndex = 13;
            m_ptToTime.TimeSpanSaveMethod = TimeSpanSaveMethod.Ticks;
            m_ptToTime.ToolTipText = null;
            m_ptToTime.Value = TimeSpan.Parse("12:00:00");
            //
            // m_pdToDate
            //
            m_pdToDate.ApplyEnterpriseStyle = true;
            m_pdToDate.DbField = null;
            m_pdToDate.DroppedDown = false;
            m_pdToDate.InvalidateStyles = false;
            m_pdToDate.IsDbNullable = false;
            m_pdToDate.IsNull = false;
            m_pdToDate.IsNullable = false;
            m_pdToDate.Location = new Point(15, 125);
            m_pdToDate.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            m_pdToDate.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            m_pdToDate.Name = "m_pdToDate";
            m_pdToDate.NotNullFormat = "dd/MM/yyyy";
            m_pdToDate.NullValueString = null;
            m_pdToDate.Size = new Size(131, 28);
            m_pdToDate.StyleDisabled = (StyleDateTimePicker)resources.GetObject("m_pdToDate.StyleDisabled");
            m_pdToDate.StyleFocused = (StyleDateTimePicker)resources.GetObject("m_pdToDate.StyleFocused");
            m_pdToDate.StyleNormal = (StyleDateTimePicker)resources.GetObject("m_pdToDate.StyleNormal");
            m_pdToDate.TabIndex = 12;
            m_pdToDate.Text = "16/09/2009";
            m_pdToDate.ToolTipText = null;
            m_pdToDate.Value = new DateTime(2009, 9, 16, 0, 0, 0, 0);
            //
            // m_lblCompany
            //
            m_lblCompany.AutoSize = true;
            m_lblCompany.ImeMode = ImeMode.NoControl;
            m_lblCompany.Location = new Point(12, 12);
            m_lblCompany.Margin = new Padding(3);
            m_lblCompany.Name = "m_lblCompany";
            m_lblCompany.Size = new Size(67, 13);
            m_lblCompany.TabIndex = 15;
            m_lblCompany.Text = "Company:";
            m_lblCompany.TextAlign = ContentAlignment.MiddleLeft;
            //
            // m_cmbCompanies
            //
            m_cmbCompanies.DbField = null;
            m_cmbCompanies.DroppedDown = false;
            m_cmbCompanies.InvalidateStyles = false;
            m_cmbCompanies.IsDbNullable = false;
            m_cmbCompanies.Location = new Point(105, 12);
            m_cmbCompanies.MaxDropDownItems = 8;
            m_cmbCompanies.Name = "m_cmbCompanies";
            m_cmbCompanies.SelectedIndex = -1;
            m_cmbCompanies.SelectedItem = null;
            m_cmbCompanies.Size = new Size(187, 20);
            m_cmbCompanies.StyleDisabled.BackColor = Color.White;
            m_cmbCompanies.StyleDisabled.BorderColor = Color.FromArgb(180, 180, 180);
            m_cmbCompanies.StyleDisabled.BorderWidth = 2;
            m_cmbCompanies.StyleDisabled.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_cmbCompanies.StyleDisabled.GradientStyle = GradientStyle.None;
            m_cmbCompanies.StyleDisabled.TextColor = Color.FromArgb(180, 180, 180);
            m_cmbCompanies.StyleError.BackColor = Color.White;
            m_cmbCompanies.StyleError.BorderColor = Color.FromArgb(170, 0, 0);
            m_cmbCompanies.StyleError.BorderWidth = 2;
            m_cmbCompanies.StyleError.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_cmbCompanies.StyleError.GradientStyle = GradientStyle.None;
            m_cmbCompanies.StyleError.TextColor = Color.FromArgb(120, 0, 0);
            m_cmbCompanies.StyleFocused.BackColor = Color.White;
            m_cmbCompanies.StyleFocused.BorderColor = Color.FromArgb(121, 188, 40);
            m_cmbCompanies.StyleFocused.BorderWidth = 2;
            m_cmbCompanies.StyleFocused.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_cmbCompanies.StyleFocused.GradientStyle = GradientStyle.None;
            m_cmbCompanies.StyleFocused.TextColor = Color.FromArgb(69, 106, 21);
            m_cmbCompanies.StyleNormal.BackColor = Color.White;
            m_cmbCompanies.StyleNormal.BorderColor = Color.FromArgb(120, 120, 120);
            m_cmbCompanies.StyleNormal.BorderWidth = 2;
            m_cmbCompanies.StyleNormal.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_cmbCompanies.StyleNormal.GradientStyle = GradientStyle.None;
            m_cmbCompanies.StyleNormal.TextColor = Color.FromArgb(120, 120, 120);
            m_cmbCompanies.TabIndex = 14;
            m_cmbCompanies.ToolTipText = null;
            //
            // DateTimeRangePicker
            //
            AcceptButton = m_cmdAccept;
            AutoScaleDimensions = new SizeF(7f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = m_cmdCancel;
            ClientSize = new Size(312, 209);
            ControlBox = false;
            Controls.Add(m_lblCompany);
            Controls.Add(m_cmbCompanies);
            Controls.Add(m_ptToTime);
            Controls.Add(m_pdToDate);
            Controls.Add(m_ptFromTime);
            Controls.Add(m_pdFromDate);
            Controls.Add(m_lbToTime);
            Controls.Add(m_lbFromTime);
            Controls.Add(m_lbToDate);
            Controls.Add(m_lbFromDate);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DateTimeRangePicker";
            StartPosition = FormStartPosition.CenterParent;
            Text = "DateTimeRangePicker";
            Controls.SetChildIndex(m_lbFromDate, 0);
            Controls.SetChildIndex(m_lbToDate, 0);
            Controls.SetChildIndex(m_lbFromTime, 0);
            Controls.SetChildIndex(m_lbToTime, 0);
            Controls.SetChildIndex(m_cmdAccept, 0);
            Controls.SetChildIndex(m_cmdCancel, 0);
            Controls.SetChildIndex(m_pdFromDate, 0);
            Controls.SetChildIndex(m_ptFromTime, 0);
            Controls.SetChildIndex(m_pdToDate, 0);
            Controls.SetChildIndex(m_ptToTime, 0);
            Controls.SetChildIndex(m_cmbCompanies, 0);
            Controls.SetChildIndex(m_lblCompany, 0);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
