/*
 * Two event-argument classes with the same shape, each holding the Terminal passed to its
 * constructor and exposing it read-only; one signals an addition, the other a removal.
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
