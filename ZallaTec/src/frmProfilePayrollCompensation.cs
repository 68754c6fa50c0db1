/*
 * A single reusable form that edits a PayrollCompensation through an embedded
 * PayrollCompensationControl, either as an MDI child or as a modal dialog. Open(ref) stores the
 * value in a static field, loads it into the control and shows the dialog. On accept, the
 * control's saved result replaces the static value and is written back through the ref parameter;
 * cancelling leaves the caller's value unchanged. ClearInstance drops the cached form so
 * GetInstance builds a new one next time.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TelneBex.Payroll;
using ZallaTec.Clases.Profiles;
namespace ZallaTec
{
    public class frmProfilePayrollCompensation : LiteControls.Forms.NakedInputForm
    {
        /// <summary>
        /// Static so that Open(ref) and AcceptMethod share the value being edited across the modal
        /// call.
        /// </summary>
        private static PayrollCompensation m_payrollCompensation;
        private static frmProfilePayrollCompensation m_instance;
        private IContainer components = null;
        private PayrollCompensationControl m_payrollCompensationControl;

        public frmProfilePayrollCompensation()
        {
            InitializeComponent();
        }
        protected override void ClearInstance()
        {
            m_instance = null;
        }
        public static frmProfilePayrollCompensation GetInstance()
        {
            // Created on first use; the same form is returned until ClearInstance resets the
            // field.
            if (m_instance == null)
                m_instance = new frmProfilePayrollCompensation();
            return m_instance;
        }
        public static void Open(Form parent)
        {
            // GetInstance must run first because the following lines read m_instance directly.
            GetInstance().MdiParent = parent;
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.Show();
            m_instance.Activate();
        }
        public static void Open(ref PayrollCompensation payrollCompensation)
        {
            GetInstance().WindowState = FormWindowState.Normal;
            m_payrollCompensation = payrollCompensation;
            // Loading happens before ShowDialog, which blocks until the form closes.
            m_instance.LoadCompensation();
            // Only an OK result copies the edited value back to the caller.
            if (m_instance.ShowDialog() == DialogResult.OK) payrollCompensation = m_payrollCompensation;
        }
        private void LoadCompensation()
        {
            m_payrollCompensationControl.LoadPayrollCompensation(m_payrollCompensation);
        }
        public override void AcceptMethod()
        {
            // Saving before setting DialogResult lets Open pick up the new value once ShowDialog
            // returns OK.
            m_payrollCompensation = m_payrollCompensationControl.SavePayrollCompensation();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        public override void CancelMethod()
        {
            // DialogResult is not set to OK here, so Open discards any edits.
            this.Close();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProfilePayrollCompensation));
            this.m_payrollCompensationControl = new ZallaTec.Clases.Profiles.PayrollCompensationControl();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_payrollCompensationControl
            // 
            resources.ApplyResources(this.m_payrollCompensationControl, "m_payrollCompensationControl");
            this.m_payrollCompensationControl.Name = "m_payrollCompensationControl";
            // 
            // frmProfilePayrollCompensation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_payrollCompensationControl);
            this.Name = "frmProfilePayrollCompensation";
            this.Controls.SetChildIndex(this.m_payrollCompensationControl, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.ResumeLayout(false);

        }
    }
}
