/*
 * Progress page whose bar text other code sets through ProgressText, with a public
 * BackgroundWorker for that work; Previous, Next and Close all start disabled.
 */
using System;
using System.ComponentModel;
using Wizard;

namespace Installer
{
	public class WizardPage5 : WizardPage
	{

		public BackgroundWorker bw=new BackgroundWorker();
        private IContainer components;
		public DrasaNix.NewProgressBar progress;

		#region Constructor / Dispose

		public WizardPage5(WizardBase parent) : base(parent)
		{
			InitializeComponent();
		}

		public WizardPage5(WizardBase parent, WizardPageType pageType) : base(parent, pageType)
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
		#endregion
		#region ProgressText

		public void ProgressText(string value)
		{
			ProgressText(value, null);
		}

		public void ProgressText(string value, params string[] args)
		{
			// Off the UI thread, the method re-invokes itself through Invoke, which blocks until
			// the UI thread has set the text.
			if (progress.InvokeRequired)
			{
				this.Invoke(new Action<string, string[]>(ProgressText), value, args);
				return;
			}
			// Null args shows value as-is, so braces in plain text are not parsed;
			// ProgressText("Copying {0}", "a.dll") shows "Copying a.dll".
			progress.Text = (args == null) ? value : string.Format(value, args);
			progress.Refresh();
		}	
	
		#endregion
		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage5));
			this.progress = new DrasaNix.NewProgressBar();
			this.SuspendLayout();
			// 
			// progress
			// 
			this.progress.BackColor = System.Drawing.Color.Transparent;
			this.progress.BarSize = 22;
			this.progress.Corners.BottomLeft = 3;
			this.progress.Corners.BottomRight = 3;
			this.progress.Corners.TopLeft = 3;
			this.progress.Corners.TopRight = 3;
			resources.ApplyResources(this.progress, "progress");
			this.progress.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
			this.progress.Interval = 1;
			this.progress.Name = "progress";
			this.progress.Percentage = 0F;
			this.progress.StyleNormal.Background.Angle = 90;
			this.progress.StyleNormal.Background.Color1 = System.Drawing.Color.FromArgb(150, 200, 200, 200);
			this.progress.StyleNormal.Background.Color2 = System.Drawing.Color.Transparent;
			this.progress.StyleNormal.Background.Style = DrasaNix.GradientStyle.Flat;
			this.progress.StyleNormal.Bar.Angle = 0;
			this.progress.StyleNormal.Bar.Color1 = System.Drawing.Color.FromArgb(121, 188, 40);
			this.progress.StyleNormal.Bar.Color2 = System.Drawing.Color.FromArgb(100, 255, 255, 255);
			this.progress.StyleNormal.Bar.Style = DrasaNix.GradientStyle.Middle;
			this.progress.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(100, 120, 120, 120);
			this.progress.StyleNormal.BorderWidth = 0;
			this.progress.TabStop = false;
			this.progress.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// WizardPage5
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.progress);
			this.Name = "WizardPage5";
			this.StateClose = WizardButtonState.Disabled;
			this.StateNext = WizardButtonState.Disabled;
			this.StatePrevious = WizardButtonState.Disabled;
			this.Controls.SetChildIndex(this.progress, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }	
}
