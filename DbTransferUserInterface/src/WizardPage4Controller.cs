/*
 * Handles a destination database page. It validates the input, tests the connection, offers to
 * create the database when it is missing, and then routes to the conflict page or to page 6. When
 * the user agrees to create the database, the conflict check is skipped and the wizard goes to
 * page 6. Unlike the other controllers, the constructor sets no NextPage; it is set only after a
 * successful DoNext.
 */
using System;
using System.Collections.Generic;
using DrasaNix;
using DbTransferUserInterface.Classes.View.Pages;
using DbTransferUserInterface.Classes.View;
using BD;

namespace DbTransferUserInterface
{
    class WizardPage4Controller : GeneralWizardController  
    {
        private WizardPage4 m_page;
        private WizardPage5 m_page5;
        private WizardPage6 m_page6;
        private DBTransferModelProvider m_model;
        /// <summary>
        /// Set by the user's answer to the create-database question; cleared on each DoNext.
        /// </summary>
        private bool m_databaseMustBeCreated;

        public WizardPage4Controller(WizardPage4 page4, WizardPage5 page5, WizardPage6 page6, DBTransferModelProvider model)
        {
            m_page = page4;
            m_page5 = page5;
            m_page6 = page6;
            m_model = model;
            m_page.DoNext += new EventHandler(m_page4_DoNext);
        }

        private void m_page4_DoNext(object sender, EventArgs e)
        {
            m_page.State = DoNext();
        }

        public bool DoNext()
        {
            // Reset first, so an answer from an earlier pass cannot skip the conflict check.
            m_databaseMustBeCreated = false;
            bool state = m_page.ValidateDataInView();
            if (state)
            {
               state = TestDatabaseConfigurationWithWaitWindow();
            }

            // When validation or the test fails, NextPage keeps its previous value and the page
            // cannot advance.
            if (state)
            {
                // Because of short-circuit evaluation, when the database will be created
                // CheckConflictsWithCompanyCodes is not called and no destination codes are
                // loaded.
                if (!m_databaseMustBeCreated && CheckConflictsWithCompanyCodes())
                {
                    m_page.NextPage = m_page5;
                    m_page5.DataSource = new ConflictedCompaniesDataView()
                    {
                        ConflictedCompanies = m_model.GetCompanyCodeConflictHandler().ConflictedCompanies,
                        ForbiddenCompanyCodes = m_model.GetCompanyModel().GetCompaniesCodesFromDB()
                    };
                }
                else
                {
                    m_page.NextPage = m_page6;
                }
            }

            return state;
        }

        private bool CheckConflictsWithCompanyCodes()
        {
            CompanyCodeConflictHandler companyCodeConflictHandler = m_model.GetCompanyCodeConflictHandler();
            OriginCompanySelector selector = m_model.GetLiteCompaniesSelector();
            return companyCodeConflictHandler.GetConflictedCompanies(selector.SelectedCompanies).Count > 0;
        }

        private bool TestDatabaseConfigurationWithWaitWindow()
        {
            DatabaseTestResult result = (DatabaseTestResult)WaitWindow.Show(TestDBConnection, Language.Texts.TestingConnectionWithDatabase, new object[] { m_page.DataSource });
            bool state = result.IsValidConfig;
            if (!state)
            {
                ShowMessage(result.Message);
            }
            else if (!result.DatabaseExists)
            {
                // The settings work but the database is missing, so the user decides. For example,
                // a test failing with code "6" reaches here; answering Yes sets state true and the
                // flag true, which leads to page 6, while No leaves state false and blocks moving
                // on.
                state = CreateDatabase();
            }
            return state;
        }

        private bool CreateDatabase()
        {
            bool state = ShowMessageWithQuestion(Language.Texts.CreateDatabase, Language.Texts.CreateDatabaseCaption);
            m_databaseMustBeCreated = state;
            return state;
        }

        private void TestDBConnection(object sender, WaitWindowEventArgs e)
        {
            DbSettings settings = (DbSettings)((List<object>)e.Arguments)[0];
            // Index 0 of the returned argument list is the settings passed to WaitWindow.Show
            // above.
            e.Result = m_model.TestDBConnection(settings);
        }
    }
}
