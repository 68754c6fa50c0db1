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

        // Kinds the terminal handlers skip the access settings for; no file gives their stored
        // numbers.
        IP_DB = 4,
        Zem560 = 5,
        // A reader, which the USB import of employees leaves out of its terminals; no file gives
        // its stored number, so it follows the others.
        Reader = 6,

        // The kinds of push terminal and of push protocol variant that the listener's answers and
        // the listener sample name; no label, so no reported mode is read as one of them.
        gDMS = 100,
        Ingresstar = 101,
        MelraVan = 102,
        Basic = 103,
        Full = 104,
        ZK = 105,
        MTK = 106,
    }
}
