namespace PushSDK
{
    /// <summary>
    /// Data about a device's detected push protocol version. This class does not derive from
    /// EventArgs.
    /// </summary>
    public class NewPushProtocolEventArgs
    {
        private string m_serialNumber;
		private int m_pushProtocol;
		private string m_ip;

        /// <summary>
        /// Número de serie del dispositivo detectado
        /// </summary>
        public string DeviceSN { get { return m_serialNumber; } }

        /// <summary>
        /// IP del dispositivo detectado
        /// </summary>
        public string DeviceIP { get { return m_ip; } set { m_ip = value; } }
		
        /// <summary>
        /// Protocolo Push que detecta el dispositivo
        /// </summary>
        public int PushVersion { get { return m_pushProtocol; } }

        /// <summary>
        /// The serial number and protocol are fixed at construction.
        /// </summary>
        public NewPushProtocolEventArgs(string serialNumber, int pushProtocol)
        {
            m_serialNumber = serialNumber;
			m_pushProtocol = pushProtocol;
        }

    }
}
