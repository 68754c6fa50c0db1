/*
 * Task result that also carries a punch count, stored in one field and exposed read-write through
 * PunchesCount.
 */
using Communication.DeviceClasses;

namespace BrabeTro
{
    public class DownloadCheckResultItem : TaskExecResultItem
    {
        private int m_nPunches;

        public int PunchesCount
        {
            get { return m_nPunches; }
            set { m_nPunches = value; }
        }

    }
}
