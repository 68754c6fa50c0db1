/*
 * Lets managed code create a COM object and call its members directly. Creating an instance
 * activates the object registered under the class GUID. Each method is an extern stub: the runtime
 * supplies its body and forwards the call through COM interop. The class declares no fields, so
 * nothing is stored on the managed side, and any state that links one call to the next is held by
 * the COM object. Many members take a dwMachineNumber first and return a bool, handing results
 * back through ref or out slots and BSTR strings that the interop marshaler converts. Callbacks
 * are exposed through the _IZKEMEvents source interface rather than through these methods.
 */
namespace zkemkeeper
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport makes the runtime activate the COM class with this GUID when the class is
    /// constructed, so the class carries no managed implementation of its own.
    /// ClassInterface((short) 0) is ClassInterfaceType.None, so no class interface is generated and
    /// the object is reached through IZKEM, CZKEM and _IZKEMEvents_Event. TypeLibType((short) 2) is
    /// the FCanCreate flag. ComSourceInterfaces takes a null-separated list of source interface
    /// names, which is why the string ends in two null characters. Each member below has the same
    /// MethodImpl pair, InternalCall with MethodCodeType.Runtime, meaning the runtime, not C#,
    /// provides the body.
    /// </summary>
    [ComImport, ClassInterface((short) 0), TypeLibType((short) 2), Guid("00853A19-BD51-419B-9269-2DABE57EB61F"), ComSourceInterfaces("zkemkeeper._IZKEMEvents\0\0")]
    public class CZKEMClass : IZKEM, CZKEM, _IZKEMEvents_Event
    {
        /// <summary>
        /// DispId values are written in a mix of hex and decimal, so 0x10 and 16 are the same id. A
        /// false return and a failing HRESULT are separate outcomes: the runtime turns a failing
        /// HRESULT into a COMException instead of a return value.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ClearAdministrators([In] int dwMachineNumber);
        /// <summary>
        /// A record is addressed by four ints: machine, enroll number, dwEMachineNumber and
        /// dwBackupNumber. The string-keyed SSR_DeleteEnrollData at 0x96 takes the enroll number as
        /// a BSTR and has no dwEMachineNumber.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeleteEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber);
        /// <summary>
        /// All eleven outputs are ref ints marked In and Out, so C# requires each one to be
        /// definitely assigned before the call, and the caller reads back whatever the server
        /// leaves in it. [Out, In] and [In, Out] are the same attribute pair in a different order,
        /// here and throughout the class. DispId 0x8a is 138, which places it between WriteCard
        /// (0x89 = 137) and EmptyCard (0x8b = 139), so declaration order does not follow the ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8a)]
        public virtual extern bool GetGeneralExtLogData([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [Out, In] ref int dwYear, [Out, In] ref int dwMonth, [Out, In] ref int dwDay, [In, Out] ref int dwHour, [Out, In] ref int dwMinute, [Out, In] ref int dwSecond, [Out, In] ref int dwWorkCode, [Out, In] ref int dwReserved);
        /// <summary>
        /// Carries no output parameter, so nothing but the bool comes back through this call. The
        /// members that can hand back per-record fields are the Get* signatures with ref or out
        /// slots, such as GetSuperLogData at 0x17.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadSuperLogData([In] int dwMachineNumber);
        /// <summary>
        /// Same shape as ReadSuperLogData, at the next id (6 after 5). The two declarations differ
        /// only in the dispatch id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern bool ReadAllSLogData([In] int dwMachineNumber);
        /// <summary>
        /// Same machine-number-only shape as ReadSuperLogData. GetGeneralLogData at 0x16 is the
        /// signature with per-record ref slots. Nothing in these declarations enforces an order
        /// between the two calls, so any sequencing is decided by the COM object.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadGeneralLogData([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern bool ReadAllGLogData([In] int dwMachineNumber);
        /// <summary>
        /// The trailing bool bFlag is marshaled with the COM default for bool, a VARIANT_BOOL, so
        /// true travels as -1 and false as 0. The user is identified by the same four-int key as
        /// DeleteEnrollData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern bool EnableUser([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] bool bFlag);
        /// <summary>
        /// Takes a plain flag per machine. Compare DisableDeviceWithTimeOut at 0x6b, which takes an
        /// int TimeOutSec and no flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern bool EnableDevice([In] int dwMachineNumber, [In] bool bFlag);
        /// <summary>
        /// dwStatus is an input selector and dwValue is an in/out result. The valid selector values
        /// are defined by the server, not here. GetDeviceStatusEx at 0x114 instead returns an int
        /// and takes no selector.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetDeviceStatus([In] int dwMachineNumber, [In] int dwStatus, [In, Out] ref int dwValue);
        /// <summary>
        /// Same selector-plus-ref-int shape as GetDeviceStatus, keyed by dwInfo. GetDeviceStrInfo
        /// at 0x8c is the variant whose result is a BSTR out parameter.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetDeviceInfo([In] int dwMachineNumber, [In] int dwInfo, [Out, In] ref int dwValue);
        /// <summary>
        /// Mirrors GetDeviceInfo, but dwValue goes in by value, so only the bool comes back.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetDeviceInfo([In] int dwMachineNumber, [In] int dwInfo, [In] int dwValue);
        /// <summary>
        /// Takes no date or time arguments. SetDeviceTime2 at 0x6c is the member that carries
        /// explicit year, month, day, hour, minute and second ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        public virtual extern bool SetDeviceTime([In] int dwMachineNumber);
        /// <summary>
        /// Void, with no machine number: no success flag is returned, so a caller can observe an
        /// outcome only as a COMException raised from a failing HRESULT.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PowerOnAllDevice();
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool PowerOffDevice([In] int dwMachineNumber);
        /// <summary>
        /// Uses the same four-int user key as EnableUser, with the new value passed by value in
        /// dwMachinePrivilege.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        public virtual extern bool ModifyPrivilege([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege);
        /// <summary>
        /// Reports through a ref int instead of a return value. Because the parameter is ref, the
        /// caller must assign it first, and that prior value is also sent in. GetConnectStatus at
        /// 0x111 has the same ref int shape but also returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        public virtual extern void GetLastError([In, Out] ref int dwErrorCode);
        /// <summary>
        /// dwEnrollData is a single ref int here, so the server receives the address of one int.
        /// GetEnrollDataStr at 0x44 carries the same field as a BSTR instead.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [Out, In] ref int dwEnrollData, [In, Out] ref int dwPassWord);
        /// <summary>
        /// dwEnrollData is [In] ref int, so its address is passed rather than its value. A caller
        /// can therefore pass the first element of an int array as ref arr[0]. The declaration
        /// carries no length for that data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern bool SetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege, [In] ref int dwEnrollData, [In] int dwPassWord);
        /// <summary>
        /// Six ref ints receive the date and time parts. Each must be initialized first: for
        /// example int y = 0, mo = 0, d = 0, h = 0, mi = 0, s = 0, then pass ref y through ref s in
        /// that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern bool GetDeviceTime([In] int dwMachineNumber, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [Out, In] ref int dwDay, [In, Out] ref int dwHour, [Out, In] ref int dwMinute, [Out, In] ref int dwSecond);
        /// <summary>
        /// Ten ref outputs after the machine number: dwTMachineNumber, enroll number,
        /// dwEMachineNumber, verify mode, in/out mode and five date parts ending at minute. There
        /// is no seconds slot; GetGeneralExtLogData and the SSR_ log readers include dwSecond.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        public virtual extern bool GetGeneralLogData([In] int dwMachineNumber, [Out, In] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [Out, In] ref int dwEMachineNumber, [Out, In] ref int dwVerifyMode, [Out, In] ref int dwInOutMode, [Out, In] ref int dwYear, [Out, In] ref int dwMonth, [In, Out] ref int dwDay, [Out, In] ref int dwHour, [Out, In] ref int dwMinute);
        /// <summary>
        /// Twelve ref slots follow the machine number. The Params slots appear in the order
        /// Params4, Params1, Params2, dwManipulation, Params3, so callers must match arguments by
        /// position, not by the digits in the names. Params3 is declared [In] only, while its
        /// neighbours are in/out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        public virtual extern bool GetSuperLogData([In] int dwMachineNumber, [Out, In] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [Out, In] ref int Params4, [Out, In] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In] ref int Params3, [Out, In] ref int dwYear, [Out, In] ref int dwMonth, [Out, In] ref int dwDay, [Out, In] ref int dwHour, [Out, In] ref int dwMinute);
        /// <summary>
        /// Same twelve slots in the same positional order as GetSuperLogData, with Params3 in/out
        /// here. It sits at 0x18 (24), one id after GetSuperLogData.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetAllSLogData([In] int dwMachineNumber, [Out, In] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [Out, In] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [Out, In] ref int dwManipulation, [In, Out] ref int Params3, [Out, In] ref int dwYear, [Out, In] ref int dwMonth, [Out, In] ref int dwDay, [In, Out] ref int dwHour, [Out, In] ref int dwMinute);
        /// <summary>
        /// Same ten ref slots, in the same order, as GetGeneralLogData, dispatched at 0x19 (25)
        /// instead of 0x16 (22).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern bool GetAllGLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [Out, In] ref int dwEnrollNumber, [Out, In] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out] ref int dwYear, [Out, In] ref int dwMonth, [Out, In] ref int dwDay, [In, Out] ref int dwHour, [Out, In] ref int dwMinute);
        /// <summary>
        /// Takes no machine number and returns void, so its only output is dwDestPSW. The source
        /// value and dwLength go in by value.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConvertPassword([In] int dwSrcPSW, [In, Out] ref int dwDestPSW, [In] int dwLength);
        /// <summary>
        /// Machine-number-only member at 0x1b. GetAllUserID at 0x1c is the adjacent member with
        /// per-user output slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        public virtual extern bool ReadAllUserID([In] int dwMachineNumber);
        /// <summary>
        /// Five ref outputs: enroll number, dwEMachineNumber, dwBackupNumber, privilege and
        /// dwEnable. The enable state is an int here, whereas GetAllUserInfo returns a bool for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        public virtual extern bool GetAllUserID([In] int dwMachineNumber, [Out, In] ref int dwEnrollNumber, [Out, In] ref int dwEMachineNumber, [Out, In] ref int dwBackupNumber, [Out, In] ref int dwMachinePrivilege, [Out, In] ref int dwEnable);
        /// <summary>
        /// An out string marked BStr needs no initialization: the server allocates the BSTR, and
        /// the marshaler copies it into a managed string and frees the native copy. The parameter
        /// name begins with dw but its type is string.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetSerialNumber([In] int dwMachineNumber, [Out, MarshalAs(UnmanagedType.BStr)] out string dwSerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        public virtual extern bool ClearKeeperData([In] int dwMachineNumber);
        /// <summary>
        /// String-keyed counterpart of SetUserSMS at 0x77, with the enroll number as a BSTR and the
        /// message id as an int. 0xbb is 187.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xbb)]
        public virtual extern bool SSR_SetUserSMS([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int SMSID);
        /// <summary>
        /// 0xbd is 189, yet the member is placed before SSR_DeleteUserSMS at 0xbc (188).
        /// Declaration order and id order differ here, as in other places in the class.
        /// </summary>
        [DispId(0xbd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsTFTMachine([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xbc)]
        public virtual extern bool SSR_DeleteUserSMS([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int SMSID);
        /// <summary>
        /// Returns an int rather than a bool, so a failure cannot be told apart by a false flag in
        /// this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        public virtual extern int GetBackupNumber([In] int dwMachineNumber);
        /// <summary>
        /// The product code comes back as an out BSTR, so the caller's variable needs no prior
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        public virtual extern bool GetProductCode([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), Out] out string lpszProductCode);
        /// <summary>
        /// A ref string marked BStr is sent in as a BSTR built from the caller's current value, and
        /// after the call the variable holds the string converted from whatever BSTR the server
        /// left. The variable must be definitely assigned before the call; null is allowed and
        /// marshals as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        public virtual extern bool GetFirmwareVersion([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strVersion);
        /// <summary>
        /// Same in/out BSTR shape as GetFirmwareVersion, but with no machine number.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetSDKVersion([MarshalAs(UnmanagedType.BStr), In, Out] ref string strVersion);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)]
        public virtual extern bool ClearGLog([In] int dwMachineNumber);
        /// <summary>
        /// Takes ref byte, which is the address of the first byte of a template buffer, such as ref
        /// buf[0], and returns the length as an int. GetFPTempLengthStr at 0x4b takes the template
        /// as a BSTR instead.
        /// </summary>
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetFPTempLength([In] ref byte dwEnrollData);
        /// <summary>
        /// Port, machine number and baud rate all go in by value as ints. Connect_Modem at 0xae
        /// takes the same three ints plus a telephone BSTR.
        /// </summary>
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Connect_Com([In] int ComPort, [In] int MachineNumber, [In] int BaudRate);
        /// <summary>
        /// Takes the address as a BSTR and the port as an int. Unlike Connect_Com it takes no
        /// machine number, so the members that follow receive dwMachineNumber on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        public virtual extern bool Connect_Net([In, MarshalAs(UnmanagedType.BStr)] string IPAdd, [In] int Port);
        /// <summary>
        /// Takes no arguments and returns void, so only a COMException would report a problem.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Disconnect();
        /// <summary>
        /// Int-keyed user write: Name and Password are BSTRs, Privilege is an int and Enabled is a
        /// VARIANT_BOOL. SSR_SetUserInfo at 0x97 has the same fields with a BSTR enroll number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        public virtual extern bool SetUserInfo([In] int dwMachineNumber, [In] int dwEnrollNumber, [MarshalAs(UnmanagedType.BStr), In] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In] int Privilege, [In] bool Enabled);
        /// <summary>
        /// Reads back the same four fields that SetUserInfo writes, each as a ref slot. Both
        /// strings must be assigned before the call because they are ref rather than out.
        /// </summary>
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserInfo([In] int dwMachineNumber, [In] int dwEnrollNumber, [Out, In, MarshalAs(UnmanagedType.BStr)] ref string Name, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Password, [In, Out] ref int Privilege, [Out, In] ref bool Enabled);
        /// <summary>
        /// The address travels as a BSTR. GetDeviceIP at 0x2c is the read side and uses an in/out
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)]
        public virtual extern bool SetDeviceIP([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string IPAddr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2c)]
        public virtual extern bool GetDeviceIP([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string IPAddr);
        /// <summary>
        /// TmpData is ref byte, so the server gets a pointer to a single byte; callers pass ref
        /// buffer[0] of a byte array that they allocate. TmpLength is in/out: the caller's value
        /// goes in and the server's value comes back in the same variable.
        /// </summary>
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, Out] ref byte TmpData, [In, Out] ref int TmpLength);
        /// <summary>
        /// No length parameter travels with the template pointer here. SetUserFace at 0xe7 has an
        /// explicit TmpLength beside its ref byte.
        /// </summary>
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        /// <summary>
        /// Ref outputs for enroll number, name, password, privilege and a bool enable flag. Every
        /// one must be definitely assigned before the call. SSR_GetAllUserInfo at 0x92 uses out
        /// parameters instead, so no prior assignment is required there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        public virtual extern bool GetAllUserInfo([In] int dwMachineNumber, [Out, In] ref int dwEnrollNumber, [MarshalAs(UnmanagedType.BStr), Out, In] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [Out, In] ref bool Enabled);
        /// <summary>
        /// Addresses a template by int enroll number and finger index. SSR_DelUserTmp at 0x9a takes
        /// a BSTR enroll number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x30)]
        public virtual extern bool DelUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x31)]
        public virtual extern bool RefreshData([In] int dwMachineNumber);
        /// <summary>
        /// TmpData1 is an input pointer, TmpData2 is an in/out pointer the server can write
        /// through, and Size is in/out. Both buffers are passed as ref to their first byte.
        /// FPTempConvertNew at 0x68 has the identical signature at a different id.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FPTempConvert([In] ref byte TmpData1, [Out, In] ref byte TmpData2, [In, Out] ref int Size);
        /// <summary>
        /// Takes no machine number, only a by-value int key. Compare SetDeviceCommPwd at 0x7c,
        /// which takes a machine number, and SetOptionCommPwd at 0xf5, which takes the key as a
        /// BSTR.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetCommPassword([In] int CommKey);
        /// <summary>
        /// Group number is read through an in/out ref int, keyed by int enroll number. SetUserGroup
        /// at 0x35 writes it by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        public virtual extern bool GetUserGroup([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out] ref int UserGrp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        public virtual extern bool SetUserGroup([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int UserGrp);
        /// <summary>
        /// The time zone at TZIndex comes back as an in/out BSTR. SetTZInfo at 0x37 sends it as an
        /// input BSTR.
        /// </summary>
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetTZInfo([In] int dwMachineNumber, [In] int TZIndex, [In, MarshalAs(UnmanagedType.BStr), Out] ref string TZ);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        public virtual extern bool SetTZInfo([In] int dwMachineNumber, [In] int TZIndex, [MarshalAs(UnmanagedType.BStr), In] string TZ);
        /// <summary>
        /// The groups value is a single in/out BSTR. SSR_GetUnLockGroup at 0xb5 reads one
        /// combination as five separate ref ints instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        public virtual extern bool GetUnlockGroups([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Grps);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)]
        public virtual extern bool SetUnlockGroups([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Grps);
        /// <summary>
        /// TZs is a single ref int slot, keyed by GroupIndex. GetGroupTZStr at 70 returns the same
        /// field as a BSTR.
        /// </summary>
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetGroupTZs([In] int dwMachineNumber, [In] int GroupIndex, [Out, In] ref int TZs);
        /// <summary>
        /// TZs is [In] ref int, so its address is passed. A caller can hand over ref arr[0] of an
        /// int array, and no count travels with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
        public virtual extern bool SetGroupTZs([In] int dwMachineNumber, [In] int GroupIndex, [In] ref int TZs);
        /// <summary>
        /// Per-user counterpart of GetGroupTZs, keyed by int enroll number rather than group index.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserTZs([In] int dwMachineNumber, [In] int dwEnrollNumber, [Out, In] ref int TZs);
        /// <summary>
        /// Per-user counterpart of SetGroupTZs; the TZs address is passed as input in the same way.
        /// </summary>
        [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserTZs([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] ref int TZs);
        /// <summary>
        /// Delay goes in by value as an int; there is no output beyond the bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)]
        public virtual extern bool ACUnlock([In] int dwMachineNumber, [In] int Delay);
        /// <summary>
        /// Takes no machine number; the value comes back through an in/out ref int.
        /// </summary>
        [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetACFun([Out, In] ref int ACFun);
        /// <summary>
        /// Returns enroll number, verify mode and in/out mode as ref ints, and the timestamp as one
        /// in/out BSTR instead of separate date and time parts.
        /// </summary>
        [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetGeneralLogDataStr([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [Out, In] ref int dwVerifyMode, [Out, In] ref int dwInOutMode, [MarshalAs(UnmanagedType.BStr), In, Out] ref string TimeStr);
        /// <summary>
        /// String form of GetUserTmp: the template comes back as an in/out BSTR while TmpLength
        /// stays a ref int.
        /// </summary>
        [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserTmpStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData, [In, Out] ref int TmpLength);
        /// <summary>
        /// String form of SetUserTmp. The template is a BSTR, so no byte buffer or length is
        /// passed.
        /// </summary>
        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserTmpStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, MarshalAs(UnmanagedType.BStr)] string TmpData);
        /// <summary>
        /// Same seven-argument layout as GetEnrollData, except that dwEnrollData is an in/out BSTR
        /// instead of a ref int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44)]
        public virtual extern bool GetEnrollDataStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [Out, In] ref int dwMachinePrivilege, [MarshalAs(UnmanagedType.BStr), In, Out] ref string dwEnrollData, [In, Out] ref int dwPassWord);
        /// <summary>
        /// Same layout as SetEnrollData, except that dwEnrollData is an input BSTR instead of an
        /// int address.
        /// </summary>
        [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetEnrollDataStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollData, [In] int dwPassWord);
        /// <summary>
        /// BSTR counterpart of GetGroupTZs for the same GroupIndex key.
        /// </summary>
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetGroupTZStr([In] int dwMachineNumber, [In] int GroupIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TZs);
        /// <summary>
        /// BSTR counterpart of SetGroupTZs; the value goes in by value as a string.
        /// </summary>
        [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetGroupTZStr([In] int dwMachineNumber, [In] int GroupIndex, [MarshalAs(UnmanagedType.BStr), In] string TZs);
        /// <summary>
        /// BSTR counterpart of GetUserTZs, keyed by int enroll number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x48)]
        public virtual extern bool GetUserTZStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [Out, MarshalAs(UnmanagedType.BStr), In] ref string TZs);
        /// <summary>
        /// BSTR counterpart of SetUserTZs.
        /// </summary>
        [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserTZStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [MarshalAs(UnmanagedType.BStr), In] string TZs);
        /// <summary>
        /// TmpData1 goes in as a BSTR and TmpData2 comes back as an in/out BSTR. Size is [In] ref
        /// int here, whereas FPTempConvertNewStr at 0x69 declares its Size in/out.
        /// </summary>
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FPTempConvertStr([In, MarshalAs(UnmanagedType.BStr)] string TmpData1, [MarshalAs(UnmanagedType.BStr), Out, In] ref string TmpData2, [In] ref int Size);
        /// <summary>
        /// Returns the length as an int from a BSTR template. It is the string form of
        /// GetFPTempLength.
        /// </summary>
        [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetFPTempLengthStr([MarshalAs(UnmanagedType.BStr), In] string dwEnrollData);
        /// <summary>
        /// Neither this member nor GetUserInfoByCard takes an enroll number or key value as a
        /// parameter: only the machine number and four ref outputs appear. Whatever selects the
        /// user does not travel through this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x51)]
        public virtual extern bool GetUserInfoByPIN2([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Password, [Out, In] ref int Privilege, [In, Out] ref bool Enabled);
        /// <summary>
        /// Same four ref outputs as GetUserInfoByPIN2, at 0x52.
        /// </summary>
        [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserInfoByCard([In] int dwMachineNumber, [Out, In, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [Out, In] ref int Privilege, [Out, In] ref bool Enabled);
        /// <summary>
        /// get_CardNumber and set_CardNumber share DispId 0x53 (83) and are marked SpecialName,
        /// which makes them the get and put accessors of one indexed property named CardNumber,
        /// indexed by an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x53), SpecialName]
        public virtual extern int get_CardNumber([In] int Index);
        /// <summary>
        /// Put accessor of the indexed CardNumber property: Index selects the slot and pVal is the
        /// int written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x53), SpecialName]
        public virtual extern void set_CardNumber([In] int Index, [In] int pVal);
        /// <summary>
        /// FullImage is a VARIANT_BOOL. Width and Height are in/out ints, Image is a pointer to the
        /// first byte of a caller buffer, and ImageFile is an input BSTR. No buffer size is passed
        /// apart from Width and Height.
        /// </summary>
        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CaptureImage([In] bool FullImage, [Out, In] ref int Width, [Out, In] ref int Height, [In, Out] ref byte Image, [MarshalAs(UnmanagedType.BStr), In] string ImageFile);
        /// <summary>
        /// Takes only a file path BSTR and no machine number.
        /// </summary>
        [DispId(0x57), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool UpdateFirmware([In, MarshalAs(UnmanagedType.BStr)] string FirmwareFile);
        /// <summary>
        /// Two int ids go in by value with no machine number. StartEnrollEx at 0xcb takes the user
        /// id as a BSTR and adds a Flag.
        /// </summary>
        [DispId(0x58), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool StartEnroll([In] int UserID, [In] int FingerID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x59)]
        public virtual extern bool StartVerify([In] int UserID, [In] int FingerID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(90)]
        public virtual extern bool StartIdentify();
        [DispId(0x5b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CancelOperation();
        /// <summary>
        /// The state comes back through an in/out ref int, with no machine number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5c)]
        public virtual extern bool QueryState([Out, In] ref int State);
        /// <summary>
        /// Takes only a path BSTR. RestoreData at 0x5e has the same shape.
        /// </summary>
        [DispId(0x5d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool BackupData([MarshalAs(UnmanagedType.BStr), In] string DataFile);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5e)]
        public virtual extern bool RestoreData([In, MarshalAs(UnmanagedType.BStr)] string DataFile);
        /// <summary>
        /// Row and Col are ints and Text is a BSTR; there is no machine number.
        /// </summary>
        [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool WriteLCD([In] int Row, [In] int Col, [In, MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60)]
        public virtual extern bool ClearLCD();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x61)]
        public virtual extern bool Beep([In] int DelayMS);
        /// <summary>
        /// Position and Length are both by-value ints. PlayVoiceByIndex at 0x63 takes a single
        /// Index instead.
        /// </summary>
        [DispId(0x62), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool PlayVoice([In] int Position, [In] int Length);
        [DispId(0x63), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool PlayVoiceByIndex([In] int Index);
        /// <summary>
        /// Enabled is an int here, not a bool, so it is not marshaled as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)]
        public virtual extern bool EnableClock([In] int Enabled);
        /// <summary>
        /// Maps PIN2 to UserID through an in/out ref int. GetPIN2 at 0x67 has the same shape in the
        /// opposite direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)]
        public virtual extern bool GetUserIDByPIN2([In] int PIN2, [In, Out] ref int UserID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)]
        public virtual extern bool GetPIN2([In] int UserID, [Out, In] ref int PIN2);
        /// <summary>
        /// Same pointer-and-size signature as FPTempConvert, at 0x68 (104) instead of 50.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FPTempConvertNew([In] ref byte TmpData1, [In, Out] ref byte TmpData2, [In, Out] ref int Size);
        /// <summary>
        /// String form of FPTempConvertNew: TmpData2 is an in/out BSTR and Size is in/out.
        /// </summary>
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FPTempConvertNewStr([In, MarshalAs(UnmanagedType.BStr)] string TmpData1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData2, [In, Out] ref int Size);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6a)]
        public virtual extern bool ReadAllTemplate([In] int dwMachineNumber);
        /// <summary>
        /// TimeOutSec goes in by value as a count of seconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6b)]
        public virtual extern bool DisableDeviceWithTimeOut([In] int dwMachineNumber, [In] int TimeOutSec);
        /// <summary>
        /// All six date and time parts go in by value, so nothing needs initializing, unlike the
        /// ref slots of GetDeviceTime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6c)]
        public virtual extern bool SetDeviceTime2([In] int dwMachineNumber, [In] int dwYear, [In] int dwMonth, [In] int dwDay, [In] int dwHour, [In] int dwMinute, [In] int dwSecond);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6d)]
        public virtual extern bool ClearSLog([In] int dwMachineNumber);
        /// <summary>
        /// 110 here is decimal, equal to 0x6e, and sits between 0x6d and 0x6f.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)]
        public virtual extern bool RestartDevice([In] int dwMachineNumber);
        /// <summary>
        /// The MAC comes back as an in/out BSTR. SetDeviceMAC at 0x70 sends it as an input BSTR.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetDeviceMAC([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), Out, In] ref string sMAC);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x70)]
        public virtual extern bool SetDeviceMAC([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string sMAC);
        /// <summary>
        /// The format travels as an in/out BSTR; SetWiegandFmt at 0x72 sends it as input.
        /// </summary>
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetWiegandFmt([In] int dwMachineNumber, [Out, MarshalAs(UnmanagedType.BStr), In] ref string sWiegandFmt);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x72)]
        public virtual extern bool SetWiegandFmt([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string sWiegandFmt);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x73)]
        public virtual extern bool ClearSMS([In] int dwMachineNumber);
        /// <summary>
        /// ID selects the record. Tag and ValidMinutes come back as ref ints, and StartTime and
        /// Content as ref BSTRs, all in/out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x74)]
        public virtual extern bool GetSMS([In] int dwMachineNumber, [In] int ID, [In, Out] ref int Tag, [In, Out] ref int ValidMinutes, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StartTime, [MarshalAs(UnmanagedType.BStr), Out, In] ref string Content);
        /// <summary>
        /// Writes the same four fields that GetSMS reads, all by value.
        /// </summary>
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetSMS([In] int dwMachineNumber, [In] int ID, [In] int Tag, [In] int ValidMinutes, [MarshalAs(UnmanagedType.BStr), In] string StartTime, [MarshalAs(UnmanagedType.BStr), In] string Content);
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeleteSMS([In] int dwMachineNumber, [In] int ID);
        /// <summary>
        /// Int-keyed form; SSR_SetUserSMS at 0xbb takes the enroll number as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x77)]
        public virtual extern bool SetUserSMS([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int SMSID);
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeleteUserSMS([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int SMSID);
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetCardFun([In] int dwMachineNumber, [Out, In] ref int CardFun);
        [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ClearUserSMS([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7c)]
        public virtual extern bool SetDeviceCommPwd([In] int dwMachineNumber, [In] int CommKey);
        /// <summary>
        /// The first parameter is named MachineNumber rather than dwMachineNumber but is passed the
        /// same way, as a by-value int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x80)]
        public virtual extern bool GetDoorState([In] int MachineNumber, [Out, In] ref int State);
        /// <summary>
        /// Takes no machine number; the result is an in/out BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x81)]
        public virtual extern bool GetVendor([Out, MarshalAs(UnmanagedType.BStr), In] ref string strVendor);
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetSensorSN([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In, Out] ref string SensorSN);
        /// <summary>
        /// CustData is an in/out BSTR here and an input BSTR in WriteCustData at 0x84.
        /// </summary>
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadCustData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr), Out] ref string CustData);
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool WriteCustData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string CustData);
        /// <summary>
        /// BeginBatchUpdate, BatchUpdate at 0x86 and CancelBatchUpdate at 0xac each take only a
        /// machine number, plus UpdateFlag here. Nothing in these declarations orders them, so any
        /// required sequence is enforced, if at all, by the COM object.
        /// </summary>
        [DispId(0x85), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool BeginBatchUpdate([In] int dwMachineNumber, [In] int UpdateFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x86)]
        public virtual extern bool BatchUpdate([In] int dwMachineNumber);
        /// <summary>
        /// DataFlag is an int selector. ClearDataEx at 0xfc takes a table name BSTR instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x87)]
        public virtual extern bool ClearData([In] int dwMachineNumber, [In] int DataFlag);
        /// <summary>
        /// DataFlag selects the data and FileName is an input BSTR. GetDataFileEx at 0xfd takes
        /// source and destination names instead.
        /// </summary>
        [DispId(0x88), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetDataFile([In] int dwMachineNumber, [In] int DataFlag, [MarshalAs(UnmanagedType.BStr), In] string FileName);
        /// <summary>
        /// Four finger-index and template-pointer pairs, each template passed as ref to its first
        /// byte and none with a length. A caller supplies four separate buffers.
        /// </summary>
        [DispId(0x89), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool WriteCard([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex1, [In] ref byte TmpData1, [In] int dwFingerIndex2, [In] ref byte TmpData2, [In] int dwFingerIndex3, [In] ref byte TmpData3, [In] int dwFingerIndex4, [In] ref byte TmpData4);
        [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool EmptyCard([In] int dwMachineNumber);
        /// <summary>
        /// Value is an out BSTR, so it needs no prior assignment. dwInfo selects what is read, as
        /// it does for GetDeviceInfo.
        /// </summary>
        [DispId(0x8c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetDeviceStrInfo([In] int dwMachineNumber, [In] int dwInfo, [MarshalAs(UnmanagedType.BStr)] out string Value);
        /// <summary>
        /// Option names the setting as an input BSTR, and Value comes back as an out BSTR.
        /// SetSysOption at 0xad writes it.
        /// </summary>
        [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetSysOption([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Option, [MarshalAs(UnmanagedType.BStr)] out string Value);
        /// <summary>
        /// Reserved is [In] ref byte, so an address is passed even though no length accompanies it.
        /// </summary>
        [DispId(0x8e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int VerifyStyle, [In] ref byte Reserved);
        /// <summary>
        /// Both outputs are out, so neither needs initializing. Reserved receives through the
        /// address of a single byte.
        /// </summary>
        [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber, out int VerifyStyle, out byte Reserved);
        [DispId(0x90), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeleteUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber);
        /// <summary>
        /// Every output is out except dwWorkCode, which is [In, Out] ref int and so must be
        /// assigned before the call. SSR_GetGeneralLogDataEx at 0x25b returns the work code as an
        /// out BSTR instead.
        /// </summary>
        [DispId(0x91), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetGeneralLogData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [In, Out] ref int dwWorkCode);
        /// <summary>
        /// The enroll number, name and password are out BSTRs and Privilege and Enabled are out, so
        /// the caller passes fresh variables with no setup.
        /// </summary>
        [DispId(0x92), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetAllUserInfo([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);
        /// <summary>
        /// The enroll number goes in as a BSTR, and the other four fields come back as out
        /// parameters.
        /// </summary>
        [DispId(0x93), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetUserInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);
        /// <summary>
        /// TmpData is out byte, so the server receives the address of one byte; a caller passes out
        /// buffer[0]. TmpLength comes back as out.
        /// </summary>
        [DispId(0x94), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out byte TmpData, out int TmpLength);
        /// <summary>
        /// String form of SSR_GetUserTmp: the template comes back as an out BSTR with an out
        /// length.
        /// </summary>
        [DispId(0x95), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetUserTmpStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [MarshalAs(UnmanagedType.BStr)] out string TmpData, out int TmpLength);
        [DispId(0x96), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_DeleteEnrollData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwBackupNumber);
        [DispId(0x97), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetUserInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In] int Privilege, [In] bool Enabled);
        /// <summary>
        /// BSTR-keyed form of SetUserTmp; the template again goes in as a pointer to its first byte
        /// with no length.
        /// </summary>
        [DispId(0x98), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetUserTmpStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In, MarshalAs(UnmanagedType.BStr)] string TmpData);
        [DispId(0x9a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_DelUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex);
        /// <summary>
        /// Get accessor of the indexed STR_CardNumber property: the return value is marshaled from
        /// a BSTR, and the id 0x9b (155) is shared with set_STR_CardNumber.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9b), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_STR_CardNumber([In] int Index);
        /// <summary>
        /// Put accessor of the STR_CardNumber property, with the value passed as an input BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9b), SpecialName]
        public virtual extern void set_STR_CardNumber([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string pVal);
        /// <summary>
        /// Takes no machine number: an id and a value, both ints. GetWorkCode at 0x9d returns the
        /// value through out.
        /// </summary>
        [DispId(0x9c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetWorkCode([In] int WorkCodeID, [In] int AWorkCode);
        [DispId(0x9d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetWorkCode([In] int WorkCodeID, out int AWorkCode);
        [DispId(0x9e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeleteWorkCode([In] int WorkCodeID);
        [DispId(0x9f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ClearWorkCode();
        [DispId(160), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadAttRule([In] int dwMachineNumber);
        [DispId(0xa1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadDPTInfo([In] int dwMachineNumber);
        [DispId(0xa2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SaveTheDataToFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TheFilePath, [In] int FileFlag);
        [DispId(0xa3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadTurnInfo([In] int dwMachineNumber);
        /// <summary>
        /// Twenty-four arguments, counted in order: machine, a BSTR enroll number, five file path
        /// BSTRs, six begin date and time ints (BYear to BSecond), six end ints (EYear to ESecond),
        /// TempPath, OutFileName, HTMLFlag, resv1 and resv2.
        /// </summary>
        [DispId(0xa4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_OutPutHTMLRep([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string AttFile, [In, MarshalAs(UnmanagedType.BStr)] string UserFile, [In, MarshalAs(UnmanagedType.BStr)] string DeptFile, [In, MarshalAs(UnmanagedType.BStr)] string TimeClassFile, [In, MarshalAs(UnmanagedType.BStr)] string AttruleFile, [In] int BYear, [In] int BMonth, [In] int BDay, [In] int BHour, [In] int BMinute, [In] int BSecond, [In] int EYear, [In] int EMonth, [In] int EDay, [In] int EHour, [In] int EMinute, [In] int ESecond, [In, MarshalAs(UnmanagedType.BStr)] string TempPath, [In, MarshalAs(UnmanagedType.BStr)] string OutFileName, [In] int HTMLFlag, [In] int resv1, [In, MarshalAs(UnmanagedType.BStr)] string resv2);
        /// <summary>
        /// Takes no machine number. AOption goes in as a BSTR and AValue comes out as a BSTR.
        /// </summary>
        [DispId(0xa5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadAOptions([In, MarshalAs(UnmanagedType.BStr)] string AOption, [MarshalAs(UnmanagedType.BStr)] out string AValue);
        [DispId(0xa6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadRTLog([In] int dwMachineNumber);
        /// <summary>
        /// Like ReadRTLog at 0xa6, it has no output parameter, so only the bool returns through
        /// this call.
        /// </summary>
        [DispId(0xa7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetRTLog([In] int dwMachineNumber);
        /// <summary>
        /// No inputs; the card number comes back only as an out BSTR.
        /// </summary>
        [DispId(0xa8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetHIDEventCardNumAsStr([MarshalAs(UnmanagedType.BStr)] out string strHIDEventCardNum);
        /// <summary>
        /// GetStrCardNumber and SetStrCardNumber at 170 take no index, unlike the STR_CardNumber
        /// property accessors at 0x9b.
        /// </summary>
        [DispId(0xa9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetStrCardNumber([MarshalAs(UnmanagedType.BStr)] out string ACardNumber);
        [DispId(170), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetStrCardNumber([In, MarshalAs(UnmanagedType.BStr)] string ACardNumber);
        /// <summary>
        /// EventMask goes in as an int bit set chosen by the caller. Nothing here connects it to
        /// the _IZKEMEvents source interface.
        /// </summary>
        [DispId(0xab), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RegEvent([In] int dwMachineNumber, [In] int EventMask);
        [DispId(0xac), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CancelBatchUpdate([In] int dwMachineNumber);
        [DispId(0xad), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetSysOption([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Option, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// Same three ints as Connect_Com, plus Telephone as a BSTR.
        /// </summary>
        [DispId(0xae), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Connect_Modem([In] int ComPort, [In] int MachineNumber, [In] int BaudRate, [In, MarshalAs(UnmanagedType.BStr)] string Telephone);
        [DispId(0xaf), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool UseGroupTimeZone();
        /// <summary>
        /// The holiday data travels as a single BSTR. SSR_SetHoliday at 0xb9 takes it as separate
        /// ints per HolidayID.
        /// </summary>
        [DispId(0xb0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetHoliday([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Holiday);
        [DispId(0xb1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetHoliday([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Holiday);
        /// <summary>
        /// Support is an int flag, and the begin and end times are input BSTRs. GetDaylight at 0xb3
        /// returns the same three as ref slots.
        /// </summary>
        [DispId(0xb2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetDaylight([In] int dwMachineNumber, [In] int Support, [In, MarshalAs(UnmanagedType.BStr)] string BeginTime, [In, MarshalAs(UnmanagedType.BStr)] string EndTime);
        [DispId(0xb3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetDaylight([In] int dwMachineNumber, [In, Out] ref int Support, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string BeginTime, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string EndTime);
        /// <summary>
        /// CombNo selects a combination and Group1 to Group5 go in by value. SSR_GetUnLockGroup at
        /// 0xb5 reads them back as ref ints.
        /// </summary>
        [DispId(180), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetUnLockGroup([In] int dwMachineNumber, [In] int CombNo, [In] int Group1, [In] int Group2, [In] int Group3, [In] int Group4, [In] int Group5);
        [DispId(0xb5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetUnLockGroup([In] int dwMachineNumber, [In] int CombNo, [In, Out] ref int Group1, [In, Out] ref int Group2, [In, Out] ref int Group3, [In, Out] ref int Group4, [In, Out] ref int Group5);
        /// <summary>
        /// VaildHoliday is spelled as it stands. GroupNo is the key, followed by three time zone
        /// ids, that field and VerifyStyle, all ints.
        /// </summary>
        [DispId(0xb6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetGroupTZ([In] int dwMachineNumber, [In] int GroupNo, [In] int Tz1, [In] int Tz2, [In] int Tz3, [In] int VaildHoliday, [In] int VerifyStyle);
        [DispId(0xb7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetGroupTZ([In] int dwMachineNumber, [In] int GroupNo, [In, Out] ref int Tz1, [In, Out] ref int Tz2, [In, Out] ref int Tz3, [In, Out] ref int VaildHoliday, [In, Out] ref int VerifyStyle);
        /// <summary>
        /// Five ref int outputs for HolidayID: begin month and day, end month and day, and a time
        /// zone id.
        /// </summary>
        [DispId(0xb8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetHoliday([In] int dwMachineNumber, [In] int HolidayID, [In, Out] ref int BeginMonth, [In, Out] ref int BeginDay, [In, Out] ref int EndMonth, [In, Out] ref int EndDay, [In, Out] ref int TimeZoneID);
        [DispId(0xb9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetHoliday([In] int dwMachineNumber, [In] int HolidayID, [In] int BeginMonth, [In] int BeginDay, [In] int EndMonth, [In] int EndDay, [In] int TimeZoneID);
        [DispId(0xba), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetPlatform([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Platform);
        /// <summary>
        /// BSTR-keyed form of EnableUser. bFlag is marshaled as a VARIANT_BOOL.
        /// </summary>
        [DispId(190), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_EnableUser([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] bool bFlag);
        /// <summary>
        /// Param1 and Param2 are opaque ints passed by value; their meaning is defined by the
        /// server.
        /// </summary>
        [DispId(0xc0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SendCMDMsg([In] int dwMachineNumber, [In] int Param1, [In] int Param2);
        [DispId(0xc1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SendFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0xc2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetLanguageByID([In] int dwMachineNumber, [In] int LanguageID, [In, MarshalAs(UnmanagedType.BStr)] string Language);
        /// <summary>
        /// FileName and FilePath are both input BSTRs. SendFileEx at 280 has the same shape.
        /// </summary>
        [DispId(0xc3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// Takes one int and no machine number.
        /// </summary>
        [DispId(0xc4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetLastCount([In] int count);
        /// <summary>
        /// Keyed by StateID. DelCustomizeAttState removes it, and EnableCustomizeAttState takes an
        /// int Enable rather than a bool.
        /// </summary>
        [DispId(0xc5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetCustomizeAttState([In] int dwMachineNumber, [In] int StateID, [In] int NewState);
        [DispId(0xc6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DelCustomizeAttState([In] int dwMachineNumber, [In] int StateID);
        [DispId(0xc7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool EnableCustomizeAttState([In] int dwMachineNumber, [In] int StateID, [In] int Enable);
        /// <summary>
        /// Keyed by VoiceID, with a file name BSTR. The Del and Enable members that follow mirror
        /// the attendance-state trio.
        /// </summary>
        [DispId(200), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DelCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID);
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool EnableCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID, [In] int Enable);
        /// <summary>
        /// The user id is a BSTR here, where StartEnroll at 0x58 takes an int.
        /// </summary>
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool StartEnrollEx([In, MarshalAs(UnmanagedType.BStr)] string UserID, [In] int FingerID, [In] int Flag);
        /// <summary>
        /// IsDeleted is an int inserted before the enroll number; the template is passed as ref to
        /// its first byte with no length.
        /// </summary>
        [DispId(0xd7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetUserTmpExt([In] int dwMachineNumber, [In] int IsDeleted, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        [DispId(0xd8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_DelUserTmpExt([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex);
        [DispId(0xd9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_DeleteEnrollDataExt([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwBackupNumber);
        /// <summary>
        /// Maps an int code to a name returned as an out BSTR, with no machine number.
        /// </summary>
        [DispId(0xda), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetWorkCode([In] int AWorkCode, [MarshalAs(UnmanagedType.BStr)] out string Name);
        [DispId(0xdb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetWorkCode([In] int AWorkCode, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// The parameter is named PIN but is an int code that goes in by value.
        /// </summary>
        [DispId(220), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_DeleteWorkCode([In] int PIN);
        [DispId(0xdd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_ClearWorkCode();
        /// <summary>
        /// Every output is out, so none needs initializing: Number, Admin, User, Manipulation,
        /// Time, and Params1 to Params3. Admin, User and Time are BSTRs.
        /// </summary>
        [DispId(0xde), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetSuperLogData([In] int MachineNumber, out int Number, [MarshalAs(UnmanagedType.BStr)] out string Admin, [MarshalAs(UnmanagedType.BStr)] out string User, out int Manipulation, [MarshalAs(UnmanagedType.BStr)] out string Time, out int Params1, out int Params2, out int Params3);
        /// <summary>
        /// ShortKeyID keys the record. The state name and auto-change time are BSTRs, and the rest
        /// are ints.
        /// </summary>
        [DispId(0xdf), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetShortkey([In] int ShortKeyID, [In] int ShortKeyFun, [In] int StateCode, [In, MarshalAs(UnmanagedType.BStr)] string StateName, [In] int StateAutoChange, [In, MarshalAs(UnmanagedType.BStr)] string StateAutoChangeTime);
        /// <summary>
        /// Reads the fields written by SSR_SetShortkey back into in/out refs; the two BSTRs must be
        /// assigned before the call.
        /// </summary>
        [DispId(0xe0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetShortkey([In] int ShortKeyID, [In, Out] ref int ShortKeyFun, [In, Out] ref int StateCode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StateName, [In, Out] ref int AutoChange, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string AutoChangeTime);
        /// <summary>
        /// Takes only a machine number. Of the Connect_ members, Connect_Net and Connect_P4P take
        /// none.
        /// </summary>
        [DispId(0xe1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Connect_USB([In] int MachineNumber);
        /// <summary>
        /// Same twelve slots as GetSuperLogData plus dwSecs at the end, all in/out, so fourteen
        /// arguments in total.
        /// </summary>
        [DispId(0xe2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetSuperLogData2([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecs);
        /// <summary>
        /// dwFaceIndex selects the face. TmpData points at the first byte of the caller's buffer,
        /// and TmpLength is in/out.
        /// </summary>
        [DispId(230), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserFace([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In, Out] ref byte TmpData, [In, Out] ref int TmpLength);
        /// <summary>
        /// Unlike SetUserTmp, this member passes TmpLength explicitly, so the length travels with
        /// the pointer.
        /// </summary>
        [DispId(0xe7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserFace([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In] ref byte TmpData, [In] int TmpLength);
        [DispId(0xe8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DelUserFace([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex);
        /// <summary>
        /// String form of GetUserFace; the face data is an in/out BSTR.
        /// </summary>
        [DispId(0xe9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserFaceStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData, [In, Out] ref int TmpLength);
        /// <summary>
        /// String form of SetUserFace, still with an explicit TmpLength int.
        /// </summary>
        [DispId(0xea), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserFaceStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In, MarshalAs(UnmanagedType.BStr)] string TmpData, [In] int TmpLength);
        /// <summary>
        /// Flag, TmpData and TmpLength are all out. TmpData is the address of one byte, so a caller
        /// passes out buffer[0].
        /// </summary>
        [DispId(0xeb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserTmpEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out int Flag, out byte TmpData, out int TmpLength);
        /// <summary>
        /// Same as GetUserTmpEx, but the template is an out BSTR.
        /// </summary>
        [DispId(0xec), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserTmpExStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out int Flag, [MarshalAs(UnmanagedType.BStr)] out string TmpData, out int TmpLength);
        /// <summary>
        /// Flag is an input int before the template pointer; no length is passed.
        /// </summary>
        [DispId(0xed), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserTmpEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] int Flag, [In] ref byte TmpData);
        [DispId(0xee), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserTmpExStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] int Flag, [In, MarshalAs(UnmanagedType.BStr)] string TmpData);
        /// <summary>
        /// Templates is an IntPtr passed by value, so the pointer itself cannot change, and the In
        /// and Out attributes have no effect on it. Any result must come through the memory it
        /// points at, which the caller lays out. TemplateDest and FingerSize are in/out.
        /// </summary>
        [DispId(0xef), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool MergeTemplate([In, Out] IntPtr Templates, [In] int FingerCount, [In, Out] ref byte TemplateDest, [In, Out] ref int FingerSize);
        /// <summary>
        /// Reverse shape of MergeTemplate: Template goes in as a byte address, Templates is a raw
        /// pointer to caller memory, and FingerCount and FingerSize are in/out.
        /// </summary>
        [DispId(240), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SplitTemplate([In] ref byte Template, [In, Out] IntPtr Templates, [In, Out] ref int FingerCount, [In, Out] ref int FingerSize);
        [DispId(0xf2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadUserAllTemplate([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber);
        [DispId(0xf3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool UpdateFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// NewLog is an int flag and is followed by a full timestamp of six by-value ints.
        /// </summary>
        [DispId(0xf4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadLastestLogData([In] int dwMachineNumber, [In] int NewLog, [In] int dwYear, [In] int dwMonth, [In] int dwDay, [In] int dwHour, [In] int dwMinute, [In] int dwSecond);
        [DispId(0xf5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetOptionCommPwd([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string CommKey);
        /// <summary>
        /// Fourteen inputs: machine, six start parts with the _S suffix, six end parts with the _E
        /// suffix, and dwLogIndex.
        /// </summary>
        [DispId(0xf6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadSuperLogDataEx([In] int dwMachineNumber, [In] int dwYear_S, [In] int dwMonth_S, [In] int dwDay_S, [In] int dwHour_S, [In] int dwMinute_S, [In] int dwSecond_S, [In] int dwYear_E, [In] int dwMonth_E, [In] int dwDay_E, [In] int dwHour_E, [In] int dwMinute_E, [In] int dwSecond_E, [In] int dwLogIndex);
        /// <summary>
        /// Like GetSuperLogData2 without dwTMachineNumber. The enroll number is an in/out BSTR and
        /// the remaining eleven slots are ref ints ending with dwSecond.
        /// </summary>
        [DispId(0xf7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetSuperLogDataEx([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string EnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond);
        /// <summary>
        /// PhotoData is out byte, the address of one byte; PhotoLength comes back as out.
        /// </summary>
        [DispId(0xf8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetPhotoByName([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string PhotoName, out byte PhotoData, out int PhotoLength);
        /// <summary>
        /// iFlag and the two time BSTRs go in, and every matching name comes back in one out BSTR.
        /// </summary>
        [DispId(0xf9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetPhotoNamesByTime([In] int dwMachineNumber, [In] int iFlag, [In, MarshalAs(UnmanagedType.BStr)] string sTime, [In, MarshalAs(UnmanagedType.BStr)] string eTime, [MarshalAs(UnmanagedType.BStr), Out] out string AllPhotoName);
        [DispId(250), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ClearPhotoByTime([In] int dwMachineNumber, [In] int iFlag, [MarshalAs(UnmanagedType.BStr), In] string sTime, [In, MarshalAs(UnmanagedType.BStr)] string eTime);
        /// <summary>
        /// The count sits between the machine number and iFlag, so arguments must follow this
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfb)]
        public virtual extern bool GetPhotoCount([In] int dwMachineNumber, out int count, [In] int iFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfc)]
        public virtual extern bool ClearDataEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TableName);
        [DispId(0xfd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetDataFileEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string SourceFileName, [MarshalAs(UnmanagedType.BStr), In] string DestFileName);
        /// <summary>
        /// TableName, Datas and Options are input BSTRs. SSR_DeleteDeviceData at 0x117 has the same
        /// four-argument shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfe)]
        public virtual extern bool SSR_SetDeviceData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TableName, [MarshalAs(UnmanagedType.BStr), In] string Datas, [In, MarshalAs(UnmanagedType.BStr)] string Options);
        /// <summary>
        /// Buffer is an out BSTR, and BufferSize is a separate int. The table, field list, filter
        /// and options follow as input BSTRs, with FiledNames spelled as it stands.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xff)]
        public virtual extern bool SSR_GetDeviceData([In] int dwMachineNumber, [Out, MarshalAs(UnmanagedType.BStr)] out string Buffer, [In] int BufferSize, [In, MarshalAs(UnmanagedType.BStr)] string TableName, [In, MarshalAs(UnmanagedType.BStr)] string FiledNames, [MarshalAs(UnmanagedType.BStr), In] string Filter, [MarshalAs(UnmanagedType.BStr), In] string Options);
        [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool UpdateLogo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Takes one int and no machine number, as do SetCommProType at 0x103 and
        /// SetCompatOldFirmware at 270.
        /// </summary>
        [DispId(0x101), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetCommuTimeOut([In] int timeOut);
        [DispId(0x102), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SendFileByType([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string FileName, [In] int iType);
        [DispId(0x103), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetCommProType([In] int proType);
        [DispId(270), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetCompatOldFirmware([In] int nCompatOkdFirmware);
        /// <summary>
        /// Takes only a uid BSTR and no machine number. 0x10f is 271, next to SetCompatOldFirmware
        /// at 270.
        /// </summary>
        [DispId(0x10f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Connect_P4P([MarshalAs(UnmanagedType.BStr), In] string uid);
        /// <summary>
        /// Same inputs as SSR_SetDeviceData, plus an out int count that needs no initializing.
        /// </summary>
        [DispId(0x110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetDeviceTableData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TableName, [In, MarshalAs(UnmanagedType.BStr)] string Datas, [MarshalAs(UnmanagedType.BStr), In] string Options, out int count);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x111)]
        public virtual extern bool GetConnectStatus([Out, In] ref int dwErrorCode);
        [DispId(0x113), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetManufacturerData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string Name, [MarshalAs(UnmanagedType.BStr), In] string Value);
        /// <summary>
        /// Returns an int instead of a bool and takes no selector, unlike GetDeviceStatus.
        /// </summary>
        [DispId(0x114), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetDeviceStatusEx([In] int dwMachineNumber);
        [DispId(0x115), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CancelByUser();
        /// <summary>
        /// Returns an int and takes no machine number: table name, filter and options only.
        /// </summary>
        [DispId(0x116), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SSR_GetDeviceDataCount([MarshalAs(UnmanagedType.BStr), In] string TableName, [MarshalAs(UnmanagedType.BStr), In] string Filter, [MarshalAs(UnmanagedType.BStr), In] string Options);
        [DispId(0x117), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_DeleteDeviceData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TableName, [MarshalAs(UnmanagedType.BStr), In] string Datas, [MarshalAs(UnmanagedType.BStr), In] string Options);
        /// <summary>
        /// The time range goes in as two BSTRs. DeleteAttlogBetweenTheDate at 0x1f5 (501) has the
        /// same shape.
        /// </summary>
        [DispId(500), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadTimeGLogData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sTime, [MarshalAs(UnmanagedType.BStr), In] string eTime);
        [DispId(0x1f5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeleteAttlogBetweenTheDate([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sTime, [MarshalAs(UnmanagedType.BStr), In] string eTime);
        /// <summary>
        /// Takes a single time BSTR rather than a range.
        /// </summary>
        [DispId(0x1f6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeleteAttlogByTime([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sTime);
        [DispId(0x1f7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadNewGLogData([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1fa)]
        public virtual extern bool IsNewFirmwareMachine([In] int dwMachineNumber);
        [DispId(520), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool UploadUserPhoto([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x209), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DownloadUserPhoto([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr), In] string FilePath);
        [DispId(0x20a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeleteUserPhoto([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20b)]
        public virtual extern bool GetAllUserPhoto([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dlDir);
        /// <summary>
        /// Ten by-value ints: machine, weekDay and Index as the key, then eight fields.
        /// InerBellDelay is spelled as it stands.
        /// </summary>
        [DispId(540), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetBellSchDataEx([In] int dwMachineNumber, [In] int weekDay, [In] int Index, [In] int Enable, [In] int Hour, [In] int min, [In] int voice, [In] int way, [In] int InerBellDelay, [In] int ExtBellDelay);
        /// <summary>
        /// Same key and fields as SetBellSchDataEx, with the eight fields returned through out
        /// ints.
        /// </summary>
        [DispId(0x21d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetBellSchDataEx([In] int dwMachineNumber, [In] int weekDay, [In] int Index, out int Enable, out int Hour, out int min, out int voice, out int way, out int InerBellDelay, out int ExtBellDelay);
        [DispId(0x21e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetDayBellSchCount([In] int dwMachineNumber, out int DayBellCnt);
        [DispId(0x21f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetMaxBellIDInBellSchData([In] int dwMachineNumber, out int MaxBellID);
        [DispId(0x220), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ReadAllBellSchData([In] int dwMachineNumber);
        /// <summary>
        /// Unlike GetBellSchDataEx, weekDay and Index are outputs too, so every field after the
        /// machine number is out.
        /// </summary>
        [DispId(0x221), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetEachBellInfo([In] int dwMachineNumber, out int weekDay, out int Index, out int Enable, out int Hour, out int min, out int voice, out int way, out int InerBellDelay, out int ExtBellDelay);
        /// <summary>
        /// UserID is a BSTR. Expires and ValidCount are ints, and the two dates are BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(560)]
        public virtual extern bool SetUserValidDate([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string UserID, [In] int Expires, [In] int ValidCount, [In, MarshalAs(UnmanagedType.BStr)] string StartDate, [In, MarshalAs(UnmanagedType.BStr)] string EndDate);
        [DispId(0x231), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserValidDate([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string UserID, out int Expires, out int ValidCount, [Out, MarshalAs(UnmanagedType.BStr)] out string StartDate, [MarshalAs(UnmanagedType.BStr), Out] out string EndDate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x234)]
        public virtual extern bool SetUserValidDateBatch([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string Datas);
        /// <summary>
        /// Buffer is an out BSTR and BufferSize a by-value int. SetUserValidDateBatch at 0x234
        /// sends its Datas as one BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x235)]
        public virtual extern bool GetUserValidDateBatch([In] int dwMachineNumber, [Out, MarshalAs(UnmanagedType.BStr)] out string Buffer, [In] int BufferSize);
        /// <summary>
        /// Reserved is passed by address as [In] ref byte, the same as SetUserInfoEx, but the user
        /// is keyed by BSTR.
        /// </summary>
        [DispId(570), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserVerifyStyle([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int VerifyStyle, [In] ref byte Reserved);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23b)]
        public virtual extern bool GetUserVerifyStyle([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, out int VerifyStyle, out byte Reserved);
        [DispId(0x23e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserVerifyStyleBatch([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), In] string Datas, [In] ref byte Reserved);
        /// <summary>
        /// Buffer and Reserved are both out, and BufferSize goes in by value between them.
        /// </summary>
        [DispId(0x23f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserVerifyStyleBatch([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr), Out] out string Buffer, [In] int BufferSize, out byte Reserved);
        [DispId(580), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetDeviceFirmwareVersion([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strVersion);
        /// <summary>
        /// DispId 280 is 0x118, which sits between SSR_DeleteDeviceData (0x117) and SearchDevice
        /// (0x119) even though it is declared much later.
        /// </summary>
        [DispId(280), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SendFileEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// FileName and InDevName are both input BSTRs. UploadPicture at 0x24f has the same shape.
        /// </summary>
        [DispId(590), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool UploadTheme([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string InDevName);
        [DispId(0x24f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool UploadPicture([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string InDevName);
        [DispId(0x250), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeletePicture([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x251), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DownloadPicture([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        [DispId(0x253), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool TurnOffAlarm([In] int dwMachineNumber);
        [DispId(0x254), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CloseAlarm([In] int dwMachineNumber);
        /// <summary>
        /// The work code is a BSTR here, where SSR_SetWorkCode at 0xdb takes an int.
        /// </summary>
        [DispId(600), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetWorkCodeEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string WorkCodeNum, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(0x259), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetWorkCodeEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string WorkCodeNum, [MarshalAs(UnmanagedType.BStr)] out string Name);
        [DispId(0x25a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_DeleteWorkCodeEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string WorkCodeNum);
        /// <summary>
        /// Same outputs as SSR_GetGeneralLogData, but every one is out, including dwWorkCode, which
        /// is a BSTR. No argument needs initializing.
        /// </summary>
        [DispId(0x25b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetGeneralLogDataEx([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [MarshalAs(UnmanagedType.BStr)] out string dwWorkCode);
        [DispId(0x25c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_SetWorkCodeExBatch([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Datas);
        [DispId(0x25d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetWorkCodeExBatch([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string Buffer, [In] int BufferSize);
        /// <summary>
        /// WorkCodeID goes in, and the code and name come back as out BSTRs.
        /// </summary>
        [DispId(0x25e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetWorkCodeExByID([In] int dwMachineNumber, [In] int WorkCodeID, [MarshalAs(UnmanagedType.BStr)] out string WorkCodeNum, [MarshalAs(UnmanagedType.BStr)] out string Name);
        /// <summary>
        /// Looks up by name and returns the id through an out int.
        /// </summary>
        [DispId(0x25f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetWorkCodeIDByName([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string workcodeName, out int WorkCodeID);
        /// <summary>
        /// Takes one int and no machine number.
        /// </summary>
        [DispId(620), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetEventMode([In] int nType);
        /// <summary>
        /// Two out BSTRs, each followed by its own by-value size int, so the arguments alternate
        /// buffer and size.
        /// </summary>
        [DispId(0x271), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetAllSFIDName([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string ShortkeyIDName, [In] int BufferSize1, [MarshalAs(UnmanagedType.BStr)] out string FunctionIDName, [In] int BufferSize2);
        [DispId(0x272), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetShortkey([In] int dwMachineNumber, [In] int ShortKeyID, [In, MarshalAs(UnmanagedType.BStr)] string ShortKeyName, [In, MarshalAs(UnmanagedType.BStr)] string FunctionName, [In] int ShortKeyFun, [In] int StateCode, [In, MarshalAs(UnmanagedType.BStr)] string StateName, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int StateAutoChange, [In, MarshalAs(UnmanagedType.BStr)] string StateAutoChangeTime);
        /// <summary>
        /// Eight in/out ref slots after ShortKeyID, five of them BSTRs, all of which must be
        /// assigned before the call.
        /// </summary>
        [DispId(0x273), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetShortkey([In] int dwMachineNumber, [In] int ShortKeyID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ShortKeyName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string FunctionName, [In, Out] ref int ShortKeyFun, [In, Out] ref int StateCode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StateName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out] ref int AutoChange, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string AutoChangeTime);
        /// <summary>
        /// Two out BSTRs, AppName and FunofAppName.
        /// </summary>
        [DispId(630), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetAllAppFun([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string AppName, [MarshalAs(UnmanagedType.BStr)] out string FunofAppName);
        [DispId(0x277), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetAllRole([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string RoleName);
        [DispId(0x278), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetAppOfRole([In] int dwMachineNumber, [In] int Permission, [MarshalAs(UnmanagedType.BStr)] out string AppName);
        [DispId(0x279), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetFunOfRole([In] int dwMachineNumber, [In] int Permission, [MarshalAs(UnmanagedType.BStr)] out string FunName);
        /// <summary>
        /// Permission is an int key, and AppName and FunName are BSTRs. DeletePermOfAppFun at 0x27b
        /// has the same shape.
        /// </summary>
        [DispId(0x27a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetPermOfAppFun([In] int dwMachineNumber, [In] int Permission, [In, MarshalAs(UnmanagedType.BStr)] string AppName, [In, MarshalAs(UnmanagedType.BStr)] string FunName);
        [DispId(0x27b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeletePermOfAppFun([In] int dwMachineNumber, [In] int Permission, [In, MarshalAs(UnmanagedType.BStr)] string AppName, [In, MarshalAs(UnmanagedType.BStr)] string FunName);
        /// <summary>
        /// Enable is an out bool, marshaled back as a VARIANT_BOOL.
        /// </summary>
        [DispId(0x27c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsUserDefRoleEnable([In] int dwMachineNumber, [In] int Permission, out bool Enable);
        /// <summary>
        /// Takes no machine number: commType and address go in as BSTRs, and DevBuffer comes out
        /// with a separate DevBufferSize int.
        /// </summary>
        [DispId(0x119), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SearchDevice([In, MarshalAs(UnmanagedType.BStr)] string commType, [In, MarshalAs(UnmanagedType.BStr)] string address, [MarshalAs(UnmanagedType.BStr)] out string DevBuffer, [In] int DevBufferSize);
        /// <summary>
        /// IDCardData is passed as ref to its first byte, and DataLen is passed by value.
        /// </summary>
        [DispId(0x281), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserIDCardInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string strEnrollNumber, [In] ref byte IDCardData, [In] int DataLen);
        /// <summary>
        /// IDCardData is out byte, the address of one byte, and DataLen is in/out, so the caller's
        /// value goes in and the server's value comes back.
        /// </summary>
        [DispId(0x282), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserIDCardInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string strEnrollNumber, out byte IDCardData, [In, Out] ref int DataLen);
        [DispId(0x283), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DelUserIDCardInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string strEnrollNumber);
        [DispId(0x284), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetPhotoByNameToFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string PhotoName, [In, MarshalAs(UnmanagedType.BStr)] string LocalFileName);
        [DispId(0x285), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SendUserFacePhoto([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x286), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserFacePhotoNames([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string AllPhotoName);
        [DispId(0x287), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserFacePhotoCount([In] int dwMachineNumber, out int count);
        /// <summary>
        /// Same out byte and out length shape as GetPhotoByName.
        /// </summary>
        [DispId(0x288), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetUserFacePhotoByName([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string PhotoName, out byte PhotoData, out int PhotoLength);
        /// <summary>
        /// IsSameUser is a VARIANT_BOOL, and the five text fields are input BSTRs.
        /// </summary>
        [DispId(0x289), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserInfoPR([In] int dwMachineNumber, [In] bool IsSameUser, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Remark, [In, MarshalAs(UnmanagedType.BStr)] string Rank, [In, MarshalAs(UnmanagedType.BStr)] string Photo);
        [DispId(650), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ClearDram([In] int dwMachineNumber);
        /// <summary>
        /// Extends SSR_GetGeneralLogData with out int dwMask and an out BSTR dwTemperature.
        /// dwWorkCode is still in/out and must be assigned first.
        /// </summary>
        [DispId(0x28b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SSR_GetGeneralLogDataWithMask([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [In, Out] ref int dwWorkCode, out int dwMask, [MarshalAs(UnmanagedType.BStr)] out string dwTemperature);
        /// <summary>
        /// Takes only the machine number and has no output parameter, so only the bool comes back.
        /// </summary>
        [DispId(0x28c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SaveThermalImage([In] int dwMachineNumber);
    }
}
