/*
 * Delegate matching OnNewUser, carrying the new user's integer EnrollNumber.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnNewUserEventHandler([In] int EnrollNumber);
}
