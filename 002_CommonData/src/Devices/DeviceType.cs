using System.ComponentModel;
using Shared.Common;

namespace CommonData.Devices
{
    public enum DeviceType
    {
        /// <summary>
        /// AttendanceAccess has a description but no Label.
        /// </summary>
        /// <summary>
        /// No type is reported: the company has no reader plugin.
        /// </summary>
        NONE = -1,
        [Label("acc"), Description("access mode")]
        AccessOnly = 0,
        [Description("mixed mode")]
        AttendanceAccess = 1,
        [Label("att"), Description("attendance mode")]
        AttendanceOnly = 2,
        [Description("face recognition mode")]
        FaceRecon = 3,
    }
}
