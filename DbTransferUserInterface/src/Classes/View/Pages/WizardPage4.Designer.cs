namespace DbTransferUserInterface.Classes.View.Pages
{
    partial class WizardPage4
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ucDbSettings = new User_controls.DatabaseSettingsControl();
            this.SuspendLayout();
            // 
            // m_ucDbSettings
            // 
            this.m_ucDbSettings.Location = new System.Drawing.Point(15, 120);
            this.m_ucDbSettings.Name = "m_ucDbSettings";
            this.m_ucDbSettings.Size = new System.Drawing.Size(470, 197);
            this.m_ucDbSettings.TabIndex = 11;
            // 
            // WizardPage4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ucDbSettings);
            this.Name = "WizardPage4";
            this.Size = new System.Drawing.Size(500, 400);
            this.TextDescription = "Please, introduce the VelsaFen Enterprise database configuration:";
            this.TextTitle = "VelsaFen Lite to Enterprise database transfer wizard";
            this.Controls.SetChildIndex(this.m_ucDbSettings, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private User_controls.DatabaseSettingsControl m_ucDbSettings;

    }
}
