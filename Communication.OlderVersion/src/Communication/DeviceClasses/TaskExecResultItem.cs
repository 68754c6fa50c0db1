using System;
using CommonData.Devices;
using NorreTra.Communication;
namespace Communication.DeviceClasses
{
    /// <summary>
    /// Item del resultado de una tarea
    /// </summary>
    public class TaskExecResultItem
    {
        #region Members

        /// <summary>
        ///  Mensaje
        /// </summary>
        protected string m_szMsg = string.Empty;

        /// <summary>
        /// Mensaje de manera codificada
        /// </summary>
        protected LogMessage m_logMsg;

        /// <summary>
        /// Id de terminal
        /// </summary>
        protected string m_szTerminalId = string.Empty;

        /// <summary>
        /// Si se completó o no la tarea
        /// </summary>
        protected bool m_bOk;

        #endregion
        #region Propiedades

        /// <summary>
        /// This holds the enum's zero value until assigned; CreateTaskResultItem always assigns it.
        /// </summary>
        public Orders Order { get; set; }

        /// <summary>
        /// Mensaje que retorna el dispositivo como resultado de la operaión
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
        /// Indicador de si se pudo o o no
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
        /// Mensaje codificado como resultado de la operación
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
        /// Terminal que ejecutó la operación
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
        /// Only the coded message is checked, not Message or Ok. A new item has LogMessage.Empty,
        /// the zero value, so it counts as empty until LogMsg is set.
        /// </summary>
        public bool IsEmpty
        {
            get { return m_logMsg == LogMessage.Empty; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// The log gets the local current time and a new Id. Order, the counters and CompanyId stay
        /// at their defaults (enum zero, 0 and null). It is virtual so subclasses can fill in more.
        /// </summary>
        public virtual TerminalLog ToTerminalLog()
        {
            return new TerminalLog
            {
                DateAndTime = DateTime.Now,
                DeviceId = m_szTerminalId,
                Id = Guid.NewGuid(),
                messageId = m_logMsg
            };
        }
        #endregion
    }
}
