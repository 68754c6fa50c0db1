/*
 * Delegate signature for handlers notified when a terminal is added.
 */
namespace Communication
{
    public delegate void TerminalAdded(object sender, TerminalAddedEventArgs e);
}
