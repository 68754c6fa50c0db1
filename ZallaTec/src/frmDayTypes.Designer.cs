namespace ZallaTec
{
    partial class frmDayTypes
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDayTypes));
            this.m_gbWorkingDay = new DrasaNix.RadioButtonGroup();
            this.m_rbHoliday = new DrasaNix.LiteRadioButton();
            this.m_rbConditional = new DrasaNix.LiteRadioButton();
            this.m_rbWorkingDay = new DrasaNix.LiteRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_gbMain.SuspendLayout();
            this.m_tbMain.SuspendLayout();
            this.m_gbWorkingDay.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chCode
            // 
            resources.ApplyResources(this.m_chCode, "m_chCode");
            // 
            // m_chDescription
            // 
            this.m_chDescription.MaximumWidth = 231;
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
            this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtDescription.StyleDisabled.BorderWidth = 2;
            this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtDescription.StyleError.BorderWidth = 2;
            this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtDescription.StyleFocused.BorderWidth = 2;
            this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleNormal.BorderWidth = 2;
            this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_txtCode
            // 
            resources.ApplyResources(this.m_txtCode, "m_txtCode");
            // 
            // m_gbMain
            // 
            resources.ApplyResources(this.m_gbMain, "m_gbMain");
            this.m_gbMain.Controls.Add(this.m_gbWorkingDay);
            this.m_gbMain.StyleDisabled.Body.Angle = 90;
            this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleDisabled.BorderWidth = 0;
            this.m_gbMain.StyleDisabled.Header.Angle = 90;
            this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbMain.StyleDisabled.ShowSeparator = false;
            this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbMain.StyleNormal.Body.Angle = 90;
            this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleNormal.BorderWidth = 0;
            this.m_gbMain.StyleNormal.Header.Angle = 90;
            this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbMain.StyleNormal.ShowSeparator = false;
            this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbMain.Controls.SetChildIndex(this.m_txtCode, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_gbWorkingDay, 0);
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
            this.m_tbMain.Corners.BottomLeft = ((byte)(1));
            this.m_tbMain.Corners.BottomRight = ((byte)(1));
            this.m_tbMain.Corners.TopLeft = ((byte)(1));
            this.m_tbMain.Corners.TopRight = ((byte)(1));
            this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
            this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
            this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.BackwardDiagonal;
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
            // m_gbWorkingDay
            // 
            resources.ApplyResources(this.m_gbWorkingDay, "m_gbWorkingDay");
            this.m_gbWorkingDay.BackColor = System.Drawing.Color.Transparent;
            this.m_gbWorkingDay.BackgroundTexture = global::ZallaTec.Properties.Resources.noise25;
            this.m_gbWorkingDay.Controls.Add(this.m_rbHoliday);
            this.m_gbWorkingDay.Controls.Add(this.m_rbConditional);
            this.m_gbWorkingDay.Controls.Add(this.m_rbWorkingDay);
            this.m_gbWorkingDay.DbField = "Laborable";
            this.m_gbWorkingDay.Error = false;
            this.m_gbWorkingDay.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbWorkingDay.HeaderSize = 20;
            this.m_gbWorkingDay.Icon = null;
            this.m_gbWorkingDay.InvalidateStyles = false;
            this.m_gbWorkingDay.IsNullable = false;
            this.m_gbWorkingDay.Name = "m_gbWorkingDay";
            this.m_gbWorkingDay.StyleDisabled.Body.Angle = 90;
            this.m_gbWorkingDay.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbWorkingDay.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbWorkingDay.StyleDisabled.Body.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbWorkingDay.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbWorkingDay.StyleDisabled.BorderWidth = 0;
            this.m_gbWorkingDay.StyleDisabled.Header.Angle = 90;
            this.m_gbWorkingDay.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbWorkingDay.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbWorkingDay.StyleDisabled.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbWorkingDay.StyleDisabled.ShowSeparator = false;
            this.m_gbWorkingDay.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbWorkingDay.StyleNormal.Body.Angle = 90;
            this.m_gbWorkingDay.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbWorkingDay.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbWorkingDay.StyleNormal.Body.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbWorkingDay.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbWorkingDay.StyleNormal.BorderWidth = 0;
            this.m_gbWorkingDay.StyleNormal.Header.Angle = 90;
            this.m_gbWorkingDay.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbWorkingDay.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbWorkingDay.StyleNormal.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbWorkingDay.StyleNormal.ShowSeparator = false;
            this.m_gbWorkingDay.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbWorkingDay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbHoliday
            // 
            resources.ApplyResources(this.m_rbHoliday, "m_rbHoliday");
            this.m_rbHoliday.Name = "m_rbHoliday";
            this.m_rbHoliday.TabStop = true;
            this.m_rbHoliday.ToolTipText = null;
            this.m_rbHoliday.UseVisualStyleBackColor = true;
            // 
            // m_rbConditional
            // 
            resources.ApplyResources(this.m_rbConditional, "m_rbConditional");
            this.m_rbConditional.Name = "m_rbConditional";
            this.m_rbConditional.TabStop = true;
            this.m_rbConditional.ToolTipText = null;
            this.m_rbConditional.UseVisualStyleBackColor = true;
            // 
            // m_rbWorkingDay
            // 
            resources.ApplyResources(this.m_rbWorkingDay, "m_rbWorkingDay");
            this.m_rbWorkingDay.Name = "m_rbWorkingDay";
            this.m_rbWorkingDay.TabStop = true;
            this.m_rbWorkingDay.ToolTipText = null;
            this.m_rbWorkingDay.UseVisualStyleBackColor = true;
            // 
            // frmDayTypes
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmDayTypes";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.m_tbMain.ResumeLayout(false);
            this.m_gbWorkingDay.ResumeLayout(false);
            this.m_gbWorkingDay.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        
        private DrasaNix.RadioButtonGroup m_gbWorkingDay;
        private DrasaNix.LiteRadioButton m_rbHoliday;
        private DrasaNix.LiteRadioButton m_rbConditional;
        private DrasaNix.LiteRadioButton m_rbWorkingDay;
    }
}
