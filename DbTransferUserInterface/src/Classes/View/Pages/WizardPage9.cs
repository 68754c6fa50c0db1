using System;
using Wizard;

namespace DbTransferUserInterface.Classes.View.Pages
{
    /// <summary>
    /// The wizard's end after a failed transfer: it shows the error.
    /// </summary>
    public class WizardPage9 : WizardPage
    {
        private Exception m_error;

        public WizardPage9(WizardBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
        }

        /// <summary>
        /// Set from the transfer's thread as well.
        /// </summary>
        public Exception DataSource
        {
            get { return m_error; }
            set
            {
                m_error = value;
                if (InvokeRequired)
                    BeginInvoke(new Action(ShowError));
                else
                    ShowError();
            }
        }

        private void ShowError()
        {
            TextDescription = Language.ErrorTexts.ErrorHappenedInTransfer + "\r\n\r\n" + m_error.Message;
        }
    }
}
