using Wizard;

namespace DbTransferUserInterface.Classes.View.Pages
{
    /// <summary>
    /// The wizard's end after a transfer that went through.
    /// </summary>
    public class WizardPage8 : WizardPage
    {
        public WizardPage8(WizardBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
            TextDescription = "The transfer has ended: the chosen companies are now in the destination database.";
        }
    }
}
