/*
 * Delegate matching OnEmptyCard, which passes only the integer ActionResult.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnEmptyCardEventHandler([In] int ActionResult);
}
