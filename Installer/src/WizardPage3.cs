/*
 * Licence-code wizard page with three eight-character alphanumeric boxes and a demo check box.
 * Typed characters are upper-cased, a full box moves focus to the next one, and Backspace in an
 * empty second or third box returns to the one before. Every text or check change re-runs
 * CheckNext, which enables Next only in demo mode or when all three boxes are full.
 */
using System;
using System.ComponentModel;
using Wizard;

namespace Installer
{
	public class WizardPage3 : WizardPage
	{
		/// <summary>
		/// Set only by the three-argument constructor; when true, Initialize hides chkDemo.
		/// </summary>
		private bool m_mustHideDemoCheck = false;


        private IContainer components;
		public DrasaNix.ZBTextBox txtCode1;
		public DrasaNix.ZBTextBox txtCode2;
		public DrasaNix.ZBTextBox txtCode3;
		public DrasaNix.Group groupError;
		internal System.Windows.Forms.Label lblError;
		public System.Windows.Forms.CheckBox chkDemo;

		#region Constructor / Dispose

		public WizardPage3(WizardBase parent) : base(parent)
		{
			Initialize();
		}		

		public WizardPage3(WizardBase parent, WizardPageType pageType) : base(parent, pageType)
		{
			Initialize();
		}		
	
		public WizardPage3(WizardBase parent, bool mustHideDemoCheck, WizardPageType pageType) : base(parent, pageType)
		{
			m_mustHideDemoCheck = mustHideDemoCheck;
			Initialize();
		}		
		
		public void Initialize()
		{
            InitializeComponent();
			// Must follow InitializeComponent, because chkDemo is null until that method creates
			// it.
			HideShowDemoCheck();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region HideShowDemoCheck

		private void HideShowDemoCheck()
		{
			if (m_mustHideDemoCheck)
			{
				chkDemo.Visible = false;
			}
		}

		#endregion
		#region txtCode1_TextChanged / txtCode2_TextChanged

		private void txtCode1_TextChanged(object sender, System.EventArgs e)
		{
			CheckNext();
			
			// MaxLength is 8, so typing the eighth character moves focus to txtCode2 without a
			// Tab.
			if (txtCode1.Text.Length == txtCode1.MaxLength)
			{
				txtCode2.Focus();
			}
		}

		private void txtCode2_TextChanged(object sender, System.EventArgs e)
		{
			CheckNext();
			
			if (txtCode2.Text.Length == txtCode2.MaxLength)
			{
				txtCode3.Focus();
			}
		}

		#endregion
		#region txtCode3_TextChanged

		private void txtCode3_TextChanged(object sender, System.EventArgs e)
		{
			CheckNext();		
		}

		#endregion
		#region txtCode1_KeyPress / txtCode2_KeyPress / txtCode3_KeyPress

		private void txtCode1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Replacing KeyChar here changes the character the box receives, so codes are entered
			// in capitals.
			e.KeyChar = Char.ToUpper(e.KeyChar);
		}

		private void txtCode2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only an empty box hands focus back, and the key is not marked handled, so the
			// Backspace still reaches this box, where there is nothing to delete.
			if ((txtCode2.Text.Length == 0) && (e.KeyChar == 8))
			{
				// Backspace key - Move to edit1
				txtCode1.Focus();
			}
			else
			{
				e.KeyChar = Char.ToUpper(e.KeyChar);
			}			
		}

		private void txtCode3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ((txtCode3.Text.Length == 0) && (e.KeyChar == 8))
			{
				// Backspace key - Move to edit2
				txtCode2.Focus();
			}
			else
			{
				e.KeyChar = Char.ToUpper(e.KeyChar);
			}			
		}

		#endregion
		#region CheckNext

		private void CheckNext()
		{
			// Lengths are compared with MaxLength, so boxes holding 8, 8 and 7 characters keep
			// Next disabled until the last character is typed or chkDemo is checked.
			if ((chkDemo.Checked) || ((txtCode1.Text.Length == txtCode1.MaxLength) && (txtCode2.Text.Length == txtCode2.MaxLength) && (txtCode3.Text.Length == txtCode3.MaxLength)))
			{
				StateNext = WizardButtonState.Enabled;
			}
			else
			{
				StateNext = WizardButtonState.Disabled;
			}
		}

		#endregion
		#region chkDemo_CheckedChanged

		private void chkDemo_CheckedChanged(object sender, System.EventArgs e)
		{
			// Demo mode ignores the code, so the boxes are locked but keep their text, and
			// unchecking restores what was typed.
			txtCode1.Enabled = !chkDemo.Checked;
			txtCode2.Enabled = !chkDemo.Checked;
			txtCode3.Enabled = !chkDemo.Checked;
			
			CheckNext();
		}

		#endregion
		#region Component Designer generated code

		/// <summary>
		/// Next starts disabled, which matches what CheckNext returns for empty boxes.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage3));
			this.txtCode1 = new DrasaNix.ZBTextBox();
			this.txtCode2 = new DrasaNix.ZBTextBox();
			this.txtCode3 = new DrasaNix.ZBTextBox();
			this.groupError = new DrasaNix.Group();
			this.lblError = new System.Windows.Forms.Label();
			this.chkDemo = new System.Windows.Forms.CheckBox();
			this.groupError.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtCode1
			// 
			this.txtCode1.AcceptsReturn = false;
			this.txtCode1.AcceptsTab = false;
			this.txtCode1.Corners.BottomLeft = 3;
			this.txtCode1.Corners.BottomRight = 3;
			this.txtCode1.Corners.TopLeft = 3;
			this.txtCode1.Corners.TopRight = 3;
			this.txtCode1.DataType = DrasaNix.TypeAllowed.Alphanumeric;
			this.txtCode1.HideWhenDisabled = false;
			this.txtCode1.InvalidateStyles = false;
			resources.ApplyResources(this.txtCode1, "txtCode1");
			this.txtCode1.MaxLength = 8;
			this.txtCode1.MultiLine = false;
			this.txtCode1.Name = "txtCode1";
			this.txtCode1.PasswordChar = '\0';
			this.txtCode1.ReadOnly = false;
			this.txtCode1.ScapeChar = '\'';
			this.txtCode1.ScrollBar = System.Windows.Forms.ScrollBars.None;
			this.txtCode1.Separator = DrasaNix.DecimalCharacter.Comma;
			this.txtCode1.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.txtCode1.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.txtCode1.StyleDisabled.BorderWidth = 2;
			this.txtCode1.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode1.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.txtCode1.StyleError.BackColor = System.Drawing.Color.White;
			this.txtCode1.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
			this.txtCode1.StyleError.BorderWidth = 2;
			this.txtCode1.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode1.StyleError.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode1.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.txtCode1.StyleFocused.BackColor = System.Drawing.Color.White;
			this.txtCode1.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.txtCode1.StyleFocused.BorderWidth = 2;
			this.txtCode1.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode1.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode1.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.txtCode1.StyleNormal.BackColor = System.Drawing.Color.White;
			this.txtCode1.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.txtCode1.StyleNormal.BorderWidth = 2;
			this.txtCode1.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode1.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode1.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.txtCode1.TextChanged += new System.EventHandler(this.txtCode1_TextChanged);
			this.txtCode1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCode1_KeyPress);
			// 
			// txtCode2
			// 
			this.txtCode2.AcceptsReturn = false;
			this.txtCode2.AcceptsTab = false;
			this.txtCode2.Corners.BottomLeft = 3;
			this.txtCode2.Corners.BottomRight = 3;
			this.txtCode2.Corners.TopLeft = 3;
			this.txtCode2.Corners.TopRight = 3;
			this.txtCode2.DataType = DrasaNix.TypeAllowed.Alphanumeric;
			this.txtCode2.HideWhenDisabled = false;
			this.txtCode2.InvalidateStyles = false;
			resources.ApplyResources(this.txtCode2, "txtCode2");
			this.txtCode2.MaxLength = 8;
			this.txtCode2.MultiLine = false;
			this.txtCode2.Name = "txtCode2";
			this.txtCode2.PasswordChar = '\0';
			this.txtCode2.ReadOnly = false;
			this.txtCode2.ScapeChar = '\'';
			this.txtCode2.ScrollBar = System.Windows.Forms.ScrollBars.None;
			this.txtCode2.Separator = DrasaNix.DecimalCharacter.Comma;
			this.txtCode2.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.txtCode2.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.txtCode2.StyleDisabled.BorderWidth = 2;
			this.txtCode2.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode2.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode2.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.txtCode2.StyleError.BackColor = System.Drawing.Color.White;
			this.txtCode2.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
			this.txtCode2.StyleError.BorderWidth = 2;
			this.txtCode2.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode2.StyleError.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode2.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.txtCode2.StyleFocused.BackColor = System.Drawing.Color.White;
			this.txtCode2.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.txtCode2.StyleFocused.BorderWidth = 2;
			this.txtCode2.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode2.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode2.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.txtCode2.StyleNormal.BackColor = System.Drawing.Color.White;
			this.txtCode2.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.txtCode2.StyleNormal.BorderWidth = 2;
			this.txtCode2.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode2.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode2.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.txtCode2.TextChanged += new System.EventHandler(this.txtCode2_TextChanged);
			this.txtCode2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCode2_KeyPress);
			// 
			// txtCode3
			// 
			this.txtCode3.AcceptsReturn = false;
			this.txtCode3.AcceptsTab = false;
			this.txtCode3.Corners.BottomLeft = 3;
			this.txtCode3.Corners.BottomRight = 3;
			this.txtCode3.Corners.TopLeft = 3;
			this.txtCode3.Corners.TopRight = 3;
			this.txtCode3.DataType = DrasaNix.TypeAllowed.Alphanumeric;
			this.txtCode3.HideWhenDisabled = false;
			this.txtCode3.InvalidateStyles = false;
			resources.ApplyResources(this.txtCode3, "txtCode3");
			this.txtCode3.MaxLength = 8;
			this.txtCode3.MultiLine = false;
			this.txtCode3.Name = "txtCode3";
			this.txtCode3.PasswordChar = '\0';
			this.txtCode3.ReadOnly = false;
			this.txtCode3.ScapeChar = '\'';
			this.txtCode3.ScrollBar = System.Windows.Forms.ScrollBars.None;
			this.txtCode3.Separator = DrasaNix.DecimalCharacter.Comma;
			this.txtCode3.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.txtCode3.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.txtCode3.StyleDisabled.BorderWidth = 2;
			this.txtCode3.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode3.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode3.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.txtCode3.StyleError.BackColor = System.Drawing.Color.White;
			this.txtCode3.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
			this.txtCode3.StyleError.BorderWidth = 2;
			this.txtCode3.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode3.StyleError.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode3.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.txtCode3.StyleFocused.BackColor = System.Drawing.Color.White;
			this.txtCode3.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.txtCode3.StyleFocused.BorderWidth = 2;
			this.txtCode3.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode3.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode3.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.txtCode3.StyleNormal.BackColor = System.Drawing.Color.White;
			this.txtCode3.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.txtCode3.StyleNormal.BorderWidth = 2;
			this.txtCode3.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCode3.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtCode3.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.txtCode3.TextChanged += new System.EventHandler(this.txtCode3_TextChanged);
			this.txtCode3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCode3_KeyPress);
			// 
			// groupError
			// 
			this.groupError.BackColor = System.Drawing.Color.Transparent;
			this.groupError.BackgroundTexture = Installer.Properties.Resources.noise;
			this.groupError.Controls.Add(this.lblError);
			this.groupError.Corners.BottomLeft = 3;
			this.groupError.Corners.BottomRight = 3;
			this.groupError.Corners.TopLeft = 3;
			this.groupError.Corners.TopRight = 3;
			this.groupError.HeaderPosition = DrasaNix.Enums.HeaderPosition.None;
			this.groupError.HeaderSize = 16;
			this.groupError.Icon = null;
			this.groupError.InvalidateStyles = false;
			resources.ApplyResources(this.groupError, "groupError");
			this.groupError.Name = "groupError";
			this.groupError.StyleDisabled.Body.Angle = 90;
			this.groupError.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
			this.groupError.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
			this.groupError.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Glass;
			this.groupError.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
			this.groupError.StyleDisabled.BorderWidth = 1;
			this.groupError.StyleDisabled.Header.Angle = 90;
			this.groupError.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
			this.groupError.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.groupError.StyleDisabled.Header.Style = DrasaNix.GradientStyle.None;
			this.groupError.StyleDisabled.ShowSeparator = true;
			this.groupError.StyleDisabled.TextColor = System.Drawing.Color.Gray;
			this.groupError.StyleNormal.Body.Angle = 90;
			this.groupError.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(200, 100, 100);
			this.groupError.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(186, 205, 230);
			this.groupError.StyleNormal.Body.Style = DrasaNix.GradientStyle.Flat;
			this.groupError.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(62, 106, 170);
			this.groupError.StyleNormal.BorderWidth = 0;
			this.groupError.StyleNormal.Header.Angle = 90;
			this.groupError.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(157, 183, 209);
			this.groupError.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.groupError.StyleNormal.Header.Style = DrasaNix.GradientStyle.None;
			this.groupError.StyleNormal.ShowSeparator = true;
			this.groupError.StyleNormal.TextColor = System.Drawing.Color.FromArgb(35, 70, 125);
			this.groupError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblError
			// 
			resources.ApplyResources(this.lblError, "lblError");
			this.lblError.ForeColor = System.Drawing.Color.White;
			this.lblError.Name = "lblError";
			// 
			// chkDemo
			// 
			resources.ApplyResources(this.chkDemo, "chkDemo");
			this.chkDemo.BackColor = System.Drawing.Color.Transparent;
			this.chkDemo.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkDemo.Name = "chkDemo";
			this.chkDemo.UseVisualStyleBackColor = false;
			this.chkDemo.CheckedChanged += new System.EventHandler(this.chkDemo_CheckedChanged);
			// 
			// WizardPage3
			// 
			this.Controls.Add(this.chkDemo);
			this.Controls.Add(this.groupError);
			this.Controls.Add(this.txtCode3);
			this.Controls.Add(this.txtCode2);
			this.Controls.Add(this.txtCode1);
			this.Name = "WizardPage3";
			this.StateNext = WizardButtonState.Disabled;
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.txtCode1, 0);
			this.Controls.SetChildIndex(this.txtCode2, 0);
			this.Controls.SetChildIndex(this.txtCode3, 0);
			this.Controls.SetChildIndex(this.groupError, 0);
			this.Controls.SetChildIndex(this.chkDemo, 0);
			this.groupError.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }
}
