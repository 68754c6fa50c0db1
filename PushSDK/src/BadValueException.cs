using System;

namespace PushSDK
{
    /// <summary>
    /// Excepción derivada de <see cref="OptionException"/> usada en la validación del valor de las opciones del log de errores
    /// </summary>
    public class BadValueException : OptionException
    {
        /// <summary>
        /// Both values are fixed at construction; the properties expose no setters, so they cannot
        /// change afterwards.
        /// </summary>
        private int m_errorCode;
        private Enum m_option;

        /// <summary>
        /// Código de error
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return this.m_errorCode;
            }
        }

        /// <summary>
        /// Opción referenciada
        /// </summary>
        public Enum Option
        {
            get
            {
                return this.m_option;
            }
        }

        #region Constructors
        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        /// <param name="msg">Mensaje</param>
        /// <param name="errorCode">Código de error</param>
        /// <param name="option">Opción</param>
        public BadValueException(string msg, int errorCode, Enum option) : base(msg)
        {
            // The option is kept as the base Enum type, so any option enumeration can be reported
            // and callers must cast it back to inspect it.
            this.m_errorCode = errorCode;
            this.m_option = option;
        }
        #endregion
    }
}
