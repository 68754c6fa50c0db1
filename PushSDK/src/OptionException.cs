using System;

namespace PushSDK
{
    /// <summary>
    /// Excepción derivada de <see cref="System.ApplicationException"/> usada en operaciones relacionadas con las opciones
    /// </summary>
    public class OptionException : ApplicationException
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        /// <param name="msg">Mensaje</param> 
        public OptionException(string msg) : base(msg) { }

        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        /// <param name="msg">Mensaje</param>
        /// <param name="inner">Excepción</param>
        public OptionException(string msg, Exception inner) : base(msg, inner) { }
    }

    /// <summary>
    /// Excepción derivada de <see cref="OptionException"/> usada en la creación de opciones del log de errores
    /// </summary>
    public class BadOptionException : OptionException
    {
        #region Constructors 
        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        /// <param name="msg">Mensaje</param> 
        public BadOptionException(string msg) : base(msg) { }
        #endregion
    }
}
