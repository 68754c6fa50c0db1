using ZallaTec.Properties;
namespace ZallaTec
{
    partial class frmPrivilegesTerminals
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DrasaNix.LiteButton cmdClose;
        private DrasaNix.LiteButton cmdAccept;
        private DrasaNix.LiteTable lvDevices;
        private XPTable.Models.ColumnModel cmDevices;
        private XPTable.Models.TableModel tmDevices;
        private XPTable.Models.CheckBoxColumn chTerminalId;
        private XPTable.Models.TextColumn chDescription;
        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrivilegesTerminals));
            this.cmdClose = new DrasaNix.LiteButton();
            this.cmdAccept = new DrasaNix.LiteButton();
            this.lvDevices = new DrasaNix.LiteTable();
            this.cmDevices = new XPTable.Models.ColumnModel();
            this.chTerminalId = new XPTable.Models.CheckBoxColumn();
            this.chDescription = new XPTable.Models.TextColumn();
            this.tmDevices = new XPTable.Models.TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.lvDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
            this.cmdClose.Corners.BottomLeft = 3;
            this.cmdClose.Corners.BottomRight = 3;
            this.cmdClose.Corners.TopLeft = 3;
            this.cmdClose.Corners.TopRight = 3;
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClose.DropDownVisible = false;
            this.cmdClose.Icon = Resources.cancel16;
            this.cmdClose.InvalidateStyles = false;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
            this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = Resources.acept16;
            this.cmdAccept.InvalidateStyles = false;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // lvDevices
            // 
            this.lvDevices.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.lvDevices, "lvDevices");
            this.lvDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvDevices.ColumnModel = this.cmDevices;
            this.lvDevices.FullRowSelect = true;
            this.lvDevices.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvDevices.HScroll = false;
            this.lvDevices.Name = "lvDevices";
            this.lvDevices.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvDevices.TableModel = this.tmDevices;
            this.lvDevices.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvDevices.VScroll = true;
            // 
            // cmDevices
            // 
            this.cmDevices.Columns.AddRange(new XPTable.Models.Column[] {
            this.chTerminalId,
            this.chDescription});
            this.cmDevices.HeaderHeight = 28;
            // 
            // chTerminalId
            // 
            this.chTerminalId.CanChangeVisibility = false;
            this.chTerminalId.MaximumWidth = 100;
            this.chTerminalId.MinimumWidth = 60;
            resources.ApplyResources(this.chTerminalId, "chTerminalId");
            this.chTerminalId.Width = 70;
            // 
            // chDescription
            // 
            this.chDescription.CanChangeVisibility = false;
            this.chDescription.DataType = XPTable.Editors.Input.Text;
            this.chDescription.IsNullable = false;
            this.chDescription.MaximumWidth = 241;
            this.chDescription.MaxLength = 255;
            this.chDescription.MinimumWidth = 160;
            this.chDescription.Separator = XPTable.Editors.Character.Point;
            resources.ApplyResources(this.chDescription, "chDescription");
            this.chDescription.Width = 241;
            // 
            // tmDevices
            // 
            this.tmDevices.RowHeight = 25;
            // 
            // frmPrivilegesTerminals
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lvDevices);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdAccept);
            this.Name = "frmPrivilegesTerminals";
            ((System.ComponentModel.ISupportInitialize)(this.lvDevices)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
