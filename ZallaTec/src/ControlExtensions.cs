/*
 * Lets an Action be passed straight to Control.Invoke, which runs it on the control's UI thread.
 */
using System;
using System.Windows.Forms;

namespace ZallaTec
{
    public static class ControlExtensions
    {
        public static void Invoke(this Control Control, Action Action)
        {
            // The cast selects the Delegate overload of Control.Invoke.
            Control.Invoke((Delegate)Action);
        }
    }
}
