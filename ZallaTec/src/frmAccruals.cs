/*
 * Editing form for accrual records. It is kept as one shared instance: Open or GetInstance create
 * it on first use, and ClearInstance disposes it so the next call builds a new one. Open() shows
 * it modally, and Open(parent) shows it as an MDI child. After a record is read, or after a new
 * one is started, non-root users get button states from their configuration privilege. A code
 * starting with "S" blocks deletion, as does "0000" in CanDelete and "00" in the button logic.
 */
using System;

using System.ComponentModel;

using System.Drawing;


using System.Windows.Forms;

using DrasaNix;

using LiteControls.Forms;

using XPTable.Models;

using CommonData.CodeLenghts;



namespace ZallaTec

{
	public class frmAccruals : TelneBex.Forms.StandardFormTemplate

	{

		#region Variable declarations



		/// <summary>
		/// Null until CreateInstance runs, and null again after ClearInstance.
		/// </summary>
		private static frmAccruals m_instance;

		private System.ComponentModel.IContainer components;



		#endregion



		#region Factories



		public frmAccruals() : base()

		{

			//

			// Required for the Windows Form Designer support

			//

			InitializeComponent();



			m_mainTable = "ACUMULADORES[c]";

			CodeLength = CodeLengths.AccrualId;

		} //frmAccruals



		#endregion



		#region Clear instance



		/// <summary>
		/// Expects m_instance to be set when called; clearing the field makes the next Open or
		/// GetInstance build a new form.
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
		/// Resets WindowState first, so a minimized or maximized instance reappears at normal size,
		/// then activates it inside the parent.
		/// </summary>
		public static void Open(Form parent)

		{

			frmAccruals.GetInstance().WindowState = FormWindowState.Normal;

			m_instance.MdiParent = parent;

			m_instance.Show();

			m_instance.Activate();

		} //Open



		#endregion Open Form Integration



		#region Create instance



		private static void CreateInstance()

		{

			if (m_instance == null) m_instance = new frmAccruals();

		} //createInstance



		public static frmAccruals GetInstance()

		{

			CreateInstance();

			return m_instance;

		} //GetInstance



		#endregion



		#region Override Events



		/// <summary>
		/// Privilege-based button states are applied after the base call, so they are the ones left
		/// in effect for non-root users.
		/// </summary>
		protected override void NewRecord(bool cleanAll)

		{

			base.NewRecord(cleanAll);

			if (!UserInfo.Root)

			{

				SetUserPrivileges();

			}

		}



		/// <summary>
		/// For example, "S01" or "0000" returns false whatever the base decides; any other code
		/// defers to base.CanDelete.
		/// </summary>
		protected override bool CanDelete()

		{

			bool fixedAccrual = (code.StartsWith("S") || code == "0000");

			return (!fixedAccrual) && base.CanDelete();

		}



		/// <summary>
		/// Non-root users take the privilege path and return early; root users get Accept, Save and
		/// Cancel enabled, and Delete unless the code is fixed.
		/// </summary>
		protected override void EnableControlsAfterRead()

		{

			if (!UserInfo.Root)

			{

				SetUserPrivileges();

				return;

			}



			bool fixedAccrual = (code.StartsWith("S") || code == "00");

			m_cmdAccept.Enabled = true;

			m_cmdSave.Enabled = true;

			m_cmdCancel.Enabled = true;

			m_cmdDelete.Enabled = !fixedAccrual;

		}

		

		/// <summary>
		/// New, Save and Accept are enabled only when the configuration privilege is Modify; Delete
		/// also needs a code not starting with "S" and not "00".
		/// </summary>
		public void SetUserPrivileges()

		{

			bool fixedAccrual = (code.StartsWith("S") || code == "00");

			m_cmdNew.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify;

			m_cmdSave.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify;

			m_cmdDelete.Enabled = !fixedAccrual && Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify;

			m_cmdAccept.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify;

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

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccruals));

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

			this.m_txtDescription.MaxLength = 30;

			this.m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;

			this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));

			this.m_txtDescription.StyleDisabled.BorderWidth = 2;

			this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F);

			this.m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.LeftRight;

			this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));

			this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;

			this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.Black;

			this.m_txtDescription.StyleError.BorderWidth = 2;

			this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);

			this.m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.LeftRight;

			this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (120)))), ((int) (((byte) (120)))));

			this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;

			this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (121)))), ((int) (((byte) (188)))), ((int) (((byte) (40)))));

			this.m_txtDescription.StyleFocused.BorderWidth = 2;

			this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F);

			this.m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.LeftRight;

			this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (69)))), ((int) (((byte) (106)))), ((int) (((byte) (21)))));

			this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;

			this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (120)))), ((int) (((byte) (120)))));

			this.m_txtDescription.StyleNormal.BorderWidth = 2;

			this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F);

			this.m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.LeftRight;

			this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (120)))), ((int) (((byte) (120)))));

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

			this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;

			this.m_tbMain.StyleButtonFocused.BorderWidth = 0;

			this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F);

			this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;

			this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (97)))), ((int) (((byte) (149)))), ((int) (((byte) (29)))));

			this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;

			this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.LeftRight;

			this.m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.Black;

			// 

			// m_cmdCancel

			// 

			resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");

			// 

			// m_cmdAccept

			// 

			resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");

			// 

			// frmAccruals

			// 

			resources.ApplyResources(this, "$this");

			this.ForeColor = System.Drawing.Color.Black;

			this.Name = "frmAccruals";

			((ISupportInitialize) (this.m_lvItems)).EndInit();

			this.m_gbMain.ResumeLayout(false);

			this.m_gbMain.PerformLayout();

			this.m_tbMain.ResumeLayout(false);

			this.ResumeLayout(false);

		}



		#endregion



	} //class frmAccruals



} //ZallaTec
