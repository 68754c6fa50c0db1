using System.Windows.Forms;

namespace Communication
{
    /// <summary>
    /// Handles a warning of a terminal, to be shown as a message box.
    /// </summary>
    public delegate void WarningOccuredEventHandler(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
}
