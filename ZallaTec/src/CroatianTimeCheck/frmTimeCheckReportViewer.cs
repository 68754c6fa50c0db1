/*
 * Shows time check reports in one shared window built on the report viewer base form. Open gets or
 * creates that instance through GetInstance, then sets its title, report control and MDI parent
 * before showing and activating it. ClearInstance drops the cached reference so the next
 * GetInstance builds a new form.
 */
using System.Windows.Forms;
using TelneBex;

namespace CroatianTimeCheck
{
    public class frmTimeCheckReportViewer : NorreTra.Form.ReportViewerBase
    {
        /// <summary>
        /// Null until the first GetInstance call, and again after ClearInstance.
        /// </summary>
        private static frmTimeCheckReportViewer m_instance;
        private System.ComponentModel.IContainer components;

        public static frmTimeCheckReportViewer GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmTimeCheckReportViewer();
            }
            return m_instance;
        }

        public static void Open(Form parent, string title, ReportSelectionControl reportControl)
        {
            // GetInstance must run first; the lines below read m_instance directly and would fail
            // while it is null.
            frmTimeCheckReportViewer.GetInstance().WindowState = FormWindowState.Maximized;
            m_instance.Text = title;
            m_instance.m_reportControl = reportControl;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmTimeCheckReportViewer()
            : base()
        {
            m_cmdOrientation.Visible = false;
            InitializeComponent();
        }

        /// <summary>
        /// Left empty, so this viewer adds no custom column selection.
        /// </summary>
        protected override void SelectCustomColumns()
        {
        }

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
            this.SuspendLayout();
            // 
            // m_stiViewerCtrl
            // 
            this.m_stiViewerCtrl.Size = new System.Drawing.Size(924, 500);
            // 
            // m_cmdClose
            // 
            this.m_cmdClose.Corners.BottomLeft = 3;
            this.m_cmdClose.Corners.BottomRight = 3;
            this.m_cmdClose.Corners.TopLeft = 3;
            this.m_cmdClose.Corners.TopRight = 3;
            // 
            // m_cmdHtmlExp
            // 
            this.m_cmdHtmlExp.Corners.BottomLeft = 3;
            this.m_cmdHtmlExp.Corners.BottomRight = 3;
            this.m_cmdHtmlExp.Corners.TopLeft = 3;
            this.m_cmdHtmlExp.Corners.TopRight = 3;
            // 
            // m_cmdTxtExp
            // 
            this.m_cmdTxtExp.Corners.BottomLeft = 3;
            this.m_cmdTxtExp.Corners.BottomRight = 3;
            this.m_cmdTxtExp.Corners.TopLeft = 3;
            this.m_cmdTxtExp.Corners.TopRight = 3;
            // 
            // m_cmdPdfExp
            // 
            this.m_cmdPdfExp.Corners.BottomLeft = 3;
            this.m_cmdPdfExp.Corners.BottomRight = 3;
            this.m_cmdPdfExp.Corners.TopLeft = 3;
            this.m_cmdPdfExp.Corners.TopRight = 3;
            // 
            // m_cmdWordExp
            // 
            this.m_cmdWordExp.Corners.BottomLeft = 3;
            this.m_cmdWordExp.Corners.BottomRight = 3;
            this.m_cmdWordExp.Corners.TopLeft = 3;
            this.m_cmdWordExp.Corners.TopRight = 3;
            // 
            // m_cmdExcelExp
            // 
            this.m_cmdExcelExp.Corners.BottomLeft = 3;
            this.m_cmdExcelExp.Corners.BottomRight = 3;
            this.m_cmdExcelExp.Corners.TopLeft = 3;
            this.m_cmdExcelExp.Corners.TopRight = 3;
            // 
            // m_cmdColumns
            // 
            this.m_cmdColumns.Corners.BottomLeft = 3;
            this.m_cmdColumns.Corners.BottomRight = 3;
            this.m_cmdColumns.Corners.TopLeft = 3;
            this.m_cmdColumns.Corners.TopRight = 3;
            this.m_cmdColumns.Visible = false;
            // 
            // m_cmdOrientation
            // 
            this.m_cmdOrientation.Corners.BottomLeft = 3;
            this.m_cmdOrientation.Corners.BottomRight = 3;
            this.m_cmdOrientation.Corners.TopLeft = 3;
            this.m_cmdOrientation.Corners.TopRight = 3;
            // 
            // m_cmdFont
            // 
            this.m_cmdFont.Corners.BottomLeft = 3;
            this.m_cmdFont.Corners.BottomRight = 3;
            this.m_cmdFont.Corners.TopLeft = 3;
            this.m_cmdFont.Corners.TopRight = 3;
            // 
            // m_cmdSearch
            // 
            this.m_cmdSearch.Corners.BottomLeft = 3;
            this.m_cmdSearch.Corners.BottomRight = 3;
            this.m_cmdSearch.Corners.TopLeft = 3;
            this.m_cmdSearch.Corners.TopRight = 3;
            // 
            // m_cmdPrint
            // 
            this.m_cmdPrint.Corners.BottomLeft = 3;
            this.m_cmdPrint.Corners.BottomRight = 3;
            this.m_cmdPrint.Corners.TopLeft = 3;
            this.m_cmdPrint.Corners.TopRight = 3;
            // 
            // frmTimeCheckReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(924, 500);
            this.Name = "frmTimeCheckReportViewer";
            this.Text = "frmTimeCheckReportViewer";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
