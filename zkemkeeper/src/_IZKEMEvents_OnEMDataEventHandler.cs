/*
 * Delegate matching OnEMData; DataBuffer is a single byte passed by reference, with DataLen
 * alongside.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnEMDataEventHandler([In] int DataType, [In] int DataLen, [In] ref sbyte DataBuffer);
}
