/*
 * Delegate matching OnGeneralEvent, whose only argument is a BSTR-marshaled string.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnGeneralEventEventHandler([In][MarshalAs(UnmanagedType.BStr)] string DataStr);
}
