/*
 * Applies the user's chosen target codes from the conflict page to the shared conflict handler,
 * and lets the page move on to page 6 only when every pair is accepted.
 */
using System;

using DrasaNix;
using DbTransferUserInterface.Classes.View.Pages;
using DBTransfer.Classes;


namespace DbTransferUserInterface
{
    class WizardPage5Controller : GeneralWizardController
    {
        private WizardPage5 m_page;
        private WizardPage6 m_page6;
        private DBTransferModelProvider m_model;

        public WizardPage5Controller(WizardPage5 page5, WizardPage6 page6, DBTransferModelProvider transferModel)
        {
            m_page = page5;
            m_page6 = page6;
            m_model = transferModel;
            m_page.NextPage = m_page6;
            m_page.DoNext += new EventHandler(m_page5_DoNext);
        }

        private void m_page5_DoNext(object sender, EventArgs e)
        {
            try
            {
                ResolveConflicts();                
                m_page.State = true;
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                m_page.State = false;
            }
        }

        private void ResolveConflicts()
        {
            CompanyCodeConflictHandler handler = m_model.GetCompanyCodeConflictHandler();
            // Pairs are applied in order; if one throws, the pairs before it stay applied, the
            // error message is shown and the page does not advance.
            foreach (ConflictedCompany company in m_page.DataSource.ConflictedCompanies)
            {
                handler.SetConflictedCompany(company);
            }
        }
    }
}
