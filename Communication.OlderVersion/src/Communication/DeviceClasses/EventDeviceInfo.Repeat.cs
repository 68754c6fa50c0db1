/*
 * Mutable value type for one device incident: its code, its description and whether it opens the
 * door. Because it is a struct, a copy read from a list changes independently of the list element.
 */
namespace Communication.DeviceClasses
{
    public struct EventDeviceInfo
    {
        private string m_code;
        private string m_description;
        private bool m_opensDoor;
        
        public string Code
        {
            get { return this.m_code; }
            set { this.m_code = value; }
        }

        public string Description
        {
            get { return this.m_description; }
            set { this.m_description = value; }
        }

        public bool OpensDoor
        {
            get { return this.m_opensDoor; }
            set { this.m_opensDoor = value; }
        }
    }
}
