/*
 * Installer page with a path text box and a browse button. InitializeComponent builds both from
 * the form's resources, and btnChoose_Click writes a chosen folder into txtPath.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Installer
{
	/// <summary>
	/// Install path page. frmMain fills txtPath with the program's default folder and reads it
	/// back on Next; btnChoose picks a folder. The page styles both controls as it adds them.
	/// </summary>
	public class WizardPage2 : Wizard.WizardPage
	{
		private IContainer components = null;

		private DrasaNix.Button btnChoose;
		public DrasaNix.ZBTextBox txtPath;

		public WizardPage2(Wizard.WizardBase parent) : base(parent)
		{
			Initialize();
		}

		public WizardPage2(Wizard.WizardBase parent, Wizard.WizardPageType pageType) : base(parent, pageType)
		{
			Initialize();
		}

		public void Initialize()
		{
			InitializeComponent();
		}

		private void btnChoose_Click(object sender, EventArgs e)
		{
			var fbd = new FolderBrowserDialog();
			// The dialog opens at the typed folder only if that folder exists; otherwise it opens
			// at its own default.
			if (Directory.Exists(txtPath.Text))
				fbd.SelectedPath = txtPath.Text;
			// Cancel or a blank choice leaves the typed path as it was.
			if (fbd.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(fbd.SelectedPath))
				txtPath.Text = fbd.SelectedPath;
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardPage2));
			this.txtPath = new DrasaNix.ZBTextBox();
			this.btnChoose = new DrasaNix.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.txtPath, "txtPath");
			this.txtPath.DataType = DrasaNix.TypeAllowed.Alphanumeric;
			this.txtPath.MaxLength = 32767;
			this.txtPath.Name = "txtPath";
			resources.ApplyResources(this.btnChoose, "btnChoose");
			this.btnChoose.Name = "btnChoose";
			this.btnChoose.Click += new EventHandler(this.btnChoose_Click);
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnChoose);
			this.Controls.Add(this.txtPath);
			this.Name = "WizardPage2";
			this.Controls.SetChildIndex(this.txtPath, 0);
			this.Controls.SetChildIndex(this.btnChoose, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
