/*
 * Lets the user pick the installer language on a wizard page. On load it fills cmbLanguage with
 * every entry of Wizard.Languages.List, keyed by code, and selects Wizard.Languages.Current. Each
 * later selection change writes the chosen key back to Current.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Installer
{
	public class WizardPage0 : Wizard.WizardPage
	{
		private IContainer components;

		public DrasaNix.ComboBox cmbLanguage;

		public WizardPage0(Wizard.WizardBase parent)
			: base(parent)
		{
			Initialize();
		}

		public WizardPage0(Wizard.WizardBase parent, Wizard.WizardPageType pageType)
			: base(parent, pageType)
		{
			Initialize();
		}

		public void Initialize()
		{
			InitializeComponent();
		}

		private void cmbApplication_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Wizard.Languages.Current = cmbLanguage.SelectedKey;
		}

		private void WizardPage0_Load(object sender, System.EventArgs e)
		{
			string current = Wizard.Languages.Current;
			var founded = false;
			foreach (var language in Wizard.Languages.List)
			{
				cmbLanguage.AddItem(language.Name, language.Code);
				if (language.Code == current) founded = true;
			}
			// When Current matches no listed code, the selection falls back to "en" instead of the
			// unmatched value.
			if (!founded) current = "en";
			cmbLanguage.SelectItem(current);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage0));
			this.cmbLanguage = new DrasaNix.ComboBox();
			this.SuspendLayout();
			// 
			// cmbLanguage
			// 
			resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
			this.cmbLanguage.Corners.BottomLeft = 3;
			this.cmbLanguage.Corners.BottomRight = 3;
			this.cmbLanguage.Corners.TopLeft = 3;
			this.cmbLanguage.Corners.TopRight = 3;
			this.cmbLanguage.DroppedDown = false;
			this.cmbLanguage.InvalidateStyles = false;
			this.cmbLanguage.MaxDropDownItems = 8;
			this.cmbLanguage.Name = "cmbLanguage";
			this.cmbLanguage.SelectedIndex = -1;
			this.cmbLanguage.SelectedItem = null;
			this.cmbLanguage.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.cmbLanguage.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.cmbLanguage.StyleDisabled.BorderWidth = 2;
			this.cmbLanguage.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.cmbLanguage.StyleDisabled.GradientStyle = global::DrasaNix.GradientStyle.Flat;
			this.cmbLanguage.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.cmbLanguage.StyleError.BackColor = System.Drawing.Color.White;
			this.cmbLanguage.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), 0, 0);
			this.cmbLanguage.StyleError.BorderWidth = 2;
			this.cmbLanguage.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.cmbLanguage.StyleError.GradientStyle = global::DrasaNix.GradientStyle.Flat;
			this.cmbLanguage.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), 0, 0);
			this.cmbLanguage.StyleFocused.BackColor = System.Drawing.Color.White;
			this.cmbLanguage.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.cmbLanguage.StyleFocused.BorderWidth = 2;
			this.cmbLanguage.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.cmbLanguage.StyleFocused.GradientStyle = global::DrasaNix.GradientStyle.Flat;
			this.cmbLanguage.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.cmbLanguage.StyleNormal.BackColor = System.Drawing.Color.White;
			this.cmbLanguage.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.cmbLanguage.StyleNormal.BorderWidth = 2;
			this.cmbLanguage.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.cmbLanguage.StyleNormal.GradientStyle = global::DrasaNix.GradientStyle.Flat;
			this.cmbLanguage.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbApplication_SelectedIndexChanged);
			// 
			// WizardPage0
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmbLanguage);
			this.Name = "WizardPage0";
			this.Load += new System.EventHandler(this.WizardPage0_Load);
			this.Controls.SetChildIndex(this.cmbLanguage, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
