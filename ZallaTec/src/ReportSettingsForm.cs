/*
 * Builds the settings form of a report type whose subclass supplies the staff lists and the
 * viewer, with everything else handled through the screen passed to the constructor. The
 * constructor lays out the saved-setup list, the screen and four buttons. Load gives the screen
 * its lists, clears it and lists the current user's setups. Picking a row loads that setup into
 * the screen. Save and Delete act through the screen and then reload the list so that rows still
 * match m_reports. Show builds the report and opens the viewer only when it has rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using DrasaNix;
using NorreTra.Databases;
using NorreTra.Reports;
using TelneBex;
using TelneBex.Reports;
using ZallaTec.Idioma;

namespace ZallaTec
{
    /// <summary>
    /// The settings form of a report (reports menu): the saved setups of the current user, the
    /// report's screen that edits one, and the button that shows the report in its viewer.
    /// </summary>
    public abstract class ReportSettingsForm : EnterpriseTemplate
    {
        /// <summary>
        /// The screen given to the constructor, kept through its interface; the Show handler casts
        /// it back to ReportSelectionControl, which holds because only the constructor sets it.
        /// </summary>
        private IReportSelectionControl m_currentReport;
        /// <summary>
        /// Runs parallel to m_reportList: row i of the list is the setup at m_reports[i], and
        /// LoadSavedReports rebuilds both in the same pass.
        /// </summary>
        private List<GeneralReport> m_reports = new List<GeneralReport>();
        private ReportManager m_reportManager;
        private ListBox m_reportList;
        private Button m_cmdNew;
        private Button m_cmdSave;
        private Button m_cmdDelete;
        private Button m_cmdShow;

        protected ReportSettingsForm(string title, ReportSelectionControl screen)
        {
            Text = title;
            ClientSize = new System.Drawing.Size(860, 460);
            // Bound to the static company id and software type read from Template when the form is
            // built.
            m_reportManager = new ReportManager(DrasaNix.Template.companyId, DrasaNix.Template.m_softwareType);

            m_reportList = new ListBox();
            m_reportList.SetBounds(10, 10, 200, 400);
            m_reportList.SelectedIndexChanged += new EventHandler(m_reportList_SelectedIndexChanged);
            m_reportList.KeyDown += new KeyEventHandler(m_reportList_KeyDown);
            Controls.Add(m_reportList);

            // Placed just right of the list, which starts at x 10 and is 200 wide, leaving a 10
            // pixel gap.
            screen.Location = new System.Drawing.Point(220, 10);
            Controls.Add(screen);
            m_currentReport = screen;

            // The buttons sit in one row at y 420, below the 400-high list, 110 apart; each is 100
            // wide, so the gaps are 10.
            m_cmdNew = AddButton("New", 220, new EventHandler(m_cmdNew_Click));
            m_cmdSave = AddButton("Save", 330, new EventHandler(m_cmdSave_Click));
            m_cmdDelete = AddButton("Delete", 440, new EventHandler(m_cmdDelete_Click));
            m_cmdShow = AddButton("Show", 550, new EventHandler(m_cmdShow_Click));

            Load += new EventHandler(ReportSettingsForm_Load);
        }

        /// <summary>
        /// Gives the screen its employee, department and centre lists.
        /// </summary>
        protected abstract void FillScreenItems(ImageComboItem[] employees, ImageComboItem[] departments, ImageComboItem[] centers);

        /// <summary>
        /// Shows the report built from the screen in this report's viewer.
        /// </summary>
        protected abstract void OpenViewer(ReportSelectionControl control);

        private Button AddButton(string text, int x, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, 420, 100, 28);
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The screen being edited.
        /// </summary>
        public IReportSelectionControl CurrentReport
        {
            get { return m_currentReport; }
        }

        private void ReportSettingsForm_Load(object sender, EventArgs e)
        {
            ImageComboItem[] employees, departments, centers;
            // A list whose lookup returns false is passed as null, so FillScreenItems must accept
            // null for any of the three.
            FillScreenItems(ComboManager.GetEmployeeComboItems(out employees) ? employees : null,
                ComboManager.GetComboItems(out departments, ComboItems.Department) ? departments : null,
                ComboManager.GetComboItems(out centers, ComboItems.Center) ? centers : null);
            m_currentReport.ClearScreen();
            // A failed load keeps the form open with an empty list and shows the error text.
            if (!LoadSavedReports())
            {
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the current user's saved setups of this report type.
        /// </summary>
        private bool LoadSavedReports()
        {
            try
            {
                // Cleared first so that reloading after a save or delete does not repeat titles.
                m_reportList.Items.Clear();
                m_reports = m_reportManager.LoadReports(m_currentReport.ReportTypeId, UserInfo.Id);
                foreach (GeneralReport report in m_reports)
                {
                    m_reportList.Items.Add(report.Title);
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception becomes false, and each caller decides whether to report it.
                return false;
            }
        }

        private void m_reportList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = m_reportList.SelectedIndex;
            // The bounds test skips index -1, which comes from ClearSelected; the id test avoids
            // reloading the setup already on screen.
            if (index >= 0 && index < m_reports.Count && m_reports[index].ReportId != m_currentReport.SelectedReportId)
            {
                m_currentReport.LoadReport(m_reports[index].ReportId);
            }
        }

        private void m_reportList_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must be exactly Delete, so Shift+Delete, whose KeyData is Delete|Shift, does
            // nothing.
            if (e.KeyData == Keys.Delete)
            {
                DeleteReport();
            }
        }

        private void m_cmdNew_Click(object sender, EventArgs e)
        {
            m_currentReport.ClearScreen();
            // This fires SelectedIndexChanged with index -1, which the handler ignores, so the
            // blank screen is kept.
            m_reportList.ClearSelected();
        }

        private void m_cmdSave_Click(object sender, EventArgs e)
        {
            // The list is reloaded only when Save succeeds; either failure shows the same error
            // box.
            if (!m_currentReport.Save() || !LoadSavedReports())
            {
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void m_cmdDelete_Click(object sender, EventArgs e)
        {
            DeleteReport();
        }

        /// <summary>
        /// Only a saved setup is deleted, after the user says yes.
        /// </summary>
        private void DeleteReport()
        {
            // A new, unsaved setup is never deleted and gets no prompt; the question comes before
            // Delete, so answering No changes nothing.
            if (!m_currentReport.NewRecord
                && MessageBox.Show(MessageBoxText.DeleteCurrentRecord, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                && m_currentReport.Delete())
            {
                m_currentReport.ClearScreen();
                LoadSavedReports();
            }
        }

        /// <summary>
        /// Builds the report from the screen and shows it in the report's viewer.
        /// </summary>
        private void m_cmdShow_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            bool shown = m_currentReport.ShowReport();
            Cursor = Cursors.Default;
            if (!shown)
            {
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // With no rows the viewer is not opened and no message is shown.
            if (!m_currentReport.HasRows)
            {
                return;
            }
            OpenViewer((ReportSelectionControl)m_currentReport);
        }
    }
}
