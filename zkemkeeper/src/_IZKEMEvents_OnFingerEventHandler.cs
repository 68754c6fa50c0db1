/*
 * Parameterless delegate matching OnFinger; ComVisible false hides it from COM callers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnFingerEventHandler();
}
