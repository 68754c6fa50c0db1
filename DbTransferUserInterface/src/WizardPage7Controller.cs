/*
 * Runs the transfer on a BackgroundWorker when page 7's action fires, so the UI thread is not
 * blocked. The worker builds a TransferDbProcess and forwards its progress to the page. When the
 * transfer reports an error, the wizard is redirected to page 9 with the exception as that page's
 * data; otherwise the next page stays page 8.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using DrasaNix;
using DbTransferUserInterface.Classes.View.Pages;
using DbTransferUserInterface.Classes.Data;
using DbTransferUserInterface.Classes.View;

namespace DbTransferUserInterface
{
    class WizardPage7Controller : GeneralWizardController
    {
        private WizardPage7 m_page;
        private WizardPage8 m_page8;
        private WizardPage9 m_page9;
     
        private DBTransferModelProvider m_model;

        private BackgroundWorker m_bw;

        public WizardPage7Controller(WizardPage7 page7, WizardPage8 page8, WizardPage9 page9, DBTransferModelProvider model)
        {
            m_page = page7;
            m_page8 = page8;
            m_page9 = page9;
            m_model = model;
            m_page.NextPage = m_page8;
            m_page.DoAction += new EventHandler(m_page7_DoAction);
            m_bw = new BackgroundWorker();
            m_bw.DoWork += new DoWorkEventHandler(m_bw_DoWork);
        }

        void m_bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                TransferDbProcess transferProcess = new TransferDbProcess(m_model);
                transferProcess.TransferProgressChanged += new ProgressChanged(m_page.UpdateViewWithPercentage);
                transferProcess.ErrorEvent += new DBTransfer.Classes.Transfer.ErrorDelegate(transferProcess_ErrorEvent);
                // The UI culture captured on the calling thread is applied to the worker thread,
                // so localized texts produced during the transfer use the same culture as the
                // interface.
                Thread.CurrentThread.CurrentUICulture = (CultureInfo)e.Argument;
                transferProcess.StartDBTransferProcess();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                m_page.NextPage = m_page9;
            }
        }

        void transferProcess_ErrorEvent(object sender, Exception e)
        {
            m_page.NextPages.Clear();
            m_page.NextPage = m_page9;
            m_page9.DataSource = e;
            // After an error the progress display is set to 100 with an error text.
            m_page.UpdateViewWithPercentage(Language.ErrorTexts.ErrorHappenedInTransfer, 100);
        }

        private void m_page7_DoAction(object sender, EventArgs e)
        {
            // BackgroundWorker throws InvalidOperationException from RunWorkerAsync while a
            // previous run is still busy, so a second action during a transfer fails.
            m_bw.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
        }
    }
}
