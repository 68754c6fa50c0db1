/*
 * Column-choice dialog in which the column name cannot be edited and selecting a row in the list
 * does nothing; Open shows it modally, and it is kept in the single instance field of
 * frmColumnChoice.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TelneBex;

namespace ZallaTec.Formularios.Reports
{
    public class frmCroatianColumnChoice : frmColumnChoice
    {
        // <summary>
        // Required designer variable.
        // </summary>
        private System.ComponentModel.IContainer components;

        public frmCroatianColumnChoice()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
            this.m_editName = false;
            this.m_tbColumnName.ReadOnly = true;
        }

        protected override void m_lvColumnsToSelect_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
        }

        public new static void Open()
        {
            frmCroatianColumnChoice.CreateInstance();
            frmCroatianColumnChoice.GetInstance().ShowDialog();
        }

        public new static void CreateInstance()
        {
            // The slot is shared with frmColumnChoice, so if a frmColumnChoice dialog already
            // exists it is kept, and GetInstance returns that form instead of one of this type.
            if (frmColumnChoice.m_instance == null)
            {
                frmColumnChoice.m_instance = new frmCroatianColumnChoice ();
            }
        }

        public new static ISelectionColumnView GetInstance()
        {
            frmCroatianColumnChoice.CreateInstance();
            return frmColumnChoice.m_instance;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCroatianColumnChoice));
            this.SuspendLayout();
            // 
            // m_tbColumnName
            // 
            resources.ApplyResources(this.m_tbColumnName, "m_tbColumnName");
            this.m_tbColumnName.Corners.BottomLeft = 3;
            this.m_tbColumnName.Corners.BottomRight = 3;
            this.m_tbColumnName.Corners.TopLeft = 3;
            this.m_tbColumnName.Corners.TopRight = 3;
            this.m_tbColumnName.ReadOnly = true;
            // 
            // frmCroatianColumnChoice
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmCroatianColumnChoice";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
