namespace ZallaTec
{
    partial class frmTerminalsStatus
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminalsStatus));
            this.cmdCancel = new DrasaNix.LiteButton();
            this.lvDevices = new DrasaNix.LiteTable();
            this.cmDevices = new XPTable.Models.ColumnModel();
            this.chEstado = new XPTable.Models.ImageColumn();
            this.chChecks = new XPTable.Models.TextColumn();
            this.chUsers = new XPTable.Models.TextColumn();
            this.chFirmware = new XPTable.Models.TextColumn();
            this.tmDevices = new XPTable.Models.TableModel();
            this.m_progBar = new DrasaNix.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.lvDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
            this.cmdCancel.Corners.BottomLeft = 3;
            this.cmdCancel.Corners.BottomRight = 3;
            this.cmdCancel.Corners.TopLeft = 3;
            this.cmdCancel.Corners.TopRight = 3;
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
            // lvDevices
            // 
            this.lvDevices.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.lvDevices, "lvDevices");
            this.lvDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvDevices.ColumnModel = this.cmDevices;
            this.lvDevices.FullRowSelect = true;
            this.lvDevices.GridLines = XPTable.Models.GridLines.None;
            this.lvDevices.HScroll = false;
            this.lvDevices.Name = "lvDevices";
            this.lvDevices.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvDevices.TableModel = this.tmDevices;
            this.lvDevices.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvDevices.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.lvDevices.VScroll = true;
            // 
            // cmDevices
            // 
            this.cmDevices.Columns.AddRange(new XPTable.Models.Column[] {
            this.chEstado,
            this.chChecks,
            this.chUsers,
            this.chFirmware});
            this.cmDevices.HeaderHeight = 28;
            // 
            // chEstado
            // 
            this.chEstado.CanChangeVisibility = false;
            this.chEstado.MaximumWidth = 1024;
            this.chEstado.MinimumWidth = 16;
            resources.ApplyResources(this.chEstado, "chEstado");
            this.chEstado.Width = 297;
            // 
            // chChecks
            // 
            this.chChecks.CanChangeVisibility = false;
            this.chChecks.DataType = ((XPTable.Editors.Input)(((XPTable.Editors.Input.Number | XPTable.Editors.Input.HexadecimalNumber) 
            | XPTable.Editors.Input.DecimalNumber)));
            this.chChecks.Editable = false;
            this.chChecks.IsNullable = false;
            this.chChecks.MaximumWidth = 90;
            this.chChecks.MaxLength = 255;
            this.chChecks.MinimumWidth = 16;
            this.chChecks.Separator = (XPTable.Editors.Character)'.';
            resources.ApplyResources(this.chChecks, "chChecks");
            this.chChecks.Width = 90;
            // 
            // chUsers
            // 
            this.chUsers.CanChangeVisibility = false;
            this.chUsers.DataType = ((XPTable.Editors.Input)(((XPTable.Editors.Input.Number | XPTable.Editors.Input.HexadecimalNumber) 
            | XPTable.Editors.Input.DecimalNumber)));
            this.chUsers.Editable = false;
            this.chUsers.IsNullable = false;
            this.chUsers.MaximumWidth = 90;
            this.chUsers.MaxLength = 255;
            this.chUsers.MinimumWidth = 16;
            this.chUsers.Separator = (XPTable.Editors.Character)'.';
            resources.ApplyResources(this.chUsers, "chUsers");
            // 
            // chFirmware
            // 
            this.chFirmware.CanChangeVisibility = false;
            this.chFirmware.DataType = ((XPTable.Editors.Input)(((XPTable.Editors.Input.Number | XPTable.Editors.Input.HexadecimalNumber) 
            | XPTable.Editors.Input.DecimalNumber)));
            this.chFirmware.Editable = false;
            this.chFirmware.IsNullable = false;
            this.chFirmware.MaximumWidth = 150;
            this.chFirmware.MaxLength = 255;
            this.chFirmware.MinimumWidth = 16;
            this.chFirmware.Separator = (XPTable.Editors.Character)'.';
            resources.ApplyResources(this.chFirmware, "chFirmware");
            this.chFirmware.Width = 150;
            // 
            // tmDevices
            // 
            this.tmDevices.RowHeight = 25;
            // 
            // m_progBar
            // 
            this.m_progBar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_progBar, "m_progBar");
            this.m_progBar.Name = "m_progBar";
            // 
            // frmTerminalsStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_progBar);
            this.Controls.Add(this.lvDevices);
            this.Controls.Add(this.cmdCancel);
            this.MaximizeBox = false;
            this.Name = "frmTerminalsStatus";
            this.Load += new System.EventHandler(this.frmTerminalsStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lvDevices)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DrasaNix.LiteButton cmdCancel;
        private DrasaNix.LiteTable lvDevices;
        private XPTable.Models.TableModel tmDevices;
        private XPTable.Models.ImageColumn chEstado;
        private XPTable.Models.TextColumn chChecks;
        private XPTable.Models.TextColumn chUsers;
        private XPTable.Models.TextColumn chFirmware;
        private XPTable.Models.ColumnModel cmDevices;
        private DrasaNix.ProgressBar m_progBar;
    }
}
