/*
 * Immutable record of a deleted card: the employee ID, device serial number and device IP, all
 * kept as text, set once by the constructor and exposed only through read-only properties.
 */
using System;

namespace CommonData.PushSDK
{
    public class DeletedCard
    {
        String m_employeeId;
        String m_deviceSN;
        String m_deviceIp;

        public String EmployeeID
        {
            get
            {
                return this.m_employeeId;
            }
        }

        public String DeviceSN
        {
            get
            {
                return this.m_deviceSN;
            }
        }

        public String DeviceIP
        {
            get
            {
                return this.m_deviceIp;
            }
        }

        /// <summary>
        /// The userId argument becomes EmployeeID. No argument is checked, so null or empty text is
        /// stored as given.
        /// </summary>
        public DeletedCard(String userId, String deviceSN, String deviceIp)
        {
            this.m_employeeId = userId;
            this.m_deviceSN = deviceSN;
            this.m_deviceIp = deviceIp;
        }
    }
}
