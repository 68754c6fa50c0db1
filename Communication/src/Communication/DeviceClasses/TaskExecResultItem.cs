using System;
using Communication.DeviceClasses;
using BrabeTro;
using NorreTra.Communication;

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Class used to representing the result of execute a terminal task
    /// </summary>
    public class TaskExecResultItem
    {
        #region Atributos
        /// <summary>
        /// Orden a la cual este Resultado hace referencia
        /// </summary>
        public Orders Order { get; set; }

        /// <summary>
        /// Mensaje extendido informativo del resultado
        /// </summary>
        protected string m_szMsg = string.Empty;

        /// <summary>
        /// Resultado de la tarea
        /// </summary>
        protected bool m_bOk;

        /// <summary>
        /// ID del Device que ejecuto la tarea
        /// </summary>
        protected string m_szTerminalId = string.Empty;

        /// <summary>
        /// Mensaje de Resultado para el LOG de Devices
        /// </summary>
        protected LogMessage m_logMsg;
        #endregion

        #region Propiedades
        /// <summary>
        /// Mensaje extendido informativo del resultado
        /// </summary>
        public string Message
        {
            get
            {
                return m_szMsg;
            }
            set
            {
                m_szMsg = value;
            }
        }

        /// <summary>
        /// Resultado de la tarea
        /// </summary>
        public bool Ok 
        {
            get
            {
                return m_bOk;
            }
            set
            {
                m_bOk = value;
            }
        }

        /// <summary>
        /// Mensaje de Resultado para el LOG de Devices
        /// </summary>
        public LogMessage LogMsg
        {
            get
            {
                return m_logMsg;
            }
            set
            {
                m_logMsg = value;
            }
        }


        /// <summary>
        /// ID del Device que ejecuto la tarea
        /// </summary>
        public string TerminalId
        {
            get
            {
                return m_szTerminalId;
            }
            set
            {
                m_szTerminalId = value;
            }
        }

        /// <summary>
        /// DataItem vacio
        /// </summary>
        public bool IsEmpty
        { 
            get
            {
                // An item counts as empty while its log message is still LogMessage.Empty, which
                // is the enum's first member and so the field default. Ok and Message are not
                // checked.
                return ( m_logMsg == LogMessage.Empty );
            }
        }

        #endregion

        #region Metodos
        /// <summary>
        /// Convertir Resultado en un Terminal Log
        /// </summary>
        /// <returns></returns>
        public virtual TerminalLog ToTerminalLog()
        {
            TerminalLog terLog = new TerminalLog
            {
                DateAndTime = DateTime.Now,
                DeviceId = m_szTerminalId,
                Id = Guid.NewGuid(),
                order = Order,
                messageId = m_logMsg
            };
            return terLog;
        }
        #endregion


    }
}
