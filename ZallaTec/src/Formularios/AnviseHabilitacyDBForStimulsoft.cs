using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;

namespace ZallaTec.Formularios
{
    /// <summary>
    /// Dialog that previews a report built from its own data set, used by the antipanic report
    /// screen while no shared report data set (CommonData.ThreadSafeVariables) is there.
    /// </summary>
    public class AnviseHabilitacyDBForStimulsoft : Form
    {
        private StiViewerControl m_stiViewerCtrl;

        public AnviseHabilitacyDBForStimulsoft()
        {
            m_stiViewerCtrl = new StiViewerControl { Dock = DockStyle.Fill, Name = "m_stiViewerCtrl" };
            Controls.Add(m_stiViewerCtrl);
            ClientSize = new Size(924, 500);
            StartPosition = FormStartPosition.CenterParent;
            Load += AnviseHabilitacyDBForStimulsoft_Load;
        }

        /// <summary>Builds the report again (the screen's RedrawReport).</summary>
        public RedrawReport_DS RedrawReport { get; set; }

        public StiReport Report { get; set; }

        /// <summary>The report's data, which the report (GeneralReport.GetReport) has registered.</summary>
        public DataSet DataSet { get; set; }

        private void AnviseHabilitacyDBForStimulsoft_Load(object sender, EventArgs e)
        {
            if (Report == null)
                return;
            Report.Render(false);
            m_stiViewerCtrl.Report = Report;
        }
    }
}
