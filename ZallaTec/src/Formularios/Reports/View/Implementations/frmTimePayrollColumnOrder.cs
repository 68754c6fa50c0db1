/*
 * Keeps one time-payroll column-order form in a static field and opens it as an MDI child. Open
 * calls GetInstance, which lazily creates the form through CreateInstance, then restores its
 * window state, assigns the MDI parent, shows it and brings it to the front. Closing the form sets
 * the field back to null, so a later Open constructs a new one.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelneBex.Reports;
using ZallaTec.Formularios.Reports;


namespace ZallaTec.Formularios.Reports.View.Implementations
{
    /// <summary>
    /// Summary description for frmTimePayrollColumnOrder.
    /// </summary>
    public class frmTimePayrollColumnOrder : frmColumnOrder
    {
        #region === Fields ===

        /// <summary>
        /// Being protected, derived classes can also read or reset this shared form; null means
        /// none has been created since startup or since the last close.
        /// </summary>
        protected static frmTimePayrollColumnOrder m_instance;			 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		
		#endregion //Fields
	
		#region === Static Methods ===

        public static void Open(Form parent)
		{
			// m_instance is dereferenced right after, which is safe only because GetInstance has
			// just filled it; Normal undoes a minimized or maximized state.
			GetInstance().WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;            
			m_instance.Show();
			m_instance.Activate();
		}		

        /// <summary>
        /// Returning OrderColView compiles because frmColumnOrder derives from it, so the form is
        /// exposed through the view type.
        /// </summary>
        public static OrderColView GetInstance()
		{
			CreateInstance();

			return m_instance;
		}

        public static void CreateInstance()
		{
			// Leaves an existing form untouched, so any number of Open calls reach the same window
			// until it closes.
			if (m_instance == null)
			{
                m_instance = new frmTimePayrollColumnOrder();
			}
		}
		#endregion  //Static Methods
	
		#region === Constructors ===

        public frmTimePayrollColumnOrder()
		{
			//
			// Required for Windows Form Designer support
			//			
            InitializeComponent();
		}
		#endregion //Constructors
								
		#region === Control Events ===

        private void frmTimePayrollColumnOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without this reset, Open would keep handing out the form that was just closed.
            m_instance = null;
        }	
		#endregion

		#region === Dispose ===

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit Dispose; the base cleanup runs
            // either way.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		#endregion //Dispose

		#region === Windows Forms Designer generated code ===
		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimePayrollColumnOrder));
			this.SuspendLayout();
			resources.ApplyResources(this.m_cmdSortUp, "m_cmdSortUp");
			this.m_cmdSortUp.Corners.BottomLeft = 3;
			this.m_cmdSortUp.Corners.BottomRight = 3;
			this.m_cmdSortUp.Corners.TopLeft = 3;
			this.m_cmdSortUp.Corners.TopRight = 3;
			resources.ApplyResources(this.m_cmdSortDown, "m_cmdSortDown");
			resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
			resources.ApplyResources(this.m_cmdAdd, "m_cmdAdd");
			resources.ApplyResources(this.m_cmdEdit, "m_cmdEdit");
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "frmTimePayrollColumnOrder";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTimePayrollColumnOrder_FormClosing);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
    }
}
