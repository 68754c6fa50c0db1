/*
 * Delegate matching OnVerify, whose single argument is an integer UserID.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnVerifyEventHandler([In] int UserID);
}
