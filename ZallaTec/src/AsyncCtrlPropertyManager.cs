/*
 * Shows or hides the sender, which must be a DrasaNix.ProgressBar, according to
 * args.CtrlVisibility.
 */
using System.Windows.Forms;

namespace ZallaTec
{
    public class AsyncCtrlPropertyManager
    {
        public static void ChangeCtrlVisibility(object obj, CtrlEventArgs args)
        {
            (obj as DrasaNix.ProgressBar).Visible = args.CtrlVisibility;
        }
    }
}
