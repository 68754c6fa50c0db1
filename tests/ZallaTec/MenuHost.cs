using System.Windows.Forms;

namespace Tests.ZallaTec
{
    /// <summary>
    /// A shown MDI window of the program's kind (DrasaNix.Template) for the windows the main
    /// window's menu items open. An item makes its window an MDI child of the main window, which
    /// is not shown here, and Mono neither shows a child of a hidden MDI window nor one taken back
    /// out of it: the child is moved here, where it is shown as the main window would show it.
    /// </summary>
    internal sealed class MenuHost : DrasaNix.Template
    {
        public MenuHost()
        {
            IsMdiContainer = true;
            Show();
        }

        public T Take<T>(T form) where T : Form
        {
            form.MdiParent = this;
            form.Show();
            return form;
        }
    }
}
