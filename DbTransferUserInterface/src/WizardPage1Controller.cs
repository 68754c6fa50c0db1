/*
 * Handles the page where the origin software is chosen. On Next, it stores the choice in the
 * model, which rebuilds the origin database settings, and passes those settings to the connection
 * page as its starting values.
 */
using System;
using DrasaNix;
using DbTransferUserInterface.Classes.View.Pages;
namespace DbTransferUserInterface
{
    class WizardPage1Controller 
    {
        private WizardPage1 m_page;
        private WizardPage2 m_page2;
        private DBTransferModelProvider m_model;

        public WizardPage1Controller(WizardPage1 page1, WizardPage2 page2, DBTransferModelProvider model)
        {
            m_model = model;
            m_page = page1;
            m_page2 = page2;
            m_page.NextPage = m_page2;
            m_page.DoNext += new EventHandler(m_page1_DoNext);
            m_page.CurrentSoftware = model.DestinationSoftwareType;
        }

        private void m_page1_DoNext(object sender, EventArgs e)
        {
            m_model.OriginSoftwareType = m_page.SelectedSoftware;
            // Must come after the assignment above, because that setter is what rebuilds
            // OriginDbSettings.
            m_page2.DataSource = m_model.OriginDbSettings;
        }
    }
}
