/*
 * Parameterless delegate matching OnDisConnected; ComVisible false keeps it out of COM exports.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnDisConnectedEventHandler();
}
