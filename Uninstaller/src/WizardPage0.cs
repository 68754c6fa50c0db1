/*
 * Shows a single language combo box as the first page of the wizard. On load it fills the box from
 * the wizard's language list and selects the current language code. If that code is not in the
 * list, it selects "en" instead. Picking an entry writes the entry's key back to the wizard's
 * current language.
 */
using System;
using System.ComponentModel;

using DrasaNix;

namespace Uninstaller
{
	/// <summary>
	/// Summary for WizardPage0
	/// </summary>
	public class WizardPage0 : Wizard.WizardPage
	{
        public ComboMilaren cmbLanguage;
		
        private System.ComponentModel.IContainer components;
	
		public WizardPage0(Wizard.WizardBase parent)  : base(parent)
		{
			this.Initialize();
		}
	
		public WizardPage0(Wizard.WizardBase parent, Wizard.WizardPageType pageType)  : base(parent, pageType)
		{
			this.Initialize();
		}

		public void Initialize()
		{
			InitializeComponent();
		}

        #region Events

		private void cmbApplication_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The handler keeps its odd name but is wired to cmbLanguage, so the key written here
            // is a language code.
            Wizard.Languages.Current = this.cmbLanguage.SelectedKey;
		}

        private void WizardPage0_Load(object sender, EventArgs e)
        {
            string currentLanguage = Wizard.Languages.Current;
            bool exists = false;

            foreach (Wizard.Language language in Wizard.Languages.List)
            {
                this.cmbLanguage.AddItem(language.Name, language.Code);

                if (language.Code == currentLanguage)
                    exists = true;
            }

            // Falls back to "en" when the current language is not among the listed codes, for
            // example when it is empty or unknown.
            if (exists == false)
                currentLanguage = "en";

            this.cmbLanguage.SelectItem(currentLanguage);
        }

        #endregion

        #region Dispose

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardPage0));
            this.cmbLanguage = new DrasaNix.ComboMilaren();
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
            this.cmbLanguage.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLanguage.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.cmbLanguage.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbLanguage.StyleError.BackColor = System.Drawing.Color.White;
            this.cmbLanguage.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbLanguage.StyleError.BorderWidth = 2;
            this.cmbLanguage.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLanguage.StyleError.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.cmbLanguage.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbLanguage.StyleFocused.BackColor = System.Drawing.Color.White;
            this.cmbLanguage.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.cmbLanguage.StyleFocused.BorderWidth = 2;
            this.cmbLanguage.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLanguage.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.cmbLanguage.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.cmbLanguage.StyleNormal.BackColor = System.Drawing.Color.White;
            this.cmbLanguage.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.cmbLanguage.StyleNormal.BorderWidth = 2;
            this.cmbLanguage.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLanguage.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Flat;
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

        #endregion
	}
}
