using System;

namespace PushSDK
{
    /// <summary>
    /// Excepción derivada de <see cref="System.ApplicationException"/> usada en operaciones relacionadas con el log
    /// </summary>
    public class LogException : ApplicationException
    {
        #region Constructors
        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        /// <param name="msg">Mensaje de la excepción</param> 
        public LogException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        /// <param name="msg">Mensaje</param>
        /// <param name="inner">Excepción</param>
        public LogException(string msg, Exception inner) : base(msg, inner)
        {
        }
        #endregion
    }

    /// <summary>
    /// Excepción derivada de <see cref="LogException"/> usada para la creación del log de errores
    /// </summary>
    public class OpenErrorLogException : LogException
    {
        #region Constructors
        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        /// <param name="msg">Mensaje de la excepción</param> 
        public OpenErrorLogException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        /// <param name="msg">Mensaje</param>
        /// <param name="inner">Excepción</param>
        public OpenErrorLogException(string msg, Exception inner) : base(msg, inner)
        {
        }
        #endregion
    }

    /// <summary>
    /// Excepción derivada de <see cref="LogException"/> usada para guardar lo log en archivo
    /// </summary>
    internal class SaveErrorLogException : LogException
    {
        #region Constructors
        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        /// <param name="msg">Mensaje de la excepción</param> 
        public SaveErrorLogException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        /// <param name="msg">Mensaje</param>
        /// <param name="inner">Excepción</param>
        public SaveErrorLogException(string msg, Exception inner) : base(msg, inner)
        {
        }
        #endregion
    }
}
