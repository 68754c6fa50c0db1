namespace NorreTra.Form
{
	partial class frmRestoreBackup
	{
		private System.ComponentModel.IContainer components;
		private DrasaNix.LiteTextBox m_tbFilePath;
		private DrasaNix.LiteButton m_cmdFilePath;
		private XPTable.Models.TableModel m_tmSelection;
		private XPTable.Models.TableModel m_tmSelected;
		private System.Windows.Forms.Label m_lblFile;
		private System.Windows.Forms.OpenFileDialog m_ofdFilePath;
		private XPTable.Models.TextColumn m_tablesInFile;
		private XPTable.Models.TextColumn m_tcTablesToRestore;
		private XPTable.Models.TextColumn m_tcCompanyOfDestination;
		private DrasaNix.LiteGroup m_lgBackupFileInfo;
		private System.Windows.Forms.Label m_lblFileDate;
		private System.Windows.Forms.Label m_lblNFiles;
		private DrasaNix.LiteGroup m_lgBackupRestoreOptions;
		private DrasaNix.LiteRadioButton m_rbComplete;
		private DrasaNix.LiteTable m_lvSelected;
		private DrasaNix.LiteTable m_lvSelection;
		private DrasaNix.LiteButton m_cmdUndo;
		private DrasaNix.LiteButton m_cmdRestore;
		private DrasaNix.LiteButton m_cmdRemove;
		private DrasaNix.LiteButton m_cmdRemoveAll;
		private DrasaNix.LiteButton m_cmdAddAll;
		private DrasaNix.LiteButton m_cmdAdd;
		private DrasaNix.RadioButtonGroup m_lgBackupOptions;
		private DrasaNix.LiteRadioButton m_rbPartial;
		private DrasaNix.LiteGroup m_lgCompanyOfDestination;
		private DrasaNix.LiteComboBox m_cmbDestinyCompany;
		private DrasaNix.LiteRadioButton m_rbDestinyCompany;
		private DrasaNix.LiteRadioButton m_rbOriginalCompany;
		private XPTable.Models.TextColumn m_tcCompanyOfSource;
		private DrasaNix.LiteGroup m_lgCompanyToRestore;
		private System.Windows.Forms.Label m_lblCompany;
		private DrasaNix.LiteComboBox m_cmbCompany;
		private XPTable.Models.ColumnModel m_cmSelection;
		private XPTable.Models.ColumnModel m_cmSelected;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRestoreBackup));
			this.m_tbFilePath = new DrasaNix.LiteTextBox();
			this.m_cmdFilePath = new DrasaNix.LiteButton();
			this.m_tablesInFile = new XPTable.Models.TextColumn();
			this.m_tmSelection = new XPTable.Models.TableModel();
			this.m_tcTablesToRestore = new XPTable.Models.TextColumn();
			this.m_tcCompanyOfDestination = new XPTable.Models.TextColumn();
			this.m_tmSelected = new XPTable.Models.TableModel();
			this.m_lblFile = new System.Windows.Forms.Label();
			this.m_ofdFilePath = new System.Windows.Forms.OpenFileDialog();
			this.m_lgBackupFileInfo = new DrasaNix.LiteGroup();
			this.m_lblNFiles = new System.Windows.Forms.Label();
			this.m_lblFileDate = new System.Windows.Forms.Label();
			this.m_lgBackupRestoreOptions = new DrasaNix.LiteGroup();
			this.m_lgCompanyToRestore = new DrasaNix.LiteGroup();
			this.m_lblCompany = new System.Windows.Forms.Label();
			this.m_cmbCompany = new DrasaNix.LiteComboBox();
			this.m_lgCompanyOfDestination = new DrasaNix.LiteGroup();
			this.m_cmbDestinyCompany = new DrasaNix.LiteComboBox();
			this.m_rbDestinyCompany = new DrasaNix.LiteRadioButton();
			this.m_rbOriginalCompany = new DrasaNix.LiteRadioButton();
			this.m_lvSelected = new DrasaNix.LiteTable();
			this.m_cmSelected = new XPTable.Models.ColumnModel();
			this.m_tcCompanyOfSource = new XPTable.Models.TextColumn();
			this.m_lvSelection = new DrasaNix.LiteTable();
			this.m_cmSelection = new XPTable.Models.ColumnModel();
			this.m_cmdUndo = new DrasaNix.LiteButton();
			this.m_cmdRestore = new DrasaNix.LiteButton();
			this.m_cmdRemove = new DrasaNix.LiteButton();
			this.m_cmdRemoveAll = new DrasaNix.LiteButton();
			this.m_cmdAddAll = new DrasaNix.LiteButton();
			this.m_cmdAdd = new DrasaNix.LiteButton();
			this.m_lgBackupOptions = new DrasaNix.RadioButtonGroup();
			this.m_rbComplete = new DrasaNix.LiteRadioButton();
			this.m_rbPartial = new DrasaNix.LiteRadioButton();
			this.m_lgBackupFileInfo.SuspendLayout();
			this.m_lgBackupRestoreOptions.SuspendLayout();
			this.m_lgCompanyToRestore.SuspendLayout();
			this.m_lgCompanyOfDestination.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvSelected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lvSelection)).BeginInit();
			this.m_lgBackupOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tbFilePath
			// 
			this.m_tbFilePath.AcceptsReturn = false;
			this.m_tbFilePath.AcceptsTab = false;
			resources.ApplyResources(this.m_tbFilePath, "m_tbFilePath");
			this.m_tbFilePath.Corners.BottomLeft = 3;
			this.m_tbFilePath.Corners.BottomRight = 3;
			this.m_tbFilePath.Corners.TopLeft = 3;
			this.m_tbFilePath.Corners.TopRight = 3;
			this.m_tbFilePath.DataType = DrasaNix.TypeAllowed.Text;
			this.m_tbFilePath.DbField = null;
			this.m_tbFilePath.HideWhenDisabled = false;
			this.m_tbFilePath.InvalidateStyles = false;
			this.m_tbFilePath.IsDbNullable = false;
			this.m_tbFilePath.MaxLength = 32767;
			this.m_tbFilePath.MultiLine = false;
			this.m_tbFilePath.Name = "m_tbFilePath";
			this.m_tbFilePath.PasswordChar = '\0';
			this.m_tbFilePath.ReadOnly = true;
			this.m_tbFilePath.ScapeChar = '\'';
			this.m_tbFilePath.ScrollBar = System.Windows.Forms.ScrollBars.None;
			this.m_tbFilePath.Separator = DrasaNix.DecimalCharacter.Dot;
			this.m_tbFilePath.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.m_tbFilePath.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
			this.m_tbFilePath.StyleDisabled.BorderWidth = 2;
			this.m_tbFilePath.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbFilePath.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_tbFilePath.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.m_tbFilePath.StyleError.BackColor = System.Drawing.Color.White;
			this.m_tbFilePath.StyleError.BorderColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.m_tbFilePath.StyleError.BorderWidth = 2;
			this.m_tbFilePath.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbFilePath.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_tbFilePath.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.m_tbFilePath.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_tbFilePath.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.m_tbFilePath.StyleFocused.BorderWidth = 2;
			this.m_tbFilePath.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbFilePath.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_tbFilePath.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.m_tbFilePath.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_tbFilePath.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_tbFilePath.StyleNormal.BorderWidth = 2;
			this.m_tbFilePath.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbFilePath.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_tbFilePath.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			// 
			// m_cmdFilePath
			// 
			resources.ApplyResources(this.m_cmdFilePath, "m_cmdFilePath");
			this.m_cmdFilePath.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdFilePath.BackgroundTexture")));
			this.m_cmdFilePath.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdFilePath.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdFilePath.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdFilePath.DropDownVisible = false;
			this.m_cmdFilePath.Icon = null;
			this.m_cmdFilePath.InvalidateStyles = false;
			this.m_cmdFilePath.Name = "m_cmdFilePath";
			this.m_cmdFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdFilePath.Click += new System.EventHandler(this.m_cmdFilePath_Click);
			// 
			// m_tablesInFile
			// 
			this.m_tablesInFile.CanChangeVisibility = false;
			this.m_tablesInFile.DataType = XPTable.Editors.Input.Text;
			this.m_tablesInFile.IsNullable = false;
			this.m_tablesInFile.MaximumWidth = 1024;
			this.m_tablesInFile.MaxLength = 255;
			this.m_tablesInFile.MinimumWidth = 70;
			this.m_tablesInFile.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.m_tablesInFile, "m_tablesInFile");
			// 
			// m_tmSelection
			// 
			this.m_tmSelection.RowHeight = 25;
			// 
			// m_tcTablesToRestore
			// 
			this.m_tcTablesToRestore.CanChangeVisibility = false;
			this.m_tcTablesToRestore.DataType = XPTable.Editors.Input.Text;
			this.m_tcTablesToRestore.IsNullable = false;
			this.m_tcTablesToRestore.MaximumWidth = 1024;
			this.m_tcTablesToRestore.MaxLength = 255;
			this.m_tcTablesToRestore.MinimumWidth = 16;
			this.m_tcTablesToRestore.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.m_tcTablesToRestore, "m_tcTablesToRestore");
			// 
			// m_tcCompanyOfDestination
			// 
			this.m_tcCompanyOfDestination.CanChangeVisibility = false;
			this.m_tcCompanyOfDestination.DataType = XPTable.Editors.Input.Text;
			this.m_tcCompanyOfDestination.IsNullable = false;
			this.m_tcCompanyOfDestination.MaximumWidth = 1024;
			this.m_tcCompanyOfDestination.MaxLength = 255;
			this.m_tcCompanyOfDestination.MinimumWidth = 16;
			this.m_tcCompanyOfDestination.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.m_tcCompanyOfDestination, "m_tcCompanyOfDestination");
			// 
			// m_tmSelected
			// 
			this.m_tmSelected.RowHeight = 25;
			// 
			// m_lblFile
			// 
			resources.ApplyResources(this.m_lblFile, "m_lblFile");
			this.m_lblFile.BackColor = System.Drawing.Color.Transparent;
			this.m_lblFile.Name = "m_lblFile";
			// 
			// m_ofdFilePath
			// 
			this.m_ofdFilePath.DefaultExt = "bak";
			resources.ApplyResources(this.m_ofdFilePath, "m_ofdFilePath");
			// 
			// m_lgBackupFileInfo
			// 
			resources.ApplyResources(this.m_lgBackupFileInfo, "m_lgBackupFileInfo");
			this.m_lgBackupFileInfo.BackColor = System.Drawing.Color.Transparent;
			this.m_lgBackupFileInfo.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_lgBackupFileInfo.BackgroundTexture")));
			this.m_lgBackupFileInfo.Controls.Add(this.m_lblNFiles);
			this.m_lgBackupFileInfo.Controls.Add(this.m_lblFileDate);
			this.m_lgBackupFileInfo.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
			this.m_lgBackupFileInfo.HeaderSize = 20;
			this.m_lgBackupFileInfo.Icon = null;
			this.m_lgBackupFileInfo.InvalidateStyles = false;
			this.m_lgBackupFileInfo.Name = "m_lgBackupFileInfo";
			this.m_lgBackupFileInfo.StyleDisabled.Body.Angle = 90;
			this.m_lgBackupFileInfo.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			this.m_lgBackupFileInfo.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_lgBackupFileInfo.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupFileInfo.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_lgBackupFileInfo.StyleDisabled.BorderWidth = 0;
			this.m_lgBackupFileInfo.StyleDisabled.Header.Angle = 90;
			this.m_lgBackupFileInfo.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_lgBackupFileInfo.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_lgBackupFileInfo.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupFileInfo.StyleDisabled.ShowSeparator = false;
			this.m_lgBackupFileInfo.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_lgBackupFileInfo.StyleNormal.Body.Angle = 90;
			this.m_lgBackupFileInfo.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_lgBackupFileInfo.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_lgBackupFileInfo.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupFileInfo.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_lgBackupFileInfo.StyleNormal.BorderWidth = 0;
			this.m_lgBackupFileInfo.StyleNormal.Header.Angle = 90;
			this.m_lgBackupFileInfo.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			this.m_lgBackupFileInfo.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_lgBackupFileInfo.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupFileInfo.StyleNormal.ShowSeparator = false;
			this.m_lgBackupFileInfo.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_lgBackupFileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblNFiles
			// 
			resources.ApplyResources(this.m_lblNFiles, "m_lblNFiles");
			this.m_lblNFiles.Name = "m_lblNFiles";
			// 
			// m_lblFileDate
			// 
			resources.ApplyResources(this.m_lblFileDate, "m_lblFileDate");
			this.m_lblFileDate.Name = "m_lblFileDate";
			// 
			// m_lgBackupRestoreOptions
			// 
			resources.ApplyResources(this.m_lgBackupRestoreOptions, "m_lgBackupRestoreOptions");
			this.m_lgBackupRestoreOptions.BackColor = System.Drawing.Color.Transparent;
			this.m_lgBackupRestoreOptions.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_lgBackupRestoreOptions.BackgroundTexture")));
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_lgCompanyToRestore);
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_lgCompanyOfDestination);
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_lvSelected);
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_lvSelection);
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_cmdUndo);
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_cmdRestore);
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_cmdRemove);
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_cmdRemoveAll);
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_cmdAddAll);
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_cmdAdd);
			this.m_lgBackupRestoreOptions.Controls.Add(this.m_lgBackupOptions);
			this.m_lgBackupRestoreOptions.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
			this.m_lgBackupRestoreOptions.HeaderSize = 20;
			this.m_lgBackupRestoreOptions.Icon = null;
			this.m_lgBackupRestoreOptions.InvalidateStyles = false;
			this.m_lgBackupRestoreOptions.Name = "m_lgBackupRestoreOptions";
			this.m_lgBackupRestoreOptions.StyleDisabled.Body.Angle = 90;
			this.m_lgBackupRestoreOptions.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			this.m_lgBackupRestoreOptions.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_lgBackupRestoreOptions.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupRestoreOptions.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_lgBackupRestoreOptions.StyleDisabled.BorderWidth = 0;
			this.m_lgBackupRestoreOptions.StyleDisabled.Header.Angle = 90;
			this.m_lgBackupRestoreOptions.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_lgBackupRestoreOptions.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_lgBackupRestoreOptions.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupRestoreOptions.StyleDisabled.ShowSeparator = false;
			this.m_lgBackupRestoreOptions.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_lgBackupRestoreOptions.StyleNormal.Body.Angle = 90;
			this.m_lgBackupRestoreOptions.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_lgBackupRestoreOptions.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_lgBackupRestoreOptions.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupRestoreOptions.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_lgBackupRestoreOptions.StyleNormal.BorderWidth = 0;
			this.m_lgBackupRestoreOptions.StyleNormal.Header.Angle = 90;
			this.m_lgBackupRestoreOptions.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			this.m_lgBackupRestoreOptions.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_lgBackupRestoreOptions.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupRestoreOptions.StyleNormal.ShowSeparator = false;
			this.m_lgBackupRestoreOptions.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_lgBackupRestoreOptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lgCompanyToRestore
			// 
			resources.ApplyResources(this.m_lgCompanyToRestore, "m_lgCompanyToRestore");
			this.m_lgCompanyToRestore.BackColor = System.Drawing.Color.Transparent;
			this.m_lgCompanyToRestore.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_lgCompanyToRestore.BackgroundTexture")));
			this.m_lgCompanyToRestore.Controls.Add(this.m_lblCompany);
			this.m_lgCompanyToRestore.Controls.Add(this.m_cmbCompany);
			this.m_lgCompanyToRestore.HeaderPosition = DrasaNix.Enums.HeaderPosition.None;
			this.m_lgCompanyToRestore.HeaderSize = 20;
			this.m_lgCompanyToRestore.Icon = null;
			this.m_lgCompanyToRestore.InvalidateStyles = false;
			this.m_lgCompanyToRestore.Name = "m_lgCompanyToRestore";
			this.m_lgCompanyToRestore.StyleDisabled.Body.Angle = 90;
			this.m_lgCompanyToRestore.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			this.m_lgCompanyToRestore.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_lgCompanyToRestore.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgCompanyToRestore.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_lgCompanyToRestore.StyleDisabled.BorderWidth = 0;
			this.m_lgCompanyToRestore.StyleDisabled.Header.Angle = 90;
			this.m_lgCompanyToRestore.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_lgCompanyToRestore.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_lgCompanyToRestore.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgCompanyToRestore.StyleDisabled.ShowSeparator = false;
			this.m_lgCompanyToRestore.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_lgCompanyToRestore.StyleNormal.Body.Angle = 90;
			this.m_lgCompanyToRestore.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_lgCompanyToRestore.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_lgCompanyToRestore.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgCompanyToRestore.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_lgCompanyToRestore.StyleNormal.BorderWidth = 0;
			this.m_lgCompanyToRestore.StyleNormal.Header.Angle = 90;
			this.m_lgCompanyToRestore.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			this.m_lgCompanyToRestore.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_lgCompanyToRestore.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgCompanyToRestore.StyleNormal.ShowSeparator = false;
			this.m_lgCompanyToRestore.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_lgCompanyToRestore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblCompany
			// 
			resources.ApplyResources(this.m_lblCompany, "m_lblCompany");
			this.m_lblCompany.BackColor = System.Drawing.Color.Transparent;
			this.m_lblCompany.Name = "m_lblCompany";
			// 
			// m_cmbCompany
			// 
			resources.ApplyResources(this.m_cmbCompany, "m_cmbCompany");
			this.m_cmbCompany.DbField = null;
			this.m_cmbCompany.DroppedDown = false;
			this.m_cmbCompany.InvalidateStyles = false;
			this.m_cmbCompany.IsDbNullable = false;
			this.m_cmbCompany.MaxDropDownItems = 8;
			this.m_cmbCompany.Name = "m_cmbCompany";
			this.m_cmbCompany.SelectedIndex = -1;
			this.m_cmbCompany.SelectedItem = null;
			this.m_cmbCompany.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.m_cmbCompany.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_cmbCompany.StyleDisabled.BorderWidth = 2;
			this.m_cmbCompany.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbCompany.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbCompany.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_cmbCompany.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbCompany.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
			this.m_cmbCompany.StyleError.BorderWidth = 2;
			this.m_cmbCompany.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbCompany.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbCompany.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.m_cmbCompany.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbCompany.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.m_cmbCompany.StyleFocused.BorderWidth = 2;
			this.m_cmbCompany.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbCompany.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbCompany.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.m_cmbCompany.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbCompany.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_cmbCompany.StyleNormal.BorderWidth = 2;
			this.m_cmbCompany.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbCompany.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.m_cmbCompany.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_cmbCompany.SelectedIndexChanged += new System.EventHandler(this.m_cmbCompany_SelectedIndexChanged);
			// 
			// m_lgCompanyOfDestination
			// 
			resources.ApplyResources(this.m_lgCompanyOfDestination, "m_lgCompanyOfDestination");
			this.m_lgCompanyOfDestination.BackColor = System.Drawing.Color.Transparent;
			this.m_lgCompanyOfDestination.BackgroundTexture = global::NorreTra.Properties.Resources.noise25;
			this.m_lgCompanyOfDestination.Controls.Add(this.m_cmbDestinyCompany);
			this.m_lgCompanyOfDestination.Controls.Add(this.m_rbDestinyCompany);
			this.m_lgCompanyOfDestination.Controls.Add(this.m_rbOriginalCompany);
			this.m_lgCompanyOfDestination.HeaderPosition = DrasaNix.Enums.HeaderPosition.None;
			this.m_lgCompanyOfDestination.HeaderSize = 20;
			this.m_lgCompanyOfDestination.Icon = null;
			this.m_lgCompanyOfDestination.InvalidateStyles = false;
			this.m_lgCompanyOfDestination.Name = "m_lgCompanyOfDestination";
			this.m_lgCompanyOfDestination.StyleDisabled.Body.Angle = 90;
			this.m_lgCompanyOfDestination.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			this.m_lgCompanyOfDestination.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_lgCompanyOfDestination.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgCompanyOfDestination.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_lgCompanyOfDestination.StyleDisabled.BorderWidth = 0;
			this.m_lgCompanyOfDestination.StyleDisabled.Header.Angle = 90;
			this.m_lgCompanyOfDestination.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_lgCompanyOfDestination.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_lgCompanyOfDestination.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgCompanyOfDestination.StyleDisabled.ShowSeparator = false;
			this.m_lgCompanyOfDestination.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_lgCompanyOfDestination.StyleNormal.Body.Angle = 90;
			this.m_lgCompanyOfDestination.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_lgCompanyOfDestination.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_lgCompanyOfDestination.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgCompanyOfDestination.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_lgCompanyOfDestination.StyleNormal.BorderWidth = 0;
			this.m_lgCompanyOfDestination.StyleNormal.Header.Angle = 90;
			this.m_lgCompanyOfDestination.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			this.m_lgCompanyOfDestination.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_lgCompanyOfDestination.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgCompanyOfDestination.StyleNormal.ShowSeparator = false;
			this.m_lgCompanyOfDestination.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_lgCompanyOfDestination.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_cmbDestinyCompany
			// 
			resources.ApplyResources(this.m_cmbDestinyCompany, "m_cmbDestinyCompany");
			this.m_cmbDestinyCompany.DbField = null;
			this.m_cmbDestinyCompany.DroppedDown = false;
			this.m_cmbDestinyCompany.InvalidateStyles = false;
			this.m_cmbDestinyCompany.IsDbNullable = false;
			this.m_cmbDestinyCompany.MaxDropDownItems = 8;
			this.m_cmbDestinyCompany.Name = "m_cmbDestinyCompany";
			this.m_cmbDestinyCompany.SelectedIndex = -1;
			this.m_cmbDestinyCompany.SelectedItem = null;
			this.m_cmbDestinyCompany.SelectedIndexChanged += new System.EventHandler(this.m_cmbDestinyCompany_SelectedIndexChanged);
			// 
			// m_rbDestinyCompany
			// 
			resources.ApplyResources(this.m_rbDestinyCompany, "m_rbDestinyCompany");
			this.m_rbDestinyCompany.Checked = true;
			this.m_rbDestinyCompany.Name = "m_rbDestinyCompany";
			this.m_rbDestinyCompany.TabStop = true;
			this.m_rbDestinyCompany.ToolTipText = "";
			this.m_rbDestinyCompany.UseVisualStyleBackColor = true;
			// 
			// m_rbOriginalCompany
			// 
			resources.ApplyResources(this.m_rbOriginalCompany, "m_rbOriginalCompany");
			this.m_rbOriginalCompany.Name = "m_rbOriginalCompany";
			this.m_rbOriginalCompany.TabStop = true;
			this.m_rbOriginalCompany.ToolTipText = "";
			this.m_rbOriginalCompany.UseVisualStyleBackColor = true;
			this.m_rbOriginalCompany.CheckedChanged += new System.EventHandler(this.m_rbOriginalCompany_CheckedChanged);
			// 
			// m_lvSelected
			// 
			resources.ApplyResources(this.m_lvSelected, "m_lvSelected");
			this.m_lvSelected.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.m_lvSelected.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvSelected.ColumnModel = this.m_cmSelected;
			this.m_lvSelected.FullRowSelect = true;
			this.m_lvSelected.HScroll = false;
			this.m_lvSelected.MultiSelect = true;
			this.m_lvSelected.Name = "m_lvSelected";
			this.m_lvSelected.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.m_lvSelected.TableModel = this.m_tmSelected;
			this.m_lvSelected.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.m_lvSelected.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_lvSelected.VScroll = true;
			this.m_lvSelected.RowAdded += new XPTable.Events.TableModelEventHandler(this.m_lvSelected_RowAdded);
			this.m_lvSelected.RowRemoved += new XPTable.Events.TableModelEventHandler(this.m_lvSelected_RowRemoved);
			this.m_lvSelected.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvSelected_SelectionChanged);
			// 
			// m_cmSelected
			// 
			this.m_cmSelected.Columns.AddRange(new XPTable.Models.Column[] {
			this.m_tcTablesToRestore,
			this.m_tcCompanyOfSource,
			this.m_tcCompanyOfDestination});
			this.m_cmSelected.HeaderHeight = 28;
			// 
			// m_tcCompanyOfSource
			// 
			this.m_tcCompanyOfSource.CanChangeVisibility = false;
			this.m_tcCompanyOfSource.DataType = XPTable.Editors.Input.Text;
			this.m_tcCompanyOfSource.IsNullable = false;
			this.m_tcCompanyOfSource.MaximumWidth = 1024;
			this.m_tcCompanyOfSource.MaxLength = 255;
			this.m_tcCompanyOfSource.MinimumWidth = 16;
			this.m_tcCompanyOfSource.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.m_tcCompanyOfSource, "m_tcCompanyOfSource");
			// 
			// m_lvSelection
			// 
			resources.ApplyResources(this.m_lvSelection, "m_lvSelection");
			this.m_lvSelection.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.m_lvSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvSelection.ColumnModel = this.m_cmSelection;
			this.m_lvSelection.FullRowSelect = true;
			this.m_lvSelection.HScroll = false;
			this.m_lvSelection.MultiSelect = true;
			this.m_lvSelection.Name = "m_lvSelection";
			this.m_lvSelection.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.m_lvSelection.TableModel = this.m_tmSelection;
			this.m_lvSelection.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.m_lvSelection.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_lvSelection.VScroll = true;
			this.m_lvSelection.RowAdded += new XPTable.Events.TableModelEventHandler(this.m_lvSelection_RowAdded);
			this.m_lvSelection.RowRemoved += new XPTable.Events.TableModelEventHandler(this.m_lvSelection_RowRemoved);
			this.m_lvSelection.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvSelection_SelectionChanged);
			// 
			// m_cmSelection
			// 
			this.m_cmSelection.Columns.AddRange(new XPTable.Models.Column[] {
			this.m_tablesInFile});
			this.m_cmSelection.HeaderHeight = 28;
			// 
			// m_cmdUndo
			// 
			resources.ApplyResources(this.m_cmdUndo, "m_cmdUndo");
			this.m_cmdUndo.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdUndo.BackgroundTexture")));
			this.m_cmdUndo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdUndo.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdUndo.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdUndo.DropDownVisible = false;
			this.m_cmdUndo.Icon = global::NorreTra.Properties.Resources.cancel16;
			this.m_cmdUndo.InvalidateStyles = false;
			this.m_cmdUndo.Name = "m_cmdUndo";
			this.m_cmdUndo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdUndo.Click += new System.EventHandler(this.m_cmdUndo_Click);
			// 
			// m_cmdRestore
			// 
			resources.ApplyResources(this.m_cmdRestore, "m_cmdRestore");
			this.m_cmdRestore.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdRestore.BackgroundTexture")));
			this.m_cmdRestore.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdRestore.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdRestore.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdRestore.DropDownVisible = false;
			this.m_cmdRestore.Icon = global::NorreTra.Properties.Resources.Accept16;
			this.m_cmdRestore.InvalidateStyles = false;
			this.m_cmdRestore.Name = "m_cmdRestore";
			this.m_cmdRestore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdRestore.Click += new System.EventHandler(this.m_cmdRestore_Click);
			// 
			// m_cmdRemove
			// 
			resources.ApplyResources(this.m_cmdRemove, "m_cmdRemove");
			this.m_cmdRemove.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdRemove.BackgroundTexture")));
			this.m_cmdRemove.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdRemove.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdRemove.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdRemove.DropDownVisible = false;
			this.m_cmdRemove.Icon = global::NorreTra.Properties.Resources.Left16;
			this.m_cmdRemove.InvalidateStyles = false;
			this.m_cmdRemove.Name = "m_cmdRemove";
			this.m_cmdRemove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdRemove.Click += new System.EventHandler(this.m_cmdRemove_Click);
			// 
			// m_cmdRemoveAll
			// 
			resources.ApplyResources(this.m_cmdRemoveAll, "m_cmdRemoveAll");
			this.m_cmdRemoveAll.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdRemoveAll.BackgroundTexture")));
			this.m_cmdRemoveAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdRemoveAll.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdRemoveAll.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdRemoveAll.DropDownVisible = false;
			this.m_cmdRemoveAll.Icon = global::NorreTra.Properties.Resources.LeftFull16;
			this.m_cmdRemoveAll.InvalidateStyles = false;
			this.m_cmdRemoveAll.Name = "m_cmdRemoveAll";
			this.m_cmdRemoveAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdRemoveAll.Click += new System.EventHandler(this.m_cmdRemoveAll_Click);
			// 
			// m_cmdAddAll
			// 
			resources.ApplyResources(this.m_cmdAddAll, "m_cmdAddAll");
			this.m_cmdAddAll.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAddAll.BackgroundTexture")));
			this.m_cmdAddAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAddAll.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAddAll.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAddAll.DropDownVisible = false;
			this.m_cmdAddAll.Icon = global::NorreTra.Properties.Resources.RightFull16;
			this.m_cmdAddAll.InvalidateStyles = false;
			this.m_cmdAddAll.Name = "m_cmdAddAll";
			this.m_cmdAddAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdAddAll.Click += new System.EventHandler(this.m_cmdAddAll_Click);
			// 
			// m_cmdAdd
			// 
			resources.ApplyResources(this.m_cmdAdd, "m_cmdAdd");
			this.m_cmdAdd.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAdd.BackgroundTexture")));
			this.m_cmdAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAdd.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAdd.DropDownVisible = false;
			this.m_cmdAdd.Icon = global::NorreTra.Properties.Resources.Right16;
			this.m_cmdAdd.InvalidateStyles = false;
			this.m_cmdAdd.Name = "m_cmdAdd";
			this.m_cmdAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdAdd.Click += new System.EventHandler(this.m_cmdAdd_Click);
			// 
			// m_lgBackupOptions
			// 
			resources.ApplyResources(this.m_lgBackupOptions, "m_lgBackupOptions");
			this.m_lgBackupOptions.BackColor = System.Drawing.Color.Transparent;
			this.m_lgBackupOptions.BackgroundTexture = global::NorreTra.Properties.Resources.noise25;
			this.m_lgBackupOptions.Controls.Add(this.m_rbComplete);
			this.m_lgBackupOptions.Controls.Add(this.m_rbPartial);
			this.m_lgBackupOptions.DbField = null;
			this.m_lgBackupOptions.Error = false;
			this.m_lgBackupOptions.HeaderPosition = DrasaNix.Enums.HeaderPosition.None;
			this.m_lgBackupOptions.HeaderSize = 20;
			this.m_lgBackupOptions.Icon = null;
			this.m_lgBackupOptions.InvalidateStyles = false;
			this.m_lgBackupOptions.IsNullable = false;
			this.m_lgBackupOptions.Name = "m_lgBackupOptions";
			this.m_lgBackupOptions.StyleDisabled.Body.Angle = 90;
			this.m_lgBackupOptions.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			this.m_lgBackupOptions.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_lgBackupOptions.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupOptions.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_lgBackupOptions.StyleDisabled.BorderWidth = 0;
			this.m_lgBackupOptions.StyleDisabled.Header.Angle = 90;
			this.m_lgBackupOptions.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			this.m_lgBackupOptions.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_lgBackupOptions.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupOptions.StyleDisabled.ShowSeparator = false;
			this.m_lgBackupOptions.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.m_lgBackupOptions.StyleNormal.Body.Angle = 90;
			this.m_lgBackupOptions.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_lgBackupOptions.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_lgBackupOptions.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupOptions.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_lgBackupOptions.StyleNormal.BorderWidth = 0;
			this.m_lgBackupOptions.StyleNormal.Header.Angle = 90;
			this.m_lgBackupOptions.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			this.m_lgBackupOptions.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_lgBackupOptions.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.m_lgBackupOptions.StyleNormal.ShowSeparator = false;
			this.m_lgBackupOptions.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_lgBackupOptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_rbComplete
			// 
			resources.ApplyResources(this.m_rbComplete, "m_rbComplete");
			this.m_rbComplete.Name = "m_rbComplete";
			this.m_rbComplete.ToolTipText = "";
			this.m_rbComplete.UseVisualStyleBackColor = true;
			this.m_rbComplete.CheckedChanged += new System.EventHandler(this.m_rbComplete_CheckedChanged);
			// 
			// m_rbPartial
			// 
			resources.ApplyResources(this.m_rbPartial, "m_rbPartial");
			this.m_rbPartial.Checked = true;
			this.m_rbPartial.Name = "m_rbPartial";
			this.m_rbPartial.TabStop = true;
			this.m_rbPartial.ToolTipText = "";
			this.m_rbPartial.UseVisualStyleBackColor = true;
			// 
			// frmRestoreBackup
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::NorreTra.Properties.Resources.noise;
			this.Controls.Add(this.m_lgBackupRestoreOptions);
			this.Controls.Add(this.m_lgBackupFileInfo);
			this.Controls.Add(this.m_lblFile);
			this.Controls.Add(this.m_cmdFilePath);
			this.Controls.Add(this.m_tbFilePath);
			this.Name = "frmRestoreBackup";
			this.ShowInTaskbar = false;
			this.m_lgBackupFileInfo.ResumeLayout(false);
			this.m_lgBackupFileInfo.PerformLayout();
			this.m_lgBackupRestoreOptions.ResumeLayout(false);
			this.m_lgCompanyToRestore.ResumeLayout(false);
			this.m_lgCompanyToRestore.PerformLayout();
			this.m_lgCompanyOfDestination.ResumeLayout(false);
			this.m_lgCompanyOfDestination.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvSelected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lvSelection)).EndInit();
			this.m_lgBackupOptions.ResumeLayout(false);
			this.m_lgBackupOptions.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
