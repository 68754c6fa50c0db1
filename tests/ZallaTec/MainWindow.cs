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

        public static frmMain Open(DbManagerBase manager)
        {
            if ((Instance.GetValue(null) as frmMain)?.IsDisposed == true)
                Instance.SetValue(null, null);
            return frmMain.GetInstance(manager);
        }
    }
}
