using System.Collections.Generic;
using System.Windows.Forms;

namespace Wizard
{
    /// <summary>
    /// Window of a wizard. Each WizardPage registers itself here when it is created; Start shows
    /// the first page, and MovePage hides the current page and shows another one.
    /// </summary>
    public class WizardBase : Form
    {
        private readonly List<WizardPage> _pages = new List<WizardPage>();

        public WizardBase()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>The page on show, or null before Start.</summary>
        public WizardPage CurrentPage { get; private set; }

        /// <summary>
        /// Called by each page's constructor: the page is added, hidden, to the window.
        /// </summary>
        public void PageCreated(WizardPage page)
        {
            _pages.Add(page);
            page.Location = new System.Drawing.Point(0, 0);
            Controls.Add(page);
        }

        /// <summary>
        /// Shows the Begin page (or the first page created) and sizes the window to it.
        /// </summary>
        public void Start()
        {
            WizardPage first = _pages.Find(p => p.PageType == WizardPageType.Begin);
            if (first == null && _pages.Count > 0) first = _pages[0];
            if (first == null) return;
            ClientSize = first.Size;
            MovePage(first, false);
        }

        public void MovePage(WizardPage page)
        {
            MovePage(page, true);
        }

        /// <summary>
        /// Moving forward records the current page as the new page's PreviousPage, so Previous
        /// walks back the way the user came. Callable from a worker thread.
        /// </summary>
        public void MovePage(WizardPage page, bool forward)
        {
            if (page == null) return;
            if (InvokeRequired)
            {
                Invoke(new System.Action<WizardPage, bool>(MovePage), page, forward);
                return;
            }
            if (forward && CurrentPage != null) page.PreviousPage = CurrentPage;
            WizardPage previous = CurrentPage;
            CurrentPage = page;
            if (previous != null) previous.Visible = false;
            page.Visible = true;
            page.BringToFront();
        }
    }
}
