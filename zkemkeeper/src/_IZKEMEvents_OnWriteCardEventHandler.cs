/*
 * Delegate matching OnWriteCard: enroll number, action result and length, all integers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnWriteCardEventHandler([In] int EnrollNumber, [In] int ActionResult, [In] int Length);
}
