using System.Reflection;
using BD;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The main window is one per program (frmMain.GetInstance), and the program's state is static:
    /// a window an earlier test disposed is dropped, so the next is made anew as a new start makes it.
    /// </summary>
    internal static class MainWindow
    {
        private static readonly FieldInfo Instance = typeof(frmMain).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic);
        // Under Mono every WindowsFormsSynchronizationContext posts (a BackgroundWorker's end among
        // them) to one control, made on the first thread that made a control.
        private static readonly FieldInfo InvokeControl = typeof(System.Windows.Forms.WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);

        /// <summary>
        /// The program's windows and their workers' ends on this thread, as on the program's one UI
        /// thread: under Mono the control the posts go to is made again here when an earlier test's
        /// thread made it.
        /// </summary>
        public static void RunOnThisThread()
        {
            var control = InvokeControl?.GetValue(null) as System.Windows.Forms.Control;
            if (control == null || !control.InvokeRequired)
                return;
            control = new System.Windows.Forms.Control();
            control.CreateControl();
            InvokeControl.SetValue(null, control);
        }

        public static frmMain Open(DbManagerBase manager)
        {
            RunOnThisThread();
            if ((Instance.GetValue(null) as frmMain)?.IsDisposed == true)
                Instance.SetValue(null, null);
            return frmMain.GetInstance(manager);
        }
    }
}
