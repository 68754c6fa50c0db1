/*
 * Progress page of the transfer wizard: it lays out a label and a 0 to 100 bar, and the transfer
 * pushes text and percentage into them through UpdateViewWithPercentage, the only place where Next
 * gets enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Wizard;

namespace DbTransferUserInterface.Classes.View.Pages
{
    /// <summary>
    /// Shows the transfer's progress; Previous stays off, and Next comes on when the transfer
    /// reports 100 % (its end or its error).
    /// </summary>
    public class WizardPage7 : WizardPage
    {
        private Label m_lblProgress;
        private System.Windows.Forms.ProgressBar m_pbProgress;

        public WizardPage7(WizardBase parent)
            : base(parent)
        {
            m_lblProgress = new Label { Name = "m_lblProgress", Location = new Point(24, 150), Size = new Size(452, 40), BackColor = Color.Transparent };
            m_pbProgress = new System.Windows.Forms.ProgressBar { Name = "m_pbProgress", Location = new Point(24, 195), Size = new Size(452, 22), Minimum = 0, Maximum = 100 };
            Controls.Add(m_lblProgress);
            Controls.Add(m_pbProgress);
            // Both are brought to the front so they draw above any control the base page already
            // holds.
            m_lblProgress.BringToFront();
            m_pbProgress.BringToFront();
            TextDescription = "The data is being transferred. Please, wait until the transfer ends.";
            StatePrevious = WizardButtonState.Disabled;
            StateNext = WizardButtonState.Disabled;
        }

        /// <summary>
        /// Called from the transfer's thread as well.
        /// </summary>
        public void UpdateViewWithPercentage(string msg, int percentage)
        {
            if (InvokeRequired)
            {
                // BeginInvoke posts the same call to the UI thread and returns at once without
                // waiting; there InvokeRequired is false and the body below runs.
                BeginInvoke(new Action<string, int>(UpdateViewWithPercentage), msg, percentage);
                return;
            }
            m_lblProgress.Text = msg;
            // The bar only takes values from 0 to 100, so 120 shows as 100 and -5 as 0.
            m_pbProgress.Value = Math.Max(0, Math.Min(100, percentage));
            if (percentage >= 100)
            {
                // Once a value of 100 or more has arrived, nothing here disables Next again.
                StateNext = WizardButtonState.Enabled;
            }
        }
    }
}
