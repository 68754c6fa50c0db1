namespace ZallaTec.Formularios.Employee
{
    partial class frmEnrollTerminalSelection
    {
        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteTable m_lvTerminalSelection;
        private XPTable.Models.ColumnModel m_cmTerminalSelection;
        private XPTable.Models.TableModel m_tmTerminalSelection;
        private XPTable.Models.CheckBoxColumn m_chTerminal;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnrollTerminalSelection));
            this.m_lvTerminalSelection = new DrasaNix.LiteTable();
            this.m_cmTerminalSelection = new XPTable.Models.ColumnModel();
            this.m_chTerminal = new XPTable.Models.CheckBoxColumn();
            this.m_tmTerminalSelection = new XPTable.Models.TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvTerminalSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_lvTerminalSelection
            // 
            resources.ApplyResources(this.m_lvTerminalSelection, "m_lvTerminalSelection");
            this.m_lvTerminalSelection.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvTerminalSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvTerminalSelection.ColumnModel = this.m_cmTerminalSelection;
            this.m_lvTerminalSelection.FullRowSelect = true;
            this.m_lvTerminalSelection.HScroll = false;
            this.m_lvTerminalSelection.Name = "m_lvTerminalSelection";
            this.m_lvTerminalSelection.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_lvTerminalSelection.TableModel = this.m_tmTerminalSelection;
            this.m_lvTerminalSelection.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_lvTerminalSelection.VScroll = true;
            // 
            // m_cmTerminalSelection
            // 
            this.m_cmTerminalSelection.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_chTerminal});
            this.m_cmTerminalSelection.HeaderHeight = 28;
            // 
            // m_chTerminal
            // 
            this.m_chTerminal.CanChangeVisibility = false;
            this.m_chTerminal.MaximumWidth = 250;
            this.m_chTerminal.MinimumWidth = 120;
            resources.ApplyResources(this.m_chTerminal, "m_chTerminal");
            this.m_chTerminal.Width = 250;
            // 
            // m_tmTerminalSelection
            // 
            this.m_tmTerminalSelection.RowHeight = 25;
            // 
            // frmEnrollTerminalSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvTerminalSelection);
            this.Name = "frmEnrollTerminalSelection";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmEnrollTerminalSelection_LoadComplete);
            this.Controls.SetChildIndex(this.m_lvTerminalSelection, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvTerminalSelection)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
