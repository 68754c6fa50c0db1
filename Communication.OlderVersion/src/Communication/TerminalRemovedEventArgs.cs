/*
 * Event data holding the removed Terminal, set in the constructor and exposed read-only through
 * DeviceData.
 */
namespace Communication
{
    public class TerminalRemovedEventArgs
    {
        private Terminal _deviceData;
        public TerminalRemovedEventArgs(Terminal deviceData)
        {
            _deviceData = deviceData;
        }

        public Terminal DeviceData
        {
            get { return _deviceData; }
        }

    }
}
