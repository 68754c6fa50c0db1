namespace ZallaTec.Formularios
{
    partial class frmPunchManagement
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPunchManagement));
            this.gbSeleccion = new DrasaNix.LiteGroup();
            this.m_chkOddPunches = new System.Windows.Forms.CheckBox();
            this.m_cmdDelete = new DrasaNix.LiteButton();
            this.m_cmdPrint = new DrasaNix.LiteButton();
            this.m_cmdRefresh = new DrasaNix.LiteButton();
            this.m_cmbDateTo = new DrasaNix.LiteDateTimePicker();
            this.m_cmbDateFrom = new DrasaNix.LiteDateTimePicker();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_lblEmployee = new System.Windows.Forms.Label();
            this.m_chkUnprocessedPunches = new System.Windows.Forms.CheckBox();
            this.m_chkDaysWithoutPunches = new System.Windows.Forms.CheckBox();
            this.m_chkOrdinaryDays = new System.Windows.Forms.CheckBox();
            this.m_cmbEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.gbMain = new DrasaNix.LiteGroup();
            this.m_lblModifiedPunches = new System.Windows.Forms.Label();
            this.m_lblProcessedPunches = new System.Windows.Forms.Label();
            this.m_lblUnprocessedPunch = new System.Windows.Forms.Label();
            this.m_lvPunches = new DrasaNix.LiteTable();
            this.m_cmPunches = new XPTable.Models.ColumnModel();
            this.chDayFixColumn = new XPTable.Models.ButtonColumn();
            this.chValueDateColumn = new XPTable.Models.TextColumn();
            this.chEntry1 = new XPTable.Models.TextColumn();
            this.chExit1 = new XPTable.Models.TextColumn();
            this.chEntry2 = new XPTable.Models.TextColumn();
            this.chExit2 = new XPTable.Models.TextColumn();
            this.chEntry3 = new XPTable.Models.TextColumn();
            this.chExit3 = new XPTable.Models.TextColumn();
            this.chWorkdayIdColumn = new XPTable.Models.ComboBoxColumn();
            this.m_mnuContextPunch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_mnuDeletePunch = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuAddPunch = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuPrevDay = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuNextDay = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mnuViewPhoto = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tmPunches = new XPTable.Models.TableModel();
            this.m_progressBar = new DrasaNix.ProgressBar();
            this.gbSeleccion.SuspendLayout();
            this.gbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvPunches)).BeginInit();
            this.m_mnuContextPunch.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            this.m_cmdCancel.Icon = ZallaTec.Properties.Resources.cancel16;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // gbSeleccion
            // 
            resources.ApplyResources(this.gbSeleccion, "gbSeleccion");
            this.gbSeleccion.BackColor = System.Drawing.Color.Transparent;
            this.gbSeleccion.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            this.gbSeleccion.Controls.Add(this.m_chkOddPunches);
            this.gbSeleccion.Controls.Add(this.m_cmdDelete);
            this.gbSeleccion.Controls.Add(this.m_cmdPrint);
            this.gbSeleccion.Controls.Add(this.m_cmdRefresh);
            this.gbSeleccion.Controls.Add(this.m_cmbDateTo);
            this.gbSeleccion.Controls.Add(this.m_cmbDateFrom);
            this.gbSeleccion.Controls.Add(this.m_lblDateTo);
            this.gbSeleccion.Controls.Add(this.m_lblDateFrom);
            this.gbSeleccion.Controls.Add(this.m_lblEmployee);
            this.gbSeleccion.Controls.Add(this.m_chkUnprocessedPunches);
            this.gbSeleccion.Controls.Add(this.m_chkDaysWithoutPunches);
            this.gbSeleccion.Controls.Add(this.m_chkOrdinaryDays);
            this.gbSeleccion.Controls.Add(this.m_cmbEmployee);
            this.gbSeleccion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbSeleccion.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbSeleccion.HeaderSize = 20;
            this.gbSeleccion.Icon = null;
            this.gbSeleccion.InvalidateStyles = false;
            this.gbSeleccion.Name = "gbSeleccion";
            this.gbSeleccion.StyleDisabled.Body.Angle = 90;
            this.gbSeleccion.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbSeleccion.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Angle;
            this.gbSeleccion.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSeleccion.StyleDisabled.BorderWidth = 0;
            this.gbSeleccion.StyleDisabled.Header.Angle = 90;
            this.gbSeleccion.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbSeleccion.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Angle;
            this.gbSeleccion.StyleDisabled.ShowSeparator = false;
            this.gbSeleccion.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbSeleccion.StyleNormal.Body.Angle = 90;
            this.gbSeleccion.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Body.Style = DrasaNix.GradientStyle.Angle;
            this.gbSeleccion.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSeleccion.StyleNormal.BorderWidth = 0;
            this.gbSeleccion.StyleNormal.Header.Angle = 90;
            this.gbSeleccion.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbSeleccion.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Header.Style = DrasaNix.GradientStyle.Angle;
            this.gbSeleccion.StyleNormal.ShowSeparator = false;
            this.gbSeleccion.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSeleccion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkOddPunches
            // 
            resources.ApplyResources(this.m_chkOddPunches, "m_chkOddPunches");
            this.m_chkOddPunches.Checked = true;
            this.m_chkOddPunches.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkOddPunches.Name = "m_chkOddPunches";
            this.m_chkOddPunches.UseVisualStyleBackColor = true;
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
            this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDelete.DropDownVisible = false;
            this.m_cmdDelete.Icon = ZallaTec.Properties.Resources.can;
            this.m_cmdDelete.InvalidateStyles = false;
            this.m_cmdDelete.Name = "m_cmdDelete";
            this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
            // 
            // m_cmdPrint
            // 
            resources.ApplyResources(this.m_cmdPrint, "m_cmdPrint");
            this.m_cmdPrint.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPrint.BackgroundTexture")));
            this.m_cmdPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPrint.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPrint.DropDownVisible = false;
            this.m_cmdPrint.Icon = ZallaTec.Properties.Resources.Find16;
            this.m_cmdPrint.InvalidateStyles = false;
            this.m_cmdPrint.Name = "m_cmdPrint";
            this.m_cmdPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPrint.Click += new System.EventHandler(this.m_cmdPrint_Click);
            // 
            // m_cmdRefresh
            // 
            resources.ApplyResources(this.m_cmdRefresh, "m_cmdRefresh");
            this.m_cmdRefresh.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdRefresh.BackgroundTexture")));
            this.m_cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdRefresh.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdRefresh.DropDownVisible = false;
            this.m_cmdRefresh.Icon = ZallaTec.Properties.Resources.reload16;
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
            this.m_cmbDateTo.IsNullable = false;
            this.m_cmbDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateTo.Name = "m_cmbDateTo";
            this.m_cmbDateTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleDisabled")));
            this.m_cmbDateTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleFocused")));
            this.m_cmbDateTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleNormal")));
            this.m_cmbDateTo.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
            this.m_cmbDateTo.YearDisplayMethod = DrasaNix.YearDisplayMode.FourDigits;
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
            this.m_cmbDateFrom.IsNullable = false;
            this.m_cmbDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateFrom.Name = "m_cmbDateFrom";
            this.m_cmbDateFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleDisabled")));
            this.m_cmbDateFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleFocused")));
            this.m_cmbDateFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleNormal")));
            this.m_cmbDateFrom.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
            this.m_cmbDateFrom.YearDisplayMethod = DrasaNix.YearDisplayMode.FourDigits;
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
            // m_chkUnprocessedPunches
            // 
            resources.ApplyResources(this.m_chkUnprocessedPunches, "m_chkUnprocessedPunches");
            this.m_chkUnprocessedPunches.Checked = true;
            this.m_chkUnprocessedPunches.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkUnprocessedPunches.Name = "m_chkUnprocessedPunches";
            this.m_chkUnprocessedPunches.UseVisualStyleBackColor = true;
            // 
            // m_chkDaysWithoutPunches
            // 
            resources.ApplyResources(this.m_chkDaysWithoutPunches, "m_chkDaysWithoutPunches");
            this.m_chkDaysWithoutPunches.Name = "m_chkDaysWithoutPunches";
            this.m_chkDaysWithoutPunches.UseVisualStyleBackColor = true;
            // 
            // m_chkOrdinaryDays
            // 
            resources.ApplyResources(this.m_chkOrdinaryDays, "m_chkOrdinaryDays");
            this.m_chkOrdinaryDays.Checked = true;
            this.m_chkOrdinaryDays.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkOrdinaryDays.Name = "m_chkOrdinaryDays";
            this.m_chkOrdinaryDays.UseVisualStyleBackColor = true;
            // 
            // m_cmbEmployee
            // 
            resources.ApplyResources(this.m_cmbEmployee, "m_cmbEmployee");
            this.m_cmbEmployee.DbField = null;
            this.m_cmbEmployee.IsDbNullable = false;
            this.m_cmbEmployee.Name = "m_cmbEmployee";
            this.m_cmbEmployee.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmployee_SelectedIndexChanged);
            // 
            // gbMain
            // 
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.BackColor = System.Drawing.Color.Transparent;
            this.gbMain.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            this.gbMain.Controls.Add(this.m_lblModifiedPunches);
            this.gbMain.Controls.Add(this.m_lblProcessedPunches);
            this.gbMain.Controls.Add(this.m_lblUnprocessedPunch);
            this.gbMain.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.gbMain.HeaderSize = 20;
            this.gbMain.Icon = null;
            this.gbMain.InvalidateStyles = false;
            this.gbMain.Name = "gbMain";
            this.gbMain.StyleDisabled.Body.Angle = 90;
            this.gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Angle;
            this.gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbMain.StyleDisabled.BorderWidth = 0;
            this.gbMain.StyleDisabled.Header.Angle = 360;
            this.gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Angle;
            this.gbMain.StyleDisabled.ShowSeparator = false;
            this.gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbMain.StyleNormal.Body.Angle = 90;
            this.gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.Angle;
            this.gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbMain.StyleNormal.BorderWidth = 0;
            this.gbMain.StyleNormal.Header.Angle = 0;
            this.gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.Angle;
            this.gbMain.StyleNormal.ShowSeparator = false;
            this.gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblModifiedPunches
            // 
            resources.ApplyResources(this.m_lblModifiedPunches, "m_lblModifiedPunches");
            this.m_lblModifiedPunches.ForeColor = System.Drawing.Color.Chocolate;
            this.m_lblModifiedPunches.Name = "m_lblModifiedPunches";
            // 
            // m_lblProcessedPunches
            // 
            resources.ApplyResources(this.m_lblProcessedPunches, "m_lblProcessedPunches");
            this.m_lblProcessedPunches.ForeColor = System.Drawing.Color.FromArgb(83, 126, 230);
            this.m_lblProcessedPunches.Name = "m_lblProcessedPunches";
            // 
            // m_lblUnprocessedPunch
            // 
            resources.ApplyResources(this.m_lblUnprocessedPunch, "m_lblUnprocessedPunch");
            this.m_lblUnprocessedPunch.Name = "m_lblUnprocessedPunch";
            // 
            // m_lvPunches
            // 
            resources.ApplyResources(this.m_lvPunches, "m_lvPunches");
            this.m_lvPunches.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvPunches.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvPunches.ColumnModel = this.m_cmPunches;
            this.m_lvPunches.ContextMenuStrip = this.m_mnuContextPunch;
            this.m_lvPunches.FullRowSelect = true;
            this.m_lvPunches.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvPunches.HScroll = false;
            this.m_lvPunches.MultiSelect = true;
            this.m_lvPunches.Name = "m_lvPunches";
            this.m_lvPunches.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_lvPunches.SelectionStyle = XPTable.Models.SelectionStyle.Grid;
            this.m_lvPunches.TableModel = this.m_tmPunches;
            this.m_lvPunches.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_lvPunches.CellMouseEnter += new XPTable.Events.CellMouseEventHandler(this.m_lvPunches_CellMouseEnter);
            this.m_lvPunches.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.m_lvPunches_CellDoubleClick);
            this.m_lvPunches.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvPunches_CellButtonClicked);
            this.m_lvPunches.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvPunches_BeginEditing);
            this.m_lvPunches.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvPunches_EditingStopped);
            this.m_lvPunches.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvPunches_KeyDown);
            this.m_lvPunches.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_lvPunches_MouseMove);
            // 
            // m_cmPunches
            // 
            this.m_cmPunches.Columns.AddRange(new XPTable.Models.Column[] {
            this.chDayFixColumn,
            this.chValueDateColumn,
            this.chEntry1,
            this.chExit1,
            this.chEntry2,
            this.chExit2,
            this.chEntry3,
            this.chExit3,
            this.chWorkdayIdColumn});
            this.m_cmPunches.HeaderHeight = 28;
            // 
            // chDayFixColumn
            // 
            this.chDayFixColumn.CanChangeVisibility = false;
            this.chDayFixColumn.MaximumWidth = 25;
            this.chDayFixColumn.MinimumWidth = 25;
            this.chDayFixColumn.Sortable = false;
            resources.ApplyResources(this.chDayFixColumn, "chDayFixColumn");
            // 
            // chValueDateColumn
            // 
            this.chValueDateColumn.CanChangeVisibility = false;
            this.chValueDateColumn.DataType = XPTable.Editors.Input.AlphaNumeric;
            this.chValueDateColumn.Editable = false;
            this.chValueDateColumn.IsNullable = false;
            this.chValueDateColumn.MaximumWidth = 108;
            this.chValueDateColumn.MaxLength = 255;
            this.chValueDateColumn.MinimumWidth = 108;
            this.chValueDateColumn.Separator = XPTable.Editors.Character.Dot;
            this.chValueDateColumn.Sortable = false;
            resources.ApplyResources(this.chValueDateColumn, "chValueDateColumn");
            // 
            // chEntry1
            // 
            this.chEntry1.CanChangeVisibility = false;
            this.chEntry1.DataType = XPTable.Editors.Input.AlphaNumeric;
            this.chEntry1.Editable = false;
            this.chEntry1.IsNullable = false;
            this.chEntry1.MaximumWidth = 1024;
            this.chEntry1.MaxLength = 255;
            this.chEntry1.MinimumWidth = 16;
            this.chEntry1.Separator = XPTable.Editors.Character.Dot;
            this.chEntry1.Sortable = false;
            resources.ApplyResources(this.chEntry1, "chEntry1");
            // 
            // chExit1
            // 
            this.chExit1.CanChangeVisibility = false;
            this.chExit1.DataType = XPTable.Editors.Input.AlphaNumeric;
            this.chExit1.Editable = false;
            this.chExit1.IsNullable = false;
            this.chExit1.MaximumWidth = 1024;
            this.chExit1.MaxLength = 255;
            this.chExit1.MinimumWidth = 16;
            this.chExit1.Separator = XPTable.Editors.Character.Dot;
            this.chExit1.Sortable = false;
            resources.ApplyResources(this.chExit1, "chExit1");
            // 
            // chEntry2
            // 
            this.chEntry2.CanChangeVisibility = false;
            this.chEntry2.DataType = XPTable.Editors.Input.AlphaNumeric;
            this.chEntry2.Editable = false;
            this.chEntry2.IsNullable = false;
            this.chEntry2.MaximumWidth = 1024;
            this.chEntry2.MaxLength = 255;
            this.chEntry2.MinimumWidth = 16;
            this.chEntry2.Separator = XPTable.Editors.Character.Dot;
            this.chEntry2.Sortable = false;
            resources.ApplyResources(this.chEntry2, "chEntry2");
            // 
            // chExit2
            // 
            this.chExit2.CanChangeVisibility = false;
            this.chExit2.DataType = XPTable.Editors.Input.AlphaNumeric;
            this.chExit2.Editable = false;
            this.chExit2.IsNullable = false;
            this.chExit2.MaximumWidth = 1024;
            this.chExit2.MaxLength = 255;
            this.chExit2.MinimumWidth = 16;
            this.chExit2.Separator = XPTable.Editors.Character.Dot;
            this.chExit2.Sortable = false;
            resources.ApplyResources(this.chExit2, "chExit2");
            // 
            // chEntry3
            // 
            this.chEntry3.CanChangeVisibility = false;
            this.chEntry3.DataType = XPTable.Editors.Input.AlphaNumeric;
            this.chEntry3.Editable = false;
            this.chEntry3.IsNullable = false;
            this.chEntry3.MaximumWidth = 1024;
            this.chEntry3.MaxLength = 255;
            this.chEntry3.MinimumWidth = 16;
            this.chEntry3.Separator = XPTable.Editors.Character.Dot;
            this.chEntry3.Sortable = false;
            resources.ApplyResources(this.chEntry3, "chEntry3");
            // 
            // chExit3
            // 
            this.chExit3.CanChangeVisibility = false;
            this.chExit3.DataType = XPTable.Editors.Input.AlphaNumeric;
            this.chExit3.Editable = false;
            this.chExit3.IsNullable = false;
            this.chExit3.MaximumWidth = 1024;
            this.chExit3.MaxLength = 255;
            this.chExit3.MinimumWidth = 16;
            this.chExit3.Separator = XPTable.Editors.Character.Dot;
            this.chExit3.Sortable = false;
            resources.ApplyResources(this.chExit3, "chExit3");
            // 
            // chWorkdayIdColumn
            // 
            this.chWorkdayIdColumn.ApplyEnterpriseStyle = true;
            this.chWorkdayIdColumn.CanChangeVisibility = false;
            this.chWorkdayIdColumn.MaximumWidth = 349;
            this.chWorkdayIdColumn.MinimumWidth = 349;
            resources.ApplyResources(this.chWorkdayIdColumn, "chWorkdayIdColumn");
            // 
            // m_mnuContextPunch
            // 
            resources.ApplyResources(this.m_mnuContextPunch, "m_mnuContextPunch");
            this.m_mnuContextPunch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mnuDeletePunch,
            this.m_mnuAddPunch,
            this.m_mnuPrevDay,
            this.m_mnuNextDay,
            this.m_mnuExportToExcel,
            this.m_mnuViewPhoto});
            this.m_mnuContextPunch.Name = "mnuContextCheck";
            this.m_mnuContextPunch.Opening += new System.ComponentModel.CancelEventHandler(this.m_mnuContextPunch_Opening);
            // 
            // m_mnuDeletePunch
            // 
            resources.ApplyResources(this.m_mnuDeletePunch, "m_mnuDeletePunch");
            this.m_mnuDeletePunch.Name = "m_mnuDeletePunch";
            this.m_mnuDeletePunch.Click += new System.EventHandler(this.m_mnuDeletePunch_Click);
            // 
            // m_mnuAddPunch
            // 
            resources.ApplyResources(this.m_mnuAddPunch, "m_mnuAddPunch");
            this.m_mnuAddPunch.Name = "m_mnuAddPunch";
            this.m_mnuAddPunch.Click += new System.EventHandler(this.m_mnuAddPunch_Click);
            // 
            // m_mnuPrevDay
            // 
            resources.ApplyResources(this.m_mnuPrevDay, "m_mnuPrevDay");
            this.m_mnuPrevDay.Name = "m_mnuPrevDay";
            this.m_mnuPrevDay.Click += new System.EventHandler(this.m_mnuPrevDay_Click);
            // 
            // m_mnuNextDay
            // 
            resources.ApplyResources(this.m_mnuNextDay, "m_mnuNextDay");
            this.m_mnuNextDay.Name = "m_mnuNextDay";
            this.m_mnuNextDay.Click += new System.EventHandler(this.m_mnuNextDay_Click);
            // 
            // m_mnuExportToExcel
            // 
            resources.ApplyResources(this.m_mnuExportToExcel, "m_mnuExportToExcel");
            this.m_mnuExportToExcel.Name = "m_mnuExportToExcel";
            this.m_mnuExportToExcel.Click += new System.EventHandler(this.m_mnuExportToExcel_Click);
            // 
            // m_mnuViewPhoto
            // 
            resources.ApplyResources(this.m_mnuViewPhoto, "m_mnuViewPhoto");
            this.m_mnuViewPhoto.Name = "m_mnuViewPhoto";
            this.m_mnuViewPhoto.Click += new System.EventHandler(this.m_mnuViewPhoto_Click);
            // 
            // m_tmPunches
            // 
            this.m_tmPunches.RowHeight = 25;
            // 
            // m_progressBar
            // 
            resources.ApplyResources(this.m_progressBar, "m_progressBar");
            this.m_progressBar.BackColor = System.Drawing.Color.Transparent;
            this.m_progressBar.Name = "m_progressBar";
            // 
            // frmPunchManagement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.m_lvPunches);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.gbSeleccion);
            this.Name = "frmPunchManagement";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmPunchManagement_LoadComplete);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPunchManagement_FormClosing);
            this.Controls.SetChildIndex(this.gbSeleccion, 0);
            this.Controls.SetChildIndex(this.m_progressBar, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_lvPunches, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.gbMain, 0);
            this.gbSeleccion.ResumeLayout(false);
            this.gbSeleccion.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvPunches)).EndInit();
            this.m_mnuContextPunch.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DrasaNix.LiteGroup gbSeleccion;
        private System.Windows.Forms.CheckBox m_chkOddPunches;
        private DrasaNix.LiteButton m_cmdDelete;
        private DrasaNix.LiteButton m_cmdRefresh;
        private DrasaNix.LiteDateTimePicker m_cmbDateTo;
        private DrasaNix.LiteDateTimePicker m_cmbDateFrom;
        private System.Windows.Forms.Label m_lblDateTo;
        private System.Windows.Forms.Label m_lblDateFrom;
        private System.Windows.Forms.Label m_lblEmployee;
        private System.Windows.Forms.CheckBox m_chkUnprocessedPunches;
        private System.Windows.Forms.CheckBox m_chkDaysWithoutPunches;
        private System.Windows.Forms.CheckBox m_chkOrdinaryDays;
        private DrasaNix.LiteGroup gbMain;
        private System.Windows.Forms.Label m_lblModifiedPunches;
        private System.Windows.Forms.Label m_lblProcessedPunches;
        private System.Windows.Forms.Label m_lblUnprocessedPunch;
        private DrasaNix.LiteTable m_lvPunches;
        private System.Windows.Forms.ContextMenuStrip m_mnuContextPunch;
        private System.Windows.Forms.ToolStripMenuItem m_mnuDeletePunch;
        private System.Windows.Forms.ToolStripMenuItem m_mnuAddPunch;
        private System.Windows.Forms.ToolStripMenuItem m_mnuPrevDay;
        private System.Windows.Forms.ToolStripMenuItem m_mnuNextDay;
        private XPTable.Models.TableModel m_tmPunches;
        private DrasaNix.ProgressBar m_progressBar;
        private XPTable.Models.ButtonColumn chDayFixColumn;
        private XPTable.Models.TextColumn chValueDateColumn;
        private XPTable.Models.TextColumn chEntry1;
        private XPTable.Models.TextColumn chExit1;
        private XPTable.Models.TextColumn chEntry2;
        private XPTable.Models.TextColumn chExit2;
        private XPTable.Models.TextColumn chEntry3;
        private XPTable.Models.TextColumn chExit3;
        private XPTable.Models.ComboBoxColumn chWorkdayIdColumn;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployee;
        private XPTable.Models.ColumnModel m_cmPunches;
        private System.Windows.Forms.ToolStripMenuItem m_mnuViewPhoto;
        private System.Windows.Forms.ToolStripMenuItem m_mnuExportToExcel;
        private DrasaNix.LiteButton m_cmdPrint;
    }
}
