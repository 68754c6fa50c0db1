/*
 * Delegate matching OnEnrollFinger: the integer enroll number, finger index, action result and
 * template length, in that order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnEnrollFingerEventHandler([In] int EnrollNumber, [In] int FingerIndex, [In] int ActionResult, [In] int TemplateLength);
}
