/*
 * Declares the COM event interface that a COM server calls back on, with one method per event; the
 * delegates declared alongside copy each method's signature so managed code can subscribe to these
 * events. The interface type value makes this a dispatch-only interface, so each call comes
 * through IDispatch and is matched by its DispId rather than by a vtable slot. Dispatch arguments
 * are positional, so handlers must keep the exact parameter order, types and marshaling attributes
 * shown here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zkemkeeper
{
    /// <summary>
    /// ComImport with this Guid tells the runtime the interface is defined on the COM side. The
    /// Guid must stay identical to the one the server uses when it connects to the event sink.
    /// </summary>
    [Guid("CF83B580-5D32-4C65-B44E-BEDC750CDFA8")]
    [TypeLibType((short)4096)]
    [InterfaceType((short)2)]
    [ComImport]
    public interface _IZKEMEvents
    {
        /// <summary>
        /// The DispId decides which method a dispatch call reaches, not the method name or
        /// declaration order, so each number must stay paired with its signature. The record's time
        /// arrives as six separate integers rather than as one date value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnAttTransaction([In] int EnrollNumber, [In] int IsInValid, [In] int AttState, [In] int VerifyMethod, [In] int Year, [In] int Month, [In] int Day, [In] int Hour, [In] int Minute, [In] int Second);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnKeyPress([In] int Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnEnrollFinger([In] int EnrollNumber, [In] int FingerIndex, [In] int ActionResult, [In] int TemplateLength);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnNewUser([In] int EnrollNumber);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnEMData([In] int DataType, [In] int DataLen, [In] ref sbyte DataBuffer);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnConnected();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OnDisConnected();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnFinger();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void OnVerify([In] int UserID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void OnFingerFeature([In] int Score);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnHIDNum([In] int CardNumber);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void OnDoor([In] int EventType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void OnAlarm([In] int AlarmType, [In] int EnrollNumber, [In] int Verified);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void OnWriteCard([In] int EnrollNumber, [In] int ActionResult, [In] int Length);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void OnEmptyCard([In] int ActionResult);
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDeleteTemplate([In] int EnrollNumber, [In] int FingerIndex);
        /// <summary>
        /// This variant passes EnrollNumber as a BSTR string instead of an int and adds an integer
        /// WorkCode after Second.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnAttTransactionEx([In][MarshalAs(UnmanagedType.BStr)] string EnrollNumber, [In] int IsInValid, [In] int AttState, [In] int VerifyMethod, [In] int Year, [In] int Month, [In] int Day, [In] int Hour, [In] int Minute, [In] int Second, [In] int WorkCode);
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnEnrollFingerEx([In][MarshalAs(UnmanagedType.BStr)] string EnrollNumber, [In] int FingerIndex, [In] int ActionResult, [In] int TemplateLength);
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnGeneralEvent([In][MarshalAs(UnmanagedType.BStr)] string DataStr);
        /// <summary>
        /// Same as OnAttTransactionEx, except that WorkCode also arrives as a BSTR string, so both
        /// identifiers are text.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnAttTransactionEx_New([In][MarshalAs(UnmanagedType.BStr)] string EnrollNumber, [In] int IsInValid, [In] int AttState, [In] int VerifyMethod, [In] int Year, [In] int Month, [In] int Day, [In] int Hour, [In] int Minute, [In] int Second, [In][MarshalAs(UnmanagedType.BStr)] string WorkCode);
    }
}
