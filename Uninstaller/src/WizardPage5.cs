/*
 * A progress page for the uninstall work. frmMain attaches the removal routine to bw and runs it
 * in the background. That routine reports progress through progress.Percentage and ProgressText.
 * All three navigation buttons are disabled, so the page itself offers no way to leave while the
 * work runs.
 */
using System;
using System.Drawing;
using System.Resources;

using System.ComponentModel;

using DrasaNix;

namespace Uninstaller
{
	/// <summary>
	/// Summary for WizardPage5
	/// </summary>
	public class WizardPage5 : Wizard.WizardPage
	{
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// The worker is created with the page, and frmMain adds its DoWork handler.
        /// </summary>
        public BackgroundWorker bw = new BackgroundWorker();
        public NewProgressBar progress;

		public WizardPage5(Wizard.WizardBase parent)  : base(parent)
		{
			// required for Windows Form Designer support
			InitializeComponent();
		}
	
		public WizardPage5(Wizard.WizardBase parent, Wizard.WizardPageType pageType)  : base(parent, pageType)
		{
			// required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Sets the progress bar caption from either thread.
		/// </summary>
		public void ProgressText(string value)
		{
			// When called from the worker thread, it re-invokes itself on the UI thread, because
			// the control may only be changed there.
			if(this.progress.InvokeRequired)
			{
				this.Invoke(new Action<string>(this.ProgressText), value);
			}
			else
			{
                this.progress.Text = value;
			}
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
				if(components != null)
                    components.Dispose();

            base.Dispose(disposing);
		}
		
		#region Code generado por el Diseñador de Windows Forms

		private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage5));
            this.progress = new DrasaNix.NewProgressBar();
            this.SuspendLayout();
            // 
            // progress
            // 
            resources.ApplyResources(this.progress, "progress");
            this.progress.BackColor = System.Drawing.Color.Transparent;
            this.progress.BarSize = 22;
            this.progress.Corners.BottomLeft = 3;
            this.progress.Corners.BottomRight = 3;
            this.progress.Corners.TopLeft = 3;
            this.progress.Corners.TopRight = 3;
            this.progress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.progress.Interval = 1;
            this.progress.Name = "progress";
            this.progress.Percentage = 50F;
            this.progress.StyleNormal.Background.Angle = 90;
            this.progress.StyleNormal.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.progress.StyleNormal.Background.Color2 = System.Drawing.Color.Transparent;
            this.progress.StyleNormal.Background.Style = DrasaNix.GradientStyle.Flat;
            this.progress.StyleNormal.Bar.Angle = 0;
            this.progress.StyleNormal.Bar.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.progress.StyleNormal.Bar.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.progress.StyleNormal.Bar.Style = DrasaNix.GradientStyle.Middle;
            this.progress.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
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
            this.StateClose = Wizard.WizardButtonState.Disabled;
            this.StateNext = Wizard.WizardButtonState.Disabled;
            this.StatePrevious = Wizard.WizardButtonState.Disabled;
            this.Controls.SetChildIndex(this.progress, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
