/*
 * When the page loads, it fills the application combo from Licences.Apps.List and selects the
 * first entry. Each item shows the app's name and uses its id as text for the key. Both
 * constructors run Initialize, which builds the designer controls and wires the Load handler
 * before the page is ever shown.
 */
using System;
using System.ComponentModel;

namespace Uninstaller
{
	/// <summary>
	/// Application page, shown when the Uninstaller starts without arguments: the programs that
	/// can be removed, keyed by their id, which frmMain reads on Next.
	/// </summary>
	public class WizardPage1 : Wizard.WizardPage
	{
		private IContainer components = null;

		public DrasaNix.ComboMilaren cmbApplication;

		public WizardPage1(Wizard.WizardBase parent) : base(parent)
		{
			Initialize();
		}

		public WizardPage1(Wizard.WizardBase parent, Wizard.WizardPageType pageType) : base(parent, pageType)
		{
			Initialize();
		}

		public void Initialize()
		{
			InitializeComponent();
		}

		private void WizardPage1_Load(object sender, EventArgs e)
		{
			foreach (Licences.App app in Licences.Apps.List)
				cmbApplication.AddItem(app.Name, app.Id.ToString());
			cmbApplication.SelectedIndex = 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardPage1));
			this.cmbApplication = new DrasaNix.ComboMilaren();
			this.SuspendLayout();
			resources.ApplyResources(this.cmbApplication, "cmbApplication");
			this.cmbApplication.MaxDropDownItems = 8;
			this.cmbApplication.Name = "cmbApplication";
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cmbApplication);
			this.Name = "WizardPage1";
			this.Load += new EventHandler(this.WizardPage1_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
