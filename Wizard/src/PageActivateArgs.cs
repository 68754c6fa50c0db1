using System;

namespace Wizard
{
    /// <summary>
    /// Arguments of a page's DoAction, DoNext and DoClose events: the page that raised them.
    /// </summary>
    public class PageActivateArgs : EventArgs
    {
        public PageActivateArgs(WizardPage page)
        {
            Page = page;
        }

        public WizardPage Page { get; private set; }
    }
}
