/*
 * Wizard page with a single checkbox, chkUpdate, whose text and layout come from resources. The
 * page adds no logic beyond building and disposing its controls. The checkbox is public, and its
 * state is never read on this page.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Installer
{
	public class WizardPage1 : Wizard.WizardPage
	{
		private IContainer components;

		public CheckBox chkUpdate;

		public WizardPage1(Wizard.WizardBase parent)
			: base(parent)
		{
			Initialize();
		}

		public WizardPage1(Wizard.WizardBase parent, Wizard.WizardPageType pageType)
			: base(parent, pageType)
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

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage1));
            this.chkUpdate = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkUpdate
            // 
            resources.ApplyResources(this.chkUpdate, "chkUpdate");
            this.chkUpdate.BackColor = System.Drawing.Color.Transparent;
            this.chkUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chkUpdate.Name = "chkUpdate";
            this.chkUpdate.UseVisualStyleBackColor = false;
            // 
            // WizardPage1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkUpdate);
            this.Name = "WizardPage1";
            this.Controls.SetChildIndex(this.chkUpdate, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
