/*
 * Pairs an employee id with a message body. Being a struct, it is copied on assignment and when
 * passed, so setting properties on a copy leaves the original unchanged; both strings are null by
 * default.
 */
namespace Communication.DeviceClasses
{
    public struct MessageDeviceInfo
    {
        #region Private members

        private string m_employeeId;
        private string m_messageBody;
        #endregion
        #region Public properties

        public string EmployeeId
        {
            get
            {
                return m_employeeId;
            }
            set
            {
                m_employeeId = value;
            }
        }
        public string MessageBody
        {
            get
            {
                return m_messageBody;
            }
            set
            {
                m_messageBody = value;
            }
        }
        #endregion
    }
}
