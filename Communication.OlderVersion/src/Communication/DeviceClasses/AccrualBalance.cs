namespace Communication.DeviceClasses
{
    /// <summary>
    /// This is a value type, so assigning or passing a balance copies it. Setting a property on a
    /// copy taken from a list or property leaves the stored balance unchanged.
    /// </summary>
    public struct AccrualBalance
    {
        private Utils.Period m_period;
        private string m_accrualId;
        private int m_totalTime;

        /// <summary>
        /// Period of the balance
        /// </summary>
        public Utils.Period Period
        {
            get
            {
                return m_period;
            }
            set
            {
                m_period = value;
            }
        }

        /// <summary>
        /// Accrual Id of the balance
        /// </summary>
        public string AccrualId
        {
            get
            {
                return m_accrualId;
            }
            set
            {
                m_accrualId = value;
            }
        }

        /// <summary>
        /// Total time of the balance
        /// </summary>
        public int TotalTime
        {
            get
            {
                return m_totalTime;
            }
            set
            {
                m_totalTime = value;
            }
        }

    }
}
