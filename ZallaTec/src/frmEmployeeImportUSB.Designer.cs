namespace ZallaTec
{
    partial class frmEmployeeImportUSB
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeImportUSB));
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.m_cmdImport = new DrasaNix.LiteButton();
            this.m_cmdPath = new DrasaNix.LiteButton();
            this.m_lblTemplatesPath = new System.Windows.Forms.Label();
            this.m_txtPath = new DrasaNix.LiteTextBox();
            this.m_chkImportTemplates = new DrasaNix.LiteCheckBox();
            this.m_chkImportUsers = new DrasaNix.LiteCheckBox();
            this.m_cmbTerminal = new DrasaNix.LiteComboBox();
            this.m_lblTerminal = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Corners.BottomLeft = 3;
            this.m_cmdClose.Corners.BottomRight = 3;
            this.m_cmdClose.Corners.TopLeft = 3;
            this.m_cmdClose.Corners.TopRight = 3;
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // m_cmdImport
            // 
            resources.ApplyResources(this.m_cmdImport, "m_cmdImport");
            this.m_cmdImport.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdImport.BackgroundTexture")));
            this.m_cmdImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdImport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdImport.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdImport.DropDownVisible = false;
            this.m_cmdImport.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.m_cmdImport.InvalidateStyles = false;
            this.m_cmdImport.Name = "m_cmdImport";
            this.m_cmdImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdImport.Click += new System.EventHandler(this.m_cmdImport_Click);
            // 
            // m_cmdPath
            // 
            this.m_cmdPath.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPath.BackgroundTexture")));
            this.m_cmdPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPath.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPath.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPath.DropDownVisible = false;
            this.m_cmdPath.Icon = null;
            resources.ApplyResources(this.m_cmdPath, "m_cmdPath");
            this.m_cmdPath.InvalidateStyles = false;
            this.m_cmdPath.Name = "m_cmdPath";
            this.m_cmdPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPath.Click += new System.EventHandler(this.m_cmdPath_Click);
            // 
            // m_lblTemplatesPath
            // 
            resources.ApplyResources(this.m_lblTemplatesPath, "m_lblTemplatesPath");
            this.m_lblTemplatesPath.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTemplatesPath.Name = "m_lblTemplatesPath";
            // 
            // m_txtPath
            // 
            this.m_txtPath.AcceptsReturn = false;
            this.m_txtPath.AcceptsTab = false;
            this.m_txtPath.DataType = DrasaNix.TypeAllowed.All;
            this.m_txtPath.DbField = null;
            this.m_txtPath.HideWhenDisabled = true;
            this.m_txtPath.InvalidateStyles = false;
            this.m_txtPath.IsDbNullable = false;
            resources.ApplyResources(this.m_txtPath, "m_txtPath");
            this.m_txtPath.MaxLength = 50;
            this.m_txtPath.MultiLine = false;
            this.m_txtPath.Name = "m_txtPath";
            this.m_txtPath.PasswordChar = '\0';
            this.m_txtPath.ReadOnly = true;
            this.m_txtPath.ScapeChar = '\'';
            this.m_txtPath.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtPath.Separator = DrasaNix.DecimalCharacter.Point;
            this.m_txtPath.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtPath.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.m_txtPath.StyleDisabled.BorderWidth = 2;
            this.m_txtPath.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtPath.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPath.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.m_txtPath.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtPath.StyleError.BorderColor = System.Drawing.Color.FromArgb(120, 0, 0);
            this.m_txtPath.StyleError.BorderWidth = 2;
            this.m_txtPath.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtPath.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPath.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
            this.m_txtPath.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtPath.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_txtPath.StyleFocused.BorderWidth = 2;
            this.m_txtPath.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtPath.StyleFocused.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPath.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
            this.m_txtPath.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtPath.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.m_txtPath.StyleNormal.BorderWidth = 2;
            this.m_txtPath.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtPath.StyleNormal.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPath.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            // 
            // m_chkImportTemplates
            // 
            resources.ApplyResources(this.m_chkImportTemplates, "m_chkImportTemplates");
            this.m_chkImportTemplates.BackColor = System.Drawing.Color.Transparent;
            this.m_chkImportTemplates.Checked = true;
            this.m_chkImportTemplates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkImportTemplates.DbField = null;
            this.m_chkImportTemplates.Error = false;
            this.m_chkImportTemplates.Name = "m_chkImportTemplates";
            this.m_chkImportTemplates.UseVisualStyleBackColor = false;
            this.m_chkImportTemplates.CheckedChanged += new System.EventHandler(this.m_chkImportFingerprint_CheckedChanged);
            // 
            // m_chkImportUsers
            // 
            resources.ApplyResources(this.m_chkImportUsers, "m_chkImportUsers");
            this.m_chkImportUsers.BackColor = System.Drawing.Color.Transparent;
            this.m_chkImportUsers.Checked = true;
            this.m_chkImportUsers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkImportUsers.DbField = null;
            this.m_chkImportUsers.Error = false;
            this.m_chkImportUsers.Name = "m_chkImportUsers";
            this.m_chkImportUsers.UseVisualStyleBackColor = false;
            // 
            // m_cmbTerminal
            // 
            this.m_cmbTerminal.DbField = null;
            this.m_cmbTerminal.DroppedDown = false;
            this.m_cmbTerminal.InvalidateStyles = false;
            this.m_cmbTerminal.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbTerminal, "m_cmbTerminal");
            this.m_cmbTerminal.MaxDropDownItems = 8;
            this.m_cmbTerminal.Name = "m_cmbTerminal";
            this.m_cmbTerminal.SelectedIndex = -1;
            this.m_cmbTerminal.SelectedItem = null;
            this.m_cmbTerminal.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbTerminal.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.m_cmbTerminal.StyleDisabled.BorderWidth = 2;
            this.m_cmbTerminal.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbTerminal.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_cmbTerminal.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.m_cmbTerminal.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbTerminal.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
            this.m_cmbTerminal.StyleError.BorderWidth = 2;
            this.m_cmbTerminal.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbTerminal.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_cmbTerminal.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
            this.m_cmbTerminal.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbTerminal.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_cmbTerminal.StyleFocused.BorderWidth = 2;
            this.m_cmbTerminal.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbTerminal.StyleFocused.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_cmbTerminal.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
            this.m_cmbTerminal.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbTerminal.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.m_cmbTerminal.StyleNormal.BorderWidth = 2;
            this.m_cmbTerminal.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbTerminal.StyleNormal.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_cmbTerminal.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            // 
            // m_lblTerminal
            // 
            resources.ApplyResources(this.m_lblTerminal, "m_lblTerminal");
            this.m_lblTerminal.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTerminal.Name = "m_lblTerminal";
            // 
            // frmEmployeeImportUSB
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_cmbTerminal);
            this.Controls.Add(this.m_lblTerminal);
            this.Controls.Add(this.m_chkImportUsers);
            this.Controls.Add(this.m_chkImportTemplates);
            this.Controls.Add(this.m_cmdPath);
            this.Controls.Add(this.m_lblTemplatesPath);
            this.Controls.Add(this.m_txtPath);
            this.Controls.Add(this.m_cmdClose);
            this.Controls.Add(this.m_cmdImport);
            this.Name = "frmEmployeeImportUSB";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmEmployeeImportUSB_LoadComplete);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DrasaNix.LiteButton m_cmdClose;
        private DrasaNix.LiteButton m_cmdImport;
        private DrasaNix.LiteButton m_cmdPath;
        private System.Windows.Forms.Label m_lblTemplatesPath;
        private DrasaNix.LiteTextBox m_txtPath;
        private DrasaNix.LiteCheckBox m_chkImportTemplates;
        private DrasaNix.LiteCheckBox m_chkImportUsers;
        private DrasaNix.LiteComboBox m_cmbTerminal;
        private System.Windows.Forms.Label m_lblTerminal;
    }
}
