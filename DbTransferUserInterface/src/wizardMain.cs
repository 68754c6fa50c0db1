using System;
using Wizard;

namespace DbTransferUserInterface
{
    /// <summary>
    /// The transfer wizard's window. WizardMainController creates its pages after it; the first
    /// page is shown when the window loads.
    /// </summary>
    public class wizardMain : WizardBase
    {
        public wizardMain()
        {
            Text = Language.PageTexts.PateTitle;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Start();
        }
    }
}
