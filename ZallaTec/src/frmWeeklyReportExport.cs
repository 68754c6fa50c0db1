using System.Windows.Forms;

namespace ZallaTec
{
    /// <summary>
    /// The weekly report export window (workday total menu, shown only with the WeeklyReport plugin
    /// activated). No file says what it holds: it is a plain window.
    /// </summary>
    public class frmWeeklyReportExport : TelneBex.EnterpriseTemplate
    {
        private static frmWeeklyReportExport m_instance;

        public static void Open(Form parent)
        {
            if (m_instance == null)
            {
                m_instance = new frmWeeklyReportExport();
            }
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }
    }
}
