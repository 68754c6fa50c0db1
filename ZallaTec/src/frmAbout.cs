/*
 * Shows an about window with the product name, the version, the employee limit and the licence
 * key. All callers share one lazily created instance. Either Open overload shows it, modally or as
 * an MDI child, and GetInstance returns it without showing it. When the form loads, it reads the
 * current app and its licence to fill these fields.
 */
using System;
using System.Windows.Forms;
using TelneBex;
using TelneBex.Database;
using ZallaTec.Idioma;
using Utils;
using Licences;

namespace ZallaTec
{
	public class frmAbout : EnterpriseTemplate
	{
		/// <summary>
		/// The one shared form. It is null until the first Open or GetInstance call, and both Open
		/// overloads reuse it, so the form keeps its state between showings.
		/// </summary>
		static frmAbout m_instance = null;

		#region "Open methods"

		/// <summary>
		/// Shows the single instance modally; the instance is reused until ClearInstance resets it.
		/// </summary>
		public static new void Open()
		{
			frmAbout.CreateInstance();

			m_instance.ShowDialog();
		}
		
		/// <summary>
		/// Shows the single instance as a non-modal MDI child of the given parent and brings it to
		/// the front.
		/// </summary>
		public static void Open(Form parent)
		{
			frmAbout.CreateInstance();

			// A reused instance may have been minimized or maximized before, so its state is reset
			// before it is shown again.
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;

			m_instance.Show	();
			m_instance.Activate();
		}
		#endregion

		#region "create instance"
		private static void CreateInstance()
		{
			// A new form is built only when none exists, so repeated calls return the same object.
			if(m_instance == null)
			{
				m_instance = new frmAbout();
			}
		}

		/// <summary>
		/// Returns the shared form without showing it, creating it first if needed.
		/// </summary>
		public static frmAbout GetInstance()
		{
			CreateInstance();
			return m_instance;
		}
		#endregion

		//	Clear instance
		protected override void ClearInstance()
		{
			// Lets the next Open create a fresh form after this one is closed.
			m_instance = null;
		}
		#region " Windows Form Designer generated code "

		public frmAbout(): base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on explicit disposal, not when disposing is
			// false.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label m_lblSoftwareType;
		private System.Windows.Forms.Label lblVersion;
        private DrasaNix.LiteButton cmdClose;
        private DrasaNix.LiteTextBox m_tbLicence;
		private System.Windows.Forms.Label m_lblLicence;
        private DrasaNix.LiteButton m_copFilesFolder;
		private System.Windows.Forms.Label m_lblNumberOfUsers;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
			this.label1 = new System.Windows.Forms.Label();
			this.m_lblSoftwareType = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.cmdClose = new DrasaNix.LiteButton();
			this.m_tbLicence = new DrasaNix.LiteTextBox();
			this.m_lblLicence = new System.Windows.Forms.Label();
			this.m_copFilesFolder = new DrasaNix.LiteButton();
			this.m_lblNumberOfUsers = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// m_lblSoftwareType
			// 
			resources.ApplyResources(this.m_lblSoftwareType, "m_lblSoftwareType");
			this.m_lblSoftwareType.BackColor = System.Drawing.Color.Transparent;
			this.m_lblSoftwareType.Name = "m_lblSoftwareType";
			// 
			// lblVersion
			// 
			resources.ApplyResources(this.lblVersion, "lblVersion");
			this.lblVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblVersion.Name = "lblVersion";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::ZallaTec.Properties.Resources.logo_verde;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// cmdClose
			// 
			resources.ApplyResources(this.cmdClose, "cmdClose");
			this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
			this.cmdClose.Corners.BottomLeft = 3;
			this.cmdClose.Corners.BottomRight = 3;
			this.cmdClose.Corners.TopLeft = 3;
			this.cmdClose.Corners.TopRight = 3;
			this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdClose.DropDownVisible = false;
			this.cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
			this.cmdClose.InvalidateStyles = false;
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// m_tbLicence
			// 
			this.m_tbLicence.AcceptsReturn = false;
			this.m_tbLicence.AcceptsTab = false;
			resources.ApplyResources(this.m_tbLicence, "m_tbLicence");
			this.m_tbLicence.DataType = DrasaNix.TypeAllowed.Alphanumeric;
			this.m_tbLicence.DbField = null;
			this.m_tbLicence.HideWhenDisabled = false;
			this.m_tbLicence.InvalidateStyles = false;
			this.m_tbLicence.IsDbNullable = false;
			this.m_tbLicence.MaxLength = 32767;
			this.m_tbLicence.MultiLine = false;
			this.m_tbLicence.Name = "m_tbLicence";
			this.m_tbLicence.PasswordChar = '\0';
			this.m_tbLicence.ReadOnly = true;
			this.m_tbLicence.ScapeChar = '\'';
			this.m_tbLicence.ScrollBar = System.Windows.Forms.ScrollBars.None;
			this.m_tbLicence.Separator = DrasaNix.DecimalCharacter.Comma;
			this.m_tbLicence.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.m_tbLicence.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
			this.m_tbLicence.StyleDisabled.BorderWidth = 2;
			this.m_tbLicence.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbLicence.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.None;
			this.m_tbLicence.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.m_tbLicence.StyleError.BackColor = System.Drawing.Color.White;
			this.m_tbLicence.StyleError.BorderColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.m_tbLicence.StyleError.BorderWidth = 2;
			this.m_tbLicence.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbLicence.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
			this.m_tbLicence.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.m_tbLicence.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_tbLicence.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.m_tbLicence.StyleFocused.BorderWidth = 2;
			this.m_tbLicence.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbLicence.StyleFocused.GradientStyle = DrasaNix.GradientStyle.None;
			this.m_tbLicence.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.m_tbLicence.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_tbLicence.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_tbLicence.StyleNormal.BorderWidth = 2;
			this.m_tbLicence.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbLicence.StyleNormal.GradientStyle = DrasaNix.GradientStyle.None;
			this.m_tbLicence.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			// 
			// m_lblLicence
			// 
			resources.ApplyResources(this.m_lblLicence, "m_lblLicence");
			this.m_lblLicence.BackColor = System.Drawing.Color.Transparent;
			this.m_lblLicence.Name = "m_lblLicence";
			// 
			// m_copFilesFolder
			// 
			resources.ApplyResources(this.m_copFilesFolder, "m_copFilesFolder");
			this.m_copFilesFolder.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_copFilesFolder.BackgroundTexture")));
			this.m_copFilesFolder.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_copFilesFolder.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_copFilesFolder.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_copFilesFolder.DropDownVisible = false;
			this.m_copFilesFolder.Icon = global::ZallaTec.Properties.Resources.Punches16;
			this.m_copFilesFolder.InvalidateStyles = false;
			this.m_copFilesFolder.Name = "m_copFilesFolder";
			this.m_copFilesFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_copFilesFolder.Click += new System.EventHandler(this.m_copFilesFolder_Click);
			// 
			// m_lblNumberOfUsers
			// 
			resources.ApplyResources(this.m_lblNumberOfUsers, "m_lblNumberOfUsers");
			this.m_lblNumberOfUsers.BackColor = System.Drawing.Color.Transparent;
			this.m_lblNumberOfUsers.Name = "m_lblNumberOfUsers";
			// 
			// frmAbout
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_lblNumberOfUsers);
			this.Controls.Add(this.m_copFilesFolder);
			this.Controls.Add(this.m_lblLicence);
			this.Controls.Add(this.m_tbLicence);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.m_lblSoftwareType);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.cmdClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmAbout";
			this.Load += new System.EventHandler(this.frmAcercaDe_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

        private void m_copFilesFolder_Click(object sender, EventArgs e)
        {
            // Opens the program's folder under the user's roaming application data, named after
            // the product name.
            System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Application.ProductName);
        }

        /// <summary>
        /// Fills every displayed value each time the form loads. Designer text is the base, and the
        /// version is appended to it.
        /// </summary>
        private void frmAcercaDe_Load(object sender, EventArgs e)
		{
			// This selector is used only to find the database manager that supplies the version
			// string.
			DbManagerSelector rep = new DbManagerSelector();

			//	Set the name of the software
			if (Licences.CurrentApp.App == Licences.Apps.SmallBusiness)
			{
				// Only the Small Business branch changes the type label. Otherwise the label keeps
				// the text loaded from resources.
				m_lblSoftwareType.Text = "VelsaFen Small Business - Time and attendance";
				this.Text = "VelsaFen Small Business";
			}
			else
			{
				this.Text = "VelsaFen Enterprise";
			}
			
			// The version comes from the database manager for the current app, not from the
			// assembly, so it tracks the schema version.
			string sVersion = rep.GetDbManager((Shared.Common.SoftwareType)CurrentApp.App.Id, true, null).CurrentVersionString;

			System.IO.FileInfo fi = new System.IO.FileInfo(IniFiles.AppPath + "VelsaFen.exe");
			
			// Version text is the database version plus the executable's last-write date as
			// yyMMdd, e.g. version 5.2 and a file written 2019-03-07 gives "5.2.190307".
			// Substring(2) assumes a four-digit year.
			lblVersion.Text += " " + sVersion + "." +
				fi.LastWriteTime.Year.ToString().Substring(2) +
				fi.LastWriteTime.Month.ToString().PadLeft(2, '0') +
				fi.LastWriteTime.Day.ToString().PadLeft(2, '0');

			int numEmployees = CurrentApp.licence.EmployeesLimit();
			// A limit of zero means no limit, so the unlimited text is shown instead of "0".
			m_lblNumberOfUsers.Text = String.Format(Miscelanea.MaxNumberEmployeesAllowed,
				numEmployees != 0 ? numEmployees.ToString() : Miscelanea.Unlimited);

			// Runs last and fills the read-only licence box.
			ObtainSoftwareLicence();
		}

		private void ObtainSoftwareLicence()
		{
			//  Don't read it, asks the licence if you have the demo version
			if (CurrentApp.IsDemo)
			{
				m_tbLicence.Text = "DEMO";
				return;
			}

			// A non-demo install shows the key code from the current licence.
			m_tbLicence.Text = CurrentApp.licence.getKeycode();
		}

		//	Close the form
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
