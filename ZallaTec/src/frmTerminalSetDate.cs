/*
 * Shows a dialog that sends a clock set-date-time command through the main form. If the check box
 * is ticked, the command carries null; otherwise it carries the chosen date and time. One shared
 * instance is created lazily and reused by both Open overloads. It is cleared when the form is
 * accepted or when ClearInstance runs.
 */
using System;
using System.Windows.Forms;
using NorreTra.Communication;
using Communication;

namespace ZallaTec
{
    public partial class frmTerminalSetDate : TelneBex.EnterpriseTemplate
    {
        #region Singleton

        private static frmTerminalSetDate m_instance;
        public static void Open()
        {
            CreateInstance();
            m_instance.ShowDialog();
        }

        /// <summary>
        /// Opens the shared instance as a non-modal MDI child of the given parent.
        /// </summary>
        public static void Open(Form parent)
        {
            CreateInstance();
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        private static void CreateInstance()
        {
            if (m_instance == null) m_instance = new frmTerminalSetDate();
        }

        public static frmTerminalSetDate GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Dropping the reference makes the next Open or GetInstance build a new form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }

        #endregion

        public frmTerminalSetDate()
        {
            InitializeComponent();
            m_chkSetServerDateTime.Checked = true;
            cmbDate.Value = DateTime.Today.Date;
            cmbTime.Value = DateTime.Now.TimeOfDay;
        }


        private void cmdAccept_Click(object sender, EventArgs e)
        {
            // Adds the time span's ticks to the date. A date at midnight plus a time of 19:58:46
            // gives that date at 19:58:46.
            if (m_chkSetServerDateTime.Checked)
                frmMain.GetInstance().LaunchCommunications(new DeviceCommands(Orders.Clock_SetDateTime, null));
            else
                frmMain.GetInstance().LaunchCommunications(new DeviceCommands(Orders.Clock_SetDateTime,
                                                                              cmbDate.Value.AddTicks(cmbTime.Value.Ticks)));

            Close();
            m_instance = null;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void m_chkSetServerDateTime_CheckedChanged(object sender, EventArgs e)
        {
            // The pickers are disabled while the box is ticked, because their values are not sent
            // then.
            gbSetDateTime.Enabled = (!m_chkSetServerDateTime.Checked);
        }
    }
}
