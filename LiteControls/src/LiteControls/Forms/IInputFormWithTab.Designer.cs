namespace LiteControls.Forms
{
    partial class IInputFormWithTab
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.TabControl m_tcData;
        protected System.Windows.Forms.TabPage m_tpData;

        public IInputFormWithTab()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IInputFormWithTab));
            this.m_tcData = new System.Windows.Forms.TabControl();
            this.m_tpData = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_gbMain.SuspendLayout();
            this.m_tbMain.SuspendLayout();
            this.m_tcData.SuspendLayout();
            this.m_tpData.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chCode
            // 
            resources.ApplyResources(this.m_chCode, "m_chCode");
            // 
            // m_chDescription
            // 
            resources.ApplyResources(this.m_chDescription, "m_chDescription");
            // 
            // m_lvItems
            // 
            resources.ApplyResources(this.m_lvItems, "m_lvItems");
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.Corners.BottomLeft = ((byte)(3));
            this.m_txtDescription.Corners.BottomRight = ((byte)(3));
            this.m_txtDescription.Corners.TopLeft = ((byte)(3));
            this.m_txtDescription.Corners.TopRight = ((byte)(3));
            this.m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_txtDescription.StyleDisabled.BorderWidth = 2;
            this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleDisabled.GradientStyle = ((DrasaNix.GradientStyle)(6));
            this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtDescription.StyleError.BorderWidth = 1;
            this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleError.GradientStyle = ((DrasaNix.GradientStyle)(0));
            this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtDescription.StyleFocused.BorderWidth = 2;
            this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleFocused.GradientStyle = ((DrasaNix.GradientStyle)(6));
            this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleNormal.BorderWidth = 2;
            this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleNormal.GradientStyle = ((DrasaNix.GradientStyle)(6));
            this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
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
            this.m_gbMain.StyleDisabled.Body.Style = ((DrasaNix.GradientStyle)(6));
            this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleDisabled.BorderWidth = 0;
            this.m_gbMain.StyleDisabled.Header.Angle = 90;
            this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Header.Style = ((DrasaNix.GradientStyle)(6));
            this.m_gbMain.StyleDisabled.ShowSeparator = false;
            this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbMain.StyleNormal.Body.Angle = 90;
            this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Style = ((DrasaNix.GradientStyle)(6));
            this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleNormal.BorderWidth = 0;
            this.m_gbMain.StyleNormal.Header.Angle = 90;
            this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Header.Style = ((DrasaNix.GradientStyle)(6));
            this.m_gbMain.StyleNormal.ShowSeparator = false;
            this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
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
            this.m_tbMain.Corners.BottomLeft = ((byte)(1));
            this.m_tbMain.Corners.BottomRight = ((byte)(1));
            this.m_tbMain.Corners.TopLeft = ((byte)(1));
            this.m_tbMain.Corners.TopRight = ((byte)(1));
            this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
            this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
            this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Style = ((DrasaNix.GradientStyle)(6));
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
            // m_tcData
            // 
            resources.ApplyResources(this.m_tcData, "m_tcData");
            this.m_tcData.Controls.Add(this.m_tpData);
            this.m_tcData.Name = "m_tcData";
            this.m_tcData.SelectedIndex = 0;
            // 
            // m_tpData
            // 
            resources.ApplyResources(this.m_tpData, "m_tpData");
            this.m_tpData.Controls.Add(this.m_gbMain);
            this.m_tpData.Name = "m_tpData";
            this.m_tpData.UseVisualStyleBackColor = true;
            // 
            // IInputFormWithTab
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_tcData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "IInputFormWithTab";
            this.Controls.SetChildIndex(this.m_tcData, 0);
            this.Controls.SetChildIndex(this.m_lvItems, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.m_tbMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.m_tbMain.ResumeLayout(false);
            this.m_tcData.ResumeLayout(false);
            this.m_tpData.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
