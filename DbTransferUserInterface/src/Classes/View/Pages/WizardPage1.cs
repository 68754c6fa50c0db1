/*
 * Builds a wizard page with two radio buttons, Lite checked by default, and maps the choice to a
 * Software value. Setting CurrentSoftware rewrites the page description for the target edition.
 */
using System.Drawing;
using System.Windows.Forms;
using CommonData.DbTransfer;
using Shared.Common;
using Wizard;

namespace DbTransferUserInterface.Classes.View.Pages
{
    /// <summary>
    /// Asks for the edition whose database is moved: Lite or Pro.
    /// </summary>
    public class WizardPage1 : WizardPage
    {
        private RadioButton m_rbLite;
        private RadioButton m_rbPro;
        private SoftwareType m_currentSoftware;

        public WizardPage1(WizardBase parent)
            : base(parent)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_rbLite = new RadioButton { Name = "m_rbLite", Text = "VelsaFen Lite", Location = new Point(40, 130), Size = new Size(400, 24), Checked = true, BackColor = Color.Transparent };
            m_rbPro = new RadioButton { Name = "m_rbPro", Text = "VelsaFen Pro", Location = new Point(40, 160), Size = new Size(400, 24), BackColor = Color.Transparent };
            Controls.Add(m_rbLite);
            Controls.Add(m_rbPro);
            m_rbLite.BringToFront();
            m_rbPro.BringToFront();
        }

        /// <summary>
        /// The edition being moved into, named in the page's description.
        /// </summary>
        public SoftwareType CurrentSoftware
        {
            get { return m_currentSoftware; }
            set
            {
                m_currentSoftware = value;
                // Any type other than Enterprise is described as Small Business.
                TextDescription = string.Format("Choose the edition whose database is moved into VelsaFen {0}:",
                    value == SoftwareType.Enterprise ? "Enterprise" : "Small Business");
            }
        }

        public Software SelectedSoftware
        {
            // Pro is reported whenever Lite is not checked, so the result is always one of the two
            // values.
            get { return m_rbLite.Checked ? Software.ZKTimeLite : Software.ZKTimePro; }
            set
            {
                // Any value other than ZKTimeLite selects Pro.
                m_rbLite.Checked = value == Software.ZKTimeLite;
                m_rbPro.Checked = !m_rbLite.Checked;
            }
        }
    }
}
