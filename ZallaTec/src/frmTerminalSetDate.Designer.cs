namespace ZallaTec
{
    partial class frmTerminalSetDate
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminalSetDate));
            this.gbSetDateTime = new DrasaNix.LiteGroup();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTime = new DrasaNix.LiteTimeSpanUpDown();
            this.lblFecha = new System.Windows.Forms.Label();
            this.cmbDate = new DrasaNix.LiteDateTimePicker();
            this.cmdCancel = new DrasaNix.LiteButton();
            this.cmdAccept = new DrasaNix.LiteButton();
            this.m_chkSetServerDateTime = new DrasaNix.LiteCheckBox();
            this.gbSetDateTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSetDateTime
            // 
            resources.ApplyResources(this.gbSetDateTime, "gbSetDateTime");
            this.gbSetDateTime.BackColor = System.Drawing.Color.Transparent;
            this.gbSetDateTime.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.gbSetDateTime.Controls.Add(this.label1);
            this.gbSetDateTime.Controls.Add(this.cmbTime);
            this.gbSetDateTime.Controls.Add(this.lblFecha);
            this.gbSetDateTime.Controls.Add(this.cmbDate);
            this.gbSetDateTime.Corners.BottomLeft = 3;
            this.gbSetDateTime.Corners.BottomRight = 3;
            this.gbSetDateTime.Corners.TopLeft = 3;
            this.gbSetDateTime.Corners.TopRight = 3;
            this.gbSetDateTime.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbSetDateTime.HeaderSize = 20;
            this.gbSetDateTime.Icon = null;
            this.gbSetDateTime.Name = "gbSetDateTime";
            this.gbSetDateTime.StyleDisabled.Body.Angle = 90;
            this.gbSetDateTime.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbSetDateTime.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSetDateTime.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
            this.gbSetDateTime.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSetDateTime.StyleDisabled.BorderWidth = 0;
            this.gbSetDateTime.StyleDisabled.Header.Angle = 90;
            this.gbSetDateTime.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbSetDateTime.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSetDateTime.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
            this.gbSetDateTime.StyleDisabled.ShowSeparator = false;
            this.gbSetDateTime.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbSetDateTime.StyleNormal.Body.Angle = 90;
            this.gbSetDateTime.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSetDateTime.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSetDateTime.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
            this.gbSetDateTime.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSetDateTime.StyleNormal.BorderWidth = 0;
            this.gbSetDateTime.StyleNormal.Header.Angle = 90;
            this.gbSetDateTime.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbSetDateTime.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSetDateTime.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
            this.gbSetDateTime.StyleNormal.ShowSeparator = false;
            this.gbSetDateTime.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSetDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbTime
            // 
            resources.ApplyResources(this.cmbTime, "cmbTime");
            this.cmbTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cmbTime.Corners.BottomLeft = 3;
            this.cmbTime.Corners.BottomRight = 3;
            this.cmbTime.Corners.TopLeft = 3;
            this.cmbTime.Corners.TopRight = 3;
            this.cmbTime.DbField = null;
            this.cmbTime.DefaultDataType = DrasaNix.DataType.Time;
            this.cmbTime.HideWhenDisabled = false;
            this.cmbTime.InvalidateStyles = false;
            this.cmbTime.IsDbNullable = false;
            this.cmbTime.IsNull = false;
            this.cmbTime.IsNullable = false;
            this.cmbTime.Name = "cmbTime";
            this.cmbTime.StyleButtonsClick = ((DrasaNix.StyleButtonProperty)(resources.GetObject("cmbTime.StyleButtonsClick")));
            this.cmbTime.StyleButtonsDisabled = ((DrasaNix.StyleButtonProperty)(resources.GetObject("cmbTime.StyleButtonsDisabled")));
            this.cmbTime.StyleButtonsNormal = ((DrasaNix.StyleButtonProperty)(resources.GetObject("cmbTime.StyleButtonsNormal")));
            this.cmbTime.StyleButtonsOver = ((DrasaNix.StyleButtonProperty)(resources.GetObject("cmbTime.StyleButtonsOver")));
            this.cmbTime.StyleDisabled = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("cmbTime.StyleDisabled")));
            this.cmbTime.StyleError = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("cmbTime.StyleError")));
            this.cmbTime.StyleFocused = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("cmbTime.StyleFocused")));
            this.cmbTime.StyleNormal = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("cmbTime.StyleNormal")));
            this.cmbTime.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.GeneralTime;
            this.cmbTime.Value = System.TimeSpan.Parse("19:58:46.6625368");
            // 
            // lblFecha
            // 
            resources.ApplyResources(this.lblFecha, "lblFecha");
            this.lblFecha.Name = "lblFecha";
            // 
            // cmbDate
            // 
            resources.ApplyResources(this.cmbDate, "cmbDate");
            this.cmbDate.ApplyEnterpriseStyle = true;
            this.cmbDate.DbField = null;
            this.cmbDate.DroppedDown = false;
            this.cmbDate.InvalidateStyles = false;
            this.cmbDate.IsDbNullable = false;
            this.cmbDate.IsNull = false;
            this.cmbDate.IsNullable = false;
            this.cmbDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbDate.Name = "cmbDate";
            this.cmbDate.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDate.StyleDisabled")));
            this.cmbDate.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDate.StyleFocused")));
            this.cmbDate.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDate.StyleNormal")));
            this.cmbDate.Value = new System.DateTime(2007, 10, 31, 0, 0, 0, 0);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdCancel.DropDownVisible = false;
            this.cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.cmdCancel.InvalidateStyles = false;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
            this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.cmdAccept.InvalidateStyles = false;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // m_chkSetServerDateTime
            // 
            resources.ApplyResources(this.m_chkSetServerDateTime, "m_chkSetServerDateTime");
            this.m_chkSetServerDateTime.BackColor = System.Drawing.Color.Transparent;
            this.m_chkSetServerDateTime.DbField = null;
            this.m_chkSetServerDateTime.Error = false;
            this.m_chkSetServerDateTime.Name = "m_chkSetServerDateTime";
            this.m_chkSetServerDateTime.UseVisualStyleBackColor = false;
            this.m_chkSetServerDateTime.CheckedChanged += new System.EventHandler(this.m_chkSetServerDateTime_CheckedChanged);
            // 
            // frmTerminalSetDate
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_chkSetServerDateTime);
            this.Controls.Add(this.gbSetDateTime);
            this.Controls.Add(this.cmdAccept);
            this.Controls.Add(this.cmdCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTerminalSetDate";
            this.ShowInTaskbar = false;
            this.gbSetDateTime.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DrasaNix.LiteGroup gbSetDateTime;
        private System.Windows.Forms.Label lblFecha;
        private DrasaNix.LiteDateTimePicker cmbDate;
        private DrasaNix.LiteTimeSpanUpDown cmbTime;
        private System.Windows.Forms.Label label1;
        private DrasaNix.LiteButton cmdCancel;
        private DrasaNix.LiteButton cmdAccept;
        private DrasaNix.LiteCheckBox m_chkSetServerDateTime;
    }
}
