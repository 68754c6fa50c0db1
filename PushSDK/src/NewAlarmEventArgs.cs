using System;

using CommonData.PushSDK;

namespace PushSDK
{
    /// <summary>
    /// Datos de la alarma que se recibe
    /// </summary>
    public class NewAlarmEventArgs : EventArgs 
    {
        /// <summary>
        /// Set once in the constructor, so the event exposes the alarm read-only.
        /// </summary>
        private Alarm m_alarm;
        /// <summary>Alarma</summary>
        public Alarm Alarm { get { return m_alarm; } }

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        /// <param name="alarm">Alarma recibida</param>
        public NewAlarmEventArgs(Alarm alarm)
        {
            m_alarm = alarm;
        }
    }
}
