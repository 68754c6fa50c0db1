using System.ComponentModel;
using Shared.Common;

namespace CommonData.Devices
{
    public enum DeviceType
    {
        /// <summary>
        /// AttendanceAccess has a description but no Label.
        /// </summary>
        [Label("acc"), Description("access mode")]
        AccessOnly = 0,
        [Description("mixed mode")]
        AttendanceAccess = 1,
        [Label("att"), Description("attendance mode")]
        AttendanceOnly = 2,
    }
}
