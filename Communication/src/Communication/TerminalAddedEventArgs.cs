/*
 * Carries the Terminal data of a handler that was just registered;
 * CommunicationManagerBase.RaiseEvents builds it.
 */
namespace Communication
{
    using CommonData;
    using Communication.DeviceHandlers;
    using System.Collections.Concurrent;

    public class TerminalAddedEventArgs
    {
        private Terminal _deviceData;

        public TerminalAddedEventArgs ( 
                                        Terminal deviceData
                                        )
        {
            _deviceData = deviceData;
        }

        public Terminal DeviceData
        {
            get { return _deviceData; }
        }
    }
}
