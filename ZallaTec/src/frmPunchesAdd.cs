/*
 * Collects one manual punch from the user: an employee and an event picked from combos filled at
 * construction, plus a date and a time. The form is kept as one shared instance, created on first
 * use by any Open overload or by GetInstance, and reused until ClearInstance drops it. Open()
 * shows it modally and, once it closes, returns the static returnValue. The accept button fills
 * returnValue with a ReturnedCheck; the close button sets it to null. Open(Form) shows the same
 * instance as a non-modal MDI child and returns nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static BD.IDB;
using CommonData.Constants;
using NorreTra.Databases;
using LiteComboBox = DrasaNix.LiteComboBox;
using LiteButton = DrasaNix.LiteButton;
using static LiteControls.Forms.FormattedFormTemplate;

namespace ZallaTec
{
    /// <summary>
    /// Date: 2007-Ago-29
    /// Esta forma permite agregar checadas manuales en el listado de punches
    /// de la interfaz Enterprise
    /// </summary>
    public class frmPunchesAdd : TelneBex.EnterpriseTemplate
    {
        #region - members -
        /// <summary>
        /// Static, so Open() can still read it after the dialog closes; the constructor and the
        /// close button set it to null, and only the accept button stores a check.
        /// </summary>
        static private ReturnedCheck returnValue;
        /// <summary>
        /// Instancia única de la forma
        /// </summary>
        static private frmPunchesAdd m_instance;
        /// <summary>
        /// El contenedor maestro de los objetos de la form
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region - controls -
        private LiteButton m_cmdAccept;
        private LiteButton m_cmdClose;
        private DrasaNix.LiteGroup m_gbNewPunches;
        private Label m_lblIncident;
        private LiteComboBox m_cmbEvent;
        private Label m_lblTime;
        private Label m_lblDate;
        internal LiteComboBox m_cmbEmployee;
        private Label m_lblEmployee;
        public DrasaNix.LiteTimeSpanUpDown m_udTime;
        public DrasaNix.LiteDateTimePicker m_dtDate;
        #endregion


        #region - methods -
        /// <summary>
        /// Abre la forma
        /// </summary>
        /// <returns>Regresa el resultado de la acción del usuario</returns>
        static public ReturnedCheck Open()
        {
            // Reuses the existing instance if there is one, so the same controls and their last
            // values are shown again.
            CreateInstance();
            // ShowDialog blocks until the form closes, so returnValue has already been set by a
            // button handler when the next line reads it.
            m_instance.ShowDialog();
            return returnValue;
        }
        /// <summary>
        /// Factory del formulario
        /// </summary>
        /// <param name="parent">El contenedor del formulario</param>
        static public void Open(Form parent)
        {
            CreateInstance();
            // Forces normal state so a form left minimized or maximized from an earlier use opens
            // at its usual size.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }
        /// <summary>
        /// Crea la instancia de la forma
        /// </summary>
        static private void CreateInstance()
        {
            // Lazy creation: a new form is built only while the field is null, that is on first
            // use or after ClearInstance.
            if (m_instance == null)
            {
                m_instance = new frmPunchesAdd();
            }
        }
        /// <summary>
        /// Regresa la instancia única de la forma
        /// </summary>
        /// <returns></returns>
        static public frmPunchesAdd GetInstance()
        {
            CreateInstance();
            return m_instance;
        }
        /// <summary>
        /// Limpia la instancia de la forma
        /// </summary>
        protected override void ClearInstance()
        {
            // Dropping the reference makes the next CreateInstance build a new form, which runs
            // the constructor again.
            m_instance = null;
        }
        #endregion

        #region - constructors -
        /// <summary>
        /// Método constructor
        /// </summary>
        public frmPunchesAdd()
            : base()
        {
            InitializeComponent();

            // The employee combo is filled only if the event combo succeeded, so bResult reports
            // the first failure; the message shown below reads its text from Err.Description.
            Boolean bResult = ComboManager.FillCombo(m_cmbEvent,
                true,
                ComboItems.PUNCH_IN);
            if (bResult)
            {
                bResult = ComboManager.FillEmployeeCombo(m_cmbEmployee, true);
            }

            // A new form starts with no pending check.
            returnValue = null;

            if (!bResult)
            {
                MessageBox.Show(Err.Description,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        #endregion

        #region - manejadores -
        /// <summary>
        /// Manejador del botón de aceptar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            // The device id is always the ManualCheck constant; only employee, event, date and
            // time come from the controls.
            returnValue = new ReturnedCheck(
                m_cmbEmployee.SelectedKey,
                m_cmbEvent.SelectedKey,
                Constants.DefaultValues.ManualCheck,
                m_dtDate.Value,
                m_udTime.Value);
            Close();
        }
        /// <summary>
        /// Manejador del botón de cerrar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            // Null tells the caller of Open() that no check was added.
            returnValue = null;
            Close();
        }
        #endregion

        #region - Particular Code -
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not when called from a
            // finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPunchesAdd));
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.m_gbNewPunches = new DrasaNix.LiteGroup();
            this.m_lblIncident = new System.Windows.Forms.Label();
            this.m_cmbEvent = new DrasaNix.LiteComboBox();
            this.m_lblTime = new System.Windows.Forms.Label();
            this.m_udTime = new DrasaNix.LiteTimeSpanUpDown();
            this.m_lblDate = new System.Windows.Forms.Label();
            this.m_dtDate = new DrasaNix.LiteDateTimePicker();
            this.m_cmbEmployee = new DrasaNix.LiteComboBox();
            this.m_lblEmployee = new System.Windows.Forms.Label();
            this.m_gbNewPunches.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
            this.m_cmdAccept.Corners.BottomLeft = 3;
            this.m_cmdAccept.Corners.BottomRight = 3;
            this.m_cmdAccept.Corners.TopLeft = 3;
            this.m_cmdAccept.Corners.TopRight = 3;
            this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // m_gbNewPunches
            // 
            resources.ApplyResources(this.m_gbNewPunches, "m_gbNewPunches");
            this.m_gbNewPunches.BackColor = System.Drawing.Color.Transparent;
            this.m_gbNewPunches.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_gbNewPunches.Controls.Add(this.m_lblIncident);
            this.m_gbNewPunches.Controls.Add(this.m_cmbEvent);
            this.m_gbNewPunches.Controls.Add(this.m_lblTime);
            this.m_gbNewPunches.Controls.Add(this.m_udTime);
            this.m_gbNewPunches.Controls.Add(this.m_lblDate);
            this.m_gbNewPunches.Controls.Add(this.m_dtDate);
            this.m_gbNewPunches.Controls.Add(this.m_cmbEmployee);
            this.m_gbNewPunches.Controls.Add(this.m_lblEmployee);
            this.m_gbNewPunches.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_gbNewPunches.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbNewPunches.HeaderSize = 20;
            this.m_gbNewPunches.Icon = null;
            this.m_gbNewPunches.Name = "m_gbNewPunches";
            this.m_gbNewPunches.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblIncident
            // 
            resources.ApplyResources(this.m_lblIncident, "m_lblIncident");
            this.m_lblIncident.Name = "m_lblIncident";
            // 
            // m_cmbEvent
            // 
            resources.ApplyResources(this.m_cmbEvent, "m_cmbEvent");
            this.m_cmbEvent.DbField = null;
            this.m_cmbEvent.DroppedDown = false;
            this.m_cmbEvent.IsDbNullable = false;
            this.m_cmbEvent.MaxDropDownItems = 8;
            this.m_cmbEvent.Name = "m_cmbEvent";
            this.m_cmbEvent.SelectedIndex = -1;
            this.m_cmbEvent.SelectedItem = null;
            this.m_cmbEvent.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEvent.StyleDisabled")));
            this.m_cmbEvent.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEvent.StyleError")));
            this.m_cmbEvent.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEvent.StyleFocused")));
            this.m_cmbEvent.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEvent.StyleNormal")));
            // 
            // m_lblTime
            // 
            resources.ApplyResources(this.m_lblTime, "m_lblTime");
            this.m_lblTime.Name = "m_lblTime";
            // 
            // m_udTime
            // 
            resources.ApplyResources(this.m_udTime, "m_udTime");
            this.m_udTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udTime.DbField = null;
            this.m_udTime.DefaultDataType = DrasaNix.DataType.TimeSpan;
            this.m_udTime.HideWhenDisabled = false;
            this.m_udTime.IsDbNullable = false;
            this.m_udTime.IsNull = false;
            this.m_udTime.IsNullable = false;
            this.m_udTime.Name = "m_udTime";
            this.m_udTime.StyleButtonsClick = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udTime.StyleButtonsClick")));
            this.m_udTime.StyleButtonsDisabled = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udTime.StyleButtonsDisabled")));
            this.m_udTime.StyleButtonsNormal = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udTime.StyleButtonsNormal")));
            this.m_udTime.StyleButtonsOver = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udTime.StyleButtonsOver")));
            this.m_udTime.StyleDisabled = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udTime.StyleDisabled")));
            this.m_udTime.StyleError = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udTime.StyleError")));
            this.m_udTime.StyleFocused = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udTime.StyleFocused")));
            this.m_udTime.StyleNormal = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udTime.StyleNormal")));
            this.m_udTime.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.Default;
            this.m_udTime.Value = System.TimeSpan.Parse("14:25:40.3176425");
            // 
            // m_lblDate
            // 
            resources.ApplyResources(this.m_lblDate, "m_lblDate");
            this.m_lblDate.Name = "m_lblDate";
            // 
            // m_dtDate
            // 
            resources.ApplyResources(this.m_dtDate, "m_dtDate");
            this.m_dtDate.ApplyEnterpriseStyle = true;
            this.m_dtDate.DbField = null;
            this.m_dtDate.DroppedDown = false;
            this.m_dtDate.IsDbNullable = false;
            this.m_dtDate.IsNull = false;
            this.m_dtDate.IsNullable = false;
            this.m_dtDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_dtDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_dtDate.Name = "m_dtDate";
            this.m_dtDate.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtDate.StyleDisabled")));
            this.m_dtDate.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtDate.StyleFocused")));
            this.m_dtDate.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_dtDate.StyleNormal")));
            this.m_dtDate.Value = new System.DateTime(2007, 11, 2, 0, 0, 0, 0);
            // 
            // m_cmbEmployee
            // 
            resources.ApplyResources(this.m_cmbEmployee, "m_cmbEmployee");
            this.m_cmbEmployee.DbField = null;
            this.m_cmbEmployee.DroppedDown = false;
            this.m_cmbEmployee.IsDbNullable = false;
            this.m_cmbEmployee.MaxDropDownItems = 8;
            this.m_cmbEmployee.Name = "m_cmbEmployee";
            this.m_cmbEmployee.SelectedIndex = -1;
            this.m_cmbEmployee.SelectedItem = null;
            this.m_cmbEmployee.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployee.StyleDisabled")));
            this.m_cmbEmployee.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployee.StyleError")));
            this.m_cmbEmployee.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployee.StyleFocused")));
            this.m_cmbEmployee.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployee.StyleNormal")));
            // 
            // m_lblEmployee
            // 
            resources.ApplyResources(this.m_lblEmployee, "m_lblEmployee");
            this.m_lblEmployee.Name = "m_lblEmployee";
            // 
            // frmPunchesAdd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbNewPunches);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmPunchesAdd";
            this.m_gbNewPunches.ResumeLayout(false);
            this.m_gbNewPunches.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
