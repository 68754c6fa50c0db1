/*
 * Delegate matching OnHIDNum, which hands subscribers the integer CardNumber.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnHIDNumEventHandler([In] int CardNumber);
}
