/*
 * Serves as the abstract WinForms base for the column-ordering views. It derives from
 * EnterpriseTemplate and declares every IOrderColView member abstract, so each concrete form
 * supplies all the behavior, while its constructor only runs the minimal designer setup.
 */
using System.Collections.Generic;
using TelneBex;
using TelneBex.Reports;
using System.Windows.Forms;
using ZallaTec.Formularios.Reports;

namespace ZallaTec.Formularios.Reports
{
    public abstract class OrderColView : EnterpriseTemplate, IOrderColView
    {
        #region === Fields ===

        /// <summary>
        /// Created in InitializeComponent to hold any components the designer adds.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region === Constructors ===

        /// <summary>
        /// Protected because the class is abstract; each derived form's constructor passes through
        /// here before running its own InitializeComponent.
        /// </summary>
        protected OrderColView()
        {
            InitializeComponent();
        }
        #endregion

        #region === IOrderColView Members ===

        public abstract void AddController(IOrderController controller);

        public abstract void ClearColumns();

        public abstract void EnableColumns();

        public abstract void DisableColumns();

        public abstract int FindColumn(ReportColumn column);

        public abstract void DeleteColumns(List<ReportColumn> columns);

        /// <summary>
        /// AddColumn, EditColumn and UpdateTable take the (sender, args) shape of event handlers,
        /// unlike the other members, which take plain arguments.
        /// </summary>
        public abstract void AddColumn(object sender, UpdateReportColumnEventArgs column);

        public abstract void EditColumn(object sender, UpdateReportColumnEventArgs args);

        public abstract void UpdateTable(object sender, UpdateReportColumnListEventArgs args);
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "OrderColView";
        }
        #endregion
    }
}
