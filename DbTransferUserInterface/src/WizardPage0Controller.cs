/*
 * Links the welcome page to the software-selection page and sets the page's State to true whenever
 * Next is pressed, so it never blocks moving on.
 */
using System;
using System.Windows.Forms;
using DrasaNix;
using DbTransferUserInterface.Classes.View.Pages;

namespace DbTransferUserInterface
{
    class WizardPage0Controller
    {
        private WizardPage0 m_page;

        public WizardPage0Controller(WizardPage0 page0, WizardPage1 page1)
        {
            m_page = page0;
            m_page.NextPage = page1;
            m_page.DoNext += new EventHandler(m_page_DoNext);
        }

        void m_page_DoNext(object sender, EventArgs e)
        {
            m_page.State = true;
        }
    }
}
