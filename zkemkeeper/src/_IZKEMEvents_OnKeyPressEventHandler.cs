/*
 * Delegate matching OnKeyPress, which reports one integer Key value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnKeyPressEventHandler([In] int Key);
}
