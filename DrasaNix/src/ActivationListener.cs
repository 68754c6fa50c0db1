using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// Listens to the messages of the form that owns an open ComboBox list and closes the list
    /// when the application loses activation, or when Escape is pressed on the combo.
    /// </summary>
    public class ActivationListener : NativeWindow, IMessageFilter
    {
        private const int WM_ACTIVATEAPP = 0x001C;
        private const int WM_KEYDOWN = 0x0100;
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

        /// <summary>
        /// The key messages pass here while the list is open (the form's handle assigned).
        /// </summary>
        protected override void OnHandleChange()
        {
            if (Handle != System.IntPtr.Zero) Application.AddMessageFilter(this);
            else Application.RemoveMessageFilter(this);
        }

        /// <summary>
        /// Escape on the combo closes its open list only: the key taken here makes no Escape
        /// character, whose KeyPress closes the form (Template).
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN || (Keys)(int)m.WParam != Keys.Escape || !_owner.DroppedDown || m.HWnd != _owner.Handle)
                return false;
            _owner.DroppedDown = false;
            return true;
        }
    }
}
