/*
 * An end page with no controls of its own. frmMain moves here when the uninstall reports an error.
 * On its action, frmMain resets its text and appends the last logged error.
 */
using System.ComponentModel;

namespace Uninstaller
{
	/// <summary>
	/// Summary for WizardPage98
	/// </summary>
	public class WizardPage98: Wizard.WizardPage
	{
		private System.ComponentModel.IContainer components;
	
		public WizardPage98(Wizard.WizardBase parent)  : base(parent)
		{
			this.Initialize();
		}
	
		public WizardPage98(Wizard.WizardBase parent, Wizard.WizardPageType pageType)  : base(parent, pageType)
		{
			this.Initialize();
		}

		public void Initialize()
		{
			InitializeComponent();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code

		/// <summary>
		/// Only resources, such as the description text, are applied; the page adds no child
		/// controls.
		/// </summary>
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
