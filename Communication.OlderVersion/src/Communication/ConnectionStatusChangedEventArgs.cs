/*
 * Immutable event data pairing a connection flag with a device ID string, both set once in the
 * constructor.
 */
namespace Communication
{
    public class ConnectionStatusChangedEventArgs
    {
        private bool _connected;

        public bool Connected
        {
            get { return _connected; }
        }
        private string _deviceId;

        public string DeviceId
        {
            get { return _deviceId; }
        }

        public ConnectionStatusChangedEventArgs(bool connected, string deviceId)
        {
            _connected = connected;
            _deviceId = deviceId; 

        }
    }
}
