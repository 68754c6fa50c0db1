/*
 * Delegate signature for handlers notified when a terminal is removed.
 */
namespace Communication
{
    public delegate void TerminalRemoved(object sender, TerminalRemovedEventArgs e);
}
