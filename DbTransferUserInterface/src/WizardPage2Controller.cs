/*
 * Validates the origin connection page and loads the origin companies for the next page. On Next,
 * the input is validated and the connection is tested behind a wait window. Only when the test
 * passes are the settings saved in the model and the companies read, and the page may advance only
 * if at least one company was found. A failure at any step shows a message and keeps the user on
 * the page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaNix;
using DbTransferUserInterface.Classes.Data;
using DbTransferUserInterface.Classes.View.Pages;
using DbTransferUserInterface.Classes.View;
using BD;

namespace DbTransferUserInterface
{
    class WizardPage2Controller :GeneralWizardController
    {
        private WizardPage2 m_page;
        private WizardPage3 m_page3;
        private DBTransferModelProvider m_model;
        public WizardPage2Controller(WizardPage2 page2, WizardPage3 page3, DBTransferModelProvider model)
        {
            m_page = page2;
            m_page3 = page3;
            m_model = model;
            m_page.NextPage = m_page3;
            m_page.DoNext += new EventHandler(m_page2_DoNext);
        }

        private void m_page2_DoNext(object sender, EventArgs e)
        {
            m_page.State = DoNext();
        }

        private bool DoNext()
        {            
           var state =  m_page.ValidateDataInView();
            if (state)
            {
                var settings = m_page.DataSource;
                state = TestDatabaseConfigurationWithWaitWindow();
                if (state)
                {
                    m_model.OriginDbSettings = m_page.DataSource;
                    try
                    {
                        CompanyProvider provider = new CompanyProvider(m_model);
                        List<CompanyNode> nodes = provider.GetCompaniesFromDb();
                        // Finding zero companies blocks moving on, but the empty list is still
                        // handed to the next page.
                        state = nodes.Count > 0;
                        m_page3.DataSource = nodes;

                        if (!state)
                        {
                            ShowMessage(Language.ErrorTexts.NoCompaniesToExportOnDatabase);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any error while reading companies blocks moving on and shows that
                        // error's message.
                        state = false;
                        ShowMessage(ex.Message);
                    }
                }
            }

            return state;
        }

        private bool TestDatabaseConfigurationWithWaitWindow()
        {
            // The test runs through WaitWindow with the page settings as its single argument, and
            // the returned object is unboxed back to the struct.
            DatabaseTestResult result = (DatabaseTestResult)WaitWindow.Show(TestDBConnection, Language.Texts.TestingConnectionWithDatabase, new object[] { m_page.DataSource });
            // Only IsValidConfig is read here, so a missing database still passes this check.
            bool state = result.IsValidConfig;
            if (!state)
            {
                ShowMessage(result.Message);
            }

            return state;
        }

        private void TestDBConnection(object sender, WaitWindowEventArgs e)
        {
            
            // The wait window hands the arguments back as a list of objects, so index 0 is the
            // settings passed above.
            DbSettings settings = (DbSettings)((List<object>)e.Arguments)[0];
            e.Result = m_model.TestDBConnection(settings);
        }

    }
}
