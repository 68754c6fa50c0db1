using System.Net;
using CommonData.PushSDK;

namespace PushSDK
{
    /// <summary>
    /// Datos del evento que indica que se han recibido las opciones recibidas en el dispositivo
    /// </summary>
    public class OptionsEventArgs
    {
        private Options m_options;
        private bool m_reboot;

        /// <summary>
        /// The options are kept by reference. DeviceIP reads them on every access.
        /// </summary>
        public OptionsEventArgs(Options options, bool changingMode)
        {
            m_options = options;
            m_reboot = changingMode;
        }
        /// <summary>
        /// Opciones recibidas en el dispositivo 
        /// </summary>
        public Options Options { get { return m_options; } }

        /// <summary>
        /// Ip del dispositivo
        /// </summary>
        public IPAddress DeviceIP
        {
            get
            {
				// Returns IPAddress.None both when the IPAddress option is missing and when its
				// value cannot be parsed. m_options must not be null.
				return m_options.HasOption(OptionType.IPAddress) ? 
                    IPAddress.TryParse(m_options[OptionType.IPAddress].Value, out IPAddress ipAddress) 
                        ? ipAddress : IPAddress.None : IPAddress.None;
            }
        }

        /// <summary>
        /// Indica si el terminal tiene activado el flag Rebooteo
        /// </summary>
        public bool Reboot { get { return m_reboot; } }
    }
}
