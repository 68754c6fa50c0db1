/*
 * Immutable event data pairing a device id with its connected flag. Both values are set once in
 * the constructor and exposed read-only.
 */
namespace Communication
{
    public class ConnectionStatusChangedEventArgs
    {
        private bool _connected;
        private string _deviceId;

        public ConnectionStatusChangedEventArgs ( bool connected , string deviceId )
        {
            _connected = connected;
            _deviceId = deviceId;
        }

        public bool Connected
        {
            get { return _connected; }
        }

        public string DeviceId
        {
            get { return _deviceId; }
        }
    }
}
