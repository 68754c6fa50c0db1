using System;

using CommonData.PushSDK;

namespace PushSDK
{
    /// <summary>
    /// Datos de la configuración recibida
    /// </summary>
    public class NewConfigurationEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only through Config.
        /// </summary>
        private ConfigurationModifiedValue m_config;

        /// <summary>Configuración</summary>
        public ConfigurationModifiedValue Config { get { return m_config; } }

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        /// <param name="config">Configuración recibida.</param>
        public NewConfigurationEventArgs(ConfigurationModifiedValue config)
        {
            m_config = config;
        }
    }
}
