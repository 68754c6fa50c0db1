/*
 * Links page 6 to page 7 as its next page, without handling any page event.
 */
using DrasaNix;
using DbTransferUserInterface.Classes.View.Pages;

namespace DbTransferUserInterface
{
    class WizardPage6Controller
    {
        private WizardPage6 m_page;
        private WizardPage7 m_page7;

        public WizardPage6Controller(WizardPage6 page6, WizardPage7 page7)
        {
            m_page = page6;
            m_page7 = page7;
            m_page.NextPage = m_page7;
        }
    }
}
