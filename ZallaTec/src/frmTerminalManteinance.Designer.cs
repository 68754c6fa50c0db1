namespace ZallaTec
{
    partial class frmTerminalManteinance
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminalManteinance));
            this.cmEmployees = new XPTable.Models.ColumnModel();
            this.chCode = new XPTable.Models.CheckBoxColumn();
            this.chNombre = new XPTable.Models.TextColumn();
            this.tmEmployees = new XPTable.Models.TableModel();
            this.cmAvailable = new XPTable.Models.ColumnModel();
            this.chTerminalCode = new XPTable.Models.CheckBoxColumn();
            this.chDescription = new XPTable.Models.TextColumn();
            this.chIP = new XPTable.Models.TextColumn();
            this.chPort = new XPTable.Models.TextColumn();
            this.chCommType = new XPTable.Models.CheckBoxColumn();
            this.tmAvailable = new XPTable.Models.TableModel();
            this.gbEmployeeSelection = new DrasaNix.LiteGroup();
            this.m_chkSelectAll = new System.Windows.Forms.CheckBox();
            this.lvEmployees = new DrasaNix.LiteTable();
            this.cmdClose = new DrasaNix.LiteButton();
            this.cmdStart = new DrasaNix.LiteButton();
            this.ofdBackup = new System.Windows.Forms.OpenFileDialog();
            this.sfdBackup = new System.Windows.Forms.SaveFileDialog();
            this.m_pgbProgress = new DrasaNix.ProgressBar();
            this.gbAvailable = new DrasaNix.LiteGroup();
            this.lvAvailable = new DrasaNix.LiteTable();
            this.gbSourceTerminal = new DrasaNix.LiteGroup();
            this.cmbSourceTerminal = new DrasaNix.LiteComboBox();
            this.m_cmdLoadEmployees = new DrasaNix.LiteButton();
            this.lblSourceTerminal = new System.Windows.Forms.Label();
            this.gbOptions = new DrasaNix.LiteGroup();
            this.m_cmdSelectBackup = new DrasaNix.LiteButton();
            this.rbRestoreBackup = new System.Windows.Forms.RadioButton();
            this.rbInsertIntoDB = new System.Windows.Forms.RadioButton();
            this.rbTransmit = new System.Windows.Forms.RadioButton();
            this.rbGenerateBackup = new System.Windows.Forms.RadioButton();
            this.gbEmployeeSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvEmployees)).BeginInit();
            this.gbAvailable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvAvailable)).BeginInit();
            this.gbSourceTerminal.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmEmployees
            // 
            this.cmEmployees.Columns.AddRange(new XPTable.Models.Column[] {
            this.chCode,
            this.chNombre});
            this.cmEmployees.HeaderHeight = 28;
            // 
            // chCode
            // 
            this.chCode.CanChangeVisibility = false;
            this.chCode.MaximumWidth = 1024;
            this.chCode.MinimumWidth = 16;
            resources.ApplyResources(this.chCode, "chCode");
            // 
            // chNombre
            // 
            this.chNombre.CanChangeVisibility = false;
            this.chNombre.DataType = XPTable.Editors.Input.Alphanumeric;
            this.chNombre.Editable = false;
            this.chNombre.IsNullable = false;
            this.chNombre.MaximumWidth = 1024;
            this.chNombre.MaxLength = 255;
            this.chNombre.MinimumWidth = 16;
            this.chNombre.Separator = XPTable.Editors.Character.Period;
            resources.ApplyResources(this.chNombre, "chNombre");
            // 
            // tmEmployees
            // 
            this.tmEmployees.RowHeight = 25;
            // 
            // cmAvailable
            // 
            this.cmAvailable.Columns.AddRange(new XPTable.Models.Column[] {
            this.chTerminalCode,
            this.chDescription,
            this.chIP,
            this.chPort,
            this.chCommType});
            this.cmAvailable.HeaderHeight = 28;
            // 
            // chTerminalCode
            // 
            this.chTerminalCode.CanChangeVisibility = false;
            this.chTerminalCode.MaximumWidth = 1024;
            this.chTerminalCode.MinimumWidth = 16;
            resources.ApplyResources(this.chTerminalCode, "chTerminalCode");
            // 
            // chDescription
            // 
            this.chDescription.CanChangeVisibility = false;
            this.chDescription.DataType = XPTable.Editors.Input.Alphanumeric;
            this.chDescription.Editable = false;
            this.chDescription.IsNullable = false;
            this.chDescription.MaximumWidth = 1024;
            this.chDescription.MaxLength = 255;
            this.chDescription.MinimumWidth = 16;
            this.chDescription.Separator = XPTable.Editors.Character.Period;
            resources.ApplyResources(this.chDescription, "chDescription");
            // 
            // chIP
            // 
            this.chIP.CanChangeVisibility = false;
            this.chIP.DataType = XPTable.Editors.Input.Alphanumeric;
            this.chIP.IsNullable = false;
            this.chIP.MaximumWidth = 1024;
            this.chIP.MaxLength = 255;
            this.chIP.MinimumWidth = 16;
            this.chIP.Separator = XPTable.Editors.Character.Period;
            resources.ApplyResources(this.chIP, "chIP");
            this.chIP.Visible = false;
            // 
            // chPort
            // 
            this.chPort.CanChangeVisibility = false;
            this.chPort.DataType = XPTable.Editors.Input.Alphanumeric;
            this.chPort.IsNullable = false;
            this.chPort.MaximumWidth = 1024;
            this.chPort.MaxLength = 255;
            this.chPort.MinimumWidth = 16;
            this.chPort.Separator = XPTable.Editors.Character.Period;
            resources.ApplyResources(this.chPort, "chPort");
            this.chPort.Visible = false;
            // 
            // chCommType
            // 
            this.chCommType.CanChangeVisibility = false;
            this.chCommType.MaximumWidth = 1024;
            this.chCommType.MinimumWidth = 16;
            resources.ApplyResources(this.chCommType, "chCommType");
            this.chCommType.Visible = false;
            // 
            // tmAvailable
            // 
            this.tmAvailable.RowHeight = 25;
            // 
            // gbEmployeeSelection
            // 
            resources.ApplyResources(this.gbEmployeeSelection, "gbEmployeeSelection");
            this.gbEmployeeSelection.BackColor = System.Drawing.Color.Transparent;
            this.gbEmployeeSelection.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbEmployeeSelection.BackgroundTexture")));
            this.gbEmployeeSelection.Controls.Add(this.m_chkSelectAll);
            this.gbEmployeeSelection.Controls.Add(this.lvEmployees);
            this.gbEmployeeSelection.Corners.BottomLeft = 3;
            this.gbEmployeeSelection.Corners.BottomRight = 3;
            this.gbEmployeeSelection.Corners.TopLeft = 3;
            this.gbEmployeeSelection.Corners.TopRight = 3;
            this.gbEmployeeSelection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbEmployeeSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbEmployeeSelection.HeaderSize = 20;
            this.gbEmployeeSelection.Icon = null;
            this.gbEmployeeSelection.InvalidateStyles = false;
            this.gbEmployeeSelection.Name = "gbEmployeeSelection";
            this.gbEmployeeSelection.StyleDisabled.Body.Angle = 90;
            this.gbEmployeeSelection.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbEmployeeSelection.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbEmployeeSelection.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbEmployeeSelection.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbEmployeeSelection.StyleDisabled.BorderWidth = 0;
            this.gbEmployeeSelection.StyleDisabled.Header.Angle = 90;
            this.gbEmployeeSelection.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbEmployeeSelection.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbEmployeeSelection.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbEmployeeSelection.StyleDisabled.ShowSeparator = false;
            this.gbEmployeeSelection.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbEmployeeSelection.StyleNormal.Body.Angle = 90;
            this.gbEmployeeSelection.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbEmployeeSelection.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbEmployeeSelection.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbEmployeeSelection.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbEmployeeSelection.StyleNormal.BorderWidth = 0;
            this.gbEmployeeSelection.StyleNormal.Header.Angle = 90;
            this.gbEmployeeSelection.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbEmployeeSelection.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbEmployeeSelection.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbEmployeeSelection.StyleNormal.ShowSeparator = false;
            this.gbEmployeeSelection.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbEmployeeSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkSelectAll
            // 
            resources.ApplyResources(this.m_chkSelectAll, "m_chkSelectAll");
            this.m_chkSelectAll.Checked = true;
            this.m_chkSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkSelectAll.Name = "m_chkSelectAll";
            this.m_chkSelectAll.UseVisualStyleBackColor = true;
            this.m_chkSelectAll.CheckedChanged += new System.EventHandler(this.m_chkSelectAll_CheckedChanged);
            // 
            // lvEmployees
            // 
            this.lvEmployees.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.lvEmployees, "lvEmployees");
            this.lvEmployees.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvEmployees.ColumnModel = this.cmEmployees;
            this.lvEmployees.FullRowSelect = true;
            this.lvEmployees.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvEmployees.HScroll = false;
            this.lvEmployees.Name = "lvEmployees";
            this.lvEmployees.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.lvEmployees.TableModel = this.tmEmployees;
            this.lvEmployees.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.lvEmployees.RowAdded += new XPTable.Events.TableModelEventHandler(this.lvEmployees_RowAdded);
            this.lvEmployees.RowRemoved += new XPTable.Events.TableModelEventHandler(this.lvEmployees_RowRemoved);
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClose.DropDownVisible = false;
            this.cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.cmdClose.InvalidateStyles = false;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdStart
            // 
            resources.ApplyResources(this.cmdStart, "cmdStart");
            this.cmdStart.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdStart.BackgroundTexture")));
            this.cmdStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdStart.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdStart.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdStart.DropDownVisible = false;
            this.cmdStart.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.cmdStart.InvalidateStyles = false;
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
            // 
            // ofdBackup
            // 
            this.ofdBackup.DefaultExt = "*.dat";
            resources.ApplyResources(this.ofdBackup, "ofdBackup");
            this.ofdBackup.RestoreDirectory = true;
            // 
            // sfdBackup
            // 
            this.sfdBackup.DefaultExt = "*.dat";
            resources.ApplyResources(this.sfdBackup, "sfdBackup");
            this.sfdBackup.RestoreDirectory = true;
            // 
            // m_pgbProgress
            // 
            resources.ApplyResources(this.m_pgbProgress, "m_pgbProgress");
            this.m_pgbProgress.BackColor = System.Drawing.Color.Transparent;
            this.m_pgbProgress.Name = "m_pgbProgress";
            // 
            // gbAvailable
            // 
            resources.ApplyResources(this.gbAvailable, "gbAvailable");
            this.gbAvailable.BackColor = System.Drawing.Color.Transparent;
            this.gbAvailable.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbAvailable.BackgroundTexture")));
            this.gbAvailable.Controls.Add(this.lvAvailable);
            this.gbAvailable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbAvailable.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbAvailable.HeaderSize = 20;
            this.gbAvailable.Icon = null;
            this.gbAvailable.InvalidateStyles = false;
            this.gbAvailable.Name = "gbAvailable";
            this.gbAvailable.StyleDisabled.Body.Angle = 90;
            this.gbAvailable.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbAvailable.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbAvailable.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbAvailable.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbAvailable.StyleDisabled.BorderWidth = 0;
            this.gbAvailable.StyleDisabled.Header.Angle = 90;
            this.gbAvailable.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbAvailable.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbAvailable.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbAvailable.StyleDisabled.ShowSeparator = false;
            this.gbAvailable.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbAvailable.StyleNormal.Body.Angle = 90;
            this.gbAvailable.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbAvailable.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbAvailable.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbAvailable.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbAvailable.StyleNormal.BorderWidth = 0;
            this.gbAvailable.StyleNormal.Header.Angle = 90;
            this.gbAvailable.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbAvailable.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbAvailable.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbAvailable.StyleNormal.ShowSeparator = false;
            this.gbAvailable.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lvAvailable
            // 
            this.lvAvailable.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.lvAvailable, "lvAvailable");
            this.lvAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvAvailable.ColumnModel = this.cmAvailable;
            this.lvAvailable.FullRowSelect = true;
            this.lvAvailable.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvAvailable.HScroll = false;
            this.lvAvailable.Name = "lvAvailable";
            this.lvAvailable.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.lvAvailable.SortedColumnBackColor = System.Drawing.Color.Transparent;
            this.lvAvailable.TableModel = this.tmAvailable;
            this.lvAvailable.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            // 
            // gbSourceTerminal
            // 
            this.gbSourceTerminal.BackColor = System.Drawing.Color.Transparent;
            this.gbSourceTerminal.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.gbSourceTerminal.Controls.Add(this.cmbSourceTerminal);
            this.gbSourceTerminal.Controls.Add(this.m_cmdLoadEmployees);
            this.gbSourceTerminal.Controls.Add(this.lblSourceTerminal);
            resources.ApplyResources(this.gbSourceTerminal, "gbSourceTerminal");
            this.gbSourceTerminal.HeaderPosition = DrasaNix.Enums.HeaderPosition.None;
            this.gbSourceTerminal.HeaderSize = 20;
            this.gbSourceTerminal.Icon = null;
            this.gbSourceTerminal.InvalidateStyles = false;
            this.gbSourceTerminal.Name = "gbSourceTerminal";
            this.gbSourceTerminal.StyleDisabled.Body.Angle = 90;
            this.gbSourceTerminal.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbSourceTerminal.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSourceTerminal.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbSourceTerminal.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSourceTerminal.StyleDisabled.BorderWidth = 0;
            this.gbSourceTerminal.StyleDisabled.Header.Angle = 90;
            this.gbSourceTerminal.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbSourceTerminal.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSourceTerminal.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbSourceTerminal.StyleDisabled.ShowSeparator = false;
            this.gbSourceTerminal.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbSourceTerminal.StyleNormal.Body.Angle = 90;
            this.gbSourceTerminal.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSourceTerminal.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSourceTerminal.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbSourceTerminal.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSourceTerminal.StyleNormal.BorderWidth = 0;
            this.gbSourceTerminal.StyleNormal.Header.Angle = 90;
            this.gbSourceTerminal.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbSourceTerminal.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSourceTerminal.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbSourceTerminal.StyleNormal.ShowSeparator = false;
            this.gbSourceTerminal.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSourceTerminal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gbSourceTerminal.EnabledChanged += new System.EventHandler(this.gbSourceTerminal_EnabledChanged);
            // 
            // cmbSourceTerminal
            // 
            this.cmbSourceTerminal.DbField = null;
            this.cmbSourceTerminal.DroppedDown = false;
            this.cmbSourceTerminal.InvalidateStyles = false;
            this.cmbSourceTerminal.IsDbNullable = false;
            resources.ApplyResources(this.cmbSourceTerminal, "cmbSourceTerminal");
            this.cmbSourceTerminal.MaxDropDownItems = 8;
            this.cmbSourceTerminal.Name = "cmbSourceTerminal";
            this.cmbSourceTerminal.SelectedIndex = -1;
            this.cmbSourceTerminal.SelectedItem = null;
            this.cmbSourceTerminal.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.cmbSourceTerminal.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.cmbSourceTerminal.StyleDisabled.BorderWidth = 2;
            this.cmbSourceTerminal.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSourceTerminal.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.cmbSourceTerminal.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.cmbSourceTerminal.StyleError.BackColor = System.Drawing.Color.White;
            this.cmbSourceTerminal.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
            this.cmbSourceTerminal.StyleError.BorderWidth = 2;
            this.cmbSourceTerminal.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSourceTerminal.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.cmbSourceTerminal.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
            this.cmbSourceTerminal.StyleFocused.BackColor = System.Drawing.Color.White;
            this.cmbSourceTerminal.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.cmbSourceTerminal.StyleFocused.BorderWidth = 2;
            this.cmbSourceTerminal.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSourceTerminal.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.cmbSourceTerminal.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
            this.cmbSourceTerminal.StyleNormal.BackColor = System.Drawing.Color.White;
            this.cmbSourceTerminal.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.cmbSourceTerminal.StyleNormal.BorderWidth = 2;
            this.cmbSourceTerminal.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSourceTerminal.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.cmbSourceTerminal.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.cmbSourceTerminal.SelectedIndexChanged += new System.EventHandler(this.cmbSourceTerminal_SelectedIndexChanged);
            // 
            // m_cmdLoadEmployees
            // 
            this.m_cmdLoadEmployees.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdLoadEmployees.BackgroundTexture")));
            this.m_cmdLoadEmployees.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdLoadEmployees.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdLoadEmployees.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdLoadEmployees.DropDownVisible = false;
            this.m_cmdLoadEmployees.Icon = null;
            resources.ApplyResources(this.m_cmdLoadEmployees, "m_cmdLoadEmployees");
            this.m_cmdLoadEmployees.InvalidateStyles = false;
            this.m_cmdLoadEmployees.Name = "m_cmdLoadEmployees";
            this.m_cmdLoadEmployees.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdLoadEmployees.Click += new System.EventHandler(this.m_cmdLoadEmployees_Click);
            // 
            // lblSourceTerminal
            // 
            resources.ApplyResources(this.lblSourceTerminal, "lblSourceTerminal");
            this.lblSourceTerminal.Name = "lblSourceTerminal";
            // 
            // gbOptions
            // 
            this.gbOptions.BackColor = System.Drawing.Color.Transparent;
            this.gbOptions.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbOptions.BackgroundTexture")));
            this.gbOptions.Controls.Add(this.m_cmdSelectBackup);
            this.gbOptions.Controls.Add(this.rbRestoreBackup);
            this.gbOptions.Controls.Add(this.rbInsertIntoDB);
            this.gbOptions.Controls.Add(this.rbTransmit);
            this.gbOptions.Controls.Add(this.rbGenerateBackup);
            this.gbOptions.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbOptions.HeaderSize = 20;
            this.gbOptions.Icon = null;
            this.gbOptions.InvalidateStyles = false;
            resources.ApplyResources(this.gbOptions, "gbOptions");
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.StyleDisabled.Body.Angle = 90;
            this.gbOptions.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gbOptions.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbOptions.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbOptions.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbOptions.StyleDisabled.BorderWidth = 0;
            this.gbOptions.StyleDisabled.Header.Angle = 90;
            this.gbOptions.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.gbOptions.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbOptions.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbOptions.StyleDisabled.ShowSeparator = false;
            this.gbOptions.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.gbOptions.StyleNormal.Body.Angle = 90;
            this.gbOptions.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbOptions.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbOptions.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.gbOptions.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbOptions.StyleNormal.BorderWidth = 0;
            this.gbOptions.StyleNormal.Header.Angle = 90;
            this.gbOptions.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.gbOptions.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbOptions.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.gbOptions.StyleNormal.ShowSeparator = false;
            this.gbOptions.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbOptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmdSelectBackup
            // 
            this.m_cmdSelectBackup.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSelectBackup.BackgroundTexture")));
            this.m_cmdSelectBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdSelectBackup.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdSelectBackup.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdSelectBackup.DropDownVisible = false;
            this.m_cmdSelectBackup.Icon = null;
            resources.ApplyResources(this.m_cmdSelectBackup, "m_cmdSelectBackup");
            this.m_cmdSelectBackup.InvalidateStyles = false;
            this.m_cmdSelectBackup.Name = "m_cmdSelectBackup";
            this.m_cmdSelectBackup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdSelectBackup.Click += new System.EventHandler(this.m_cmdSelectBackup_Click);
            // 
            // rbRestoreBackup
            // 
            resources.ApplyResources(this.rbRestoreBackup, "rbRestoreBackup");
            this.rbRestoreBackup.Checked = true;
            this.rbRestoreBackup.Name = "rbRestoreBackup";
            this.rbRestoreBackup.TabStop = true;
            this.rbRestoreBackup.UseVisualStyleBackColor = true;
            this.rbRestoreBackup.CheckedChanged += new System.EventHandler(this.rbRestoreBackup_CheckedChanged);
            // 
            // rbInsertIntoDB
            // 
            resources.ApplyResources(this.rbInsertIntoDB, "rbInsertIntoDB");
            this.rbInsertIntoDB.Name = "rbInsertIntoDB";
            // 
            // rbTransmit
            // 
            resources.ApplyResources(this.rbTransmit, "rbTransmit");
            this.rbTransmit.Name = "rbTransmit";
            this.rbTransmit.CheckedChanged += new System.EventHandler(this.rbTransmit_CheckedChanged);
            // 
            // rbGenerateBackup
            // 
            resources.ApplyResources(this.rbGenerateBackup, "rbGenerateBackup");
            this.rbGenerateBackup.Name = "rbGenerateBackup";
            this.rbGenerateBackup.UseVisualStyleBackColor = true;
            // 
            // frmTerminalManteinance
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbAvailable);
            this.Controls.Add(this.gbSourceTerminal);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.m_pgbProgress);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdStart);
            this.Controls.Add(this.gbEmployeeSelection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmTerminalManteinance";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmTerminalManteinance_LoadComplete);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTerminalManteinance_FormClosing);
            this.gbEmployeeSelection.ResumeLayout(false);
            this.gbEmployeeSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvEmployees)).EndInit();
            this.gbAvailable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvAvailable)).EndInit();
            this.gbSourceTerminal.ResumeLayout(false);
            this.gbSourceTerminal.PerformLayout();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private XPTable.Models.TableModel tmEmployees;
        private XPTable.Models.ColumnModel cmEmployees;
        private XPTable.Models.CheckBoxColumn chCode;
        private XPTable.Models.TextColumn chNombre;
        private XPTable.Models.ColumnModel cmAvailable;
        private XPTable.Models.TextColumn chDescription;
        private XPTable.Models.TableModel tmAvailable;
        private DrasaNix.LiteGroup gbEmployeeSelection;
        private DrasaNix.LiteButton cmdClose;
        private DrasaNix.LiteButton cmdStart;
        private DrasaNix.LiteTable lvEmployees;
        private XPTable.Models.CheckBoxColumn chTerminalCode;
        private XPTable.Models.TextColumn chIP;
        private XPTable.Models.TextColumn chPort;
        private XPTable.Models.CheckBoxColumn chCommType;
        internal System.Windows.Forms.OpenFileDialog ofdBackup;
        internal System.Windows.Forms.SaveFileDialog sfdBackup;
        private DrasaNix.ProgressBar m_pgbProgress;
        private DrasaNix.LiteGroup gbAvailable;
        private DrasaNix.LiteTable lvAvailable;
        private DrasaNix.LiteGroup gbSourceTerminal;
        private DrasaNix.LiteComboBox cmbSourceTerminal;
        private System.Windows.Forms.Label lblSourceTerminal;
        private DrasaNix.LiteGroup gbOptions;
        internal System.Windows.Forms.RadioButton rbInsertIntoDB;
        internal System.Windows.Forms.RadioButton rbTransmit;
        private System.Windows.Forms.RadioButton rbGenerateBackup;
        private System.Windows.Forms.RadioButton rbRestoreBackup;
        private DrasaNix.LiteButton m_cmdSelectBackup;
        private DrasaNix.LiteButton m_cmdLoadEmployees;
        private System.Windows.Forms.CheckBox m_chkSelectAll;
    }
}
