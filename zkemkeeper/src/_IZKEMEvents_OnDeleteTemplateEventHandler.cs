/*
 * Delegate matching OnDeleteTemplate, receiving the enroll number and finger index as integers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnDeleteTemplateEventHandler([In] int EnrollNumber, [In] int FingerIndex);
}
