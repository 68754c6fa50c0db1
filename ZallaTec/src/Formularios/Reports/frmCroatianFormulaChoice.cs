/*
 * Supplies a variant of the formula-choice dialog that lives in the base class's single static
 * slot. CreateInstance fills that slot only when it is empty, GetInstance fills it if needed and
 * returns it, and Open does the same before showing it modally, so all three hand out one shared
 * form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// Shares the base class's instance slot, so the first variant created is the one reused.
    /// </summary>
    public class frmCroatianFormulaChoice : frmFormulaChoice
    {
        // <summary>
        // Required designer variable.
        // </summary>
        private System.ComponentModel.IContainer components;

        public frmCroatianFormulaChoice()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
        }

        public new static void Open()
        {
            // Fills the slot first, so the call below never runs on a null instance.
            frmCroatianFormulaChoice.CreateInstance();
            // Shown modally, so the caller waits until the user accepts or cancels.
            frmCroatianFormulaChoice.m_instance.ShowDialog();
        }

        public new static void CreateInstance()
        {
            if (frmFormulaChoice.m_instance == null)
            {
                frmFormulaChoice.m_instance = new frmCroatianFormulaChoice();
            }
        }

        public new static ISelectionColumnView GetInstance()
        {
            frmCroatianFormulaChoice.CreateInstance();
            return frmFormulaChoice.m_instance;
        }

        /// <summary>
        /// Frees the components container, which is null when the designer added no components to
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads resources under this type's name, so its own texts and layout are applied to the
        /// controls inherited from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCroatianFormulaChoice));
            ((System.ComponentModel.ISupportInitialize)(this.m_lvSelectedColumns)).BeginInit();
            this.liteGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvColumns)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tbFormulaName
            // 
            resources.ApplyResources(this.m_tbFormulaName, "m_tbFormulaName");
            this.m_tbFormulaName.Corners.BottomLeft = 3;
            this.m_tbFormulaName.Corners.BottomRight = 3;
            this.m_tbFormulaName.Corners.TopLeft = 3;
            this.m_tbFormulaName.Corners.TopRight = 3;
            // 
            // m_lblFormulaName
            // 
            resources.ApplyResources(this.m_lblFormulaName, "m_lblFormulaName");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_tbFormula
            // 
            resources.ApplyResources(this.m_tbFormula, "m_tbFormula");
            // 
            // m_lblType
            // 
            resources.ApplyResources(this.m_lblType, "m_lblType");
            // 
            // m_lblFormula
            // 
            resources.ApplyResources(this.m_lblFormula, "m_lblFormula");
            // 
            // m_lvSelectedColumns
            // 
            resources.ApplyResources(this.m_lvSelectedColumns, "m_lvSelectedColumns");
            // 
            // m_ColumnName
            // 
            resources.ApplyResources(this.m_ColumnName, "m_ColumnName");
            this.m_ColumnName.Width = 170;
            // 
            // m_ColumnAlias
            // 
            resources.ApplyResources(this.m_ColumnAlias, "m_ColumnAlias");
            // 
            // m_cmdAdd
            // 
            resources.ApplyResources(this.m_cmdAdd, "m_cmdAdd");
            // 
            // liteGroup1
            // 
            resources.ApplyResources(this.liteGroup1, "liteGroup1");
            // 
            // m_lvColumns
            // 
            resources.ApplyResources(this.m_lvColumns, "m_lvColumns");
            // 
            // m_Column
            // 
            resources.ApplyResources(this.m_Column, "m_Column");
            this.m_Column.Width = 224;
            // 
            // m_cmbType
            // 
            resources.ApplyResources(this.m_cmbType, "m_cmbType");
            // 
            // m_cmdDel
            // 
            resources.ApplyResources(this.m_cmdDel, "m_cmdDel");
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_lblOperations
            // 
            resources.ApplyResources(this.m_lblOperations, "m_lblOperations");
            // 
            // frmCroatianFormulaChoice
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmCroatianFormulaChoice";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvSelectedColumns)).EndInit();
            this.liteGroup1.ResumeLayout(false);
            this.liteGroup1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvColumns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
