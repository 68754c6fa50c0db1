/*
 * Installer page of three labelled text boxes built from the form's resources; two of them only
 * display codes, and the third takes input.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Installer
{
	/// <summary>
	/// Offline activation page, reached when the licence server cannot be reached. It shows the
	/// licence code and this machine's installation code, to be given to the vendor, and takes
	/// the activation code the vendor answers; frmMain checks it on Next.
	/// </summary>
	public class WizardPage4 : Wizard.WizardPage
	{
		private IContainer components = null;

		private Label lblSerialNumber;
		private Label lblInstallationCode;
		private Label lblActivationCode;
		/// <summary>
		/// These are public so the wizard's form can fill and read them. InitializeComponent makes
		/// the serial and installation boxes read-only and limits the activation box to
		/// Alphanumeric input of at most 8 characters.
		/// </summary>
		public DrasaNix.ZBTextBox txtSerialNumber;
		public DrasaNix.ZBTextBox txtInstallationCode;
		public DrasaNix.ZBTextBox txtActivationCode;

		public WizardPage4(Wizard.WizardBase parent) : base(parent)
		{
			Initialize();
		}

		public WizardPage4(Wizard.WizardBase parent, Wizard.WizardPageType pageType) : base(parent, pageType)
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardPage4));
			this.lblSerialNumber = new Label();
			this.lblInstallationCode = new Label();
			this.lblActivationCode = new Label();
			this.txtSerialNumber = new DrasaNix.ZBTextBox();
			this.txtInstallationCode = new DrasaNix.ZBTextBox();
			this.txtActivationCode = new DrasaNix.ZBTextBox();
			this.SuspendLayout();
			resources.ApplyResources(this.lblSerialNumber, "lblSerialNumber");
			this.lblSerialNumber.BackColor = System.Drawing.Color.Transparent;
			this.lblSerialNumber.Name = "lblSerialNumber";
			resources.ApplyResources(this.lblInstallationCode, "lblInstallationCode");
			this.lblInstallationCode.BackColor = System.Drawing.Color.Transparent;
			this.lblInstallationCode.Name = "lblInstallationCode";
			resources.ApplyResources(this.lblActivationCode, "lblActivationCode");
			this.lblActivationCode.BackColor = System.Drawing.Color.Transparent;
			this.lblActivationCode.Name = "lblActivationCode";
			resources.ApplyResources(this.txtSerialNumber, "txtSerialNumber");
			this.txtSerialNumber.ReadOnly = true;
			this.txtSerialNumber.Name = "txtSerialNumber";
			resources.ApplyResources(this.txtInstallationCode, "txtInstallationCode");
			this.txtInstallationCode.ReadOnly = true;
			this.txtInstallationCode.Name = "txtInstallationCode";
			resources.ApplyResources(this.txtActivationCode, "txtActivationCode");
			this.txtActivationCode.DataType = DrasaNix.TypeAllowed.Alphanumeric;
			this.txtActivationCode.MaxLength = 8;
			this.txtActivationCode.Name = "txtActivationCode";
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lblSerialNumber);
			this.Controls.Add(this.txtSerialNumber);
			this.Controls.Add(this.lblInstallationCode);
			this.Controls.Add(this.txtInstallationCode);
			this.Controls.Add(this.lblActivationCode);
			this.Controls.Add(this.txtActivationCode);
			this.Name = "WizardPage4";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
