/*
 * Keeps a single settings window for the access report, built on an AccessBreakdown screen. Open
 * creates or reuses it under an MDI parent, and ClearInstance drops the reference so the next
 * GetInstance builds a new one. The base class passes employee, department and center items to
 * FillScreenItems and calls OpenViewer, which sets up the shared frmCheckReportView and shows it.
 */
using System.Windows.Forms;
using DrasaNix;
using TelneBex;

namespace ZallaTec
{
    /// <summary>
    /// Settings of the access report (reports menu): the AccessBreakdown screen, shown in frmCheckReportView.
    /// </summary>
    public class frmCheckReportSettings : ReportSettingsForm
    {
        private static frmCheckReportSettings m_instance;
        internal AccessBreakdown m_accessBreakdown;

        /// <summary>
        /// Creates the instance on the first call and returns that same one until ClearInstance
        /// resets it.
        /// </summary>
        public static frmCheckReportSettings GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmCheckReportSettings();
            }
            return m_instance;
        }

        public static void Open(Form parent)
        {
            GetInstance();
            // Restores a minimised window before it is shown and brought forward.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmCheckReportSettings()
            : base(TelneBex.Idioma.Reporte.AccessReport, new AccessBreakdown())
        {
            // Keeps the constructed AccessBreakdown typed for the calls in FillScreenItems.
            m_accessBreakdown = (AccessBreakdown)CurrentReport;
        }

        protected override void FillScreenItems(ImageComboItem[] employees, ImageComboItem[] departments, ImageComboItem[] centers)
        {
            // A null list leaves its selector untouched; the same employee list fills both the
            // from and the to selectors.
            if (employees != null)
            {
                m_accessBreakdown.SetFromEmployeeItems(employees);
                m_accessBreakdown.SetToEmployeeItems(employees);
            }
            if (departments != null)
            {
                m_accessBreakdown.SetDepartmentItems(departments);
            }
            if (centers != null)
            {
                m_accessBreakdown.SetCenterItems(centers);
            }
        }

        protected override void OpenViewer(ReportSelectionControl control)
        {
            frmCheckReportView viewer = frmCheckReportView.GetInstance();
            viewer.Text = CurrentReport.Title;
            viewer.Report = control.Report;
            viewer.Columns = CurrentReport.ColumnNames;
            viewer.RedrawMethod = new RedrawReport(control.RedrawReport);
            viewer.SetOrientationMethod = new SetPageOrientation(control.SetOrientation);
            // The viewer gets its title, columns, and redraw and orientation callbacks into the
            // control before the data set is rendered, and it is shown only after that.
            viewer.RenderReport(control.DataSet);
            frmCheckReportView.Open(MdiParent);
        }
    }
}
