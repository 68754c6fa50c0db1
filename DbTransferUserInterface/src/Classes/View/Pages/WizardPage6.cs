/*
 * Wizard page with no controls or logic of its own. Each constructor forwards to the matching base
 * constructor and runs the designer setup, which applies its localized resources.
 */
using Wizard;

namespace DbTransferUserInterface.Classes.View.Pages
{
    public partial class WizardPage6 : WizardPage
    {
        #region Construction Area

        public WizardPage6()
            : base()
        {
            InitializeComponent();
        }

        public WizardPage6(WizardBase parent)
            : base(parent)
        {
            InitializeComponent();
        }

        public WizardPage6(WizardBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
            InitializeComponent();
        }

        #endregion
    }
}
