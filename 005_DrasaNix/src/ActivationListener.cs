using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// Listens to the messages of the form that owns an open ComboBox list and closes the list
    /// when the application loses activation.
    /// </summary>
    public class ActivationListener : NativeWindow
    {
        private const int WM_ACTIVATEAPP = 0x001C;
        private readonly ComboBox _owner;

        public ActivationListener(ComboBox owner)
        {
            _owner = owner;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_ACTIVATEAPP && m.WParam == System.IntPtr.Zero && _owner.DroppedDown)
                _owner.DroppedDown = false;
        }
    }
}
