/*
 * Page with three public check boxes, chkPrograms, chkDesktop and chkQuickLaunch, all created
 * checked so that other code can read the choices.
 */
using System.ComponentModel;
using Wizard;

namespace Installer
{
	public class WizardPage99 : WizardPage
	{
        private IContainer components;
		public System.Windows.Forms.CheckBox chkPrograms;
		public System.Windows.Forms.CheckBox chkDesktop;
		public System.Windows.Forms.CheckBox chkQuickLaunch;

		#region Constructor / Dispose

		public WizardPage99(WizardBase parent) : base(parent)
		{
			Initialize();
		}		
	
		public WizardPage99(WizardBase parent, WizardPageType pageType) : base(parent, pageType)
        {
			Initialize();
        }		

		public void Initialize()
		{
			InitializeComponent();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion
		#region Component Designer generated code

		/// <summary>
		/// Each box sets both Checked and CheckState, and because SetChildIndex(…, 0) runs last for
		/// chkQuickLaunch, that box ends up at the front of the z-order.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage99));
			this.chkPrograms = new System.Windows.Forms.CheckBox();
			this.chkDesktop = new System.Windows.Forms.CheckBox();
			this.chkQuickLaunch = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// chkPrograms
			// 
			resources.ApplyResources(this.chkPrograms, "chkPrograms");
			this.chkPrograms.BackColor = System.Drawing.Color.Transparent;
			this.chkPrograms.Checked = true;
			this.chkPrograms.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkPrograms.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkPrograms.Name = "chkPrograms";
			this.chkPrograms.UseVisualStyleBackColor = false;
			// 
			// chkDesktop
			// 
			resources.ApplyResources(this.chkDesktop, "chkDesktop");
			this.chkDesktop.BackColor = System.Drawing.Color.Transparent;
			this.chkDesktop.Checked = true;
			this.chkDesktop.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDesktop.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkDesktop.Name = "chkDesktop";
			this.chkDesktop.UseVisualStyleBackColor = false;
			// 
			// chkQuickLaunch
			// 
			resources.ApplyResources(this.chkQuickLaunch, "chkQuickLaunch");
			this.chkQuickLaunch.BackColor = System.Drawing.Color.Transparent;
			this.chkQuickLaunch.Checked = true;
			this.chkQuickLaunch.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkQuickLaunch.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkQuickLaunch.Name = "chkQuickLaunch";
			this.chkQuickLaunch.UseVisualStyleBackColor = false;
			// 
			// WizardPage99
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.chkQuickLaunch);
			this.Controls.Add(this.chkDesktop);
			this.Controls.Add(this.chkPrograms);
			this.Name = "WizardPage99";
			this.Controls.SetChildIndex(this.chkPrograms, 0);
			this.Controls.SetChildIndex(this.chkDesktop, 0);
			this.Controls.SetChildIndex(this.chkQuickLaunch, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }
}
