/*
 * Reuses one employee column-order form, shown as an MDI child, through a static field. Open goes
 * through GetInstance, which calls CreateInstance to build the form only when none is held, then
 * restores, parents, shows and activates it. The FormClosing handler clears the field, so the next
 * Open builds a fresh form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelneBex.Reports;
using ZallaTec.Formularios.Reports;


namespace ZallaTec.Formularios.Reports.View.Implementations
{
    /// <summary>
    /// Summary description for frmEmployeeColumnOrder.
    /// </summary>
    public class frmEmployeeColumnOrder : frmColumnOrder
    {
        #region === Fields ===

        /// <summary>
        /// Current shared form, or null before the first Open and after the form closes.
        /// </summary>
        static frmEmployeeColumnOrder m_instance;			 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		
		#endregion //Fields
	
		#region === Static Methods ===

		public static void Open(Form parent)
		{
			// GetInstance has to run first, because it guarantees m_instance is non-null before
			// the next lines use it; setting Normal restores a form left minimized or maximized.
			GetInstance().WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;            
			m_instance.Show();
			m_instance.Activate();
		}		

        /// <summary>
        /// Returned as the OrderColView base type, so callers reach the form through its
        /// column-view members.
        /// </summary>
        public static OrderColView GetInstance()
		{
			CreateInstance();

			return m_instance;
		}

        public static void CreateInstance()
		{
			// Repeated calls keep the same form; a new one is made only on first use or after a
			// close has reset the field.
			if (m_instance == null)
			{
				m_instance = new frmEmployeeColumnOrder();
			}
		}
		#endregion  //Static Methods
	
		#region === Constructors ===

        public frmEmployeeColumnOrder()
		{
			//
			// Required for Windows Form Designer support
			//			
            InitializeComponent();
		}
		#endregion //Constructors
								
		#region === Control Events ===

        private void frmEmployeeColumnOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resetting the field is what lets the next Open create a new form after this one
            // closes.
            m_instance = null;
        }	
		#endregion

		#region === Dispose ===

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeColumnOrder));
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
			this.Name = "frmEmployeeColumnOrder";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEmployeeColumnOrder_FormClosing);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
    }
}
