/*
 * Wizard page with no controls of its own, where InitializeComponent only applies the page's
 * localized resources and name, and both constructors go through Initialize.
 */
using System.ComponentModel;
using Wizard;

namespace Installer
{
	public class WizardPage98 : WizardPage
	{
        /// <summary>
        /// Nothing here assigns it, so Dispose's null check skips it.
        /// </summary>
        private IContainer components;

		#region Constructor / Dispose

		public WizardPage98(WizardBase parent) : base(parent)
		{
			Initialize();
		}		
	
		public WizardPage98(WizardBase parent, WizardPageType pageType) : base(parent, pageType)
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage98));
			this.SuspendLayout();
			// 
			// WizardPage98
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "WizardPage98";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }
}
