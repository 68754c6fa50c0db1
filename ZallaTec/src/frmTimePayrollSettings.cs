/*
 * Settings window for the events and payroll report, kept as one shared instance that GetInstance
 * builds on first use and ClearInstance drops. The base receives a new TimePayrollReport, which
 * the constructor reads back as CurrentReport. FillScreenItems copies the lists it is given into
 * that report. OpenViewer hands the chosen report, its column names and the redraw and orientation
 * callbacks to the shared frmPayrollReportViewer, then shows it.
 */
using System.Windows.Forms;
using DrasaNix;
using TelneBex;

namespace ZallaTec
{
    /// <summary>
    /// Settings of the events and payroll report (reports menu): the TimePayrollReport screen, shown in
    /// frmPayrollReportViewer.
    /// </summary>
    public class frmTimePayrollSettings : ReportSettingsForm
    {
        /// <summary>
        /// Null until the first GetInstance and again after ClearInstance, so the next call builds
        /// a new form.
        /// </summary>
        private static frmTimePayrollSettings m_instance;
        internal TimePayrollReport m_timePayrollReport;
        private GetColumnToView m_getColumnMethod;

        public static frmTimePayrollSettings GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmTimePayrollSettings();
            }
            return m_instance;
        }

        public static void Open(Form parent)
        {
            // Makes sure m_instance exists before the lines below use it; a minimized form is
            // restored and placed under the given parent.
            GetInstance();
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmTimePayrollSettings()
            : base(TelneBex.Idioma.Reporte.EventsAndPayrollReport, new TimePayrollReport())
        {
            // The cast holds because the base was given a TimePayrollReport just above.
            m_timePayrollReport = (TimePayrollReport)CurrentReport;
            m_getColumnMethod = new GetColumnToView(m_timePayrollReport.GetColumn);
        }

        /// <summary>
        /// Gives the report's data column at an index, for the column selection.
        /// </summary>
        public GetColumnToView GetColumnMethod
        {
            get { return m_getColumnMethod; }
        }

        protected override void FillScreenItems(ImageComboItem[] employees, ImageComboItem[] departments, ImageComboItem[] centers)
        {
            // A null list is skipped, so that selection stays as it was; one employee list fills
            // both the from and to choices.
            if (employees != null)
            {
                m_timePayrollReport.SetFromEmployeeItems(employees);
                m_timePayrollReport.SetToEmployeeItems(employees);
            }
            if (departments != null)
            {
                m_timePayrollReport.SetDepartmentItems(departments);
            }
            if (centers != null)
            {
                m_timePayrollReport.SetCenterItems(centers);
            }
        }

        protected override void OpenViewer(ReportSelectionControl control)
        {
            frmPayrollReportViewer viewer = frmPayrollReportViewer.GetInstance();
            viewer.Text = CurrentReport.Title;
            viewer.Report = control.Report;
            viewer.Columns = CurrentReport.ColumnNames;
            viewer.RedrawMethod = new RedrawReport(control.RedrawReport);
            viewer.SetOrientationMethod = new SetPageOrientation(control.SetOrientation);
            // Rendering comes before Open, so the viewer already holds the data when it is shown.
            viewer.RenderReport(control.DataSet);
            frmPayrollReportViewer.Open(MdiParent);
        }
    }
}
