namespace ZallaTec.Formularios.Reports.TimePayrollReports
{
    partial class IxdeTraReport
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxdeTraReport));
            this.m_cmbOrderBy = new DrasaNix.LiteComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.Controls.Add(this.m_cmbOrderBy);
            this.m_group.Controls.Add(this.label1);
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_group.Controls.SetChildIndex(this.m_dtPickerTo, 0);
            this.m_group.Controls.SetChildIndex(this.m_dtPickerFrom, 0);
            this.m_group.Controls.SetChildIndex(this.m_lblEmpFrom, 0);
            this.m_group.Controls.SetChildIndex(this.m_lblEmpTo, 0);
            this.m_group.Controls.SetChildIndex(this.m_lblWeekFrom, 0);
            this.m_group.Controls.SetChildIndex(this.m_lblWeekTo, 0);
            this.m_group.Controls.SetChildIndex(this.m_cmbCenter, 0);
            this.m_group.Controls.SetChildIndex(this.m_cmbDepartment, 0);
            this.m_group.Controls.SetChildIndex(this.m_lblGroupBy, 0);
            this.m_group.Controls.SetChildIndex(this.m_lblTitle, 0);
            this.m_group.Controls.SetChildIndex(this.m_txtTitle, 0);
            this.m_group.Controls.SetChildIndex(this.m_lblDepartment, 0);
            this.m_group.Controls.SetChildIndex(this.m_lblCenter, 0);
            this.m_group.Controls.SetChildIndex(this.m_chkPagePerUser, 0);
            this.m_group.Controls.SetChildIndex(this.m_lblViewPunches, 0);
            this.m_group.Controls.SetChildIndex(this.m_chkValuation, 0);
            this.m_group.Controls.SetChildIndex(this.m_chkWeeklyTotal, 0);
            this.m_group.Controls.SetChildIndex(this.m_chkMonthlyTotal, 0);
            this.m_group.Controls.SetChildIndex(this.m_chkReportTotal, 0);
            this.m_group.Controls.SetChildIndex(this.m_cmbEmpFrom, 0);
            this.m_group.Controls.SetChildIndex(this.m_cmbEmpTo, 0);
            this.m_group.Controls.SetChildIndex(this.m_chkDutyTime, 0);
            this.m_group.Controls.SetChildIndex(this.m_chkShowNonWorkingDays, 0);
            this.m_group.Controls.SetChildIndex(this.m_cmbPunchType, 0);
            this.m_group.Controls.SetChildIndex(this.m_chkEmployeeTotal, 0);
            this.m_group.Controls.SetChildIndex(this.m_cmdSelectCondition, 0);
            this.m_group.Controls.SetChildIndex(this.m_cmdCustomCols, 0);
            this.m_group.Controls.SetChildIndex(this.label1, 0);
            this.m_group.Controls.SetChildIndex(this.m_cmbOrderBy, 0);
            // 
            // m_chkMonthlyTotal
            // 
            resources.ApplyResources(this.m_chkMonthlyTotal, "m_chkMonthlyTotal");
            // 
            // m_cmdCustomCols
            // 
            resources.ApplyResources(this.m_cmdCustomCols, "m_cmdCustomCols");
            // 
            // m_chkWeeklyTotal
            // 
            resources.ApplyResources(this.m_chkWeeklyTotal, "m_chkWeeklyTotal");
            // 
            // m_chkValuation
            // 
            resources.ApplyResources(this.m_chkValuation, "m_chkValuation");
            // 
            // m_lblViewPunches
            // 
            resources.ApplyResources(this.m_lblViewPunches, "m_lblViewPunches");
            // 
            // m_chkPagePerUser
            // 
            resources.ApplyResources(this.m_chkPagePerUser, "m_chkPagePerUser");
            // 
            // m_lblCenter
            // 
            resources.ApplyResources(this.m_lblCenter, "m_lblCenter");
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
            // 
            // m_txtTitle
            // 
            resources.ApplyResources(this.m_txtTitle, "m_txtTitle");
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Diagonal;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.Diagonal;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Diagonal;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Diagonal;
            this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            // 
            // m_lblGroupBy
            // 
            resources.ApplyResources(this.m_lblGroupBy, "m_lblGroupBy");
            // 
            // m_cmbDepartment
            // 
            resources.ApplyResources(this.m_cmbDepartment, "m_cmbDepartment");
            // 
            // m_cmbPunchType
            // 
            resources.ApplyResources(this.m_cmbPunchType, "m_cmbPunchType");
            // 
            // m_cmbCenter
            // 
            resources.ApplyResources(this.m_cmbCenter, "m_cmbCenter");
            // 
            // m_lblWeekTo
            // 
            resources.ApplyResources(this.m_lblWeekTo, "m_lblWeekTo");
            // 
            // m_lblWeekFrom
            // 
            resources.ApplyResources(this.m_lblWeekFrom, "m_lblWeekFrom");
            // 
            // m_lblEmpTo
            // 
            resources.ApplyResources(this.m_lblEmpTo, "m_lblEmpTo");
            // 
            // m_lblEmpFrom
            // 
            resources.ApplyResources(this.m_lblEmpFrom, "m_lblEmpFrom");
            // 
            // m_dtPickerFrom
            // 
            resources.ApplyResources(this.m_dtPickerFrom, "m_dtPickerFrom");
            // 
            // m_dtPickerTo
            // 
            resources.ApplyResources(this.m_dtPickerTo, "m_dtPickerTo");
            // 
            // m_cmbEmpTo
            // 
            resources.ApplyResources(this.m_cmbEmpTo, "m_cmbEmpTo");
            // 
            // m_cmbEmpFrom
            // 
            resources.ApplyResources(this.m_cmbEmpFrom, "m_cmbEmpFrom");
            // 
            // m_chkEmployeeTotal
            // 
            resources.ApplyResources(this.m_chkEmployeeTotal, "m_chkEmployeeTotal");
            // 
            // m_chkDutyTime
            // 
            resources.ApplyResources(this.m_chkDutyTime, "m_chkDutyTime");
            // 
            // m_cmdSelectCondition
            // 
            resources.ApplyResources(this.m_cmdSelectCondition, "m_cmdSelectCondition");
            // 
            // m_chkShowNonWorkingDays
            // 
            resources.ApplyResources(this.m_chkShowNonWorkingDays, "m_chkShowNonWorkingDays");
            // 
            // m_chkReportTotal
            // 
            resources.ApplyResources(this.m_chkReportTotal, "m_chkReportTotal");
            // 
            // m_cmbOrderBy
            // 
            resources.ApplyResources(this.m_cmbOrderBy, "m_cmbOrderBy");
            this.m_cmbOrderBy.Corners.BottomLeft = 3;
            this.m_cmbOrderBy.Corners.BottomRight = 3;
            this.m_cmbOrderBy.Corners.TopLeft = 3;
            this.m_cmbOrderBy.Corners.TopRight = 3;
            this.m_cmbOrderBy.DbField = null;
            this.m_cmbOrderBy.DroppedDown = false;
            this.m_cmbOrderBy.InvalidateStyles = false;
            this.m_cmbOrderBy.IsDbNullable = false;
            this.m_cmbOrderBy.MaxDropDownItems = 8;
            this.m_cmbOrderBy.Name = "m_cmbOrderBy";
            this.m_cmbOrderBy.SelectedIndex = -1;
            this.m_cmbOrderBy.SelectedItem = null;
            this.m_cmbOrderBy.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbOrderBy.StyleDisabled")));
            this.m_cmbOrderBy.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbOrderBy.StyleError")));
            this.m_cmbOrderBy.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbOrderBy.StyleFocused")));
            this.m_cmbOrderBy.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbOrderBy.StyleNormal")));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // IxdeTraReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "IxdeTraReport";
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected DrasaNix.LiteComboBox m_cmbOrderBy;
        protected System.Windows.Forms.Label label1;

    }
}
