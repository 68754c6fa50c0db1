/*
 * An empty wizard page with no controls of its own. Both constructors only run
 * InitializeComponent, which loads the page's layout and text from its resources.
 */
using System.Windows.Forms;

namespace Uninstaller
{
	public class WizardPage99 : Wizard.WizardPage
	{

		private System.ComponentModel.IContainer components = null;

		public WizardPage99(Wizard.WizardBase parent) : base(parent)
		{
			Initialize();
		}

		public WizardPage99(Wizard.WizardBase parent, Wizard.WizardPageType pageType) : base(parent, pageType)
		{
			Initialize();
		}

		public void Initialize()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if ((disposing) && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage99));
			this.SuspendLayout();
			//
			//WizardPage99
			//
			resources.ApplyResources(this, "$this");
			this.Name = "WizardPage99";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
