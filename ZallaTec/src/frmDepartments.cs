/*
 * Editing form for department records, kept as one shared instance that Open or GetInstance create
 * on first use and ClearInstance disposes. Open() shows it modally, and Open(parent) shows it as
 * an MDI child restored to normal size. Root users keep the base template's button states after a
 * read. Other users get New, Save, Delete and Accept enabled only with Modify configuration
 * privilege, both after a read and after starting a new record. No code is protected from deletion
 * here.
 */
using System.ComponentModel;

using System.Drawing;


using System.Windows.Forms;

using DrasaNix;

using LiteControls.Forms;

using XPTable.Models;

using CommonData.CodeLenghts;



namespace ZallaTec

{
	public class frmDepartments : TelneBex.Forms.StandardFormTemplate

	{

		#region Variable declarations



		/// <summary>
		/// Null until CreateInstance runs, and null again after ClearInstance.
		/// </summary>
		private static frmDepartments m_instance;

		private System.ComponentModel.IContainer components;



		#endregion



		#region Factories



		public frmDepartments()

		{

			//

			// Required for the Windows Form Designer support

			//

			InitializeComponent();



			// The company id is appended to the table name, so the table this form works on
			// differs per company.
			m_mainTable = "UBICACIONES" + Template.companyId;

			CodeLength = CodeLengths.DepartmentId;

		} //frmDepartments



		#endregion



		#region Clear instance



		/// <summary>
		/// Expects m_instance to be set; clearing it lets the next Open or GetInstance build a
		/// fresh form.
		/// </summary>
		protected override void ClearInstance()

		{

			m_instance.Dispose();

			m_instance = null;

		} //ClearInstance



		#endregion



		#region Open Form Integration



		public static void Open()

		{

			CreateInstance();

			m_instance.ShowDialog();

		} //Open



		/// <summary>
		/// Normal window state is set before attaching to the parent and showing, so a previously
		/// minimized instance reappears at usable size.
		/// </summary>
		public static void Open(Form parent)

		{

			CreateInstance();

			m_instance.WindowState = System.Windows.Forms.FormWindowState.Normal;

			m_instance.MdiParent = parent;

			m_instance.Show();

			m_instance.Activate();

		} //Open

		#endregion Open Form Integration



		#region Create instance



		private static void CreateInstance()

		{

			if (m_instance == null) m_instance = new frmDepartments();

		} //createInstance



		public static frmDepartments GetInstance()

		{

			CreateInstance();

			return m_instance;

		} //GetInstance



		#endregion



		#region Override Events



		/// <summary>
		/// Root users get the base template's states; everyone else gets the privilege rule
		/// instead.
		/// </summary>
		protected override void EnableControlsAfterRead()

		{

			if (UserInfo.Root)

				base.EnableControlsAfterRead();

			else

				SetUserPrivileges();

		}



		/// <summary>
		/// All four buttons share one test, so any privilege other than Modify disables them
		/// together; Cancel keeps its current state.
		/// </summary>
		public void SetUserPrivileges()

		{

			m_cmdNew.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify;

			m_cmdSave.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify;

			m_cmdDelete.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify;

			m_cmdAccept.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify;

		}



		/// <summary>
		/// Privileges are applied after the base call, so they override whatever states it leaves
		/// for non-root users.
		/// </summary>
		protected override void NewRecord(bool cleanAll)

		{

			base.NewRecord(cleanAll);

			if (!UserInfo.Root)

			{

				SetUserPrivileges();

			}

		}

		#endregion #region Override Events



		#region Dispose



		protected override void Dispose(bool disposing)

		{

			if (disposing)

				if (components != null)

					components.Dispose();

			base.Dispose(disposing);

		}

		#endregion Dispose



		#region Designer code



		private void InitializeComponent()

		{

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDepartments));

			((ISupportInitialize) (this.m_lvItems)).BeginInit();

			this.m_gbMain.SuspendLayout();

			this.m_tbMain.SuspendLayout();

			this.SuspendLayout();

			// 

			// m_chDescription

			// 

			this.m_chDescription.MaximumWidth = 236;

			this.m_chDescription.Width = 236;

			// 

			// m_lvItems

			// 

			resources.ApplyResources(this.m_lvItems, "m_lvItems");

			// 

			// m_txtDescription

			// 

			this.m_txtDescription.Corners.BottomLeft = 3;

			this.m_txtDescription.Corners.BottomRight = 3;

			this.m_txtDescription.Corners.TopLeft = 3;

			this.m_txtDescription.Corners.TopRight = 3;

			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");

			// 

			// m_txtCode

			// 

			resources.ApplyResources(this.m_txtCode, "m_txtCode");

			// 

			// m_gbMain

			// 

			resources.ApplyResources(this.m_gbMain, "m_gbMain");

			this.m_gbMain.StyleDisabled.Body.Angle = 90;

			this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (245)))), ((int) (((byte) (245)))), ((int) (((byte) (245)))));

			this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;

			this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.LeftRight;

			this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;

			this.m_gbMain.StyleDisabled.BorderWidth = 0;

			this.m_gbMain.StyleDisabled.Header.Angle = 90;

			this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (180)))), ((int) (((byte) (180)))), ((int) (((byte) (180)))));

			this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;

			this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LeftRight;

			this.m_gbMain.StyleDisabled.ShowSeparator = false;

			this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (120)))), ((int) (((byte) (120)))));

			this.m_gbMain.StyleNormal.Body.Angle = 90;

			this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;

			this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;

			this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.LeftRight;

			this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;

			this.m_gbMain.StyleNormal.BorderWidth = 0;

			this.m_gbMain.StyleNormal.Header.Angle = 90;

			this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (100)))), ((int) (((byte) (100)))), ((int) (((byte) (100)))));

			this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;

			this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.LeftRight;

			this.m_gbMain.StyleNormal.ShowSeparator = false;

			this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;

			// 

			// m_tbMain

			// 

			this.m_tbMain.BackgroundTexture = ZallaTec.Properties.Resources.noise;

			this.m_tbMain.Corners.BottomLeft = 1;

			this.m_tbMain.Corners.BottomRight = 1;

			this.m_tbMain.Corners.TopLeft = 1;

			this.m_tbMain.Corners.TopRight = 1;

			resources.ApplyResources(this.m_tbMain, "m_tbMain");

			// 

			// m_lblDescription

			// 

			resources.ApplyResources(this.m_lblDescription, "m_lblDescription");

			// 

			// m_lblCode

			// 

			resources.ApplyResources(this.m_lblCode, "m_lblCode");

			// 

			// m_cmdCancel

			// 

			resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");

			// 

			// m_cmdAccept

			// 

			resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");

			// 

			// frmDepartments

			// 

			resources.ApplyResources(this, "$this");

			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Name = "frmDepartments";

			((ISupportInitialize) (this.m_lvItems)).EndInit();

			this.m_gbMain.ResumeLayout(false);

			this.m_gbMain.PerformLayout();

			this.m_tbMain.ResumeLayout(false);

			this.ResumeLayout(false);

		}



		#endregion



	} //class frmDepartments



} //ZallaTec
