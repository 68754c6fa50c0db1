/*
 * Delegate signature for handlers notified of a connection status change.
 */
namespace Communication
{
    public delegate void ConnectionStatusChanged(object sender, ConnectionStatusChangedEventArgs e);
}
