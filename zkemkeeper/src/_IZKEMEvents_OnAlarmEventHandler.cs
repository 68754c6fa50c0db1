/*
 * Delegate matching OnAlarm's three integers. ComVisible false keeps it out of COM exports.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnAlarmEventHandler([In] int AlarmType, [In] int EnrollNumber, [In] int Verified);
}
