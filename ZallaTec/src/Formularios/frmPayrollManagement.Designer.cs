namespace ZallaTec.Formularios
{
    partial class frmPayrollManagement
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayrollManagement));
            this.liteGroup1 = new DrasaNix.LiteGroup();
            this.m_cmdRefresh = new DrasaNix.LiteButton();
            this.m_cmbDateTo = new DrasaNix.LiteDateTimePicker();
            this.m_cmbDateFrom = new DrasaNix.LiteDateTimePicker();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_lblEmployee = new System.Windows.Forms.Label();
            this.m_cmbEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_lvPayrolls = new DrasaNix.LiteTable();
            this.m_cmPayroll = new XPTable.Models.ColumnModel();
            this.m_chDate = new XPTable.Models.TextColumn();
            this.m_chPayroll = new XPTable.Models.TextColumn();
            this.m_chTime = new XPTable.Models.TimeColumn();
            this.m_chMove = new XPTable.Models.ButtonColumn();
            this.m_tmPayroll = new XPTable.Models.TableModel();
            this.liteGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvPayrolls)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            // 
            // liteGroup1
            // 
            resources.ApplyResources(this.liteGroup1, "liteGroup1");
            this.liteGroup1.BackColor = System.Drawing.Color.Transparent;
            this.liteGroup1.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("liteGroup1.BackgroundTexture")));
            this.liteGroup1.Controls.Add(this.m_cmdRefresh);
            this.liteGroup1.Controls.Add(this.m_cmbDateTo);
            this.liteGroup1.Controls.Add(this.m_cmbDateFrom);
            this.liteGroup1.Controls.Add(this.m_lblDateTo);
            this.liteGroup1.Controls.Add(this.m_lblDateFrom);
            this.liteGroup1.Controls.Add(this.m_lblEmployee);
            this.liteGroup1.Controls.Add(this.m_cmbEmployee);
            this.liteGroup1.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.liteGroup1.HeaderSize = 20;
            this.liteGroup1.Icon = null;
            this.liteGroup1.InvalidateStyles = false;
            this.liteGroup1.Name = "liteGroup1";
            this.liteGroup1.StyleDisabled.Body.Angle = 90;
            this.liteGroup1.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.liteGroup1.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Professional;
            this.liteGroup1.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleDisabled.BorderWidth = 0;
            this.liteGroup1.StyleDisabled.Header.Angle = 90;
            this.liteGroup1.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.liteGroup1.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Professional;
            this.liteGroup1.StyleDisabled.ShowSeparator = false;
            this.liteGroup1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.liteGroup1.StyleNormal.Body.Angle = 90;
            this.liteGroup1.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Style = DrasaNix.GradientStyle.Professional;
            this.liteGroup1.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleNormal.BorderWidth = 0;
            this.liteGroup1.StyleNormal.Header.Angle = 90;
            this.liteGroup1.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.liteGroup1.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Header.Style = DrasaNix.GradientStyle.Professional;
            this.liteGroup1.StyleNormal.ShowSeparator = false;
            this.liteGroup1.StyleNormal.TextColor = System.Drawing.Color.White;
            this.liteGroup1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmdRefresh
            // 
            resources.ApplyResources(this.m_cmdRefresh, "m_cmdRefresh");
            this.m_cmdRefresh.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdRefresh.BackgroundTexture")));
            this.m_cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdRefresh.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdRefresh.DropDownVisible = false;
            this.m_cmdRefresh.Icon = global::ZallaTec.Properties.Resources.Find16;
            this.m_cmdRefresh.InvalidateStyles = false;
            this.m_cmdRefresh.Name = "m_cmdRefresh";
            this.m_cmdRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdRefresh.Click += new System.EventHandler(this.m_cmdRefresh_Click);
            // 
            // m_cmbDateTo
            // 
            resources.ApplyResources(this.m_cmbDateTo, "m_cmbDateTo");
            this.m_cmbDateTo.ApplyEnterpriseStyle = true;
            this.m_cmbDateTo.DbField = null;
            this.m_cmbDateTo.DroppedDown = false;
            this.m_cmbDateTo.InvalidateStyles = false;
            this.m_cmbDateTo.IsDbNullable = false;
            this.m_cmbDateTo.IsNull = false;
            this.m_cmbDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateTo.Name = "m_cmbDateTo";
            this.m_cmbDateTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleDisabled")));
            this.m_cmbDateTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleFocused")));
            this.m_cmbDateTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleNormal")));
            this.m_cmbDateTo.Value = new System.DateTime(2012, 4, 27, 0, 0, 0, 0);
            // 
            // m_cmbDateFrom
            // 
            resources.ApplyResources(this.m_cmbDateFrom, "m_cmbDateFrom");
            this.m_cmbDateFrom.ApplyEnterpriseStyle = true;
            this.m_cmbDateFrom.DbField = null;
            this.m_cmbDateFrom.DroppedDown = false;
            this.m_cmbDateFrom.InvalidateStyles = false;
            this.m_cmbDateFrom.IsDbNullable = false;
            this.m_cmbDateFrom.IsNull = false;
            this.m_cmbDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateFrom.Name = "m_cmbDateFrom";
            this.m_cmbDateFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleDisabled")));
            this.m_cmbDateFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleFocused")));
            this.m_cmbDateFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleNormal")));
            this.m_cmbDateFrom.Value = new System.DateTime(2012, 4, 27, 0, 0, 0, 0);
            // 
            // m_lblDateTo
            // 
            resources.ApplyResources(this.m_lblDateTo, "m_lblDateTo");
            this.m_lblDateTo.Name = "m_lblDateTo";
            // 
            // m_lblDateFrom
            // 
            resources.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
            this.m_lblDateFrom.Name = "m_lblDateFrom";
            // 
            // m_lblEmployee
            // 
            resources.ApplyResources(this.m_lblEmployee, "m_lblEmployee");
            this.m_lblEmployee.Name = "m_lblEmployee";
            // 
            // m_cmbEmployee
            // 
            resources.ApplyResources(this.m_cmbEmployee, "m_cmbEmployee");
            this.m_cmbEmployee.DbField = null;
            this.m_cmbEmployee.IsDbNullable = false;
            this.m_cmbEmployee.Name = "m_cmbEmployee";
            // 
            // m_lvPayrolls
            // 
            resources.ApplyResources(this.m_lvPayrolls, "m_lvPayrolls");
            this.m_lvPayrolls.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvPayrolls.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvPayrolls.ColumnModel = this.m_cmPayroll;
            this.m_lvPayrolls.FullRowSelect = true;
            this.m_lvPayrolls.HScroll = false;
            this.m_lvPayrolls.Name = "m_lvPayrolls";
            this.m_lvPayrolls.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvPayrolls.TableModel = this.m_tmPayroll;
            this.m_lvPayrolls.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvPayrolls.VScroll = true;
            this.m_lvPayrolls.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvPayrolls_CellButtonClicked);
            // 
            // m_cmPayroll
            // 
            this.m_cmPayroll.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_chDate,
            this.m_chPayroll,
            this.m_chTime,
            this.m_chMove});
            this.m_cmPayroll.HeaderHeight = 28;
            // 
            // m_chDate
            // 
            this.m_chDate.CanChangeVisibility = false;
            this.m_chDate.DataType = XPTable.Editors.Input.DateTime;
            this.m_chDate.Editable = false;
            this.m_chDate.IsNullable = false;
            this.m_chDate.MaximumWidth = 180;
            this.m_chDate.MaxLength = 255;
            this.m_chDate.MinimumWidth = 100;
            this.m_chDate.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.m_chDate, "m_chDate");
            // 
            // m_chPayroll
            // 
            this.m_chPayroll.CanChangeVisibility = false;
            this.m_chPayroll.DataType = XPTable.Editors.Input.DateTime;
            this.m_chPayroll.Editable = false;
            this.m_chPayroll.IsNullable = false;
            this.m_chPayroll.MaximumWidth = 258;
            this.m_chPayroll.MaxLength = 255;
            this.m_chPayroll.MinimumWidth = 140;
            this.m_chPayroll.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.m_chPayroll, "m_chPayroll");
            // 
            // m_chTime
            // 
            this.m_chTime.CanChangeVisibility = false;
            this.m_chTime.Editable = false;
            this.m_chTime.IsNullable = false;
            this.m_chTime.MaximumWidth = 120;
            this.m_chTime.MinimumWidth = 70;
            resources.ApplyResources(this.m_chTime, "m_chTime");
            // 
            // m_chMove
            // 
            this.m_chMove.CanChangeVisibility = false;
            this.m_chMove.MaximumWidth = 1024;
            this.m_chMove.MinimumWidth = 16;
            resources.ApplyResources(this.m_chMove, "m_chMove");
            // 
            // m_tmPayroll
            // 
            this.m_tmPayroll.RowHeight = 25;
            // 
            // frmPayrollManagement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.liteGroup1);
            this.Controls.Add(this.m_lvPayrolls);
            this.Name = "frmPayrollManagement";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmPayrollManagement_LoadComplete);
            this.Controls.SetChildIndex(this.m_lvPayrolls, 0);
            this.Controls.SetChildIndex(this.liteGroup1, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.liteGroup1.ResumeLayout(false);
            this.liteGroup1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvPayrolls)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DrasaNix.LiteGroup liteGroup1;
        private DrasaNix.LiteDateTimePicker m_cmbDateFrom;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployee;
        private System.Windows.Forms.Label m_lblDateFrom;
        private System.Windows.Forms.Label m_lblEmployee;
        private DrasaNix.LiteDateTimePicker m_cmbDateTo;
        private System.Windows.Forms.Label m_lblDateTo;
        private DrasaNix.LiteTable m_lvPayrolls;
        private XPTable.Models.TableModel m_tmPayroll;
        private DrasaNix.LiteButton m_cmdRefresh;
        private XPTable.Models.TextColumn m_chDate;
        private XPTable.Models.TextColumn m_chPayroll;
        private XPTable.Models.TimeColumn m_chTime;
        private XPTable.Models.ColumnModel m_cmPayroll;
        private XPTable.Models.ButtonColumn m_chMove;
    }
}
