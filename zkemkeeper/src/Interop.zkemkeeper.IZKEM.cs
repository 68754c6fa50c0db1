/*
 * Declares the managed view of a COM interface so that .NET code can call a native component whose
 * methods read and write users, templates, logs, clock and settings on machines addressed by
 * number. Most members take a machine number first and return a bool, and their results come back
 * through ref and out parameters: split integer fields for timestamps, BSTR strings, or a byte
 * address into a buffer the caller owns. Connection-level members such as Connect_Net,
 * SetCommPassword and GetSDKVersion take no machine number. The runtime binds members to vtable
 * slots in declaration order and uses the DispId values only for late-bound IDispatch calls, so
 * the order of declarations has to keep matching the native interface.
 */
namespace zkemkeeper
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The Guid is the interface identifier the runtime passes to QueryInterface when a COM object
    /// is cast to IZKEM, so a changed value makes that cast fail with InvalidCastException.
    /// ComImport marks the interface as defined by the native component. TypeLibType carries
    /// type-library flags as a raw integer. ComConversionLoss records that some type-library detail
    /// could not be expressed in these signatures. With no InterfaceType attribute, a ComImport
    /// interface defaults to dual, so early-bound calls go through the vtable.
    /// </summary>
    [Guid("102F4206-E43D-4FC9-BAB0-331CFFE4D25B")]
    [ComConversionLoss, TypeLibType(4160), ComImport]
    public interface IZKEM
    {
        /// <summary>
        /// InternalCall on a ComImport interface means there is no managed body, and the call is
        /// forwarded through the runtime callable wrapper. No member here carries PreserveSig, so a
        /// failing HRESULT surfaces as a COMException and the declared bool is the native retval. A
        /// false return and a thrown exception are therefore separate failure outcomes, and callers
        /// need to handle both. In COM interop, bool marshals as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        bool ClearAdministrators([In] int dwMachineNumber);
        /// <summary>
        /// The four ints (machine number, enroll number, EMachineNumber, backup number) form the
        /// same positional key that EnableUser, ModifyPrivilege, GetEnrollData and SetEnrollData
        /// take. All four are plain ints passed by value, so swapping two of them at a call site
        /// compiles without any warning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        bool DeleteEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber);
        /// <summary>
        /// Takes only the machine number and returns only a flag; no record fields appear on this
        /// member, they appear on the Get...LogData members below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        bool ReadSuperLogData([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        bool ReadAllSLogData([In] int dwMachineNumber);
        /// <summary>
        /// Same shape as the super-log pair above: a machine number in and a bool out, with no
        /// record fields of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        bool ReadGeneralLogData([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        bool ReadAllGLogData([In] int dwMachineNumber);
        /// <summary>
        /// The trailing bFlag crosses as VARIANT_BOOL; the user is addressed by the same four-int
        /// key as DeleteEnrollData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        bool EnableUser([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] bool bFlag);
        /// <summary>
        /// Takes only the machine number and a bool; SSR_EnableUser and DisableDeviceWithTimeOut
        /// are the other members whose names refer to enabling or disabling.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        bool EnableDevice([In] int dwMachineNumber, [In] bool bFlag);
        /// <summary>
        /// dwStatus is a selector passed by value, and dwValue is an int passed by address. The
        /// caller's starting value reaches the callee and whatever the callee writes is visible
        /// afterwards. The variable must be definitely assigned before the call because it is ref,
        /// not out.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetDeviceStatus([In] int dwMachineNumber, [In] int dwStatus, [In, Out] ref int dwValue);
        /// <summary>
        /// Mirrors SetDeviceInfo: the same dwInfo selector is used, but the value comes back by
        /// reference instead of going in by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        bool GetDeviceInfo([In] int dwMachineNumber, [In] int dwInfo, [In, Out] ref int dwValue);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetDeviceInfo([In] int dwMachineNumber, [In] int dwInfo, [In] int dwValue);
        /// <summary>
        /// Sends no time fields at all, unlike SetDeviceTime2, which passes year, month, day, hour,
        /// minute and second explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        bool SetDeviceTime([In] int dwMachineNumber);
        /// <summary>
        /// Returns void and takes no machine number, so a thrown COMException is the only way a
        /// failure can show.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void PowerOnAllDevice();
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        bool PowerOffDevice([In] int dwMachineNumber);
        /// <summary>
        /// dwMachinePrivilege is the fifth positional int after the four-int user key, and it is
        /// passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        bool ModifyPrivilege([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege);
        /// <summary>
        /// Returns void, so the code is delivered only through the ref int. The caller must
        /// initialise that variable before the call because C# requires it for ref arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        void GetLastError([In, Out] ref int dwErrorCode);
        /// <summary>
        /// Takes the four-int user key as input and fills three ref outputs: privilege, enroll data
        /// and password. dwEnrollData is a single int by address here; GetEnrollDataStr is the BSTR
        /// form of the same call shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        bool GetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out] ref int dwEnrollData, [In, Out] ref int dwPassWord);
        /// <summary>
        /// Unlike its neighbours, dwEnrollData is passed by address ([In] ref int) while privilege
        /// and password go by value, so the call site needs a variable, not a literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        bool SetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege, [In] ref int dwEnrollData, [In] int dwPassWord);
        /// <summary>
        /// The time returns as six separate ref ints in the order year, month, day, hour, minute,
        /// second. Each must be a distinct assigned variable, and positional order is all that
        /// matches them to the native fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        bool GetDeviceTime([In] int dwMachineNumber, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond);
        /// <summary>
        /// Ten ref ints follow the machine number, and the timestamp ends at minute with no seconds
        /// field. GetGeneralExtLogData and the SSR_ log readers add seconds.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetGeneralLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// The parameter order is Params4, Params1, Params2, dwManipulation, Params3, then five
        /// time fields ending at minute. Marshalling is purely positional, so a call that lines
        /// variables up by their numeric suffix shifts every value. Params3 is declared [In] ref
        /// here.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetSuperLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// Same positional layout as GetSuperLogData, including the Params4, Params1, Params2,
        /// dwManipulation, Params3 sequence, with every field declared [In, Out].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        bool GetAllSLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// Has exactly the same signature shape as GetGeneralLogData, so code written against one
        /// can call the other by swapping the method name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        bool GetAllGLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// Works on values alone with no machine number: dwSrcPSW and dwLength go in by value, and
        /// the result comes back through dwDestPSW.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        void ConvertPassword([In] int dwSrcPSW, [In, Out] ref int dwDestPSW, [In] int dwLength);
        /// <summary>
        /// Takes only the machine number; the per-user fields appear on GetAllUserID below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        bool ReadAllUserID([In] int dwMachineNumber);
        /// <summary>
        /// Every identifying field, including the enroll number, is an output here. The caller
        /// supplies only the machine number, and the five ref ints are overwritten by the callee.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAllUserID([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out] ref int dwEnable);
        /// <summary>
        /// For an out BSTR the runtime converts the returned BSTR into a managed string and frees
        /// the native copy, so the caller passes an unassigned variable and owns nothing native
        /// afterwards.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetSerialNumber([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwSerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        bool ClearKeeperData([In] int dwMachineNumber);
        /// <summary>
        /// One of the few members whose native retval is an int rather than a bool, so no separate
        /// success flag exists for it.
        /// </summary>
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        int GetBackupNumber([In] int dwMachineNumber);
        /// <summary>
        /// Uses out for the string, while GetFirmwareVersion below uses ref. With ref the caller's
        /// current string is also marshalled in as a BSTR before the call.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetProductCode([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string lpszProductCode);
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetFirmwareVersion([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strVersion);
        /// <summary>
        /// Takes no machine number, unlike GetFirmwareVersion and GetDeviceFirmwareVersion, which
        /// share the same ref BSTR shape.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetSDKVersion([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strVersion);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        bool ClearGLog([In] int dwMachineNumber);
        /// <summary>
        /// ref byte marshals as the address of one byte, so passing ref buffer[0] hands the callee
        /// the start of a byte array. No length travels with it, and the returned int is the only
        /// size information.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        int GetFPTempLength([In] ref byte dwEnrollData);
        /// <summary>
        /// Here the machine number is named MachineNumber and sits between ComPort and BaudRate,
        /// unlike the dwMachineNumber-first layout of most members.
        /// </summary>
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
        bool Connect_Com([In] int ComPort, [In] int MachineNumber, [In] int BaudRate);
        /// <summary>
        /// The address is marshalled as a BSTR and the port as a plain int; a failing connection
        /// can appear either as false or as a COMException.
        /// </summary>
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)]
        bool Connect_Net([In, MarshalAs(UnmanagedType.BStr)] string IPAdd, [In] int Port);
        /// <summary>
        /// Returns void and takes no machine number, so it acts on whatever connection the object
        /// holds.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        void Disconnect();
        /// <summary>
        /// Name and Password cross as BSTRs, Privilege as an int, and Enabled as VARIANT_BOOL; the
        /// user is addressed by an int enroll number.
        /// </summary>
        [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserInfo([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In] int Privilege, [In] bool Enabled);
        /// <summary>
        /// Name, Password, Privilege and Enabled are all ref, so the caller must assign them before
        /// the call and reads the callee's values afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        bool GetUserInfo([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        bool SetDeviceIP([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string IPAddr);
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetDeviceIP([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string IPAddr);
        /// <summary>
        /// TmpData is the address of the first byte of a caller-owned buffer, and TmpLength is both
        /// input and output. Because only an address crosses, the runtime cannot check that the
        /// array is as large as the data the callee writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        bool GetUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, Out] ref byte TmpData, [In, Out] ref int TmpLength);
        /// <summary>
        /// Passes only the buffer address with no length parameter, unlike SetUserFace, which takes
        /// TmpLength explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        bool SetUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        /// <summary>
        /// Unlike GetUserInfo, dwEnrollNumber is an output here, so the callee chooses which user
        /// the returned fields belong to.
        /// </summary>
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAllUserInfo([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
        bool DelUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        bool RefreshData([In] int dwMachineNumber);
        /// <summary>
        /// Both templates cross as byte addresses; Size is the only length and is [In, Out], so the
        /// caller's array for TmpData2 has to be allocated before the call.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        bool FPTempConvert([In] ref byte TmpData1, [In, Out] ref byte TmpData2, [In, Out] ref int Size);
        /// <summary>
        /// Takes no machine number, while SetDeviceCommPwd carries one and SetOptionCommPwd takes
        /// the key as a BSTR instead of an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        bool SetCommPassword([In] int CommKey);
        /// <summary>
        /// UserGrp is a ref int here, while SetUserGroup takes it by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        bool GetUserGroup([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out] ref int UserGrp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        bool SetUserGroup([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int UserGrp);
        /// <summary>
        /// TZIndex selects the entry, and the data itself travels as a ref BSTR; SetTZInfo sends
        /// the same kind of string by value.
        /// </summary>
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetTZInfo([In] int dwMachineNumber, [In] int TZIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TZ);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        bool SetTZInfo([In] int dwMachineNumber, [In] int TZIndex, [In, MarshalAs(UnmanagedType.BStr)] string TZ);
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUnlockGroups([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Grps);
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUnlockGroups([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Grps);
        /// <summary>
        /// GetGroupTZs and SetGroupTZs both pass TZs by address, whereas GetGroupTZStr and
        /// SetGroupTZStr carry the same slot as a BSTR.
        /// </summary>
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetGroupTZs([In] int dwMachineNumber, [In] int GroupIndex, [In, Out] ref int TZs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        bool SetGroupTZs([In] int dwMachineNumber, [In] int GroupIndex, [In] ref int TZs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        bool GetUserTZs([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out] ref int TZs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        bool SetUserTZs([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] ref int TZs);
        /// <summary>
        /// Delay is a plain int passed straight through; the declaration gives no unit or range.
        /// </summary>
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        bool ACUnlock([In] int dwMachineNumber, [In] int Delay);
        /// <summary>
        /// Has no machine number; the single ref int is the only output.
        /// </summary>
        [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetACFun([In, Out] ref int ACFun);
        /// <summary>
        /// Returns the time as one BSTR (TimeStr) instead of split integer fields, and has no
        /// EMachineNumber or TMachineNumber outputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        bool GetGeneralLogDataStr([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TimeStr);
        /// <summary>
        /// The BSTR counterpart of GetUserTmp: TmpData is a ref string rather than a byte address,
        /// with TmpLength still in and out.
        /// </summary>
        [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserTmpStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData, [In, Out] ref int TmpLength);
        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserTmpStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, MarshalAs(UnmanagedType.BStr)] string TmpData);
        /// <summary>
        /// Same call shape as GetEnrollData, except that dwEnrollData is a ref BSTR instead of a
        /// ref int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        bool GetEnrollDataStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string dwEnrollData, [In, Out] ref int dwPassWord);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        bool SetEnrollDataStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollData, [In] int dwPassWord);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        bool GetGroupTZStr([In] int dwMachineNumber, [In] int GroupIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TZs);
        [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetGroupTZStr([In] int dwMachineNumber, [In] int GroupIndex, [In, MarshalAs(UnmanagedType.BStr)] string TZs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)]
        bool GetUserTZStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TZs);
        [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserTZStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string TZs);
        /// <summary>
        /// TmpData1 goes in as a BSTR, TmpData2 comes back through a ref BSTR, and Size is passed
        /// by address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)]
        bool FPTempConvertStr([In, MarshalAs(UnmanagedType.BStr)] string TmpData1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData2, [In] ref int Size);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        int GetFPTempLengthStr([In, MarshalAs(UnmanagedType.BStr)] string dwEnrollData);
        /// <summary>
        /// Neither this nor GetUserInfoByCard takes a user identifier among its parameters; only
        /// the machine number goes in, and all four remaining fields are ref.
        /// </summary>
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserInfoByPIN2([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)]
        bool GetUserInfoByCard([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        /// <summary>
        /// SpecialName plus a shared DispId(0x53), which is 83, make get_CardNumber and
        /// set_CardNumber the get and put accessors of one indexed COM property that dispatch tells
        /// apart by invoke kind. No C# property is declared, so callers invoke these methods by
        /// name and Index picks the element. Both accessors occupy consecutive vtable slots, so the
        /// getter must stay ahead of the setter.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        int get_CardNumber([In] int Index);
        /// <summary>
        /// Takes the same Index as the getter, and pVal is the value written.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        void set_CardNumber([In] int Index, [In] int pVal);
        /// <summary>
        /// Takes no machine number. Width and Height are in and out, Image is the address of a
        /// caller-allocated byte buffer, and ImageFile is a path passed as a BSTR.
        /// </summary>
        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall)]
        bool CaptureImage([In] bool FullImage, [In, Out] ref int Width, [In, Out] ref int Height, [In, Out] ref byte Image, [In, MarshalAs(UnmanagedType.BStr)] string ImageFile);
        /// <summary>
        /// Only a file path crosses, as a BSTR; no machine number is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        bool UpdateFirmware([In, MarshalAs(UnmanagedType.BStr)] string FirmwareFile);
        /// <summary>
        /// StartEnroll, StartVerify, StartIdentify, CancelOperation and QueryState take no machine
        /// number. StartEnroll and StartVerify identify the user with an int, whereas StartEnrollEx
        /// uses a BSTR.
        /// </summary>
        [DispId(0x58), MethodImpl(MethodImplOptions.InternalCall)]
        bool StartEnroll([In] int UserID, [In] int FingerID);
        [DispId(0x59), MethodImpl(MethodImplOptions.InternalCall)]
        bool StartVerify([In] int UserID, [In] int FingerID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
        bool StartIdentify();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        bool CancelOperation();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5c)]
        bool QueryState([In, Out] ref int State);
        /// <summary>
        /// BackupData and RestoreData each take only a file path as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)]
        bool BackupData([In, MarshalAs(UnmanagedType.BStr)] string DataFile);
        [DispId(0x5e), MethodImpl(MethodImplOptions.InternalCall)]
        bool RestoreData([In, MarshalAs(UnmanagedType.BStr)] string DataFile);
        /// <summary>
        /// Row and Col are ints passed by value, and Text is marshalled as a BSTR; no machine
        /// number is given.
        /// </summary>
        [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall)]
        bool WriteLCD([In] int Row, [In] int Col, [In, MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)]
        bool ClearLCD();
        /// <summary>
        /// DelayMS is passed straight through as an int.
        /// </summary>
        [DispId(0x61), MethodImpl(MethodImplOptions.InternalCall)]
        bool Beep([In] int DelayMS);
        [DispId(0x62), MethodImpl(MethodImplOptions.InternalCall)]
        bool PlayVoice([In] int Position, [In] int Length);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)]
        bool PlayVoiceByIndex([In] int Index);
        /// <summary>
        /// Enabled is an int here, not a bool, so it does not go through VARIANT_BOOL conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        bool EnableClock([In] int Enabled);
        /// <summary>
        /// PIN2 is the input and UserID the ref output; GetPIN2 below swaps those roles.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserIDByPIN2([In] int PIN2, [In, Out] ref int UserID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)]
        bool GetPIN2([In] int UserID, [In, Out] ref int PIN2);
        /// <summary>
        /// Same shape as FPTempConvert, with two byte addresses and Size in and out.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        bool FPTempConvertNew([In] ref byte TmpData1, [In, Out] ref byte TmpData2, [In, Out] ref int Size);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        bool FPTempConvertNewStr([In, MarshalAs(UnmanagedType.BStr)] string TmpData1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData2, [In, Out] ref int Size);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        bool ReadAllTemplate([In] int dwMachineNumber);
        /// <summary>
        /// TimeOutSec is an int passed by value alongside the machine number.
        /// </summary>
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        bool DisableDeviceWithTimeOut([In] int dwMachineNumber, [In] int TimeOutSec);
        /// <summary>
        /// Sends the clock explicitly as six by-value ints in the order year, month, day, hour,
        /// minute, second, while SetDeviceTime sends none.
        /// </summary>
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetDeviceTime2([In] int dwMachineNumber, [In] int dwYear, [In] int dwMonth, [In] int dwDay, [In] int dwHour, [In] int dwMinute, [In] int dwSecond);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        bool ClearSLog([In] int dwMachineNumber);
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        bool RestartDevice([In] int dwMachineNumber);
        /// <summary>
        /// The MAC address crosses as a BSTR in both directions, ref here and by value in
        /// SetDeviceMAC.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetDeviceMAC([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sMAC);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
        bool SetDeviceMAC([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sMAC);
        /// <summary>
        /// The format is a BSTR, ref for the getter and by value for the setter.
        /// </summary>
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetWiegandFmt([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sWiegandFmt);
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetWiegandFmt([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sWiegandFmt);
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)]
        bool ClearSMS([In] int dwMachineNumber);
        /// <summary>
        /// ID selects the entry. Tag and ValidMinutes are ref ints, and StartTime and Content are
        /// ref BSTRs, so all four must be assigned before the call.
        /// </summary>
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetSMS([In] int dwMachineNumber, [In] int ID, [In, Out] ref int Tag, [In, Out] ref int ValidMinutes, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StartTime, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Content);
        /// <summary>
        /// Mirrors GetSMS with every field passed by value.
        /// </summary>
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetSMS([In] int dwMachineNumber, [In] int ID, [In] int Tag, [In] int ValidMinutes, [In, MarshalAs(UnmanagedType.BStr)] string StartTime, [In, MarshalAs(UnmanagedType.BStr)] string Content);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)]
        bool DeleteSMS([In] int dwMachineNumber, [In] int ID);
        /// <summary>
        /// SetUserSMS and DeleteUserSMS address the user by an int enroll number; their SSR_ forms
        /// further down use a BSTR.
        /// </summary>
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserSMS([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int SMSID);
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall)]
        bool DeleteUserSMS([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int SMSID);
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetCardFun([In] int dwMachineNumber, [In, Out] ref int CardFun);
        [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall)]
        bool ClearUserSMS([In] int dwMachineNumber);
        /// <summary>
        /// Carries a machine number, unlike SetCommPassword, while the key is still an int.
        /// </summary>
        [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetDeviceCommPwd([In] int dwMachineNumber, [In] int CommKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)]
        bool GetDoorState([In] int MachineNumber, [In, Out] ref int State);
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetVendor([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strVendor);
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetSensorSN([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string SensorSN);
        /// <summary>
        /// Customer data is a ref BSTR here and a by-value BSTR in WriteCustData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x83)]
        bool ReadCustData([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string CustData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)]
        bool WriteCustData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string CustData);
        /// <summary>
        /// Nothing in these declarations enforces any order between BeginBatchUpdate, BatchUpdate
        /// and CancelBatchUpdate. UpdateFlag is a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)]
        bool BeginBatchUpdate([In] int dwMachineNumber, [In] int UpdateFlag);
        [DispId(0x86), MethodImpl(MethodImplOptions.InternalCall)]
        bool BatchUpdate([In] int dwMachineNumber);
        /// <summary>
        /// DataFlag is an int selector, whereas ClearDataEx names the target with a BSTR TableName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x87)]
        bool ClearData([In] int dwMachineNumber, [In] int DataFlag);
        /// <summary>
        /// DataFlag selects the data, and FileName is a BSTR path.
        /// </summary>
        [DispId(0x88), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetDataFile([In] int dwMachineNumber, [In] int DataFlag, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Takes four finger-index and buffer pairs, each buffer passed as the address of its first
        /// byte with no length, so each array must be valid for the whole call.
        /// </summary>
        [DispId(0x89), MethodImpl(MethodImplOptions.InternalCall)]
        bool WriteCard([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex1, [In] ref byte TmpData1, [In] int dwFingerIndex2, [In] ref byte TmpData2, [In] int dwFingerIndex3, [In] ref byte TmpData3, [In] int dwFingerIndex4, [In] ref byte TmpData4);
        /// <summary>
        /// Extends GetGeneralLogData with seconds, a work code and a reserved int. All twelve
        /// outputs are ref and must be assigned before the call.
        /// </summary>
        [DispId(0x8a), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetGeneralExtLogData([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond, [In, Out] ref int dwWorkCode, [In, Out] ref int dwReserved);
        [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall)]
        bool EmptyCard([In] int dwMachineNumber);
        /// <summary>
        /// The result comes through an out BSTR, so no initial value is needed, and dwInfo selects
        /// which value.
        /// </summary>
        [DispId(140), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetDeviceStrInfo([In] int dwMachineNumber, [In] int dwInfo, [MarshalAs(UnmanagedType.BStr)] out string Value);
        /// <summary>
        /// The option is named by a BSTR and the value returned through an out BSTR; SetSysOption
        /// is the by-value counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d)]
        bool GetSysOption([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Option, [MarshalAs(UnmanagedType.BStr)] out string Value);
        /// <summary>
        /// Reserved is passed as a byte address, so a caller must supply a byte variable or an
        /// array element.
        /// </summary>
        [DispId(0x8e), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int VerifyStyle, [In] ref byte Reserved);
        /// <summary>
        /// Both outputs are out, so the caller need not initialise them; Reserved receives a single
        /// byte unless the caller passes out array[0].
        /// </summary>
        [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber, out int VerifyStyle, out byte Reserved);
        [DispId(0x90), MethodImpl(MethodImplOptions.InternalCall)]
        bool DeleteUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber);
        /// <summary>
        /// The enroll number arrives as a BSTR instead of an int. All outputs except dwWorkCode are
        /// out; dwWorkCode is ref, so C# requires it to be assigned before the call even though the
        /// callee writes it.
        /// </summary>
        [DispId(0x91), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetGeneralLogData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [In, Out] ref int dwWorkCode);
        /// <summary>
        /// Every output, including the enroll number, is out, so no variable needs a starting
        /// value.
        /// </summary>
        [DispId(0x92), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetAllUserInfo([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);
        /// <summary>
        /// The enroll number goes in as a BSTR, and Name, Password, Privilege and Enabled come back
        /// as out values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x93)]
        bool SSR_GetUserInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);
        /// <summary>
        /// TmpData is an out byte, so callers pass out array[0] to receive a block into a buffer.
        /// TmpLength reports a size but cannot limit what is written.
        /// </summary>
        [DispId(0x94), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out byte TmpData, out int TmpLength);
        [DispId(0x95), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetUserTmpStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [MarshalAs(UnmanagedType.BStr)] out string TmpData, out int TmpLength);
        /// <summary>
        /// The BSTR-keyed form of DeleteEnrollData: it drops EMachineNumber and keeps
        /// dwBackupNumber.
        /// </summary>
        [DispId(150), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_DeleteEnrollData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwBackupNumber);
        /// <summary>
        /// Identical to SetUserInfo except that dwEnrollNumber is a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x97)]
        bool SSR_SetUserInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In] int Privilege, [In] bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x98)]
        bool SSR_SetUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_SetUserTmpStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In, MarshalAs(UnmanagedType.BStr)] string TmpData);
        /// <summary>
        /// Uses the BSTR enroll number plus a finger index, like SSR_SetUserTmp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9a)]
        bool SSR_DelUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex);
        /// <summary>
        /// get_STR_CardNumber and set_STR_CardNumber share DispId(0x9b), which is 155, and form a
        /// second indexed property whose value is a string. The return attribute makes the native
        /// BSTR retval come back as a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9b), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_STR_CardNumber([In] int Index);
        /// <summary>
        /// The put accessor of the same property; pVal crosses as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x9b)]
        void set_STR_CardNumber([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string pVal);
        /// <summary>
        /// SetWorkCode, GetWorkCode, DeleteWorkCode and ClearWorkCode take no machine number, and
        /// the work code is an int here. The SSR_...WorkCodeEx members use BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9c)]
        bool SetWorkCode([In] int WorkCodeID, [In] int AWorkCode);
        [DispId(0x9d), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetWorkCode([In] int WorkCodeID, out int AWorkCode);
        [DispId(0x9e), MethodImpl(MethodImplOptions.InternalCall)]
        bool DeleteWorkCode([In] int WorkCodeID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9f)]
        bool ClearWorkCode();
        /// <summary>
        /// Takes only the machine number, as do ReadDPTInfo and ReadTurnInfo.
        /// </summary>
        [DispId(160), MethodImpl(MethodImplOptions.InternalCall)]
        bool ReadAttRule([In] int dwMachineNumber);
        [DispId(0xa1), MethodImpl(MethodImplOptions.InternalCall)]
        bool ReadDPTInfo([In] int dwMachineNumber);
        /// <summary>
        /// FileFlag is a plain int, and TheFilePath is a BSTR.
        /// </summary>
        [DispId(0xa2), MethodImpl(MethodImplOptions.InternalCall)]
        bool SaveTheDataToFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TheFilePath, [In] int FileFlag);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa3)]
        bool ReadTurnInfo([In] int dwMachineNumber);
        /// <summary>
        /// A long positional list made of the enroll number, five file BSTRs, a begin time as six
        /// ints (B...), an end time as six ints (E...), a temp path, an output name, a flag and two
        /// reserved values. Named arguments at the call site guard against shifting one of the
        /// twenty-four values.
        /// </summary>
        [DispId(0xa4), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_OutPutHTMLRep([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string AttFile, [In, MarshalAs(UnmanagedType.BStr)] string UserFile, [In, MarshalAs(UnmanagedType.BStr)] string DeptFile, [In, MarshalAs(UnmanagedType.BStr)] string TimeClassFile, [In, MarshalAs(UnmanagedType.BStr)] string AttruleFile, [In] int BYear, [In] int BMonth, [In] int BDay, [In] int BHour, [In] int BMinute, [In] int BSecond, [In] int EYear, [In] int EMonth, [In] int EDay, [In] int EHour, [In] int EMinute, [In] int ESecond, [In, MarshalAs(UnmanagedType.BStr)] string TempPath, [In, MarshalAs(UnmanagedType.BStr)] string OutFileName, [In] int HTMLFlag, [In] int resv1, [In, MarshalAs(UnmanagedType.BStr)] string resv2);
        /// <summary>
        /// Takes no machine number: the option name goes in and the value comes out, both as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa5)]
        bool ReadAOptions([In, MarshalAs(UnmanagedType.BStr)] string AOption, [MarshalAs(UnmanagedType.BStr)] out string AValue);
        /// <summary>
        /// ReadRTLog and GetRTLog share the same single-parameter shape and differ only by DispId.
        /// </summary>
        [DispId(0xa6), MethodImpl(MethodImplOptions.InternalCall)]
        bool ReadRTLog([In] int dwMachineNumber);
        [DispId(0xa7), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetRTLog([In] int dwMachineNumber);
        /// <summary>
        /// HID card number, GetStrCardNumber and SetStrCardNumber take no machine number and move
        /// the card number only as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa8)]
        bool GetHIDEventCardNumAsStr([MarshalAs(UnmanagedType.BStr)] out string strHIDEventCardNum);
        [DispId(0xa9), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetStrCardNumber([MarshalAs(UnmanagedType.BStr)] out string ACardNumber);
        [DispId(170), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetStrCardNumber([In, MarshalAs(UnmanagedType.BStr)] string ACardNumber);
        /// <summary>
        /// EventMask is passed through as an int with no validation on this side.
        /// </summary>
        [DispId(0xab), MethodImpl(MethodImplOptions.InternalCall)]
        bool RegEvent([In] int dwMachineNumber, [In] int EventMask);
        [DispId(0xac), MethodImpl(MethodImplOptions.InternalCall)]
        bool CancelBatchUpdate([In] int dwMachineNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xad)]
        bool SetSysOption([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Option, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// Adds a telephone BSTR to the Connect_Com parameters, in the same
        /// MachineNumber-between-port-and-baud order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xae)]
        bool Connect_Modem([In] int ComPort, [In] int MachineNumber, [In] int BaudRate, [In, MarshalAs(UnmanagedType.BStr)] string Telephone);
        [DispId(0xaf), MethodImpl(MethodImplOptions.InternalCall)]
        bool UseGroupTimeZone();
        /// <summary>
        /// The holiday data is a single BSTR here, while SSR_SetHoliday and SSR_GetHoliday break it
        /// into month, day and time-zone ints.
        /// </summary>
        [DispId(0xb0), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetHoliday([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Holiday);
        [DispId(0xb1), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetHoliday([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Holiday);
        /// <summary>
        /// Support is an int, and BeginTime and EndTime are BSTRs; GetDaylight returns all three by
        /// ref.
        /// </summary>
        [DispId(0xb2), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetDaylight([In] int dwMachineNumber, [In] int Support, [In, MarshalAs(UnmanagedType.BStr)] string BeginTime, [In, MarshalAs(UnmanagedType.BStr)] string EndTime);
        [DispId(0xb3), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetDaylight([In] int dwMachineNumber, [In, Out] ref int Support, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string BeginTime, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string EndTime);
        /// <summary>
        /// CombNo selects the entry, and Group1 to Group5 are five by-value ints;
        /// SSR_GetUnLockGroup returns the same five by ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(180)]
        bool SSR_SetUnLockGroup([In] int dwMachineNumber, [In] int CombNo, [In] int Group1, [In] int Group2, [In] int Group3, [In] int Group4, [In] int Group5);
        [DispId(0xb5), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetUnLockGroup([In] int dwMachineNumber, [In] int CombNo, [In, Out] ref int Group1, [In, Out] ref int Group2, [In, Out] ref int Group3, [In, Out] ref int Group4, [In, Out] ref int Group5);
        /// <summary>
        /// The fields are Tz1 to Tz3, VaildHoliday (spelled as declared) and VerifyStyle, all by
        /// value; the getter returns the same positions by ref.
        /// </summary>
        [DispId(0xb6), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_SetGroupTZ([In] int dwMachineNumber, [In] int GroupNo, [In] int Tz1, [In] int Tz2, [In] int Tz3, [In] int VaildHoliday, [In] int VerifyStyle);
        [DispId(0xb7), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetGroupTZ([In] int dwMachineNumber, [In] int GroupNo, [In, Out] ref int Tz1, [In, Out] ref int Tz2, [In, Out] ref int Tz3, [In, Out] ref int VaildHoliday, [In, Out] ref int VerifyStyle);
        /// <summary>
        /// HolidayID selects the entry, and the begin and end month and day plus a time-zone id
        /// come back as ref ints.
        /// </summary>
        [DispId(0xb8), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetHoliday([In] int dwMachineNumber, [In] int HolidayID, [In, Out] ref int BeginMonth, [In, Out] ref int BeginDay, [In, Out] ref int EndMonth, [In, Out] ref int EndDay, [In, Out] ref int TimeZoneID);
        [DispId(0xb9), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_SetHoliday([In] int dwMachineNumber, [In] int HolidayID, [In] int BeginMonth, [In] int BeginDay, [In] int EndMonth, [In] int EndDay, [In] int TimeZoneID);
        [DispId(0xba), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetPlatform([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Platform);
        [DispId(0xbb), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_SetUserSMS([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int SMSID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbc)]
        bool SSR_DeleteUserSMS([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int SMSID);
        /// <summary>
        /// The answer comes through the bool return itself; there is no separate out flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbd)]
        bool IsTFTMachine([In] int dwMachineNumber);
        [DispId(190), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_EnableUser([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] bool bFlag);
        /// <summary>
        /// Param1 and Param2 are opaque ints passed straight to the callee.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc0)]
        bool SendCMDMsg([In] int dwMachineNumber, [In] int Param1, [In] int Param2);
        [DispId(0xc1), MethodImpl(MethodImplOptions.InternalCall)]
        bool SendFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc2)]
        bool SetLanguageByID([In] int dwMachineNumber, [In] int LanguageID, [In, MarshalAs(UnmanagedType.BStr)] string Language);
        /// <summary>
        /// Takes two BSTRs, a file name and a local path, in that order; swapping them compiles
        /// without error.
        /// </summary>
        [DispId(0xc3), MethodImpl(MethodImplOptions.InternalCall)]
        bool ReadFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// Takes a single int count and no machine number.
        /// </summary>
        [DispId(0xc4), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetLastCount([In] int count);
        /// <summary>
        /// The customise-state and customise-voice members pair an int id with an int value or
        /// enable flag, and SetCustomizeVoice adds a file name BSTR.
        /// </summary>
        [DispId(0xc5), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetCustomizeAttState([In] int dwMachineNumber, [In] int StateID, [In] int NewState);
        [DispId(0xc6), MethodImpl(MethodImplOptions.InternalCall)]
        bool DelCustomizeAttState([In] int dwMachineNumber, [In] int StateID);
        [DispId(0xc7), MethodImpl(MethodImplOptions.InternalCall)]
        bool EnableCustomizeAttState([In] int dwMachineNumber, [In] int StateID, [In] int Enable);
        [DispId(200), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        bool DelCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID);
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        bool EnableCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID, [In] int Enable);
        /// <summary>
        /// The BSTR-keyed form of StartEnroll with an extra Flag int; it takes no machine number.
        /// </summary>
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)]
        bool StartEnrollEx([In, MarshalAs(UnmanagedType.BStr)] string UserID, [In] int FingerID, [In] int Flag);
        /// <summary>
        /// IsDeleted is an int, placed before the enroll number, and the template is a byte address
        /// with no length.
        /// </summary>
        [DispId(0xd7), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_SetUserTmpExt([In] int dwMachineNumber, [In] int IsDeleted, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        [DispId(0xd8), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_DelUserTmpExt([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex);
        [DispId(0xd9), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_DeleteEnrollDataExt([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwBackupNumber);
        /// <summary>
        /// SSR_GetWorkCode, SSR_SetWorkCode, SSR_DeleteWorkCode and SSR_ClearWorkCode take no
        /// machine number. SSR_DeleteWorkCode's single int is named PIN.
        /// </summary>
        [DispId(0xda), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetWorkCode([In] int AWorkCode, [MarshalAs(UnmanagedType.BStr)] out string Name);
        [DispId(0xdb), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_SetWorkCode([In] int AWorkCode, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(220), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_DeleteWorkCode([In] int PIN);
        [DispId(0xdd), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_ClearWorkCode();
        /// <summary>
        /// All outputs are out. Admin, User and Time come back as BSTRs, while Number, Manipulation
        /// and the three Params come back as ints.
        /// </summary>
        [DispId(0xde), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetSuperLogData([In] int MachineNumber, out int Number, [MarshalAs(UnmanagedType.BStr)] out string Admin, [MarshalAs(UnmanagedType.BStr)] out string User, out int Manipulation, [MarshalAs(UnmanagedType.BStr)] out string Time, out int Params1, out int Params2, out int Params3);
        /// <summary>
        /// Takes no machine number; SetShortkey and GetShortkey further down add one along with
        /// name, function and description strings.
        /// </summary>
        [DispId(0xdf), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_SetShortkey([In] int ShortKeyID, [In] int ShortKeyFun, [In] int StateCode, [In, MarshalAs(UnmanagedType.BStr)] string StateName, [In] int StateAutoChange, [In, MarshalAs(UnmanagedType.BStr)] string StateAutoChangeTime);
        [DispId(0xe0), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetShortkey([In] int ShortKeyID, [In, Out] ref int ShortKeyFun, [In, Out] ref int StateCode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StateName, [In, Out] ref int AutoChange, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string AutoChangeTime);
        /// <summary>
        /// Takes only the machine number and no port or address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe1)]
        bool Connect_USB([In] int MachineNumber);
        /// <summary>
        /// Same layout as GetSuperLogData but with every field [In, Out] and a trailing dwSecs.
        /// </summary>
        [DispId(0xe2), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetSuperLogData2([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecs);
        /// <summary>
        /// Like GetUserTmp, the face data returns into a caller-owned byte buffer whose address is
        /// passed, with TmpLength in and out.
        /// </summary>
        [DispId(230), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserFace([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In, Out] ref byte TmpData, [In, Out] ref int TmpLength);
        /// <summary>
        /// Unlike SetUserTmp, the length is passed explicitly alongside the byte address.
        /// </summary>
        [DispId(0xe7), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserFace([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In] ref byte TmpData, [In] int TmpLength);
        [DispId(0xe8), MethodImpl(MethodImplOptions.InternalCall)]
        bool DelUserFace([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex);
        /// <summary>
        /// The BSTR forms of the face get and set calls; the getter still returns TmpLength by ref.
        /// </summary>
        [DispId(0xe9), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserFaceStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData, [In, Out] ref int TmpLength);
        [DispId(0xea), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserFaceStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In, MarshalAs(UnmanagedType.BStr)] string TmpData, [In] int TmpLength);
        /// <summary>
        /// Adds an out Flag ahead of the template, and the template and its length are out as in
        /// SSR_GetUserTmp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xeb)]
        bool GetUserTmpEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out int Flag, out byte TmpData, out int TmpLength);
        [DispId(0xec), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserTmpExStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out int Flag, [MarshalAs(UnmanagedType.BStr)] out string TmpData, out int TmpLength);
        /// <summary>
        /// Flag goes in by value before the template, which is passed as a byte address.
        /// </summary>
        [DispId(0xed), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserTmpEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] int Flag, [In] ref byte TmpData);
        [DispId(0xee), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserTmpExStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] int Flag, [In, MarshalAs(UnmanagedType.BStr)] string TmpData);
        /// <summary>
        /// Templates is an IntPtr passed by value, so the callee can change only the memory it
        /// points to, not the pointer the caller holds. That memory must stay allocated and unmoved
        /// for the whole call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xef)]
        bool MergeTemplate([In, Out] IntPtr Templates, [In] int FingerCount, [In, Out] ref byte TemplateDest, [In, Out] ref int FingerSize);
        /// <summary>
        /// The same IntPtr rule applies: FingerCount and FingerSize are ref ints the callee may
        /// rewrite, and Template is passed as a byte address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(240)]
        bool SplitTemplate([In] ref byte Template, [In, Out] IntPtr Templates, [In, Out] ref int FingerCount, [In, Out] ref int FingerSize);
        /// <summary>
        /// Takes a BSTR enroll number with the machine number and returns only a flag.
        /// </summary>
        [DispId(0xf2), MethodImpl(MethodImplOptions.InternalCall)]
        bool ReadUserAllTemplate([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber);
        [DispId(0xf3), MethodImpl(MethodImplOptions.InternalCall)]
        bool UpdateFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// NewLog is an int flag followed by six by-value time fields from year to second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf4)]
        bool ReadLastestLogData([In] int dwMachineNumber, [In] int NewLog, [In] int dwYear, [In] int dwMonth, [In] int dwDay, [In] int dwHour, [In] int dwMinute, [In] int dwSecond);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf5)]
        bool SetOptionCommPwd([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string CommKey);
        /// <summary>
        /// The start time uses the _S suffix and the end time the _E suffix, each six ints, and
        /// dwLogIndex comes last. These thirteen consecutive ints are easy to misalign at a call
        /// site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf6)]
        bool ReadSuperLogDataEx([In] int dwMachineNumber, [In] int dwYear_S, [In] int dwMonth_S, [In] int dwDay_S, [In] int dwHour_S, [In] int dwMinute_S, [In] int dwSecond_S, [In] int dwYear_E, [In] int dwMonth_E, [In] int dwDay_E, [In] int dwHour_E, [In] int dwMinute_E, [In] int dwSecond_E, [In] int dwLogIndex);
        /// <summary>
        /// EnrollNumber is a ref BSTR, followed by the same Params4, Params1, Params2,
        /// dwManipulation, Params3 order and a six-field time.
        /// </summary>
        [DispId(0xf7), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetSuperLogDataEx([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string EnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond);
        /// <summary>
        /// PhotoData is an out byte, so a buffer is passed as out array[0], and PhotoLength reports
        /// the size.
        /// </summary>
        [DispId(0xf8), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetPhotoByName([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string PhotoName, out byte PhotoData, out int PhotoLength);
        /// <summary>
        /// All matching names come back in a single out BSTR, and iFlag plus the two time strings
        /// select the range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf9)]
        bool GetPhotoNamesByTime([In] int dwMachineNumber, [In] int iFlag, [In, MarshalAs(UnmanagedType.BStr)] string sTime, [In, MarshalAs(UnmanagedType.BStr)] string eTime, [MarshalAs(UnmanagedType.BStr)] out string AllPhotoName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(250)]
        bool ClearPhotoByTime([In] int dwMachineNumber, [In] int iFlag, [In, MarshalAs(UnmanagedType.BStr)] string sTime, [In, MarshalAs(UnmanagedType.BStr)] string eTime);
        /// <summary>
        /// count is out and sits between the machine number and iFlag, so it is not the last
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfb)]
        bool GetPhotoCount([In] int dwMachineNumber, out int count, [In] int iFlag);
        /// <summary>
        /// Names the target with a TableName BSTR rather than the int DataFlag of ClearData.
        /// </summary>
        [DispId(0xfc), MethodImpl(MethodImplOptions.InternalCall)]
        bool ClearDataEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TableName);
        [DispId(0xfd), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetDataFileEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string SourceFileName, [In, MarshalAs(UnmanagedType.BStr)] string DestFileName);
        /// <summary>
        /// TableName, Datas and Options are all BSTRs passed by value; SSR_DeleteDeviceData has the
        /// same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfe)]
        bool SSR_SetDeviceData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TableName, [In, MarshalAs(UnmanagedType.BStr)] string Datas, [In, MarshalAs(UnmanagedType.BStr)] string Options);
        /// <summary>
        /// Buffer is an out BSTR, so the callee supplies a new string, and BufferSize is a separate
        /// by-value int that comes before the table, field-name, filter and options strings.
        /// </summary>
        [DispId(0xff), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetDeviceData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string Buffer, [In] int BufferSize, [In, MarshalAs(UnmanagedType.BStr)] string TableName, [In, MarshalAs(UnmanagedType.BStr)] string FiledNames, [In, MarshalAs(UnmanagedType.BStr)] string Filter, [In, MarshalAs(UnmanagedType.BStr)] string Options);
        [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall)]
        bool UpdateLogo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// SetCommuTimeOut, SetCommProType and SetCompatOldFirmware each take one int and no
        /// machine number.
        /// </summary>
        [DispId(0x101), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetCommuTimeOut([In] int timeOut);
        [DispId(0x102), MethodImpl(MethodImplOptions.InternalCall)]
        bool SendFileByType([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int iType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x103)]
        bool SetCommProType([In] int proType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(270)]
        bool SetCompatOldFirmware([In] int nCompatOkdFirmware);
        /// <summary>
        /// The only connection member keyed solely by a BSTR uid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10f)]
        bool Connect_P4P([In, MarshalAs(UnmanagedType.BStr)] string uid);
        /// <summary>
        /// Same inputs as SSR_SetDeviceData plus an out count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x110)]
        bool SetDeviceTableData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TableName, [In, MarshalAs(UnmanagedType.BStr)] string Datas, [In, MarshalAs(UnmanagedType.BStr)] string Options, out int count);
        /// <summary>
        /// Returns the code through a ref int as well as the bool.
        /// </summary>
        [DispId(0x111), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetConnectStatus([In, Out] ref int dwErrorCode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x113)]
        bool SetManufacturerData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// Returns an int directly with no success flag.
        /// </summary>
        [DispId(0x114), MethodImpl(MethodImplOptions.InternalCall)]
        int GetDeviceStatusEx([In] int dwMachineNumber);
        /// <summary>
        /// Returns void with no parameters, so the only failure signal is an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x115)]
        void CancelByUser();
        /// <summary>
        /// Returns an int count and takes no machine number, unlike SSR_GetDeviceData.
        /// </summary>
        [DispId(0x116), MethodImpl(MethodImplOptions.InternalCall)]
        int SSR_GetDeviceDataCount([In, MarshalAs(UnmanagedType.BStr)] string TableName, [In, MarshalAs(UnmanagedType.BStr)] string Filter, [In, MarshalAs(UnmanagedType.BStr)] string Options);
        [DispId(0x117), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_DeleteDeviceData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TableName, [In, MarshalAs(UnmanagedType.BStr)] string Datas, [In, MarshalAs(UnmanagedType.BStr)] string Options);
        /// <summary>
        /// DispId jumps to 500 (0x1f4) here. sTime and eTime are BSTRs, and the next two members
        /// continue at 0x1f5 (501) and 0x1f6 (502).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(500)]
        bool ReadTimeGLogData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sTime, [In, MarshalAs(UnmanagedType.BStr)] string eTime);
        [DispId(0x1f5), MethodImpl(MethodImplOptions.InternalCall)]
        bool DeleteAttlogBetweenTheDate([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sTime, [In, MarshalAs(UnmanagedType.BStr)] string eTime);
        [DispId(0x1f6), MethodImpl(MethodImplOptions.InternalCall)]
        bool DeleteAttlogByTime([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sTime);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f7)]
        bool ReadNewGLogData([In] int dwMachineNumber);
        /// <summary>
        /// Like IsTFTMachine, the answer is the bool return itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1fa)]
        bool IsNewFirmwareMachine([In] int dwMachineNumber);
        /// <summary>
        /// The photo members pass file names, paths or a directory as BSTRs; DownloadUserPhoto
        /// takes both a name and a path.
        /// </summary>
        [DispId(520), MethodImpl(MethodImplOptions.InternalCall)]
        bool UploadUserPhoto([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x209)]
        bool DownloadUserPhoto([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20a)]
        bool DeleteUserPhoto([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x20b), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAllUserPhoto([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dlDir);
        /// <summary>
        /// weekDay and Index select the slot, and eight by-value ints follow; GetBellSchDataEx
        /// returns the same eight as out values.
        /// </summary>
        [DispId(0x21c), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetBellSchDataEx([In] int dwMachineNumber, [In] int weekDay, [In] int Index, [In] int Enable, [In] int Hour, [In] int min, [In] int voice, [In] int way, [In] int InerBellDelay, [In] int ExtBellDelay);
        [DispId(0x21d), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetBellSchDataEx([In] int dwMachineNumber, [In] int weekDay, [In] int Index, out int Enable, out int Hour, out int min, out int voice, out int way, out int InerBellDelay, out int ExtBellDelay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21e)]
        bool GetDayBellSchCount([In] int dwMachineNumber, out int DayBellCnt);
        [DispId(0x21f), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetMaxBellIDInBellSchData([In] int dwMachineNumber, out int MaxBellID);
        [DispId(0x220), MethodImpl(MethodImplOptions.InternalCall)]
        bool ReadAllBellSchData([In] int dwMachineNumber);
        /// <summary>
        /// Every field, including weekDay and Index, is out, so the callee chooses which entry is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x221)]
        bool GetEachBellInfo([In] int dwMachineNumber, out int weekDay, out int Index, out int Enable, out int Hour, out int min, out int voice, out int way, out int InerBellDelay, out int ExtBellDelay);
        /// <summary>
        /// Expires and ValidCount are ints, and StartDate and EndDate are BSTRs; GetUserValidDate
        /// returns the same four as out values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x230)]
        bool SetUserValidDate([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string UserID, [In] int Expires, [In] int ValidCount, [In, MarshalAs(UnmanagedType.BStr)] string StartDate, [In, MarshalAs(UnmanagedType.BStr)] string EndDate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x231)]
        bool GetUserValidDate([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string UserID, out int Expires, out int ValidCount, [MarshalAs(UnmanagedType.BStr)] out string StartDate, [MarshalAs(UnmanagedType.BStr)] out string EndDate);
        /// <summary>
        /// The batch forms move many entries as one BSTR; the getter takes a BufferSize int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x234)]
        bool SetUserValidDateBatch([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Datas);
        [DispId(0x235), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserValidDateBatch([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string Buffer, [In] int BufferSize);
        /// <summary>
        /// The BSTR-keyed form of SetUserInfoEx, with the same byte-address Reserved.
        /// </summary>
        [DispId(570), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserVerifyStyle([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int VerifyStyle, [In] ref byte Reserved);
        [DispId(0x23b), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserVerifyStyle([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, out int VerifyStyle, out byte Reserved);
        /// <summary>
        /// The batch form passes Datas as a BSTR and Reserved as a byte address; its getter returns
        /// Reserved as an out byte.
        /// </summary>
        [DispId(0x23e), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserVerifyStyleBatch([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Datas, [In] ref byte Reserved);
        [DispId(0x23f), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserVerifyStyleBatch([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string Buffer, [In] int BufferSize, out byte Reserved);
        /// <summary>
        /// Same shape as GetFirmwareVersion but with a distinct DispId.
        /// </summary>
        [DispId(0x244), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetDeviceFirmwareVersion([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strVersion);
        /// <summary>
        /// DispId(280), which is 0x118, sits out of numeric order here. Only the declaration
        /// position fixes the vtable slot, so reordering by DispId would break early-bound calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(280)]
        bool SendFileEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// UploadTheme and UploadPicture take a local file name and a name on the device, both
        /// BSTRs.
        /// </summary>
        [DispId(590), MethodImpl(MethodImplOptions.InternalCall)]
        bool UploadTheme([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string InDevName);
        [DispId(0x24f), MethodImpl(MethodImplOptions.InternalCall)]
        bool UploadPicture([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string InDevName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x250)]
        bool DeletePicture([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x251), MethodImpl(MethodImplOptions.InternalCall)]
        bool DownloadPicture([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x253)]
        bool TurnOffAlarm([In] int dwMachineNumber);
        [DispId(0x254), MethodImpl(MethodImplOptions.InternalCall)]
        bool CloseAlarm([In] int dwMachineNumber);
        /// <summary>
        /// Work codes here are BSTRs keyed by a machine number, unlike SetWorkCode.
        /// </summary>
        [DispId(600), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_SetWorkCodeEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string WorkCodeNum, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(0x259), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetWorkCodeEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string WorkCodeNum, [MarshalAs(UnmanagedType.BStr)] out string Name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25a)]
        bool SSR_DeleteWorkCodeEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string WorkCodeNum);
        /// <summary>
        /// Like SSR_GetGeneralLogData, but dwWorkCode is an out BSTR instead of a ref int, so no
        /// variable needs assigning first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25b)]
        bool SSR_GetGeneralLogDataEx([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [MarshalAs(UnmanagedType.BStr)] out string dwWorkCode);
        [DispId(0x25c), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_SetWorkCodeExBatch([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Datas);
        [DispId(0x25d), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetWorkCodeExBatch([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string Buffer, [In] int BufferSize);
        /// <summary>
        /// WorkCodeID goes in as an int, and WorkCodeNum and Name return as out BSTRs;
        /// SSR_GetWorkCodeIDByName goes the other way.
        /// </summary>
        [DispId(0x25e), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetWorkCodeExByID([In] int dwMachineNumber, [In] int WorkCodeID, [MarshalAs(UnmanagedType.BStr)] out string WorkCodeNum, [MarshalAs(UnmanagedType.BStr)] out string Name);
        [DispId(0x25f), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetWorkCodeIDByName([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string workcodeName, out int WorkCodeID);
        /// <summary>
        /// Takes one int and no machine number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(620)]
        bool SetEventMode([In] int nType);
        /// <summary>
        /// Returns two out BSTRs, each paired with its own by-value size.
        /// </summary>
        [DispId(0x271), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAllSFIDName([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string ShortkeyIDName, [In] int BufferSize1, [MarshalAs(UnmanagedType.BStr)] out string FunctionIDName, [In] int BufferSize2);
        /// <summary>
        /// Ten positional values mixing ints and BSTRs. StateAutoChange is an int and
        /// StateAutoChangeTime a string, and GetShortkey returns the same ten by ref.
        /// </summary>
        [DispId(0x272), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetShortkey([In] int dwMachineNumber, [In] int ShortKeyID, [In, MarshalAs(UnmanagedType.BStr)] string ShortKeyName, [In, MarshalAs(UnmanagedType.BStr)] string FunctionName, [In] int ShortKeyFun, [In] int StateCode, [In, MarshalAs(UnmanagedType.BStr)] string StateName, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int StateAutoChange, [In, MarshalAs(UnmanagedType.BStr)] string StateAutoChangeTime);
        [DispId(0x273), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetShortkey([In] int dwMachineNumber, [In] int ShortKeyID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ShortKeyName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string FunctionName, [In, Out] ref int ShortKeyFun, [In, Out] ref int StateCode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StateName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out] ref int AutoChange, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string AutoChangeTime);
        /// <summary>
        /// The role and permission members return names as out BSTRs, and Permission is an int
        /// selector.
        /// </summary>
        [DispId(0x276), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAllAppFun([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string AppName, [MarshalAs(UnmanagedType.BStr)] out string FunofAppName);
        [DispId(0x277), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAllRole([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string RoleName);
        [DispId(0x278), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAppOfRole([In] int dwMachineNumber, [In] int Permission, [MarshalAs(UnmanagedType.BStr)] out string AppName);
        [DispId(0x279), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetFunOfRole([In] int dwMachineNumber, [In] int Permission, [MarshalAs(UnmanagedType.BStr)] out string FunName);
        [DispId(0x27a), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetPermOfAppFun([In] int dwMachineNumber, [In] int Permission, [In, MarshalAs(UnmanagedType.BStr)] string AppName, [In, MarshalAs(UnmanagedType.BStr)] string FunName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27b)]
        bool DeletePermOfAppFun([In] int dwMachineNumber, [In] int Permission, [In, MarshalAs(UnmanagedType.BStr)] string AppName, [In, MarshalAs(UnmanagedType.BStr)] string FunName);
        /// <summary>
        /// Enable is an out bool marshalled as VARIANT_BOOL, separate from the call's own bool
        /// return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27c)]
        bool IsUserDefRoleEnable([In] int dwMachineNumber, [In] int Permission, out bool Enable);
        /// <summary>
        /// DispId(0x119), which is 281, sits among members numbered in the 600s. It takes no
        /// machine number, and DevBuffer is an out BSTR with DevBufferSize passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x119)]
        bool SearchDevice([In, MarshalAs(UnmanagedType.BStr)] string commType, [In, MarshalAs(UnmanagedType.BStr)] string address, [MarshalAs(UnmanagedType.BStr)] out string DevBuffer, [In] int DevBufferSize);
        /// <summary>
        /// IDCardData is a byte address with an explicit DataLen by value.
        /// </summary>
        [DispId(0x281), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserIDCardInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string strEnrollNumber, [In] ref byte IDCardData, [In] int DataLen);
        /// <summary>
        /// IDCardData is an out byte for a buffer, and DataLen is ref, so it must be assigned
        /// before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x282)]
        bool GetUserIDCardInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string strEnrollNumber, out byte IDCardData, [In, Out] ref int DataLen);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x283)]
        bool DelUserIDCardInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string strEnrollNumber);
        /// <summary>
        /// Writes to a local file named by the caller instead of returning bytes.
        /// </summary>
        [DispId(0x284), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetPhotoByNameToFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string PhotoName, [In, MarshalAs(UnmanagedType.BStr)] string LocalFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x285)]
        bool SendUserFacePhoto([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x286)]
        bool GetUserFacePhotoNames([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string AllPhotoName);
        [DispId(0x287), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserFacePhotoCount([In] int dwMachineNumber, out int count);
        /// <summary>
        /// Same out byte and length pattern as GetPhotoByName.
        /// </summary>
        [DispId(0x288), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUserFacePhotoByName([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string PhotoName, out byte PhotoData, out int PhotoLength);
        /// <summary>
        /// IsSameUser is a VARIANT_BOOL, and the remaining five values are BSTRs passed by value.
        /// </summary>
        [DispId(0x289), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserInfoPR([In] int dwMachineNumber, [In] bool IsSameUser, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Remark, [In, MarshalAs(UnmanagedType.BStr)] string Rank, [In, MarshalAs(UnmanagedType.BStr)] string Photo);
        [DispId(650), MethodImpl(MethodImplOptions.InternalCall)]
        bool ClearDram([In] int dwMachineNumber);
        /// <summary>
        /// Extends SSR_GetGeneralLogData with an out dwMask int and an out temperature BSTR;
        /// dwWorkCode is still ref.
        /// </summary>
        [DispId(0x28b), MethodImpl(MethodImplOptions.InternalCall)]
        bool SSR_GetGeneralLogDataWithMask([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [In, Out] ref int dwWorkCode, out int dwMask, [MarshalAs(UnmanagedType.BStr)] out string dwTemperature);
        /// <summary>
        /// The last declaration and therefore the last vtable slot. A new member must be placed
        /// where the native interface has it, or every early-bound call after that point lands on
        /// the wrong method.
        /// </summary>
        [DispId(0x28c), MethodImpl(MethodImplOptions.InternalCall)]
        bool SaveThermalImage([In] int dwMachineNumber);
    }
}
