/*
 * Task result that also carries a string collection exposed as DeletedIncidents; it stays null
 * until a caller sets it.
 */
using System.Collections.Specialized;
using Communication.DeviceClasses;

namespace BrabeTro
{
    public class UpdateIncidentResultItem : TaskExecResultItem
    {
        private StringCollection m_szDeleted;

        public StringCollection DeletedIncidents
        {
            get { return m_szDeleted; }
            set { m_szDeleted = value; }
        }
    }
}
