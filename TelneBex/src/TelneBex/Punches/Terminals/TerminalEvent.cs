/*
 * Holds one forced-incident rule: a terminal, day type and incident code that apply to punches
 * inside a Desde to Hasta time window. The managers build instances from TERM_INC_VAL rows, and
 * Create builds one from explicit values. Save writes an instance back to the same table.
 */
namespace TelneBex.Punches.Terminals
{
    using System;
    using NorreTra.ExtensionMethods;
    using ExtensionMethods;
    using BD;

    public class TerminalEvent
    {
        private TimeSpan m_fromTime;
        private TimeSpan m_toTime;
        private string m_eventId;
        private string m_dayTypeId;
        private string m_deviceId;

        public TimeSpan FromTime
        {
            get { return m_fromTime; }
            set { m_fromTime = value; }
        }

        public TimeSpan ToTime
        {
            get { return m_toTime; }
            set { m_toTime = value; }
        }

        public string EventId
        {
            get { return m_eventId; }
            set { m_eventId = value; }
        }

        public string DayTypeId
        {
            get { return m_dayTypeId; }
            set { m_dayTypeId = value; }
        }

        public string DeviceId
        {
            get { return m_deviceId; }
            set { m_deviceId = value; }
        }

        /// <summary>
        /// Requires distinct bounds and non-empty codes. The managers do not check this when
        /// loading, and they treat a loaded row with equal bounds as a 24-hour window.
        /// </summary>
        public bool IsValidTerminalEvent
        {
            get
            {
                return m_fromTime != m_toTime &&
                       !string.IsNullOrEmpty(m_eventId) &&
                       !string.IsNullOrEmpty(m_dayTypeId) &&
                       !string.IsNullOrEmpty(m_deviceId);
            }
        }

        public static TerminalEvent Create(string deviceId, string eventId, string dayTypeId, TimeSpan fromTime, TimeSpan toTime)
        {
            return new TerminalEvent { DeviceId = deviceId, EventId = eventId, DayTypeId = dayTypeId, FromTime = fromTime, ToTime = toTime };
        }

        /// <summary>
        /// Bounds are written with ToDatabaseString and read back by the managers with ToTimeSpan.
        /// The row joins the caller's transaction and is not committed here.
        /// </summary>
        public bool Save(string companyId, BD.IDB transaction)
        {
            bool result;
            string[] fields = new string[] { "IdTerminal", "Desde", "Hasta", "IdTipoDia", "IdIncidencia" };
            string[] values = new string[] { m_deviceId, m_fromTime.ToDatabaseString(), m_toTime.ToDatabaseString(), m_dayTypeId, m_eventId };
            // Guardar
            result = transaction.TransactionSave("TERM_INC_VAL" + companyId, fields, values);
            return result;
        }
    }
}
