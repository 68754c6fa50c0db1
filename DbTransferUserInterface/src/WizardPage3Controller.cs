/*
 * Handles the origin company selection page. It requires at least one company and records the
 * chosen codes in the model. It then routes the wizard either to the conflict page, filled with
 * the clashing pairs and the forbidden destination codes, or straight to page 6.
 */
using System;
using DrasaNix;
using DbTransferUserInterface.Classes.View.Pages;
using DbTransferUserInterface.Classes.View;

namespace DbTransferUserInterface
{
    class WizardPage3Controller : GeneralWizardController  
    {
        private WizardPage3 m_page;
        private WizardPage5 m_page5;
        private WizardPage6 m_page6;
        private DBTransferModelProvider m_model;

        public WizardPage3Controller(WizardPage3 page3, WizardPage5 page5, WizardPage6 page6, DBTransferModelProvider model)
        {
            m_page = page3;
            m_page5 = page5;
            m_page6 = page6;
            m_model = model;
            m_page.NextPage = m_page5;
            m_page.DoNext += new EventHandler(m_page3_DoNext);
        }

        private void m_page3_DoNext(object sender, EventArgs e)
        {
            m_page.State = DoNext();
        }

        public bool DoNext()
        {
            var companies = m_page.DataSource;
            // An empty selection shows a message and blocks moving on, leaving the model's
            // selection unchanged.
            var state = companies.Count > 0;
            if (!state)
            {
                ShowMessage(Language.ErrorTexts.NoLiteCompaniesSelected);
                return state;
            }

            m_model.AddOriginCompaniesToSelection(companies);

            // NextPage is reassigned on every pass according to the result of the latest check.
            if (CheckConflictsWithCompanyCodes())
            {
                m_page.NextPage = m_page5;
                m_page5.DataSource = new ConflictedCompaniesDataView()
                {
                    ConflictedCompanies = m_model.GetCompanyCodeConflictHandler().ConflictedCompanies,
                    ForbiddenCompanyCodes = m_model.GetCompanyModel().GetCompaniesCodesFromDB()
                };
                return state;
            }
            m_page.NextPage = m_page6;
            return state;
        }

        private bool CheckConflictsWithCompanyCodes()
        {
            CompanyCodeConflictHandler companyCodeConflictHandler = m_model.GetCompanyCodeConflictHandler();
            OriginCompanySelector selector = m_model.GetLiteCompaniesSelector();
            // The count covers the handler's entire stored list after this call has added any new
            // clashes.
            return companyCodeConflictHandler.GetConflictedCompanies(selector.SelectedCompanies).Count > 0;
        }
    }
}
