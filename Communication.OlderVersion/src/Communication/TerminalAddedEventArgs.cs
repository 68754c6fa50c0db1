/*
 * Event data holding the added Terminal, set in the constructor and exposed read-only through
 * DeviceData.
 */
namespace Communication
{
    public class TerminalAddedEventArgs
    {
        private Terminal _deviceData;
        public TerminalAddedEventArgs(Terminal deviceData)
        {
            _deviceData = deviceData;
        }

        public Terminal DeviceData
        {
            get { return _deviceData; }
        }
    }
}
