namespace MivaNor
{
    partial class frmMegaExport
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMegaExport));
            this.m_cmbSelection = new DrasaNix.LiteGroup();
            this.m_cmbCentre = new DrasaNix.LiteComboBox();
            this.m_cmbDepartment = new DrasaNix.LiteComboBox();
            this.m_cmbEmployeeTo = new DrasaNix.LiteComboBox();
            this.m_cmbEmployeeFrom = new DrasaNix.LiteComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_lblEmployeeTo = new System.Windows.Forms.Label();
            this.m_lblEmployeeFrom = new System.Windows.Forms.Label();
            this.m_cmbDateTo = new DrasaNix.LiteDateTimePicker();
            this.m_cmbDateFrom = new DrasaNix.LiteDateTimePicker();
            this.m_lvExportOptions = new DrasaNix.LiteTable();
            this.m_cmExportOptions = new XPTable.Models.ColumnModel();
            this.chExportCode = new XPTable.Models.TextColumn();
            this.chTypeSelection = new XPTable.Models.ComboBoxColumn();
            this.chSelection = new XPTable.Models.ComboBoxColumn();
            this.chEquivalenceAdd = new XPTable.Models.ButtonColumn();
            this.m_tmExportOptions = new XPTable.Models.TableModel();
            this.m_sfExportFile = new System.Windows.Forms.SaveFileDialog();
            this.liteGroup1 = new DrasaNix.LiteGroup();
            this.m_rbPlainText = new System.Windows.Forms.RadioButton();
            this.m_rbExportToExcel = new System.Windows.Forms.RadioButton();
            this.m_cmbSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvExportOptions)).BeginInit();
            this.liteGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_cmbSelection
            // 
            this.m_cmbSelection.BackColor = System.Drawing.Color.Transparent;
            this.m_cmbSelection.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmbSelection.BackgroundTexture")));
            this.m_cmbSelection.Controls.Add(this.m_cmbCentre);
            this.m_cmbSelection.Controls.Add(this.m_cmbDepartment);
            this.m_cmbSelection.Controls.Add(this.m_cmbEmployeeTo);
            this.m_cmbSelection.Controls.Add(this.m_cmbEmployeeFrom);
            this.m_cmbSelection.Controls.Add(this.label1);
            this.m_cmbSelection.Controls.Add(this.m_lblDepartment);
            this.m_cmbSelection.Controls.Add(this.m_lblDateTo);
            this.m_cmbSelection.Controls.Add(this.m_lblEmployeeTo);
            this.m_cmbSelection.Controls.Add(this.m_lblEmployeeFrom);
            this.m_cmbSelection.Controls.Add(this.m_cmbDateTo);
            this.m_cmbSelection.Controls.Add(this.m_cmbDateFrom);
            this.m_cmbSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_cmbSelection.HeaderSize = 20;
            this.m_cmbSelection.Icon = null;
            resources.ApplyResources(this.m_cmbSelection, "m_cmbSelection");
            this.m_cmbSelection.Name = "m_cmbSelection";
            this.m_cmbSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmbCentre
            // 
            this.m_cmbCentre.DbField = null;
            this.m_cmbCentre.DroppedDown = false;
            this.m_cmbCentre.InvalidateStyles = false;
            this.m_cmbCentre.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbCentre, "m_cmbCentre");
            this.m_cmbCentre.MaxDropDownItems = 8;
            this.m_cmbCentre.Name = "m_cmbCentre";
            this.m_cmbCentre.SelectedIndex = -1;
            this.m_cmbCentre.SelectedItem = null;
            this.m_cmbCentre.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCentre.StyleDisabled")));
            this.m_cmbCentre.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCentre.StyleError")));
            this.m_cmbCentre.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCentre.StyleFocused")));
            this.m_cmbCentre.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbCentre.StyleNormal")));
            // 
            // m_cmbDepartment
            // 
            this.m_cmbDepartment.DbField = null;
            this.m_cmbDepartment.DroppedDown = false;
            this.m_cmbDepartment.InvalidateStyles = false;
            this.m_cmbDepartment.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbDepartment, "m_cmbDepartment");
            this.m_cmbDepartment.MaxDropDownItems = 8;
            this.m_cmbDepartment.Name = "m_cmbDepartment";
            this.m_cmbDepartment.SelectedIndex = -1;
            this.m_cmbDepartment.SelectedItem = null;
            this.m_cmbDepartment.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleDisabled")));
            this.m_cmbDepartment.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleError")));
            this.m_cmbDepartment.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleFocused")));
            this.m_cmbDepartment.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDepartment.StyleNormal")));
            // 
            // m_cmbEmployeeTo
            // 
            this.m_cmbEmployeeTo.DbField = null;
            this.m_cmbEmployeeTo.DroppedDown = false;
            this.m_cmbEmployeeTo.InvalidateStyles = false;
            this.m_cmbEmployeeTo.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbEmployeeTo, "m_cmbEmployeeTo");
            this.m_cmbEmployeeTo.MaxDropDownItems = 8;
            this.m_cmbEmployeeTo.Name = "m_cmbEmployeeTo";
            this.m_cmbEmployeeTo.SelectedIndex = -1;
            this.m_cmbEmployeeTo.SelectedItem = null;
            this.m_cmbEmployeeTo.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployeeTo.StyleDisabled")));
            this.m_cmbEmployeeTo.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployeeTo.StyleError")));
            this.m_cmbEmployeeTo.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployeeTo.StyleFocused")));
            this.m_cmbEmployeeTo.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployeeTo.StyleNormal")));
            // 
            // m_cmbEmployeeFrom
            // 
            this.m_cmbEmployeeFrom.DbField = null;
            this.m_cmbEmployeeFrom.DroppedDown = false;
            this.m_cmbEmployeeFrom.InvalidateStyles = false;
            this.m_cmbEmployeeFrom.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbEmployeeFrom, "m_cmbEmployeeFrom");
            this.m_cmbEmployeeFrom.MaxDropDownItems = 8;
            this.m_cmbEmployeeFrom.Name = "m_cmbEmployeeFrom";
            this.m_cmbEmployeeFrom.SelectedIndex = -1;
            this.m_cmbEmployeeFrom.SelectedItem = null;
            this.m_cmbEmployeeFrom.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployeeFrom.StyleDisabled")));
            this.m_cmbEmployeeFrom.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployeeFrom.StyleError")));
            this.m_cmbEmployeeFrom.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployeeFrom.StyleFocused")));
            this.m_cmbEmployeeFrom.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbEmployeeFrom.StyleNormal")));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
            this.m_lblDepartment.Name = "m_lblDepartment";
            // 
            // m_lblDateTo
            // 
            resources.ApplyResources(this.m_lblDateTo, "m_lblDateTo");
            this.m_lblDateTo.Name = "m_lblDateTo";
            // 
            // m_lblEmployeeTo
            // 
            resources.ApplyResources(this.m_lblEmployeeTo, "m_lblEmployeeTo");
            this.m_lblEmployeeTo.Name = "m_lblEmployeeTo";
            // 
            // m_lblEmployeeFrom
            // 
            resources.ApplyResources(this.m_lblEmployeeFrom, "m_lblEmployeeFrom");
            this.m_lblEmployeeFrom.Name = "m_lblEmployeeFrom";
            // 
            // m_cmbDateTo
            // 
            this.m_cmbDateTo.ApplyEnterpriseStyle = true;
            this.m_cmbDateTo.DbField = null;
            this.m_cmbDateTo.DroppedDown = false;
            this.m_cmbDateTo.InvalidateStyles = false;
            this.m_cmbDateTo.IsDbNullable = false;
            this.m_cmbDateTo.IsNull = false;
            resources.ApplyResources(this.m_cmbDateTo, "m_cmbDateTo");
            this.m_cmbDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateTo.Name = "m_cmbDateTo";
            this.m_cmbDateTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleDisabled")));
            this.m_cmbDateTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleFocused")));
            this.m_cmbDateTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleNormal")));
            this.m_cmbDateTo.Value = new System.DateTime(2012, 4, 23, 0, 0, 0, 0);
            // 
            // m_cmbDateFrom
            // 
            this.m_cmbDateFrom.ApplyEnterpriseStyle = true;
            this.m_cmbDateFrom.DbField = null;
            this.m_cmbDateFrom.DroppedDown = false;
            this.m_cmbDateFrom.InvalidateStyles = false;
            this.m_cmbDateFrom.IsDbNullable = false;
            this.m_cmbDateFrom.IsNull = false;
            resources.ApplyResources(this.m_cmbDateFrom, "m_cmbDateFrom");
            this.m_cmbDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateFrom.Name = "m_cmbDateFrom";
            this.m_cmbDateFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleDisabled")));
            this.m_cmbDateFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleFocused")));
            this.m_cmbDateFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleNormal")));
            this.m_cmbDateFrom.Value = new System.DateTime(2012, 4, 23, 0, 0, 0, 0);
            // 
            // m_lvExportOptions
            // 
            this.m_lvExportOptions.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_lvExportOptions, "m_lvExportOptions");
            this.m_lvExportOptions.ColumnModel = this.m_cmExportOptions;
            this.m_lvExportOptions.FullRowSelect = true;
            this.m_lvExportOptions.GridLines = XPTable.Models.GridLines.Both;
            this.m_lvExportOptions.HScroll = false;
            this.m_lvExportOptions.Name = "m_lvExportOptions";
            this.m_lvExportOptions.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvExportOptions.TableModel = this.m_tmExportOptions;
            this.m_lvExportOptions.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvExportOptions.VScroll = false;
            this.m_lvExportOptions.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvExportOptions_CellButtonClicked);
            this.m_lvExportOptions.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvExportOptions_BeginEditing);
            this.m_lvExportOptions.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvExportOptions_EditingStopped);
            // 
            // m_cmExportOptions
            // 
            this.m_cmExportOptions.Columns.AddRange(new XPTable.Models.Column[] {
            this.chExportCode,
            this.chTypeSelection,
            this.chSelection,
            this.chEquivalenceAdd});
            this.m_cmExportOptions.HeaderHeight = 28;
            // 
            // chExportCode
            // 
            this.chExportCode.CanChangeVisibility = false;
            this.chExportCode.DataType = XPTable.Editors.Input.Text;
            this.chExportCode.IsNullable = false;
            this.chExportCode.MaximumWidth = 170;
            this.chExportCode.MaxLength = 255;
            this.chExportCode.MinimumWidth = 120;
            this.chExportCode.Separator = XPTable.Editors.Character.Comma;
            this.chExportCode.Sortable = false;
            resources.ApplyResources(this.chExportCode, "chExportCode");
            this.chExportCode.Width = 125;
            // 
            // chTypeSelection
            // 
            this.chTypeSelection.ApplyEnterpriseStyle = true;
            this.chTypeSelection.CanChangeVisibility = false;
            this.chTypeSelection.MaximumWidth = 200;
            this.chTypeSelection.MinimumWidth = 100;
            this.chTypeSelection.Sortable = false;
            resources.ApplyResources(this.chTypeSelection, "chTypeSelection");
            this.chTypeSelection.Width = 120;
            // 
            // chSelection
            // 
            this.chSelection.ApplyEnterpriseStyle = true;
            this.chSelection.CanChangeVisibility = false;
            this.chSelection.MaximumWidth = 170;
            this.chSelection.MinimumWidth = 120;
            this.chSelection.Sortable = false;
            resources.ApplyResources(this.chSelection, "chSelection");
            this.chSelection.Width = 125;
            // 
            // chEquivalenceAdd
            // 
            this.chEquivalenceAdd.CanChangeVisibility = false;
            this.chEquivalenceAdd.MaximumWidth = 25;
            this.chEquivalenceAdd.MinimumWidth = 25;
            this.chEquivalenceAdd.Sortable = false;
            resources.ApplyResources(this.chEquivalenceAdd, "chEquivalenceAdd");
            this.chEquivalenceAdd.Width = 25;
            // 
            // m_tmExportOptions
            // 
            this.m_tmExportOptions.RowHeight = 25;
            // 
            // m_sfExportFile
            // 
            resources.ApplyResources(this.m_sfExportFile, "m_sfExportFile");
            // 
            // liteGroup1
            // 
            this.liteGroup1.BackColor = System.Drawing.Color.Transparent;
            this.liteGroup1.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("liteGroup1.BackgroundTexture")));
            this.liteGroup1.Controls.Add(this.m_rbPlainText);
            this.liteGroup1.Controls.Add(this.m_rbExportToExcel);
            this.liteGroup1.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.liteGroup1.HeaderSize = 20;
            this.liteGroup1.Icon = null;
            resources.ApplyResources(this.liteGroup1, "liteGroup1");
            this.liteGroup1.Name = "liteGroup1";
            this.liteGroup1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbPlainText
            // 
            resources.ApplyResources(this.m_rbPlainText, "m_rbPlainText");
            this.m_rbPlainText.Name = "m_rbPlainText";
            this.m_rbPlainText.TabStop = true;
            this.m_rbPlainText.UseVisualStyleBackColor = true;
            // 
            // m_rbExportToExcel
            // 
            resources.ApplyResources(this.m_rbExportToExcel, "m_rbExportToExcel");
            this.m_rbExportToExcel.Name = "m_rbExportToExcel";
            this.m_rbExportToExcel.TabStop = true;
            this.m_rbExportToExcel.UseVisualStyleBackColor = true;
            // 
            // frmMegaExport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.liteGroup1);
            this.Controls.Add(this.m_cmbSelection);
            this.Controls.Add(this.m_lvExportOptions);
            this.Name = "frmMegaExport";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmExportacion_LoadComplete);
            this.Controls.SetChildIndex(this.m_lvExportOptions, 0);
            this.Controls.SetChildIndex(this.m_cmbSelection, 0);
            this.Controls.SetChildIndex(this.liteGroup1, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.m_cmbSelection.ResumeLayout(false);
            this.m_cmbSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvExportOptions)).EndInit();
            this.liteGroup1.ResumeLayout(false);
            this.liteGroup1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DrasaNix.LiteGroup m_cmbSelection;
        private DrasaNix.LiteDateTimePicker m_cmbDateTo;
        private DrasaNix.LiteDateTimePicker m_cmbDateFrom;
        private System.Windows.Forms.Label m_lblDateTo;
        private DrasaNix.LiteComboBox m_cmbEmployeeTo;
        private DrasaNix.LiteComboBox m_cmbEmployeeFrom;
        private System.Windows.Forms.Label m_lblEmployeeTo;
        private System.Windows.Forms.Label m_lblEmployeeFrom;
        private DrasaNix.LiteTable m_lvExportOptions;
        private XPTable.Models.ColumnModel m_cmExportOptions;
        private XPTable.Models.TableModel m_tmExportOptions;
        private XPTable.Models.TextColumn chExportCode;
        private XPTable.Models.ComboBoxColumn chTypeSelection;
        private XPTable.Models.ComboBoxColumn chSelection;
        private XPTable.Models.ButtonColumn chEquivalenceAdd;
        private DrasaNix.LiteComboBox m_cmbCentre;
        private DrasaNix.LiteComboBox m_cmbDepartment;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblDepartment;
        private System.Windows.Forms.SaveFileDialog m_sfExportFile;
        private DrasaNix.LiteGroup liteGroup1;
        private System.Windows.Forms.RadioButton m_rbExportToExcel;
        private System.Windows.Forms.RadioButton m_rbPlainText;
    }
}
