/*
 * A wizard page with no controls of its own; its layout and description come from its resources.
 * frmMain replaces its title and description each time the page's action fires.
 */
using System.ComponentModel;

namespace Uninstaller
{
	/// <summary>
	/// Summary for WizardPage2
	/// </summary>
	public class WizardPage2 : Wizard.WizardPage
	{
		private System.ComponentModel.IContainer components;
	
		public WizardPage2(Wizard.WizardBase parent)  : base(parent)
		{
			this.Initialize();
		}

		public WizardPage2(Wizard.WizardBase parent, Wizard.WizardPageType pageType)  : base(parent, pageType)
		{
			this.Initialize();
		}
	
		public void Initialize()
		{
            // InitializeComponent sets up the page and applies its resources.
            InitializeComponent();
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code
	
        /// <summary>
        /// Layout is suspended so the resources are applied in a single pass.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage2));
			this.SuspendLayout();
			// 
			// WizardPage2
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "WizardPage2";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
