/*
 * Builds the transfer wizard form and its pages, and connects the page controllers to the shared
 * transfer model. GetWizard creates the form first, then the ten pages, then sets their texts,
 * then creates the controllers. The controllers set each page's next page, so they must be created
 * after all pages exist. Page 0 leads to 1, 2 and 3. Page 3 goes to 5 when codes conflict and to 6
 * otherwise. Page 5 leads to 6 and then 7, and page 7 ends on 8, or on 9 after an error.
 */
using Wizard;
using DrasaNix;
using DbTransferUserInterface.Classes.View.Pages;
using DbTransferUserInterface.Language;

namespace DbTransferUserInterface
{
    public class WizardMainController : GeneralWizardController
    {
        private DBTransferModelProvider m_transferModel;
        private wizardMain m_wizardBase;

        private WizardPage0 m_page0 ;
        private WizardPage1 m_page1 ;
        private WizardPage2 m_page2 ;
        private WizardPage3 m_page3 ;
        private WizardPage4 m_page4 ;
        private WizardPage5 m_page5 ;
        private WizardPage6 m_page6 ;
        private WizardPage7 m_page7 ;
        private WizardPage8 m_page8 ;
        private WizardPage9 m_page9 ;

        private WizardPage0Controller m_page0Controller;
        private WizardPage1Controller m_page1Controller;
        private WizardPage2Controller m_page2Controller;
        private WizardPage3Controller m_page3Controller;
        private WizardPage4Controller m_page4Controller;
        private WizardPage5Controller m_page5Controller;
        private WizardPage6Controller m_page6Controller;
        private WizardPage7Controller m_page7Controller;
       

        public WizardMainController(DBTransferModelProvider transferModel)
        {
            m_transferModel = transferModel;
        }

        /// <summary>
        /// Each call rebuilds the form, the pages and the controllers from scratch.
        /// </summary>
        public System.Windows.Forms.Form GetWizard()
        {
            StartView();
            return m_wizardBase;
        }

        private void StartView()
        {
            CreateWizardBase();
            CreatePages();
            SetTextsIntoPages();
            CreatePageControllers();
        }

        private void SetTextsIntoPages()
        {
            // Every page shares one title; only the first page gets a description, which has the
            // destination software name inserted through string.Format.
            var title = PageTexts.PateTitle;
            m_page0.TextDescription = ReplaceSoftwareNameInText(PageTexts.Page0Description);
            m_page0.TextTitle = title;
            m_page1.TextTitle = title;
            m_page2.TextTitle = title;
            m_page3.TextTitle = title;
            m_page4.TextTitle = title;
            m_page5.TextTitle = title;
            m_page6.TextTitle = title;
            m_page7.TextTitle = title;
            m_page8.TextTitle = title;
            m_page9.TextTitle = title;
        }

        private string ReplaceSoftwareNameInText(string text)
        {
            return string.Format(text, GetSoftwareName());
        }

        private string GetSoftwareName()
        {
            // An Enterprise destination gets the enterprise product name; every other software
            // type gets the small-business name.
            if(m_transferModel.DestinationSoftwareType == Shared.Common.SoftwareType.Enterprise)
            {
                return "VelsaFen Enterprise";
            }
            else
            {
                return "VelsaFen Small Business";
            }
        }

        private void CreatePageControllers()
        {
            // Each controller receives the pages it may move to; pages 3 and 7 get two candidates
            // because their next page depends on the outcome.
            m_page0Controller = new WizardPage0Controller(m_page0, m_page1);
            m_page1Controller = new WizardPage1Controller(m_page1, m_page2, m_transferModel);
            m_page2Controller = new WizardPage2Controller(m_page2, m_page3, m_transferModel);
            m_page3Controller = new WizardPage3Controller(m_page3, m_page5, m_page6, m_transferModel);
            m_page5Controller = new WizardPage5Controller(m_page5, m_page6, m_transferModel);
            m_page6Controller = new WizardPage6Controller(m_page6, m_page7);
            m_page7Controller = new WizardPage7Controller(m_page7, m_page8, m_page9, m_transferModel);
        }

        private void CreateWizardBase()
        {
            m_wizardBase = new wizardMain();
        }

        private void CreatePages()
        {
            // The first page is marked as the beginning; pages 8 and 9 are both end pages, and
            // page 7 sends the wizard to page 9 when the transfer reports an error.
            m_page0 = new WizardPage0(m_wizardBase, WizardPageType.Begin);
            m_page1 = new WizardPage1(m_wizardBase);
            m_page2 = new WizardPage2(m_wizardBase);
            m_page3 = new WizardPage3(m_wizardBase);
            m_page4 = new WizardPage4(m_wizardBase);
            m_page5 = new WizardPage5(m_wizardBase);
            m_page6 = new WizardPage6(m_wizardBase);
            m_page7 = new WizardPage7(m_wizardBase);
            m_page8 = new WizardPage8(m_wizardBase,WizardPageType.End);
            m_page9 = new WizardPage9(m_wizardBase, WizardPageType.End);
        }
    }
}
