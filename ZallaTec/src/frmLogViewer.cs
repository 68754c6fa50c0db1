using System.Windows.Forms;

namespace ZallaTec
{
    /// <summary>
    /// The log viewer as the generic report viewer asks for it: one shared window whose TypeName is
    /// the report tag ("LogReport") under which the viewer shows a log report. Nothing in the
    /// program opens it.
    /// </summary>
    public class frmLogViewer : TelneBex.EnterpriseTemplate
    {
        private static frmLogViewer m_instance;

        public static frmLogViewer GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmLogViewer();
            }
            return m_instance;
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// The tag of the log report in the generic viewer, the one its log labels are set for.
        /// </summary>
        public string TypeName
        {
            get { return "LogReport"; }
        }
    }
}
