/*
 * Delegate matching OnDoor, passing only the integer EventType to the handler.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnDoorEventHandler([In] int EventType);
}
