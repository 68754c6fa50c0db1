#region Using directives
// System
using System;
using System.Drawing;
using System.Windows.Forms;
using LiteControls.Forms;
using Utils;
using DrasaNix;
using NorreTra.Databases;
using NorreTra.Idioma;
using NorreTra.Properties;

#endregion

namespace NorreTra
{
    /// <summary>
    /// Dialog for picking an event, a start and end date and a day rule; Accept stores the choice
    /// as a DateEvent in the static incident field, and Cancel stores an empty one.
    /// </summary>
    public class frmEmployeeIncident : NakedInputForm
	{
		#region Members

        private System.ComponentModel.IContainer components;

        private Label m_lblDateFrom;
        private Label m_lblDateTo;
        private LiteDateTimePicker m_cmbDateFrom;
        private LiteDateTimePicker m_cmbDateTo;
        private LiteGroup m_gbEventBetweenDates;
				
        private LiteComboBox m_cmbEvent;
        private Label m_lblEvent;
        private Label m_lblAppliedTo;
        private LiteComboBox m_cmbAppliedTo;
        /// <summary>
        /// Static, so Open() can still read it after the dialog has closed. Accept and Cancel are
        /// the only handlers that replace it.
        /// </summary>
        private static DateEvent incident;
        /// <summary>
        /// The one form shared by both Open overloads and GetInstance.
        /// </summary>
        private static frmEmployeeIncident m_instance;

		#endregion

		#region Metodos

        /// <summary>
        /// Opens a new, unique form instance.
        /// </summary>
        public static DateEvent Open()
        {
            // The result comes from the static incident field, which holds whatever the last
            // Accept or Cancel stored; it is reset first, so closing the dialog by another path
            // returns an empty DateEvent.
            CreateInstance();
            incident = new DateEvent();
            m_instance.ShowDialog();
            return incident;
        }

        /// <summary>
        /// Opens a new, unique form instance.
        /// </summary>
        public static void Open(System.Windows.Forms.Form parent)
        {
            CreateInstance();
            // A reused instance may still be minimized, so it is restored before being shown
            // again.
            m_instance.WindowState = FormWindowState.Normal;
            // This overload shows the form modeless inside the parent and returns nothing. Accept
            // still writes incident, but nothing here reads it.
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }
		
        private static void CreateInstance()
        {
            // One shared instance; ClearInstance resets it to null so the next call builds a new
            // form.
            if (m_instance == null)
            {
                m_instance = new frmEmployeeIncident();
            }
        }

        /// <summary>
        /// Returns the form instance.
        /// </summary>
        public static frmEmployeeIncident GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        protected override void ClearInstance()
        {
            // With the reference null, the next CreateInstance builds a fresh form with reloaded
            // lists.
            m_instance = null;
        }

		#endregion

        public frmEmployeeIncident()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent because both fill methods use combos that it creates.
            LoadIncidents();
            SetApplyTo();
            // Both dates start at the current date and time, replacing the fixed designer values.
            m_cmbDateFrom.Value = DateTime.Now;
            // Setting the start has already fired m_cmbDateFrom_ValueChanged. The designer end (10
            // Feb 2009) was earlier, so the handler copied the start into the end. This line then
            // overwrites the end with a value read slightly later.
            m_cmbDateTo.Value = DateTime.Now;
        }

        /// <summary>
        /// Loads all available incidents into the event combobox.
        /// </summary>
        private void LoadIncidents()
        {
            // On a failed fill the form still opens, with an empty event list, after the database
            // error is shown.
            if (!ComboManager.FillCombo(m_cmbEvent, true, NorreTra.Databases.ComboItems.UserEvents))
                MessageBox.Show(
                        BD.IDB.Err.Description,
                        this.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
        }

        private void SetApplyTo()
        {
            // Clearing first means a second call does not duplicate the three options.
            m_cmbAppliedTo.Clear();
            m_cmbAppliedTo.AddItem(CalendarTexts.AllDays, "0");
            m_cmbAppliedTo.AddItem(CalendarTexts.IgnoreHolidays, "1");
            m_cmbAppliedTo.AddItem(CalendarTexts.OnlyLaborDays, "2");
            // Defaults to all days so the field is never blank.
            m_cmbAppliedTo.SelectedIndex = 0;
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel returns an empty DateEvent rather than the previous choice, so callers of
            // Open() can tell nothing was picked.
            incident = new DateEvent();
            // With a modal Open(), closing ends ShowDialog, so Open returns the empty event just
            // stored.
            this.Close();
        }

        private void m_cmbDateFrom_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the range ordered as the user moves the start forward; moving the end before
            // the start is not corrected here and is caught only on Accept.
            if (m_cmbDateFrom.Value > m_cmbDateTo.Value)
                m_cmbDateTo.Value = m_cmbDateFrom.Value;
        }

        /// <summary>
        /// Checks run in order: required fields, then date order. Either failure shows a message
        /// and leaves the form open with incident unchanged.
        /// </summary>
        private void cmdAccept_Click(object sender, System.EventArgs e)
        {
            // Both combos must have a selection; SetApplyTo selects index 0, so only the event
            // combo is normally empty here.
            if (m_cmbDateFrom.IsNull || m_cmbDateTo.IsNull || 
                m_cmbEvent.SelectedIndex == -1 || m_cmbAppliedTo.SelectedIndex == -1)
            {
                MessageBox.Show(
                        CalendarTexts.RequiredFieldsMissing,
                        this.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                return;
            }

            // This catches an end moved before the start, which the start handler does not
            // correct. Equal dates pass.
            if (m_cmbDateFrom.Value > m_cmbDateTo.Value)
            {
                MessageBox.Show(
                    CalendarTexts.WrongDateTimeValues,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }

            // A new object is built rather than changing the old one, so a DateEvent already
            // returned to a caller keeps its values.
            incident = new DateEvent();
            incident.Start = m_cmbDateFrom.Value;
            incident.Ending = m_cmbDateTo.Value;
            // The key comes from the list loaded by LoadIncidents, so it is one of the user events
            // in the database.
            incident.EventId = m_cmbEvent.SelectedKey;
            // The key strings "0", "1" and "2" added in SetApplyTo are parsed back here and cast
            // to EventDays, so their order and values must match that enum.
            incident.ApplyTo = (EventDays)(Conversor.StringToInt(m_cmbAppliedTo.SelectedKey));

            // Closing only after incident is filled means a modal Open() returns the completed
            // event.
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer components are released only on an explicit dispose. The base call disposes the
        /// form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeIncident));
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_cmbDateFrom = new DrasaNix.LiteDateTimePicker();
            this.m_cmbDateTo = new DrasaNix.LiteDateTimePicker();
            this.m_gbEventBetweenDates = new DrasaNix.LiteGroup();
            this.m_lblAppliedTo = new System.Windows.Forms.Label();
            this.m_cmbAppliedTo = new DrasaNix.LiteComboBox();
            this.m_lblEvent = new System.Windows.Forms.Label();
            this.m_cmbEvent = new DrasaNix.LiteComboBox();
            this.m_gbEventBetweenDates.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            this.m_cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // m_lblDateFrom
            // 
            resources.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
            this.m_lblDateFrom.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDateFrom.Name = "m_lblDateFrom";
            // 
            // m_lblDateTo
            // 
            resources.ApplyResources(this.m_lblDateTo, "m_lblDateTo");
            this.m_lblDateTo.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDateTo.Name = "m_lblDateTo";
            // 
            // m_cmbDateFrom
            // 
            resources.ApplyResources(this.m_cmbDateFrom, "m_cmbDateFrom");
            this.m_cmbDateFrom.ApplyEnterpriseStyle = true;
            this.m_cmbDateFrom.DbField = null;
            this.m_cmbDateFrom.DroppedDown = false;
            this.m_cmbDateFrom.InvalidateStyles = false;
            this.m_cmbDateFrom.IsDbNullable = false;
            this.m_cmbDateFrom.IsNull = false;
            this.m_cmbDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateFrom.Name = "m_cmbDateFrom";
            this.m_cmbDateFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleDisabled")));
            this.m_cmbDateFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleFocused")));
            this.m_cmbDateFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleNormal")));
            this.m_cmbDateFrom.Value = new System.DateTime(2009, 2, 10, 0, 0, 0, 0);
            this.m_cmbDateFrom.ValueChanged += new System.EventHandler(this.m_cmbDateFrom_ValueChanged);
            // 
            // m_cmbDateTo
            // 
            resources.ApplyResources(this.m_cmbDateTo, "m_cmbDateTo");
            this.m_cmbDateTo.ApplyEnterpriseStyle = true;
            this.m_cmbDateTo.DbField = null;
            this.m_cmbDateTo.DroppedDown = false;
            this.m_cmbDateTo.InvalidateStyles = false;
            this.m_cmbDateTo.IsDbNullable = false;
            this.m_cmbDateTo.IsNull = false;
            this.m_cmbDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateTo.Name = "m_cmbDateTo";
            this.m_cmbDateTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleDisabled")));
            this.m_cmbDateTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleFocused")));
            this.m_cmbDateTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleNormal")));
            this.m_cmbDateTo.Value = new System.DateTime(2009, 2, 10, 0, 0, 0, 0);
            // 
            // m_gbEventBetweenDates
            // 
            resources.ApplyResources(this.m_gbEventBetweenDates, "m_gbEventBetweenDates");
            this.m_gbEventBetweenDates.BackColor = System.Drawing.Color.Transparent;
            this.m_gbEventBetweenDates.BackgroundTexture = global::NorreTra.Properties.Resources.noise;
            this.m_gbEventBetweenDates.Controls.Add(this.m_lblAppliedTo);
            this.m_gbEventBetweenDates.Controls.Add(this.m_cmbAppliedTo);
            this.m_gbEventBetweenDates.Controls.Add(this.m_lblEvent);
            this.m_gbEventBetweenDates.Controls.Add(this.m_cmbEvent);
            this.m_gbEventBetweenDates.Controls.Add(this.m_lblDateFrom);
            this.m_gbEventBetweenDates.Controls.Add(this.m_lblDateTo);
            this.m_gbEventBetweenDates.Controls.Add(this.m_cmbDateFrom);
            this.m_gbEventBetweenDates.Controls.Add(this.m_cmbDateTo);
            this.m_gbEventBetweenDates.HeaderPosition = DrasaNix.Enums.HeaderPosition.Up;
            this.m_gbEventBetweenDates.HeaderSize = 20;
            this.m_gbEventBetweenDates.Icon = null;
            this.m_gbEventBetweenDates.InvalidateStyles = false;
            this.m_gbEventBetweenDates.Name = "m_gbEventBetweenDates";
            this.m_gbEventBetweenDates.StyleDisabled.Body.Angle = 90;
            this.m_gbEventBetweenDates.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbEventBetweenDates.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEventBetweenDates.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbEventBetweenDates.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbEventBetweenDates.StyleDisabled.BorderWidth = 0;
            this.m_gbEventBetweenDates.StyleDisabled.Header.Angle = 90;
            this.m_gbEventBetweenDates.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbEventBetweenDates.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEventBetweenDates.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbEventBetweenDates.StyleDisabled.ShowSeparator = false;
            this.m_gbEventBetweenDates.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbEventBetweenDates.StyleNormal.Body.Angle = 90;
            this.m_gbEventBetweenDates.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbEventBetweenDates.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEventBetweenDates.StyleNormal.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbEventBetweenDates.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbEventBetweenDates.StyleNormal.BorderWidth = 0;
            this.m_gbEventBetweenDates.StyleNormal.Header.Angle = 90;
            this.m_gbEventBetweenDates.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbEventBetweenDates.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEventBetweenDates.StyleNormal.Header.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbEventBetweenDates.StyleNormal.ShowSeparator = false;
            this.m_gbEventBetweenDates.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbEventBetweenDates.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblAppliedTo
            // 
            resources.ApplyResources(this.m_lblAppliedTo, "m_lblAppliedTo");
            this.m_lblAppliedTo.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAppliedTo.Name = "m_lblAppliedTo";
            // 
            // m_cmbAppliedTo
            // 
            resources.ApplyResources(this.m_cmbAppliedTo, "m_cmbAppliedTo");
            this.m_cmbAppliedTo.DbField = null;
            this.m_cmbAppliedTo.DroppedDown = false;
            this.m_cmbAppliedTo.InvalidateStyles = false;
            this.m_cmbAppliedTo.IsDbNullable = false;
            this.m_cmbAppliedTo.MaxDropDownItems = 8;
            this.m_cmbAppliedTo.Name = "m_cmbAppliedTo";
            this.m_cmbAppliedTo.SelectedIndex = -1;
            this.m_cmbAppliedTo.SelectedItem = null;
            this.m_cmbAppliedTo.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbAppliedTo.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbAppliedTo.StyleDisabled.BorderWidth = 2;
            this.m_cmbAppliedTo.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbAppliedTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Cylinder;
            this.m_cmbAppliedTo.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbAppliedTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbAppliedTo.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbAppliedTo.StyleError.BorderWidth = 2;
            this.m_cmbAppliedTo.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbAppliedTo.StyleError.GradientStyle = DrasaNix.GradientStyle.Cylinder;
            this.m_cmbAppliedTo.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbAppliedTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbAppliedTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbAppliedTo.StyleFocused.BorderWidth = 2;
            this.m_cmbAppliedTo.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbAppliedTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Cylinder;
            this.m_cmbAppliedTo.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbAppliedTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbAppliedTo.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbAppliedTo.StyleNormal.BorderWidth = 2;
            this.m_cmbAppliedTo.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbAppliedTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Cylinder;
            this.m_cmbAppliedTo.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_lblEvent
            // 
            resources.ApplyResources(this.m_lblEvent, "m_lblEvent");
            this.m_lblEvent.BackColor = System.Drawing.Color.Transparent;
            this.m_lblEvent.Name = "m_lblEvent";
            // 
            // m_cmbEvent
            // 
            resources.ApplyResources(this.m_cmbEvent, "m_cmbEvent");
            this.m_cmbEvent.DbField = null;
            this.m_cmbEvent.DroppedDown = false;
            this.m_cmbEvent.InvalidateStyles = false;
            this.m_cmbEvent.IsDbNullable = false;
            this.m_cmbEvent.MaxDropDownItems = 8;
            this.m_cmbEvent.Name = "m_cmbEvent";
            this.m_cmbEvent.SelectedIndex = -1;
            this.m_cmbEvent.SelectedItem = null;
            // 
            // frmEmployeeIncident
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbEventBetweenDates);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmEmployeeIncident";
            this.Controls.SetChildIndex(this.m_gbEventBetweenDates, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.m_gbEventBetweenDates.ResumeLayout(false);
            this.m_gbEventBetweenDates.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
