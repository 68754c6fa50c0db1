// Stand-in for Stimulsoft's StiViewerControl (Stimulsoft.Report.Viewer): the control that previews a report.
// It shows the report's title and each rendered table of its registered data in a plain grid; the page,
// panel and toolbar options the suite sets are kept but change nothing.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Stimulsoft.Report.Viewer
{
    public class StiViewerControl : UserControl
    {
        private readonly Label m_title = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold) };
        private readonly FlowLayoutPanel m_tables = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        private StiReport m_report;
        private int m_zoom = 100;

        public StiViewerControl()
        {
            Controls.Add(m_tables);
            Controls.Add(m_title);
        }

        public StiReport Report
        {
            get => m_report;
            set
            {
                if (m_report != null)
                    m_report.RenderedChanged -= OnRendered;
                m_report = value;
                if (m_report != null)
                    m_report.RenderedChanged += OnRendered;
                ShowReport();
            }
        }

        public StiPageViewMode PageViewMode { get; set; }

        public StiGuiStandardStyle Style { get; set; }

        public bool ShowBookmarksPanel { get; set; }

        public bool ShowCloseButton { get; set; }

        public bool ShowOpen { get; set; }

        public bool ShowPageDelete { get; set; }

        public bool ShowPageDesign { get; set; }

        public bool ShowPageNew { get; set; }

        public bool ShowSendEMail { get; set; }

        public bool ShowThumbsPanel { get; set; }

        public bool ShowToolbar { get; set; }

        public bool ShowZoom { get; set; }

        public bool ThumbsPanelEnabled { get; set; }

        /// <summary>Sets the zoom, in percent, of the grids' text.</summary>
        public void SetZoom(int percent)
        {
            m_zoom = percent > 0 ? percent : 100;
            ShowReport();
        }

        /// <summary>Opens the search of the grids: the grid that holds the text asked for gets the cell selected.</summary>
        public void InvokeToolFind()
        {
            using (Form ask = new Form { Text = "Find", Size = new Size(320, 110), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                TextBox text = new TextBox { Dock = DockStyle.Top };
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                ask.Controls.Add(text);
                ask.Controls.Add(ok);
                ask.AcceptButton = ok;
                if (ask.ShowDialog(this) == DialogResult.OK)
                    Find(text.Text);
            }
        }

        /// <summary>Selects the first cell whose text holds the given text; false when none does.</summary>
        internal bool Find(string value)
        {
            // Each search starts again from the first grid, so asking twice for the same text
            // selects the same cell; Stimulsoft's find panel can step on to the next match.
            foreach (Control control in m_tables.Controls)
            {
                if (!(control is DataGridView grid))
                    continue;
                foreach (DataGridViewRow row in grid.Rows)
                    foreach (DataGridViewCell cell in row.Cells)
                        if (!string.IsNullOrEmpty(value) && Convert.ToString(cell.Value).IndexOf(value, StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            grid.CurrentCell = cell;
                            grid.Focus();
                            return true;
                        }
            }
            return false;
        }

        public override void Refresh()
        {
            ShowReport();
            base.Refresh();
        }

        private void OnRendered(object sender, EventArgs e) => ShowReport();

        private void ShowReport()
        {
            m_tables.Controls.Clear();
            m_title.Text = m_report?.Title ?? string.Empty;
            if (m_report == null)
                return;
            float size = 8.25f * m_zoom / 100f;
            foreach (DataTable table in m_report.RenderedTables)
            {
                DataGridView grid = new DataGridView
                {
                    DataSource = table,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                    Font = new Font(FontFamily.GenericSansSerif, size),
                    Width = Math.Max(200, m_tables.ClientSize.Width - 25),
                    Height = Math.Max(120, m_tables.ClientSize.Height - 10)
                };
                m_tables.Controls.Add(grid);
            }
        }
    }
}
