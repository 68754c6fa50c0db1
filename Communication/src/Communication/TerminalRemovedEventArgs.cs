/*
 * Carries the Terminal data of a removed device. DeleteDevice captures it before removing the
 * handler.
 */
namespace Communication
{
    using CommonData;

    public class TerminalRemovedEventArgs
    {
        private Terminal _deviceData;

        public TerminalRemovedEventArgs (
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
