using System;
using System.Net;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Structure that stores information about device alarms.
    /// </summary>
    public struct Alarm
    {
        private String m_serial;
        private IPAddress m_ip;
        private AlarmType m_alarm;
        private String m_date;

        /// <summary>
        /// Device serial number.
        /// </summary>
        public String DeviceSN
        {
            get
            {
                return this.m_serial;
            }
        }

        /// <summary>
        /// Device IP.
        /// </summary>
        public IPAddress DeviceIP
        {
            get
            {
                return this.m_ip;
            }
        }

        /// <summary>
        /// Device alarm type.
        /// </summary>
        public AlarmType AlarmType
        {
            get
            {
                return this.m_alarm;
            }
        }

        public Alarm(String serial, IPAddress ip, AlarmType alarm, String date)
        {
            this.m_serial = serial;
            this.m_ip = ip;
            this.m_alarm = alarm;
            this.m_date = date;
        }
    }
}
