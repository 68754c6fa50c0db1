/*
 * Holds one allowed-incident rule, made of a terminal, a day type and an incident code, and can
 * write it as a row of the company's TERM_INC_PERMI table.
 */
namespace TelneBex.Punches.Terminals
{
    /// <summary>
    /// As a struct, its default value has all three codes null, which is how the terminal event
    /// managers tell that a FirstOrDefault lookup found nothing.
    /// </summary>
    public struct TerminalAllowedEvent 
    {
        private string m_eventId;
        private string m_dayTypeId;
        private string m_deviceId;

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

        public bool IsValidTerminalAllowedEvent
        {
            get
            {
                return !string.IsNullOrEmpty(m_eventId) &&
                       !string.IsNullOrEmpty(m_dayTypeId) &&
                       !string.IsNullOrEmpty(m_deviceId);
            }
        }

        /// <summary>
        /// Adds the row through the caller's transaction, with fields and values paired by
        /// position; commit or rollback is left to the caller.
        /// </summary>
        public bool Save(string companyId, BD.IDB transaction)
        {
            bool result;
            string[] fields = new string[] { "IdTerminal", "IdTipoDia", "IdIncidencia" };
            string[] values = new string[] { m_deviceId, m_dayTypeId, m_eventId };
            // Guardar
            result = transaction.TransactionSave("TERM_INC_PERMI" + companyId, fields, values);
            return result;
        }
    }
}
