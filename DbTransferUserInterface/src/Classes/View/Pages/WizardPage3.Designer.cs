namespace DbTransferUserInterface.Classes.View.Pages
{
    partial class WizardPage3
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage3));
            this.m_tvCompanies = new Aga.Controls.Tree.TreeViewAdv();
            this.nodeCheckBox1 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.SuspendLayout();
            // 
            // m_tvCompanies
            // 
            this.m_tvCompanies.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(treeColumn1, "treeColumn1");
            this.m_tvCompanies.Columns.Add(treeColumn1);
            this.m_tvCompanies.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_tvCompanies.DragDropMarkColor = System.Drawing.Color.Black;
            this.m_tvCompanies.HeaderGradientEnding = System.Drawing.Color.White;
            this.m_tvCompanies.HeaderGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.m_tvCompanies.HeaderGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.m_tvCompanies.LineColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.m_tvCompanies, "m_tvCompanies");
            this.m_tvCompanies.Model = null;
            this.m_tvCompanies.Name = "m_tvCompanies";
            this.m_tvCompanies.NodeControls.Add(this.nodeCheckBox1);
            this.m_tvCompanies.NodeControls.Add(this.nodeTextBox1);
            this.m_tvCompanies.NodeControls.Add(this.nodeTextBox2);
            this.m_tvCompanies.SelectedNode = null;
            // 
            // nodeCheckBox1
            // 
            this.nodeCheckBox1.DataPropertyName = "Selected";
            // 
            // nodeTextBox1
            // 
            this.nodeTextBox1.DataPropertyName = "Code";
            // 
            // nodeTextBox2
            // 
            this.nodeTextBox2.DataPropertyName = "Name";
            // 
            // WizardPage3
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tvCompanies);
            this.Name = "WizardPage3";
            this.Controls.SetChildIndex(this.m_tvCompanies, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Aga.Controls.Tree.TreeViewAdv m_tvCompanies;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nodeCheckBox1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox2;


    }
}
