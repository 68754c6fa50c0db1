using System.Windows.Forms;
using Shared.Common;

namespace MivaNor
{
    /// <summary>
    /// The punch test window that the main program opens, instead of its login and main window,
    /// when started with the "test" argument. Nothing in the program says what the window holds:
    /// it is an empty one, shown until it is closed.
    /// </summary>
    public class frmTestPunches : Form
    {
        public static void Open(SoftwareType softwareType)
        {
            using (frmTestPunches form = new frmTestPunches())
            {
                form.ShowDialog();
            }
        }
    }
}
