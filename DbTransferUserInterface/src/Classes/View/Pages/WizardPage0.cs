using Wizard;

namespace DbTransferUserInterface.Classes.View.Pages
{
    /// <summary>
    /// The wizard's first page: its title and description, which the main controller sets.
    /// </summary>
    public class WizardPage0 : WizardPage
    {
        public WizardPage0(WizardBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
        }
    }
}
