/*
 * Plain value type holding an accrual identifier, the period it applies to and an integer total
 * time. Each property reads or writes its backing field directly with no validation, and as a
 * struct the whole value is copied on assignment.
 */
using Utils;

namespace Communication.DeviceClasses
{
    public struct AccrualBalance
    {
        #region TypeFields
        private Period m_period;
        private string m_accrualId;
        private int m_totalTime;
        #endregion TypeFields

        #region TypeProperties
        public Period Period
        {
            get { return this.m_period; }
            set { this.m_period = value; }
        }

        public string AccrualId
        {
            get { return this.m_accrualId; }
            set { this.m_accrualId = value; }
        }

        public int TotalTime
        {
            get { return this.m_totalTime; }
            set { this.m_totalTime = value; }
        }
        #endregion TypeProperties
    }
}
