/*
 * Delegate matching OnEnrollFingerEx, identical to OnEnrollFinger except that the enroll number is
 * marshaled as a BSTR string.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnEnrollFingerExEventHandler([In][MarshalAs(UnmanagedType.BStr)] string EnrollNumber, [In] int FingerIndex, [In] int ActionResult, [In] int TemplateLength);
}
