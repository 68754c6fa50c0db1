/*
 * Edits payroll item records, binding each control to a column of COSTES_CONCEPTOS through its
 * DbField (Accion, Tiempo, TiempoAccion, TiempoMinimo, Minimo, TiempoReal). The static Open and
 * GetInstance methods share one lazily built instance, which is shown either as a modal dialog or
 * as an MDI child. The base template calls the overrides: NewRecord resets the defaults, IsValid
 * flags the rounding fields, and EnableControlsAfterRead applies write rights. Three change
 * handlers keep dependent controls enabled only while their setting applies.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Enums = DrasaNix.Enums;
using System.ComponentModel;
using CommonData.CodeLenghts;
using CommonData.Language;
using DrasaNix;
using TelneBex.Forms;
using ZallaTec.Idioma;
using LiteControls.Forms;

namespace ZallaTec
{
	/// <summary>
	/// Summary description for frmPayrollItem
	/// </summary>
	public class frmPayrollItem : StandardFormTemplate
	{        
        /// <summary>
        /// One shared instance; ClearInstance resets it so the next Open builds a fresh form.
        /// </summary>
        private static frmPayrollItem m_instance = null;

		private System.ComponentModel.IContainer components;
        internal RadioButton rbApplyRoundings;
        internal RadioButton rbReal;
        LiteTimeSpanUpDown udMinTime;
		LiteGroup gbRoundings;
		LiteNumericUpDown udTime;
		Label lblAction;
		Label lblValueMinutes;
		Label lblTimeMinutes;
		LiteNumericUpDown udValue;
		Label lblValue;
		Label lblTime;
		LiteComboBox cmbAction;
		ImageComboItem icUpwards;
		ImageComboItem icDownwards;
        ImageComboItem icBasedOnValue;
        LiteCheckBox chkMinTime;
		RadioButtonGroup m_gbAssignmentMode;

		/// <summary>
		/// Shows the shared instance modally, so the caller waits until the dialog closes.
		/// </summary>
		public static void Open()
		{
			CreateInstance();
			m_instance.ShowDialog();
		}
		//abre en la ventana mdi padre
		public static void Open(Form parent)
		{
			// Shows the form without blocking. If the form is already open, it keeps its current
			// record and is moved under the given parent and brought to the front.
			CreateInstance();
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}
		private static void CreateInstance()
		{
			// Builds a form only when none exists. Otherwise the existing form is returned
			// together with whatever record it holds.
			if (m_instance == null)m_instance = new frmPayrollItem();			
		}
        public static frmPayrollItem GetInstance()
        {
            // Creates the form if needed but does not show it.
            CreateInstance();
            return m_instance;
        }
        protected override void ClearInstance()
        {
            m_instance = null;
        }

		public frmPayrollItem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Index 0 (apply roundings) and 1 (real) are the values stored in the TiempoReal
            // field, so this mapping must match stored records.
            this.m_gbAssignmentMode.AddRadioButton(0, rbApplyRoundings);
            this.m_gbAssignmentMode.AddRadioButton(1, rbReal);

            // The table name carries the alias "c" after it in brackets.
            m_mainTable = "COSTES_CONCEPTOS[c]";	
			CodeLength = CodeLengths.PayrollItemId;	
		}
				
        /// <summary>
        /// Resets the item to real time with no rounding and no minimum, so a new record starts
        /// with no rounding error to report.
        /// </summary>
        protected override void NewRecord(bool cleanAll)
        {
            // The base reset runs first, and the lines below then replace the defaults it may set.
            // Each assignment can fire a change handler: selecting index 0 disables udValue,
            // unchecking chkMinTime disables udMinTime, and checking rbReal unchecks
            // rbApplyRoundings, which disables gbRoundings.
            base.NewRecord(cleanAll);
            udTime.Value = 0;
            cmbAction.SelectedIndex = 0;
            chkMinTime.Checked = false;
            // This parses to a zero duration, matching the designer default.
            udMinTime.Value = TimeSpan.Parse("00:00:00");
            rbReal.Checked = true;

			if (!UserInfo.Root)
			{
				SetUserPrivileges();
			}
		}
		protected override bool IsValid()
		{
			
			// Rounding settings are checked only when rounding applies; a real-time item may keep
			// zero time and value.
			if (!rbReal.Checked)
			{
                // The error is only flagged on the control here; whether saving is blocked depends
                // on base.IsValid() picking up the error state.
                if (udTime.Value == 0) udTime.SetError(ToolTips.RoundingNotZero);
				// For example, action index 2 with value 0 is flagged. Action index 0 with value 0
				// passes, because only the based-on-value action reads udValue.
				if (cmbAction.SelectedIndex == 2 && udValue.Value == 0) udValue.SetError(ToolTips.RoundingNotZero);
			}
            return base.IsValid();
        }
        protected override void EnableControlsAfterRead()
        {
			// Root users skip the privilege check and get the base enabling; everyone else gets
			// the command buttons set from configuration write rights.
			if (!UserInfo.Root)
			{
				SetUserPrivileges();
			}
			else
			{
                base.EnableControlsAfterRead();
			}
        }
		public void SetUserPrivileges()
		{
            
            // New, save, delete and accept are enabled only with configuration write rights;
            // read-only users can still browse.
            m_cmdNew.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Write;
			m_cmdSave.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Write;
			m_cmdDelete.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Write;
			m_cmdAccept.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Write;
		}

		/// <summary>
		/// Wired to chkMinTime's CheckedChanged in InitializeComponent, despite the handler's name.
		/// </summary>
		private void chkMinimo_CheckedChanged(object sender, EventArgs e)
		{
			udMinTime.Enabled = chkMinTime.Checked;
		}

		private void rbApplyRoundings_CheckedChanged(object sender, EventArgs e)
		{
			gbRoundings.Enabled  = rbApplyRoundings.Checked;
		}

		/// <summary>
		/// Wired to cmbAction's SelectedIndexChanged, despite the name.
		/// </summary>
		private void cmbTime_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 2 is icBasedOnValue (key "2"); only that rounding action uses the value field,
			// so it is editable only then.
			udValue.Enabled = cmbAction.SelectedIndex == 2;
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization. The base dispose always runs afterwards.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayrollItem));
			this.rbApplyRoundings = new System.Windows.Forms.RadioButton();
			this.rbReal = new System.Windows.Forms.RadioButton();
			this.gbRoundings = new DrasaNix.LiteGroup();
			this.cmbAction = new DrasaNix.LiteComboBox();
			this.icUpwards = new DrasaNix.ImageComboItem();
			this.icDownwards = new DrasaNix.ImageComboItem();
			this.icBasedOnValue = new DrasaNix.ImageComboItem();
			this.lblAction = new System.Windows.Forms.Label();
			this.lblValueMinutes = new System.Windows.Forms.Label();
			this.lblTimeMinutes = new System.Windows.Forms.Label();
			this.udValue = new DrasaNix.LiteNumericUpDown();
			this.udMinTime = new DrasaNix.LiteTimeSpanUpDown();
			this.lblValue = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.udTime = new DrasaNix.LiteNumericUpDown();
			this.chkMinTime = new DrasaNix.LiteCheckBox();
			this.m_gbAssignmentMode = new DrasaNix.RadioButtonGroup();
			((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
			this.m_gbMain.SuspendLayout();
			this.m_tbMain.SuspendLayout();
			this.gbRoundings.SuspendLayout();
			this.m_gbAssignmentMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_chCode
			// 
			resources.ApplyResources(this.m_chCode, "m_chCode");
			// 
			// m_chDescription
			// 
			this.m_chDescription.MaximumWidth = 236;
			resources.ApplyResources(this.m_chDescription, "m_chDescription");
			// 
			// m_lvItems
			// 
			resources.ApplyResources(this.m_lvItems, "m_lvItems");
			// 
			// m_txtDescription
			// 
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.Corners.BottomLeft = 3;
			this.m_txtDescription.Corners.BottomRight = 3;
			this.m_txtDescription.Corners.TopLeft = 3;
			this.m_txtDescription.Corners.TopRight = 3;
			this.m_txtDescription.MaxLength = 30;
			this.m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_txtDescription.StyleDisabled.BorderWidth = 2;
			this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
			this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_txtDescription.StyleError.BorderWidth = 2;
			this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_txtDescription.StyleFocused.BorderWidth = 2;
			this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_txtDescription.StyleNormal.BorderWidth = 2;
			this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			// 
			// m_txtCode
			// 
			resources.ApplyResources(this.m_txtCode, "m_txtCode");
			// 
			// m_gbMain
			// 
			resources.ApplyResources(this.m_gbMain, "m_gbMain");
			this.m_gbMain.Controls.Add(this.m_gbAssignmentMode);
			this.m_gbMain.Controls.Add(this.udMinTime);
			this.m_gbMain.Controls.Add(this.gbRoundings);
			this.m_gbMain.Controls.Add(this.chkMinTime);
			this.m_gbMain.StyleDisabled.Body.Angle = 90;
			this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbMain.StyleDisabled.BorderWidth = 0;
			this.m_gbMain.StyleDisabled.Header.Angle = 90;
			this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbMain.StyleDisabled.ShowSeparator = false;
			this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbMain.StyleNormal.Body.Angle = 90;
			this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbMain.StyleNormal.BorderWidth = 0;
			this.m_gbMain.StyleNormal.Header.Angle = 90;
			this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbMain.StyleNormal.ShowSeparator = false;
			this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbMain.Controls.SetChildIndex(this.chkMinTime, 0);
			this.m_gbMain.Controls.SetChildIndex(this.gbRoundings, 0);
			this.m_gbMain.Controls.SetChildIndex(this.udMinTime, 0);
			this.m_gbMain.Controls.SetChildIndex(this.m_gbAssignmentMode, 0);
			this.m_gbMain.Controls.SetChildIndex(this.m_txtCode, 0);
			this.m_gbMain.Controls.SetChildIndex(this.m_txtDescription, 0);
			this.m_gbMain.Controls.SetChildIndex(this.m_lblCode, 0);
			this.m_gbMain.Controls.SetChildIndex(this.m_lblDescription, 0);
			// 
			// separator4
			// 
			resources.ApplyResources(this.separator4, "separator4");
			// 
			// m_cmdClose
			// 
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
			// m_cmdNext
			// 
			resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
			// 
			// m_cmdPrevious
			// 
			resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
			// 
			// m_tbMain
			// 
			resources.ApplyResources(this.m_tbMain, "m_tbMain");
			this.m_tbMain.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.m_tbMain.Corners.BottomLeft = 1;
			this.m_tbMain.Corners.BottomRight = 1;
			this.m_tbMain.Corners.TopLeft = 1;
			this.m_tbMain.Corners.TopRight = 1;
			this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
			this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
			this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
			this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
			this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
			this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
			this.m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.Black;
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
			// rbApplyRoundings
			// 
			resources.ApplyResources(this.rbApplyRoundings, "rbApplyRoundings");
			this.rbApplyRoundings.BackColor = System.Drawing.Color.Transparent;
			this.rbApplyRoundings.Name = "rbApplyRoundings";
			this.rbApplyRoundings.UseVisualStyleBackColor = false;
			this.rbApplyRoundings.CheckedChanged += new System.EventHandler(this.rbApplyRoundings_CheckedChanged);
			// 
			// rbReal
			// 
			resources.ApplyResources(this.rbReal, "rbReal");
			this.rbReal.BackColor = System.Drawing.Color.Transparent;
			this.rbReal.Checked = true;
			this.rbReal.Name = "rbReal";
			this.rbReal.TabStop = true;
			this.rbReal.UseVisualStyleBackColor = false;
			// 
			// gbRoundings
			// 
			resources.ApplyResources(this.gbRoundings, "gbRoundings");
			this.gbRoundings.BackColor = System.Drawing.Color.Transparent;
			this.gbRoundings.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbRoundings.BackgroundTexture")));
			this.gbRoundings.Controls.Add(this.cmbAction);
			this.gbRoundings.Controls.Add(this.lblAction);
			this.gbRoundings.Controls.Add(this.lblValueMinutes);
			this.gbRoundings.Controls.Add(this.lblTimeMinutes);
			this.gbRoundings.Controls.Add(this.udValue);
			this.gbRoundings.Controls.Add(this.lblValue);
			this.gbRoundings.Controls.Add(this.lblTime);
			this.gbRoundings.Controls.Add(this.udTime);
			this.gbRoundings.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
			this.gbRoundings.HeaderSize = 20;
			this.gbRoundings.Icon = null;
			this.gbRoundings.InvalidateStyles = false;
			this.gbRoundings.Name = "gbRoundings";
			this.gbRoundings.StyleDisabled.Body.Angle = 90;
			this.gbRoundings.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.gbRoundings.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.gbRoundings.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.gbRoundings.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.gbRoundings.StyleDisabled.BorderWidth = 0;
			this.gbRoundings.StyleDisabled.Header.Angle = 90;
			this.gbRoundings.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.gbRoundings.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.gbRoundings.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.gbRoundings.StyleDisabled.ShowSeparator = false;
			this.gbRoundings.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.gbRoundings.StyleNormal.Body.Angle = 90;
			this.gbRoundings.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.gbRoundings.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.gbRoundings.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.gbRoundings.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.gbRoundings.StyleNormal.BorderWidth = 0;
			this.gbRoundings.StyleNormal.Header.Angle = 90;
			this.gbRoundings.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.gbRoundings.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.gbRoundings.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.gbRoundings.StyleNormal.ShowSeparator = false;
			this.gbRoundings.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbRoundings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbAction
			// 
			resources.ApplyResources(this.cmbAction, "cmbAction");
			this.cmbAction.DbField = "Accion";
			this.cmbAction.DroppedDown = false;
			this.cmbAction.InvalidateStyles = false;
			this.cmbAction.IsDbNullable = false;
			this.cmbAction.Items.AddRange(new object[] {
            this.icUpwards,
            this.icDownwards,
            this.icBasedOnValue});
            this.cmbAction.KeyType = DrasaNix.KeyType.AlmostNaturalInteger;
			this.cmbAction.MaxDropDownItems = 8;
			this.cmbAction.Name = "cmbAction";
			this.cmbAction.SelectedIndex = -1;
			this.cmbAction.SelectedItem = null;
			this.cmbAction.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.cmbAction.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.cmbAction.StyleDisabled.BorderWidth = 2;
			this.cmbAction.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbAction.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.cmbAction.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.cmbAction.StyleError.BackColor = System.Drawing.Color.White;
			this.cmbAction.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cmbAction.StyleError.BorderWidth = 2;
			this.cmbAction.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbAction.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.cmbAction.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cmbAction.StyleFocused.BackColor = System.Drawing.Color.White;
			this.cmbAction.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.cmbAction.StyleFocused.BorderWidth = 2;
			this.cmbAction.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbAction.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.cmbAction.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.cmbAction.StyleNormal.BackColor = System.Drawing.Color.White;
			this.cmbAction.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.cmbAction.StyleNormal.BorderWidth = 2;
			this.cmbAction.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbAction.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.cmbAction.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.cmbAction.SelectedIndexChanged += new System.EventHandler(this.cmbTime_SelectedIndexChanged);
			// 
			// icUpwards
			// 
			this.icUpwards.Image = null;
			resources.ApplyResources(this.icUpwards, "icUpwards");
			this.icUpwards.Key = "0";
			// 
			// icDownwards
			// 
			this.icDownwards.Image = null;
			resources.ApplyResources(this.icDownwards, "icDownwards");
			this.icDownwards.Key = "1";
			// 
			// icBasedOnValue
			// 
			this.icBasedOnValue.Image = null;
			resources.ApplyResources(this.icBasedOnValue, "icBasedOnValue");
			this.icBasedOnValue.Key = "2";
			// 
			// lblAction
			// 
			resources.ApplyResources(this.lblAction, "lblAction");
			this.lblAction.Name = "lblAction";
			// 
			// lblValueMinutes
			// 
			resources.ApplyResources(this.lblValueMinutes, "lblValueMinutes");
			this.lblValueMinutes.Name = "lblValueMinutes";
			// 
			// lblTimeMinutes
			// 
			resources.ApplyResources(this.lblTimeMinutes, "lblTimeMinutes");
			this.lblTimeMinutes.Name = "lblTimeMinutes";
			// 
			// udValue
			// 
			resources.ApplyResources(this.udValue, "udValue");
			this.udValue.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.udValue.DbField = "TiempoAccion";
			this.udValue.HideWhenDisabled = false;
			this.udValue.InvalidateStyles = false;
			this.udValue.IsNullable = false;
			this.udValue.MaxValue = 100;
			this.udValue.MinValue = 0;
			this.udValue.Name = "udValue";
			this.udValue.StyleButtonsClick = this.udMinTime.StyleButtonsClick;
			this.udValue.StyleButtonsDisabled = this.udMinTime.StyleButtonsDisabled;
			this.udValue.StyleButtonsNormal = this.udMinTime.StyleButtonsNormal;
			this.udValue.StyleButtonsOver = this.udMinTime.StyleButtonsOver;
			this.udValue.StyleDisabled = this.udMinTime.StyleDisabled;
			this.udValue.StyleError = this.udMinTime.StyleError;
			this.udValue.StyleFocused = this.udMinTime.StyleFocused;
			this.udValue.StyleNormal = this.udMinTime.StyleNormal;
			this.udValue.Value = 0;
			// 
			// udMinTime
			// 
			resources.ApplyResources(this.udMinTime, "udMinTime");
			this.udMinTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.udMinTime.DbField = "TiempoMinimo";
			this.udMinTime.DefaultDataType = DrasaNix.DataType.DATETIME;
			this.udMinTime.HideWhenDisabled = false;
			this.udMinTime.InvalidateStyles = false;
			this.udMinTime.IsDbNullable = false;
			this.udMinTime.IsNull = false;
			this.udMinTime.IsNullable = false;
			this.udMinTime.Name = "udMinTime";
			this.udMinTime.StyleButtonsClick.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.udMinTime.StyleButtonsClick.BorderWidth = 0;
			this.udMinTime.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.udMinTime.StyleButtonsClick.GradientInfo.Angle = 90;
			this.udMinTime.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.Transparent;
			this.udMinTime.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.Transparent;
			this.udMinTime.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
			this.udMinTime.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
			this.udMinTime.StyleButtonsDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.udMinTime.StyleButtonsDisabled.BorderWidth = 0;
			this.udMinTime.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.udMinTime.StyleButtonsDisabled.GradientInfo.Angle = 90;
			this.udMinTime.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
			this.udMinTime.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.Transparent;
			this.udMinTime.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
			this.udMinTime.StyleButtonsDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.udMinTime.StyleButtonsNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.udMinTime.StyleButtonsNormal.BorderWidth = 0;
			this.udMinTime.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.udMinTime.StyleButtonsNormal.GradientInfo.Angle = 90;
			this.udMinTime.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.Transparent;
			this.udMinTime.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.Transparent;
			this.udMinTime.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
			this.udMinTime.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
			this.udMinTime.StyleButtonsOver.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
			this.udMinTime.StyleButtonsOver.BorderWidth = 0;
			this.udMinTime.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.udMinTime.StyleButtonsOver.GradientInfo.Angle = 90;
			this.udMinTime.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.Transparent;
			this.udMinTime.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.Transparent;
			this.udMinTime.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
			this.udMinTime.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
			this.udMinTime.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.udMinTime.StyleDisabled.BorderWidth = 2;
			this.udMinTime.StyleDisabled.DrawInnerButtons = true;
			this.udMinTime.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udMinTime.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo")));
            this.udMinTime.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.udMinTime.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.udMinTime.StyleError.BorderWidth = 2;
			this.udMinTime.StyleError.DrawInnerButtons = true;
			this.udMinTime.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udMinTime.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo1")));
            this.udMinTime.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.udMinTime.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.udMinTime.StyleFocused.BorderWidth = 2;
			this.udMinTime.StyleFocused.DrawInnerButtons = true;
			this.udMinTime.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udMinTime.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo2")));
            this.udMinTime.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.udMinTime.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.udMinTime.StyleNormal.BorderWidth = 2;
			this.udMinTime.StyleNormal.DrawInnerButtons = true;
			this.udMinTime.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udMinTime.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo3")));
            this.udMinTime.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.udMinTime.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.SecondsAsValue;
			this.udMinTime.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// lblValue
			// 
			resources.ApplyResources(this.lblValue, "lblValue");
			this.lblValue.Name = "lblValue";
			// 
			// lblTime
			// 
			resources.ApplyResources(this.lblTime, "lblTime");
			this.lblTime.Name = "lblTime";
			// 
			// udTime
			// 
			resources.ApplyResources(this.udTime, "udTime");
			this.udTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.udTime.DbField = "Tiempo";
			this.udTime.HideWhenDisabled = false;
			this.udTime.InvalidateStyles = false;
			this.udTime.IsNullable = false;
			this.udTime.MaxValue = 100;
			this.udTime.MinValue = 0;
			this.udTime.Name = "udTime";
			this.udTime.StyleButtonsClick = this.udMinTime.StyleButtonsClick;
			this.udTime.StyleButtonsDisabled = this.udMinTime.StyleButtonsDisabled;
			this.udTime.StyleButtonsNormal = this.udMinTime.StyleButtonsNormal;
			this.udTime.StyleButtonsOver = this.udMinTime.StyleButtonsOver;
			this.udTime.StyleDisabled = this.udMinTime.StyleDisabled;
			this.udTime.StyleError = this.udMinTime.StyleError;
			this.udTime.StyleFocused = this.udMinTime.StyleFocused;
			this.udTime.StyleNormal = this.udMinTime.StyleNormal;
			this.udTime.Value = 0;
			// 
			// chkMinTime
			// 
			resources.ApplyResources(this.chkMinTime, "chkMinTime");
			this.chkMinTime.DbField = "Minimo";
			this.chkMinTime.Error = false;
			this.chkMinTime.Name = "chkMinTime";
			this.chkMinTime.UseVisualStyleBackColor = true;
			this.chkMinTime.CheckedChanged += new System.EventHandler(this.chkMinimo_CheckedChanged);
			// 
			// m_gbAssignmentMode
			// 
			resources.ApplyResources(this.m_gbAssignmentMode, "m_gbAssignmentMode");
			this.m_gbAssignmentMode.BackColor = System.Drawing.Color.Transparent;
			this.m_gbAssignmentMode.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbAssignmentMode.BackgroundTexture")));
			this.m_gbAssignmentMode.Controls.Add(this.rbApplyRoundings);
			this.m_gbAssignmentMode.Controls.Add(this.rbReal);
			this.m_gbAssignmentMode.DbField = "TiempoReal";
			this.m_gbAssignmentMode.Error = false;
			this.m_gbAssignmentMode.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
			this.m_gbAssignmentMode.HeaderSize = 20;
			this.m_gbAssignmentMode.Icon = null;
			this.m_gbAssignmentMode.InvalidateStyles = false;
			this.m_gbAssignmentMode.IsNullable = false;
			this.m_gbAssignmentMode.Name = "m_gbAssignmentMode";
			this.m_gbAssignmentMode.StyleDisabled.Body.Angle = 90;
			this.m_gbAssignmentMode.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbAssignmentMode.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbAssignmentMode.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbAssignmentMode.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbAssignmentMode.StyleDisabled.BorderWidth = 0;
			this.m_gbAssignmentMode.StyleDisabled.Header.Angle = 90;
			this.m_gbAssignmentMode.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbAssignmentMode.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbAssignmentMode.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbAssignmentMode.StyleDisabled.ShowSeparator = false;
			this.m_gbAssignmentMode.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbAssignmentMode.StyleNormal.Body.Angle = 90;
			this.m_gbAssignmentMode.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbAssignmentMode.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbAssignmentMode.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbAssignmentMode.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbAssignmentMode.StyleNormal.BorderWidth = 0;
			this.m_gbAssignmentMode.StyleNormal.Header.Angle = 90;
			this.m_gbAssignmentMode.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbAssignmentMode.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbAssignmentMode.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.m_gbAssignmentMode.StyleNormal.ShowSeparator = false;
			this.m_gbAssignmentMode.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbAssignmentMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmPayrollItem
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.MaximizeBox = false;
			this.Name = "frmPayrollItem";
			((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
			this.m_gbMain.ResumeLayout(false);
			this.m_gbMain.PerformLayout();
			this.m_tbMain.ResumeLayout(false);
			this.gbRoundings.ResumeLayout(false);
			this.gbRoundings.PerformLayout();
			this.m_gbAssignmentMode.ResumeLayout(false);
			this.m_gbAssignmentMode.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
