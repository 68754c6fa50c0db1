/*
 * Provides a formula-management window built on EnterpriseTemplate with no behavior of its own.
 * Its constructor only runs designer setup, which loads localized resources, uses font-based
 * scaling and turns off the maximize box.
 */
using System.Drawing;
using TelneBex;
using TelneBex.Reports;
using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing.Imaging;


namespace ZallaTec.Formularios.Reports.View.Implementations
{
    public class frmFormulaManagement : EnterpriseTemplate
    {

        #region === Private Fields ===
        private System.ComponentModel.IContainer components;
        #endregion


        #region === Constructors ===

        public frmFormulaManagement()
        {
            InitializeComponent();
        }
        #endregion

        #region === Dispose ===

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are freed only when disposing is true, that is on an explicit
            // Dispose; the base class is asked to clean up afterwards in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormulaManagement));
			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.MaximizeBox = false;
			this.Name = "frmFormulaManagement";
			this.ResumeLayout(false);
		}
        #endregion
    }
}
