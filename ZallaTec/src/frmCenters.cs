using System.ComponentModel;
using System.Windows.Forms;
using LiteControls.Forms;
using DrasaNix;
using XPTable.Models;
using Controls = System.Windows.Forms.Control;
using CommonData.CodeLenghts;

using Shared.Common;

namespace ZallaTec
{
	/// <summary>
	/// Maintenance of the centers in the company (Administration module)
	/// </summary>
	public class frmCenters : TelneBex.Forms.StandardFormTemplate
	{

		#region Fields (2) 

		private static frmCenters m_instance;
		private System.ComponentModel.IContainer components;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Class builder
		/// </summary>
		public frmCenters()
		{
			InitializeComponent();

			// Each company has its own centres table, named by appending the company id to the
			// fixed prefix.
			m_mainTable = "CENTROS" + DrasaNix.Template.companyId;
			CodeLength = CodeLengths.CenterId;
		}

		#endregion Constructors 

		#region Methods (9) 

		// Public Methods (8) 

		/// <summary>
		/// Gets the maintenance form instance
		/// </summary>
		/// <returns>Instance to the maintenance form of the centers</returns>
		public static frmCenters GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

		/// <summary>
		/// It discharges and destroys form from memory
		/// </summary>
		protected override void ClearInstance()
		{
			// Disposed and nulled so the next GetInstance or Open builds a fresh form rather than
			// reusing a disposed one.
			m_instance.Dispose();
			m_instance = null;
		}

		/// <summary>
		/// It enables/disables the controls of the form after the reading of information
		/// </summary>
		protected override void EnableControlsAfterRead()
		{
			// Root users get the base enabling. Everyone else returns here, so the base never
			// re-enables buttons their privileges forbid.
			if(!UserInfo.Root)
			{
				SetUserPrivileges();
				return;
			}
			base.EnableControlsAfterRead();
		}

		/// <summary>
		/// It opens the maintenance form of centers
		/// </summary>
		public static void Open()
		{
			CreateInstance();
			m_instance.ShowDialog();
		}

		/// <summary>
		/// It opens the maintenance form of centers
		/// </summary>
		/// <param name="parent">Form that is parent of proposal</param>
		public static void Open(Form parent)
		{
			CreateInstance();
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();

		}

		/// <summary>
		/// It enables/disables the controls of the form depending on the privileges of the user by default.
		/// </summary>
		public void SetUserPrivileges()
		{
			// Only the Modify configuration privilege enables the editing buttons. Any lower level
			// leaves them disabled.
			m_cmdNew.Enabled = (Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify);
			m_cmdSave.Enabled = (Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify);
			m_cmdDelete.Enabled = (Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify);
			m_cmdAccept.Enabled = (Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Modify);
		}

		/// <summary>
		/// Method for the preparation of the interface for the recording of page.
		/// </summary>
		/// <param name="cleanAll">True if all the controls on the page should be cleared, False if only the data relative to identification should be cleared</param>
		protected override void NewRecord(bool cleanAll)
		{
			// The base call runs first so the privilege restriction is applied last and stays in
			// force for the new record.
			base.NewRecord(cleanAll);
			if(!UserInfo.Root)
			{
				SetUserPrivileges();
			}
		}

		// Private Methods (1) 

		/// <summary>
		/// Static builder of the form if the instance not exists
		/// </summary>
		private static void CreateInstance()
		{
			// One shared form, created only when none exists yet or after ClearInstance.
			if(m_instance == null)
			{
				m_instance = new frmCenters();
			}
		}

		#endregion Methods 

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean the used resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Method required for the support of the designer - Don't modify the contents of this method with the Code Editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCenters));
			((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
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
			this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleDisabled.Body.Style = (DrasaNix.GradientStyle) (6);
			this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbMain.StyleDisabled.BorderWidth = 0;
			this.m_gbMain.StyleDisabled.Header.Angle = 90;
			this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleDisabled.Header.Style = (DrasaNix.GradientStyle) (6);
			this.m_gbMain.StyleDisabled.ShowSeparator = false;
			this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbMain.StyleNormal.Body.Angle = 90;
			this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleNormal.Body.Style = (DrasaNix.GradientStyle) (6);
			this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbMain.StyleNormal.BorderWidth = 0;
			this.m_gbMain.StyleNormal.Header.Angle = 90;
			this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleNormal.Header.Style = (DrasaNix.GradientStyle) (6);
			this.m_gbMain.StyleNormal.ShowSeparator = false;
			this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
			// 
			// separator4
			// 
			resources.ApplyResources(this.separator4, "separator4");
			// 
			// m_cmdClose
			// 
			this.m_cmdClose.Corners.BottomLeft = 3;
			this.m_cmdClose.Corners.BottomRight = 3;
			this.m_cmdClose.Corners.TopLeft = 3;
			this.m_cmdClose.Corners.TopRight = 3;
			resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
			// 
			// separator3
			// 
			resources.ApplyResources(this.separator3, "separator3");
			// 
			// m_cmdDelete
			// 
			resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
			// 
			// m_cmdNew
			// 
			resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
			// 
			// m_cmdSave
			// 
			resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
			// 
			// separator2
			// 
			resources.ApplyResources(this.separator2, "separator2");
			// 
			// m_tbMain
			// 
			this.m_tbMain.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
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
			// frmCenters
			// 
			resources.ApplyResources(this, "$this");
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "frmCenters";
			((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
			this.m_gbMain.ResumeLayout(false);
			this.m_gbMain.PerformLayout();
			this.m_tbMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
