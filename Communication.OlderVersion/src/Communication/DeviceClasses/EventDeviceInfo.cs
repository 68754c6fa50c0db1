namespace Communication.DeviceClasses
{
    /// <summary>
    /// Estructura que representa a un evento almacenado en el terminal
    /// </summary>
    public struct EventDeviceInfo
    {
        #region Miembros
        /// <summary>
        /// This is a value type, so a default event has a null code and description and OpensDoor
        /// false. Edits made to a copy are not written back.
        /// </summary>
        private string m_code; // Codigo
        private string m_description;  // Descripcion del evento
        private bool m_opensDoor; // true si el evento abre la puerta, falso si no
        #endregion

        #region Prpiedades

        /// <summary>
        /// Código del evento
        /// </summary>
        public string Code
        {
            get { return m_code; }
            set
            {
                m_code = value;
            }
        }

        /// <summary>
        /// Descripción del evento
        /// </summary>
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// Propiedad que informa si el evento abre la puerta o no. True si es asi.
        /// </summary>
        public bool OpensDoor
        {
            get { return m_opensDoor; }
            set { m_opensDoor = value; }
        }
        #endregion

    }
}
