using System;
using System.Net;

namespace PushSDK
{
    /// <summary>
    /// Datos del evento de aparición de nuevo dispositivo
    /// </summary>
    public class NewDeviceEventArgs : EventArgs 
    {
        /// <summary>
        /// Both values are set once in the constructor and are not validated.
        /// </summary>
        private string m_serial;
        /// <summary>Número de serie del dispositivo</summary>
        public string SN { get { return m_serial; } }

        private IPAddress m_ip;
        /// <summary>IP del dispositivo</summary>
        public IPAddress IP { get { return m_ip; } }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="serial">Número de serie del dispositivo</param>
        /// <param name="ip">IP del nuevo dispositivo</param>
        public NewDeviceEventArgs(string serial, IPAddress ip)
        {
            m_serial = serial;
            m_ip = ip;
        }
    }
}
