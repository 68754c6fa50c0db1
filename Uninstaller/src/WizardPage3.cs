/*
 * A wizard page for choosing a folder. The text box holds the path, and the button opens a folder
 * browser that starts at that path when it names an existing directory, then writes the chosen
 * folder back into the box.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Uninstaller
{
	public class WizardPage3 : Wizard.WizardPage
	{

		private System.ComponentModel.IContainer components = null;

		private DrasaNix.Button btnChoose;
		public DrasaNix.ZBTextBox txtPath;

		public WizardPage3(Wizard.WizardBase parent) : base(parent)
		{
			Initialize();
		}

		public WizardPage3(Wizard.WizardBase parent, Wizard.WizardPageType pageType) : base(parent, pageType)
		{
			Initialize();
		}

		public void Initialize()
		{
			InitializeComponent();
		}

		private void btnChoose_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();

			if (Directory.Exists(txtPath.Text)) {
				fbd.SelectedPath = txtPath.Text;
			}

			DialogResult d = fbd.ShowDialog();

			// Only OK with a non-blank selection replaces the text, so cancelling the dialog keeps
			// whatever was typed.
			if (!string.IsNullOrWhiteSpace(fbd.SelectedPath) && d == DialogResult.OK) {
				txtPath.Text = fbd.SelectedPath;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if ((disposing) && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage3));
			this.txtPath = new DrasaNix.ZBTextBox();
			this.btnChoose = new DrasaNix.Button();
			this.SuspendLayout();
			//
			//txtPath
			//
			this.txtPath.AcceptsReturn = false;
			this.txtPath.AcceptsTab = false;
			this.txtPath.Corners.BottomLeft = 3;
			this.txtPath.Corners.BottomRight = 3;
			this.txtPath.Corners.TopLeft = 3;
			this.txtPath.Corners.TopRight = 3;
			this.txtPath.DataType = DrasaNix.TypeAllowed.Alphanumeric;
			this.txtPath.HideWhenDisabled = false;
			resources.ApplyResources(this.txtPath, "txtPath");
			this.txtPath.MaxLength = 32767;
			this.txtPath.MultiLine = false;
			this.txtPath.Name = "txtPath";
			this.txtPath.PasswordChar = '\0';
			this.txtPath.ReadOnly = false;
			this.txtPath.ScapeChar = '\'';
			this.txtPath.ScrollBar = System.Windows.Forms.ScrollBars.None;
			this.txtPath.Separator = DrasaNix.DecimalCharacter.Comma;
			this.txtPath.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.txtPath.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.txtPath.StyleDisabled.BorderWidth = 2;
			this.txtPath.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtPath.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtPath.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.txtPath.StyleError.BackColor = System.Drawing.Color.White;
			this.txtPath.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
			this.txtPath.StyleError.BorderWidth = 2;
			this.txtPath.StyleError.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtPath.StyleError.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtPath.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.txtPath.StyleFocused.BackColor = System.Drawing.Color.White;
			this.txtPath.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.txtPath.StyleFocused.BorderWidth = 2;
			this.txtPath.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtPath.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtPath.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.txtPath.StyleNormal.BackColor = System.Drawing.Color.White;
			this.txtPath.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.txtPath.StyleNormal.BorderWidth = 2;
			this.txtPath.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtPath.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Flat;
			this.txtPath.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			//
			//btnChoose
			//
			this.btnChoose.BackgroundTexture = (System.Drawing.Image)resources.GetObject("btnChoose.BackgroundTexture");
			this.btnChoose.Corners.BottomLeft = 3;
			this.btnChoose.Corners.BottomRight = 3;
			this.btnChoose.Corners.TopLeft = 3;
			this.btnChoose.Corners.TopRight = 3;
			this.btnChoose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnChoose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnChoose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.btnChoose.DropDownVisible = false;
			this.btnChoose.Icon = null;
			resources.ApplyResources(this.btnChoose, "btnChoose");
			this.btnChoose.Name = "btnChoose";
			this.btnChoose.StyleClick.BorderColor = System.Drawing.Color.Black;
			this.btnChoose.StyleClick.BorderWidth = 0;
			this.btnChoose.StyleClick.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnChoose.StyleClick.GradientInfo.Angle = 90;
			this.btnChoose.StyleClick.GradientInfo.Color1 = System.Drawing.Color.FromArgb(69, 106, 21);
			this.btnChoose.StyleClick.GradientInfo.Color2 = System.Drawing.Color.White;
			this.btnChoose.StyleClick.GradientInfo.Style = DrasaNix.GradientStyle.Flat;
			this.btnChoose.StyleClick.TextColor = System.Drawing.Color.White;
			this.btnChoose.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.btnChoose.StyleDisabled.BorderWidth = 0;
			this.btnChoose.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnChoose.StyleDisabled.GradientInfo.Angle = 90;
			this.btnChoose.StyleDisabled.GradientInfo.Color1 = System.Drawing.Color.FromArgb(200, 200, 200);
			this.btnChoose.StyleDisabled.GradientInfo.Color2 = System.Drawing.Color.White;
			this.btnChoose.StyleDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Flat;
			this.btnChoose.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(100, 100, 100);
			this.btnChoose.StyleFocus.BorderColor = System.Drawing.Color.Black;
			this.btnChoose.StyleFocus.BorderWidth = 0;
			this.btnChoose.StyleFocus.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnChoose.StyleFocus.GradientInfo.Angle = 90;
			this.btnChoose.StyleFocus.GradientInfo.Color1 = System.Drawing.Color.FromArgb(97, 149, 29);
			this.btnChoose.StyleFocus.GradientInfo.Color2 = System.Drawing.Color.White;
			this.btnChoose.StyleFocus.GradientInfo.Style = DrasaNix.GradientStyle.Flat;
			this.btnChoose.StyleFocus.TextColor = System.Drawing.Color.White;
			this.btnChoose.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.btnChoose.StyleNormal.BorderWidth = 0;
			this.btnChoose.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnChoose.StyleNormal.GradientInfo.Angle = 90;
			this.btnChoose.StyleNormal.GradientInfo.Color1 = System.Drawing.Color.FromArgb(121, 188, 40);
			this.btnChoose.StyleNormal.GradientInfo.Color2 = System.Drawing.Color.White;
			this.btnChoose.StyleNormal.GradientInfo.Style = DrasaNix.GradientStyle.Flat;
			this.btnChoose.StyleNormal.TextColor = System.Drawing.Color.White;
			this.btnChoose.StyleOver.BorderColor = System.Drawing.Color.Black;
			this.btnChoose.StyleOver.BorderWidth = 0;
			this.btnChoose.StyleOver.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnChoose.StyleOver.GradientInfo.Angle = 90;
			this.btnChoose.StyleOver.GradientInfo.Color1 = System.Drawing.Color.FromArgb(97, 149, 29);
			this.btnChoose.StyleOver.GradientInfo.Color2 = System.Drawing.Color.White;
			this.btnChoose.StyleOver.GradientInfo.Style = DrasaNix.GradientStyle.Flat;
			this.btnChoose.StyleOver.TextColor = System.Drawing.Color.White;
			this.btnChoose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
			//
			//WizardPage3
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnChoose);
			this.Controls.Add(this.txtPath);
			this.Name = "WizardPage3";
			this.Controls.SetChildIndex(this.txtPath, 0);
			this.Controls.SetChildIndex(this.btnChoose, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
