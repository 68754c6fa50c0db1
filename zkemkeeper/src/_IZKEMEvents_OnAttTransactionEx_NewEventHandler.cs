/*
 * Delegate for OnAttTransactionEx_New. EnrollNumber and WorkCode are both marshaled as BSTR
 * strings, and the remaining arguments are integers in the interface's order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    [ComVisible(false)]
    public delegate void _IZKEMEvents_OnAttTransactionEx_NewEventHandler([In][MarshalAs(UnmanagedType.BStr)] string EnrollNumber, [In] int IsInValid, [In] int AttState, [In] int VerifyMethod, [In] int Year, [In] int Month, [In] int Day, [In] int Hour, [In] int Minute, [In] int Second, [In][MarshalAs(UnmanagedType.BStr)] string WorkCode);
}
