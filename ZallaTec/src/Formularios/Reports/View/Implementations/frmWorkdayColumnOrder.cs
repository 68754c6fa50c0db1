/*
 * Holds a single workday column-order form in a static field and shows it inside an MDI parent.
 * Open obtains the form through GetInstance, which creates it on demand via CreateInstance, then
 * sets a normal window state, the parent, and shows and activates it. The FormClosing handler
 * nulls the field, so the form is rebuilt on the next Open.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelneBex.Reports;
using ZallaTec.Formularios.Reports;


namespace ZallaTec.Formularios.Reports.View.Implementations
{
    /// <summary>
    /// Summary description for frmWorkdayColumnOrder.
    /// </summary>
    public class frmWorkdayColumnOrder : frmColumnOrder
    {
        #region === Fields ===

        /// <summary>
        /// Shared form instance; stays null until the first Open and returns to null when the form
        /// closes.
        /// </summary>
        static frmWorkdayColumnOrder m_instance;			 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		
		#endregion //Fields
	
		#region === Static Methods ===

		public static void Open(Form parent)
		{
			// Calling GetInstance before touching m_instance ensures the field is set; Normal
			// restores the window if it was minimized or maximized.
			GetInstance().WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;            
			m_instance.Show();
			m_instance.Activate();
		}		

        /// <summary>
        /// Exposes the form as OrderColView, the view type its base class derives from.
        /// </summary>
        public static OrderColView GetInstance()
		{
			CreateInstance();

			return m_instance;
		}

        public static void CreateInstance()
		{
			// Building the form only when the field is null keeps later calls pointing at the same
			// window.
			if (m_instance == null)
			{
				m_instance = new frmWorkdayColumnOrder();
			}
		}
		#endregion  //Static Methods
	
		#region === Constructors ===

        public frmWorkdayColumnOrder()
		{
			//
			// Required for Windows Form Designer support
			//			
            InitializeComponent();
		}
		#endregion //Constructors
								
		#region === Control Events ===

        private void frmWorkdayColumnOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the field on close is what makes the next Open build a new form.
            m_instance = null;
        }	
		#endregion

		#region === Dispose ===

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when disposing is true; base.Dispose is called in every
            // case.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkdayColumnOrder));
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
			this.Name = "frmWorkdayColumnOrder";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWorkdayColumnOrder_FormClosing);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
    }
}
