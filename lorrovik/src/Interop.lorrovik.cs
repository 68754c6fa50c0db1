/*
 * Declares the managed view of a COM automation interface used to drive devices that store users,
 * fingerprint and face templates, attendance and operation logs, time zones, holidays, work codes
 * and network settings. Each member is a runtime-provided stub with no managed body, so every call
 * passes through the runtime-callable wrapper into the COM object. Connect_Com, Connect_Net,
 * Connect_Modem and Connect_USB return only a flag, and later calls pass only a machine number, so
 * the open connection lives inside that object. The same object also holds any records loaded by a
 * Read call. Most members report their outcome as a bool, and a numeric error code is read
 * separately through GetLastError.
 */
namespace lorrovik
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The raw TypeLibType value 0x1040 combines the FDual (0x40) and FOleAutomation (0x1000)
    /// TypeLibTypeFlags bits. The Guid is the interface ID that the runtime asks the COM object for
    /// when code casts the object to this interface. Changing it makes that cast fail with an
    /// InvalidCastException. ComConversionLoss marks that some type-library information could not
    /// be expressed in these signatures.
    /// </summary>
    [TypeLibType((short) 0x1040), Guid("103F4206-E43D-4FC9-BAB0-331CFFE4D25B")]
    [ComImport]
    [ComConversionLoss]
    public interface IZKEUEM
    {
        /// <summary>
        /// Member order fixes the vtable slot that each early-bound call uses. A ComImport
        /// interface with no InterfaceType attribute is treated as dual, so inserting, removing or
        /// reordering members shifts every later slot and sends calls to a different native method.
        /// DispId values matter only for late-bound IDispatch calls. They are not contiguous and do
        /// not follow declaration order, so neither can be inferred from the other.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(3)]
        bool ClearAdministrators([In] int dwMachineNumber);
        /// <summary>
        /// PreserveSig is off by default for these COM methods, so the native HRESULT is hidden. A
        /// failing HRESULT is raised as a COMException, and the bool is the retval marshaled from
        /// VARIANT_BOOL. A false return therefore means the call reached the object and the object
        /// reported failure. The enroll number and backup number select the entry;
        /// SSR_DeleteEnrollData is the form that takes the enroll number as a string.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(4)]
        bool DeleteEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber);
        /// <summary>
        /// Takes nothing but the machine number and returns nothing but a flag, so whatever it
        /// loads stays inside the COM object. The record getters then hand the data out one record
        /// per call without any index.
        /// </summary>
        [DispId(5), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadSuperLogData([In] int dwMachineNumber);
        [DispId(6), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadAllSLogData([In] int dwMachineNumber);
        /// <summary>
        /// Like the super-log reads, this only signals success. GetGeneralLogData and
        /// GetAllGLogData take no index or cursor, so stepping through records depends on position
        /// state kept inside the COM object between calls.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(7)]
        bool ReadGeneralLogData([In] int dwMachineNumber);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(8)]
        bool ReadAllGLogData([In] int dwMachineNumber);
        /// <summary>
        /// bFlag crosses as a VARIANT_BOOL. The four integers identify the user the same way
        /// DeleteEnrollData does; SSR_EnableUser is the counterpart that takes a string enroll
        /// number.
        /// </summary>
        [DispId(9), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool EnableUser([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] bool bFlag);
        [DispId(10), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool EnableDevice([In] int dwMachineNumber, [In] bool bFlag);
        /// <summary>
        /// dwStatus selects which value is wanted, and the answer is written into dwValue. Because
        /// dwValue is [In, Out], the caller's current value is also sent in. Check the returned
        /// bool before using dwValue, since the call gives no other sign of whether the value was
        /// written.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(11)]
        bool GetDeviceStatus([In] int dwMachineNumber, [In] int dwStatus, [In, Out] ref int dwValue);
        /// <summary>
        /// GetDeviceInfo and SetDeviceInfo share the same dwInfo selector, so a value written with
        /// one selector is read back by passing that same selector.
        /// </summary>
        [DispId(12), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetDeviceInfo([In] int dwMachineNumber, [In] int dwInfo, [In, Out] ref int dwValue);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(13)]
        bool SetDeviceInfo([In] int dwMachineNumber, [In] int dwInfo, [In] int dwValue);
        /// <summary>
        /// No time is passed, so the value written to the device is chosen inside the COM object.
        /// SetDeviceTime2 is the form that takes explicit year, month, day, hour, minute and
        /// second.
        /// </summary>
        [DispId(14), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetDeviceTime([In] int dwMachineNumber);
        /// <summary>
        /// Returns void and takes no machine number, so the only failure it can show the caller is
        /// a COMException raised from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(15)]
        void PowerOnAllDevice();
        [DispId(0x10), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool PowerOffDevice([In] int dwMachineNumber);
        [DispId(0x11), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ModifyPrivilege([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege);
        /// <summary>
        /// Takes no machine number and identifies no call, so it reports whatever code the object
        /// holds at that moment. Read it straight after the call whose failure is being examined.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        void GetLastError([In, Out] ref int dwErrorCode);
        /// <summary>
        /// The three ref integers come back filled with privilege, enroll data and password. For
        /// dwEnrollData, the native side receives the address of the caller's variable.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x13)]
        bool GetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out] ref int dwEnrollData, [In, Out] ref int dwPassWord);
        /// <summary>
        /// dwEnrollData is passed by reference, so the native side receives the address of the int
        /// rather than its value. Passing the first element of an int array hands over the array's
        /// storage, and that array must cover every element the call reads.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(20)]
        bool SetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege, [In] ref int dwEnrollData, [In] int dwPassWord);
        /// <summary>
        /// Returns the clock as six separate integers. A caller builds a DateTime from them only
        /// after a true return, because the variables are [In, Out] and otherwise keep whatever
        /// they held.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetDeviceTime([In] int dwMachineNumber, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond);
        /// <summary>
        /// Gives resolution only to the minute, because there is no seconds parameter;
        /// GetGeneralExtLogData and SSR_GetGeneralLogData add seconds. A typical loop calls this
        /// until it returns false, with each true return yielding one record.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetGeneralLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// Params3 is marked only [In] here, while the matching slot in GetAllSLogData is [In,
        /// Out]. As a ref int, the native side still receives the variable's address in both cases.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetSuperLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x18)]
        bool GetAllSLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// Same parameter layout as GetGeneralLogData, with each true return describing one record,
        /// down to the minute. The layout differs only in its dispatch ID and vtable slot.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetAllGLogData([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// Returns void, so the converted value appears only in dwDestPSW; dwLength is passed
        /// alongside the source value.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        void ConvertPassword([In] int dwSrcPSW, [In, Out] ref int dwDestPSW, [In] int dwLength);
        [DispId(0x1b), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadAllUserID([In] int dwMachineNumber);
        /// <summary>
        /// Returns one user per call through five ref integers with no index, so it depends on
        /// records loaded earlier into the COM object. It yields the integer enroll number, backup
        /// number, privilege and an integer enable flag.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetAllUserID([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out] ref int dwEnable);
        /// <summary>
        /// The BSTR out parameter is allocated on the native side, converted to a .NET string by
        /// the marshaler and then freed. The caller need not initialize it, and after a false
        /// return its content carries no meaning.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetSerialNumber([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwSerialNumber);
        [DispId(30), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ClearKeeperData([In] int dwMachineNumber);
        /// <summary>
        /// One of the few members whose result is an int rather than a success flag, so there is no
        /// separate bool to check.
        /// </summary>
        [DispId(0x20), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        int GetBackupNumber([In] int dwMachineNumber);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x21)]
        bool GetProductCode([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string lpszProductCode);
        /// <summary>
        /// As a ref BSTR, the caller's current string is sent in and replaced by the returned one.
        /// The variable must be assigned before the call, as C# requires for ref arguments.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetFirmwareVersion([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strVersion);
        /// <summary>
        /// Takes no machine number, so unlike GetFirmwareVersion it does not address a particular
        /// connected device.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x23)]
        bool GetSDKVersion([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strVersion);
        [DispId(0x24), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ClearGLog([In] int dwMachineNumber);
        /// <summary>
        /// Receives only the address of one byte. Passing ref buffer[0] lets the native side read
        /// the template that starts there, and the int it returns is a length measured from that
        /// data.
        /// </summary>
        [DispId(0x25), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        int GetFPTempLength([In] ref byte dwEnrollData);
        /// <summary>
        /// Returns no handle. Later calls identify the device only by machine number, so the COM
        /// object keeps the connection itself. MachineNumber and BaudRate are plain integers passed
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x26)]
        bool Connect_Com([In] int ComPort, [In] int MachineNumber, [In] int BaudRate);
        /// <summary>
        /// The address string is marshaled as a BSTR and the port as an int. Success is reported
        /// only through the returned flag.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x27)]
        bool Connect_Net([In, MarshalAs(UnmanagedType.BStr)] string IPAdd, [In] int Port);
        /// <summary>
        /// Returns void. It closes whatever connection the COM object holds from an earlier
        /// Connect_* call.
        /// </summary>
        [DispId(40), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        void Disconnect();
        /// <summary>
        /// Integer-keyed user write. Name and Password cross as BSTRs, and Enabled as a
        /// VARIANT_BOOL. SSR_SetUserInfo is the variant keyed by a string enroll number.
        /// </summary>
        [DispId(0x29), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetUserInfo([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In] int Privilege, [In] bool Enabled);
        /// <summary>
        /// All four outputs are ref, so each must be initialized before the call. The strings are
        /// then replaced, and the integer and bool are overwritten when the call succeeds.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x2a)]
        bool GetUserInfo([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        [DispId(0x2b), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetDeviceIP([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string IPAddr);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x2c)]
        bool GetDeviceIP([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string IPAddr);
        /// <summary>
        /// Only the address of TmpData crosses, so the byte array behind it must be large enough
        /// for whatever the device writes. TmpLength comes back holding a length that tells how
        /// much of that buffer is meaningful.
        /// </summary>
        [DispId(0x2d), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, Out] ref byte TmpData, [In, Out] ref int TmpLength);
        /// <summary>
        /// No length is passed, so how many bytes are read from the buffer that starts at TmpData
        /// is decided on the native side from the data itself.
        /// </summary>
        [DispId(0x2e), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        /// <summary>
        /// Returns the enroll number through a ref int with no index. Repeated calls rely on
        /// records loaded earlier into the COM object, and each true return yields one user.
        /// </summary>
        [DispId(0x2f), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetAllUserInfo([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x30)]
        bool DelUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x31)]
        bool RefreshData([In] int dwMachineNumber);
        /// <summary>
        /// Reads from the buffer at TmpData1 and writes into the buffer at TmpData2. Size is [In,
        /// Out] and comes back with a size for the converted data. Both buffers cross only as
        /// addresses.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(50)]
        bool FPTempConvert([In] ref byte TmpData1, [In, Out] ref byte TmpData2, [In, Out] ref int Size);
        /// <summary>
        /// Takes only the key and no machine number; SetDeviceCommPwd is the form that names a
        /// machine number, and SetOptionCommPwd takes the key as a string.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetCommPassword([In] int CommKey);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x34)]
        bool GetUserGroup([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out] ref int UserGrp);
        [DispId(0x35), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetUserGroup([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int UserGrp);
        /// <summary>
        /// TZIndex picks the entry, and the time zone comes back as a replaced BSTR rather than as
        /// separate integers. SetTZInfo writes the same string form back.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x36)]
        bool GetTZInfo([In] int dwMachineNumber, [In] int TZIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TZ);
        [DispId(0x37), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetTZInfo([In] int dwMachineNumber, [In] int TZIndex, [In, MarshalAs(UnmanagedType.BStr)] string TZ);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x38)]
        bool GetUnlockGroups([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Grps);
        [DispId(0x39), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetUnlockGroups([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Grps);
        /// <summary>
        /// TZs is a ref int, so the native side gets the address of the caller's variable. Passing
        /// the first element of an int array exposes the whole array.
        /// </summary>
        [DispId(0x3a), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetGroupTZs([In] int dwMachineNumber, [In] int GroupIndex, [In, Out] ref int TZs);
        /// <summary>
        /// Marked only [In] but still passed by reference, so the native side reads from the
        /// caller's storage starting at TZs.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetGroupTZs([In] int dwMachineNumber, [In] int GroupIndex, [In] ref int TZs);
        [DispId(60), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetUserTZs([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out] ref int TZs);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x3d)]
        bool SetUserTZs([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] ref int TZs);
        /// <summary>
        /// Takes a machine number and a Delay integer and returns only whether the request
        /// succeeded.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x3e)]
        bool ACUnlock([In] int dwMachineNumber, [In] int Delay);
        [DispId(0x3f), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetACFun([In, Out] ref int ACFun);
        /// <summary>
        /// Returns the record time as one string instead of the separate date and time integers
        /// used by GetGeneralLogData.
        /// </summary>
        [DispId(0x41), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetGeneralLogDataStr([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TimeStr);
        /// <summary>
        /// String counterpart of GetUserTmp: the template comes back as a replaced BSTR, so no byte
        /// buffer has to be sized in advance. TmpLength still returns a length.
        /// </summary>
        [DispId(0x42), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetUserTmpStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData, [In, Out] ref int TmpLength);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x43)]
        bool SetUserTmpStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In, MarshalAs(UnmanagedType.BStr)] string TmpData);
        [DispId(0x44), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetEnrollDataStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string dwEnrollData, [In, Out] ref int dwPassWord);
        [DispId(0x45), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetEnrollDataStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollData, [In] int dwPassWord);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(70)]
        bool GetGroupTZStr([In] int dwMachineNumber, [In] int GroupIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TZs);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x47)]
        bool SetGroupTZStr([In] int dwMachineNumber, [In] int GroupIndex, [In, MarshalAs(UnmanagedType.BStr)] string TZs);
        [DispId(0x48), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetUserTZStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TZs);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x49)]
        bool SetUserTZStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string TZs);
        /// <summary>
        /// Size is [In] ref here, while FPTempConvert and FPTempConvertNewStr mark it [In, Out].
        /// The converted text comes back by replacing TmpData2.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x4a)]
        bool FPTempConvertStr([In, MarshalAs(UnmanagedType.BStr)] string TmpData1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData2, [In] ref int Size);
        [DispId(0x4b), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        int GetFPTempLengthStr([In, MarshalAs(UnmanagedType.BStr)] string dwEnrollData);
        /// <summary>
        /// Takes no enroll number, so which user's data comes back is fixed by state already held
        /// in the COM object. All four outputs are ref and must be initialized.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x51)]
        bool GetUserInfoByPIN2([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        [DispId(0x52), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetUserInfoByCard([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Password, [In, Out] ref int Privilege, [In, Out] ref bool Enabled);
        /// <summary>
        /// get_CardNumber and set_CardNumber share DispId 0x53 because they are the getter and
        /// setter of one indexed property, which differ only in invoke kind. Declared as plain
        /// methods, they are called by these names, and each still takes its own vtable slot in
        /// this order.
        /// </summary>
        [DispId(0x53), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        int get_CardNumber([In] int Index);
        [DispId(0x53), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        void set_CardNumber([In] int Index, [In] int pVal);
        /// <summary>
        /// Width and Height are [In, Out] and Image is the address of the first byte of the
        /// caller's buffer. That buffer must hold as many bytes as the returned dimensions
        /// describe, while ImageFile names a file path passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x56)]
        bool CaptureImage([In] bool FullImage, [In, Out] ref int Width, [In, Out] ref int Height, [In, Out] ref byte Image, [In, MarshalAs(UnmanagedType.BStr)] string ImageFile);
        [DispId(0x57), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool UpdateFirmware([In, MarshalAs(UnmanagedType.BStr)] string FirmwareFile);
        /// <summary>
        /// StartEnroll, StartVerify and StartIdentify take no machine number. They return only
        /// whether the operation was started, and QueryState and CancelOperation follow up on it
        /// through the same object.
        /// </summary>
        [DispId(0x58), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool StartEnroll([In] int UserID, [In] int FingerID);
        [DispId(0x59), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool StartVerify([In] int UserID, [In] int FingerID);
        [DispId(90), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool StartIdentify();
        [DispId(0x5b), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool CancelOperation();
        /// <summary>
        /// State is written back through a ref int. It is the only way shown here to observe an
        /// operation begun by the Start* members.
        /// </summary>
        [DispId(0x5c), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool QueryState([In, Out] ref int State);
        /// <summary>
        /// BackupData and RestoreData each take just a file path as a BSTR and report through the
        /// returned flag.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x5d)]
        bool BackupData([In, MarshalAs(UnmanagedType.BStr)] string DataFile);
        [DispId(0x5e), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool RestoreData([In, MarshalAs(UnmanagedType.BStr)] string DataFile);
        /// <summary>
        /// Row and Col position the text, which crosses as a BSTR. ClearLCD takes no arguments at
        /// all.
        /// </summary>
        [DispId(0x5f), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool WriteLCD([In] int Row, [In] int Col, [In, MarshalAs(UnmanagedType.BStr)] string Text);
        [DispId(0x60), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ClearLCD();
        [DispId(0x61), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool Beep([In] int DelayMS);
        [DispId(0x62), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool PlayVoice([In] int Position, [In] int Length);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x63)]
        bool PlayVoiceByIndex([In] int Index);
        /// <summary>
        /// Enabled is an int here, unlike EnableDevice and EnableUser, which take a bool marshaled
        /// as VARIANT_BOOL.
        /// </summary>
        [DispId(100), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool EnableClock([In] int Enabled);
        /// <summary>
        /// GetUserIDByPIN2 and GetPIN2 map between the two identifiers in opposite directions, each
        /// returning the other value through a ref int.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x65)]
        bool GetUserIDByPIN2([In] int PIN2, [In, Out] ref int UserID);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x67)]
        bool GetPIN2([In] int UserID, [In, Out] ref int PIN2);
        /// <summary>
        /// Same shape as FPTempConvert, with both templates crossing as byte addresses and Size
        /// coming back through the ref int, but bound to a different slot and dispatch ID.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool FPTempConvertNew([In] ref byte TmpData1, [In, Out] ref byte TmpData2, [In, Out] ref int Size);
        [DispId(0x69), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool FPTempConvertNewStr([In, MarshalAs(UnmanagedType.BStr)] string TmpData1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData2, [In, Out] ref int Size);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x6a)]
        bool ReadAllTemplate([In] int dwMachineNumber);
        /// <summary>
        /// Pairs a machine number with a TimeOutSec count; the flag says only whether the request
        /// was accepted.
        /// </summary>
        [DispId(0x6b), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool DisableDeviceWithTimeOut([In] int dwMachineNumber, [In] int TimeOutSec);
        /// <summary>
        /// Takes the clock as six explicit integers. A DateTime is passed by splitting it into
        /// Year, Month, Day, Hour, Minute and Second in that order.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x6c)]
        bool SetDeviceTime2([In] int dwMachineNumber, [In] int dwYear, [In] int dwMonth, [In] int dwDay, [In] int dwHour, [In] int dwMinute, [In] int dwSecond);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x6d)]
        bool ClearSLog([In] int dwMachineNumber);
        [DispId(110), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool RestartDevice([In] int dwMachineNumber);
        /// <summary>
        /// The MAC is read into a replaced BSTR and written from a plain BSTR, so both directions
        /// use a textual form.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetDeviceMAC([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sMAC);
        [DispId(0x70), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetDeviceMAC([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sMAC);
        [DispId(0x71), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetWiegandFmt([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sWiegandFmt);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x72)]
        bool SetWiegandFmt([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string sWiegandFmt);
        [DispId(0x73), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ClearSMS([In] int dwMachineNumber);
        /// <summary>
        /// ID selects the message. Tag, ValidMinutes, StartTime and Content all come back by
        /// reference, the last two as replaced BSTRs, and SetSMS takes the same four values by
        /// value.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x74)]
        bool GetSMS([In] int dwMachineNumber, [In] int ID, [In, Out] ref int Tag, [In, Out] ref int ValidMinutes, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StartTime, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Content);
        [DispId(0x75), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetSMS([In] int dwMachineNumber, [In] int ID, [In] int Tag, [In] int ValidMinutes, [In, MarshalAs(UnmanagedType.BStr)] string StartTime, [In, MarshalAs(UnmanagedType.BStr)] string Content);
        [DispId(0x76), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool DeleteSMS([In] int dwMachineNumber, [In] int ID);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x77)]
        bool SetUserSMS([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int SMSID);
        [DispId(120), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool DeleteUserSMS([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int SMSID);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x79)]
        bool GetCardFun([In] int dwMachineNumber, [In, Out] ref int CardFun);
        [DispId(0x7a), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ClearUserSMS([In] int dwMachineNumber);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x7c)]
        bool SetDeviceCommPwd([In] int dwMachineNumber, [In] int CommKey);
        /// <summary>
        /// The device is named MachineNumber here instead of dwMachineNumber; it is the same kind
        /// of machine-number argument.
        /// </summary>
        [DispId(0x80), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetDoorState([In] int MachineNumber, [In, Out] ref int State);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x81)]
        bool GetVendor([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strVendor);
        [DispId(130), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetSensorSN([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string SensorSN);
        [DispId(0x83), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadCustData([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string CustData);
        [DispId(0x84), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool WriteCustData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string CustData);
        /// <summary>
        /// Only the machine number and UpdateFlag are passed. BatchUpdate and CancelBatchUpdate
        /// later take just the machine number, so any pending batch is tracked inside the COM
        /// object.
        /// </summary>
        [DispId(0x85), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool BeginBatchUpdate([In] int dwMachineNumber, [In] int UpdateFlag);
        [DispId(0x86), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool BatchUpdate([In] int dwMachineNumber);
        /// <summary>
        /// DataFlag selects what is cleared. GetDataFile uses the same kind of selector together
        /// with a target file name.
        /// </summary>
        [DispId(0x87), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ClearData([In] int dwMachineNumber, [In] int DataFlag);
        [DispId(0x88), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetDataFile([In] int dwMachineNumber, [In] int DataFlag, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Takes four finger-index and template pairs. Each TmpData argument is the address of a
        /// separate caller buffer, so four buffers must be supplied even when fewer fingers are
        /// meant.
        /// </summary>
        [DispId(0x89), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool WriteCard([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex1, [In] ref byte TmpData1, [In] int dwFingerIndex2, [In] ref byte TmpData2, [In] int dwFingerIndex3, [In] ref byte TmpData3, [In] int dwFingerIndex4, [In] ref byte TmpData4);
        /// <summary>
        /// Extends GetGeneralLogData with seconds, a work code and a reserved integer, all returned
        /// by reference. The machine-number field (dwTMachineNumber) is dropped from the record.
        /// </summary>
        [DispId(0x8a), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetGeneralExtLogData([In] int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInOutMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond, [In, Out] ref int dwWorkCode, [In, Out] ref int dwReserved);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x8b)]
        bool EmptyCard([In] int dwMachineNumber);
        /// <summary>
        /// dwInfo selects the item, and Value is a BSTR out parameter filled on the native side. No
        /// initialization is needed, and its content means nothing after a false return.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(140)]
        bool GetDeviceStrInfo([In] int dwMachineNumber, [In] int dwInfo, [MarshalAs(UnmanagedType.BStr)] out string Value);
        /// <summary>
        /// The option name goes in as a BSTR and its value comes out as one. SetSysOption writes
        /// the same name and value pair back.
        /// </summary>
        [DispId(0x8d), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetSysOption([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Option, [MarshalAs(UnmanagedType.BStr)] out string Value);
        /// <summary>
        /// VerifyStyle is a plain int, and Reserved passes the address of a caller byte, so the
        /// native side may read from the storage that starts there.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x8e)]
        bool SetUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int VerifyStyle, [In] ref byte Reserved);
        /// <summary>
        /// Both outputs are out parameters. Reserved is a single byte variable whose address is
        /// handed to the native side.
        /// </summary>
        [DispId(0x8f), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber, out int VerifyStyle, out byte Reserved);
        [DispId(0x90), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool DeleteUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber);
        /// <summary>
        /// Enroll number comes back as a string, and date and time as six separate out integers.
        /// For example, dwHour 8, dwMinute 5 and dwSecond 30 give a time of 08:05:30. dwWorkCode is
        /// the one [In, Out] value and must be initialized.
        /// </summary>
        [DispId(0x91), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetGeneralLogData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [In, Out] ref int dwWorkCode);
        /// <summary>
        /// Takes no machine number and returns the job-costing fields beside the usual log fields.
        /// Its DispId 0xd4 sits between members numbered 0x91 and 0x92, which again shows that IDs
        /// and slots are independent.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xd4)]
        bool SSR_GetGeneralLogData_JC([MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [In, Out] ref int dwUnits, [In, Out] ref int dwOtherUnits, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string dwProject, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string dwJobNumber, [In, Out] ref int dwTask);
        /// <summary>
        /// Each call returns one user through out parameters and takes no index, so iteration
        /// depends on data loaded earlier into the COM object. The loop ends at the first false
        /// return.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x92)]
        bool SSR_GetAllUserInfo([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);
        /// <summary>
        /// Lookup keyed by a string enroll number. Name and Password are out BSTRs filled on the
        /// native side, and Privilege and Enabled follow as out values.
        /// </summary>
        [DispId(0x93), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetUserInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);
        /// <summary>
        /// TmpData is an out byte, so callers usually pass out buffer[0] to give the native side
        /// the array's storage. That array must be large enough for the template, and TmpLength
        /// reports how much was written.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x94)]
        bool SSR_GetUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out byte TmpData, out int TmpLength);
        [DispId(0x95), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetUserTmpStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [MarshalAs(UnmanagedType.BStr)] out string TmpData, out int TmpLength);
        /// <summary>
        /// String-keyed form of DeleteEnrollData, with the backup number still passed as an int.
        /// </summary>
        [DispId(150), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DeleteEnrollData([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwBackupNumber);
        /// <summary>
        /// String-keyed user write, taking the same name, password, privilege and enabled values as
        /// SetUserInfo.
        /// </summary>
        [DispId(0x97), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetUserInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In] int Privilege, [In] bool Enabled);
        /// <summary>
        /// No length is passed, so how much of the buffer starting at TmpData is read depends on
        /// the native side.
        /// </summary>
        [DispId(0x98), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        [DispId(0x99), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetUserTmpStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In, MarshalAs(UnmanagedType.BStr)] string TmpData);
        [DispId(0x9a), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DelUserTmp([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex);
        /// <summary>
        /// String counterpart of the CardNumber accessors. Its getter returns a BSTR and shares
        /// DispId 0x9b with set_STR_CardNumber.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x9b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_STR_CardNumber([In] int Index);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x9b)]
        void set_STR_CardNumber([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string pVal);
        /// <summary>
        /// WorkCodeID selects the slot, and the code travels as an int. GetWorkCode returns it
        /// through an out int.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x9c)]
        bool SetWorkCode([In] int WorkCodeID, [In] int AWorkCode);
        [DispId(0x9d), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetWorkCode([In] int WorkCodeID, out int AWorkCode);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x9e)]
        bool DeleteWorkCode([In] int WorkCodeID);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x9f)]
        bool ClearWorkCode();
        [DispId(160), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadAttRule([In] int dwMachineNumber);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xa1)]
        bool ReadDPTInfo([In] int dwMachineNumber);
        /// <summary>
        /// Saves to TheFilePath, with FileFlag choosing what is written, and reports only success.
        /// </summary>
        [DispId(0xa2), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SaveTheDataToFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string TheFilePath, [In] int FileFlag);
        [DispId(0xa3), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadTurnInfo([In] int dwMachineNumber);
        /// <summary>
        /// The report range is given as two timestamps split into integers, B* for the start and E*
        /// for the end. The five file names and the two path strings all cross as BSTRs.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xa4)]
        bool SSR_OutPutHTMLRep([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string AttFile, [In, MarshalAs(UnmanagedType.BStr)] string UserFile, [In, MarshalAs(UnmanagedType.BStr)] string DeptFile, [In, MarshalAs(UnmanagedType.BStr)] string TimeClassFile, [In, MarshalAs(UnmanagedType.BStr)] string AttruleFile, [In] int BYear, [In] int BMonth, [In] int BDay, [In] int BHour, [In] int BMinute, [In] int BSecond, [In] int EYear, [In] int EMonth, [In] int EDay, [In] int EHour, [In] int EMinute, [In] int ESecond, [In, MarshalAs(UnmanagedType.BStr)] string TempPath, [In, MarshalAs(UnmanagedType.BStr)] string OutFileName, [In] int HTMLFlag, [In] int resv1, [In, MarshalAs(UnmanagedType.BStr)] string resv2);
        /// <summary>
        /// Takes no machine number. The value for the named option comes back as an out BSTR.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xa5)]
        bool ReadAOptions([In, MarshalAs(UnmanagedType.BStr)] string AOption, [MarshalAs(UnmanagedType.BStr)] out string AValue);
        /// <summary>
        /// ReadRTLog and GetRTLog each take only the machine number and return only a flag, so any
        /// real-time data they handle stays inside the COM object.
        /// </summary>
        [DispId(0xa6), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadRTLog([In] int dwMachineNumber);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xa7)]
        bool GetRTLog([In] int dwMachineNumber);
        /// <summary>
        /// GetHIDEventCardNumAsStr and GetStrCardNumber return card numbers as out strings, and
        /// SetStrCardNumber sends one in the same string form.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xa8)]
        bool GetHIDEventCardNumAsStr([MarshalAs(UnmanagedType.BStr)] out string strHIDEventCardNum);
        [DispId(0xa9), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetStrCardNumber([MarshalAs(UnmanagedType.BStr)] out string ACardNumber);
        [DispId(170), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetStrCardNumber([In, MarshalAs(UnmanagedType.BStr)] string ACardNumber);
        /// <summary>
        /// EventMask is a single integer sent with the machine number, so several event kinds can
        /// be requested in one call by combining bits.
        /// </summary>
        [DispId(0xab), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool RegEvent([In] int dwMachineNumber, [In] int EventMask);
        [DispId(0xac), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool CancelBatchUpdate([In] int dwMachineNumber);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xad)]
        bool SetSysOption([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Option, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// Adds a telephone string to the serial-port connect parameters. Like the other connect
        /// calls, it keeps the connection inside the object.
        /// </summary>
        [DispId(0xae), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool Connect_Modem([In] int ComPort, [In] int MachineNumber, [In] int BaudRate, [In, MarshalAs(UnmanagedType.BStr)] string Telephone);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xaf)]
        bool UseGroupTimeZone();
        /// <summary>
        /// SetHoliday and GetHoliday exchange the whole holiday setting as one string.
        /// SSR_SetHoliday and SSR_GetHoliday use integer month and day fields per HolidayID
        /// instead.
        /// </summary>
        [DispId(0xb0), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetHoliday([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Holiday);
        [DispId(0xb1), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetHoliday([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Holiday);
        /// <summary>
        /// Support is an int flag, and BeginTime and EndTime are strings. SetDaylightEx takes the
        /// same range as separate integers with a bool enable flag.
        /// </summary>
        [DispId(0xb2), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetDaylight([In] int dwMachineNumber, [In] int Support, [In, MarshalAs(UnmanagedType.BStr)] string BeginTime, [In, MarshalAs(UnmanagedType.BStr)] string EndTime);
        /// <summary>
        /// DispId 0x2c2 here and 0x2c3 on GetDaylightEx sit among members numbered in the 0xb0
        /// range, so slot order and dispatch IDs must be kept separately when editing.
        /// </summary>
        [DispId(0x2c2), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetDaylightEx([In] int dwMachineNumber, [In] bool EnableDST, [In] int BeginTimeMonth, [In] int BeginTimeDay, [In] int BeginTimeHour, [In] int BeginTimeMin, [In] int EndTimeMonth, [In] int EndTimeDay, [In] int EndTimeHour, [In] int EndTimeMin);
        [DispId(0xb3), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetDaylight([In] int dwMachineNumber, [In, Out] ref int Support, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string BeginTime, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string EndTime);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x2c3)]
        bool GetDaylightEx([In] int dwMachineNumber, [In, Out] ref bool EnableDST, [In, Out] ref int BeginTimeMonth, [In, Out] ref int BeginTimeDay, [In, Out] ref int BeginTimeHour, [In, Out] ref int BeginTimeMin, [In, Out] ref int EndTimeMonth, [In, Out] ref int EndTimeDay, [In, Out] ref int EndTimeHour, [In, Out] ref int EndTimeMin);
        /// <summary>
        /// CombNo selects the combination, and five group integers fill it. SSR_GetUnLockGroup
        /// returns the same five values by reference.
        /// </summary>
        [DispId(180), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetUnLockGroup([In] int dwMachineNumber, [In] int CombNo, [In] int Group1, [In] int Group2, [In] int Group3, [In] int Group4, [In] int Group5);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xb5)]
        bool SSR_GetUnLockGroup([In] int dwMachineNumber, [In] int CombNo, [In, Out] ref int Group1, [In, Out] ref int Group2, [In, Out] ref int Group3, [In, Out] ref int Group4, [In, Out] ref int Group5);
        /// <summary>
        /// Three time-zone numbers plus VaildHoliday and VerifyStyle integers define one group.
        /// SSR_GetGroupTZ reads them back through ref parameters.
        /// </summary>
        [DispId(0xb6), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetGroupTZ([In] int dwMachineNumber, [In] int GroupNo, [In] int Tz1, [In] int Tz2, [In] int Tz3, [In] int VaildHoliday, [In] int VerifyStyle);
        [DispId(0xb7), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetGroupTZ([In] int dwMachineNumber, [In] int GroupNo, [In, Out] ref int Tz1, [In, Out] ref int Tz2, [In, Out] ref int Tz3, [In, Out] ref int VaildHoliday, [In, Out] ref int VerifyStyle);
        /// <summary>
        /// HolidayID selects the entry. The begin and end month and day and the TimeZoneID come
        /// back by reference.
        /// </summary>
        [DispId(0xb8), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetHoliday([In] int dwMachineNumber, [In] int HolidayID, [In, Out] ref int BeginMonth, [In, Out] ref int BeginDay, [In, Out] ref int EndMonth, [In, Out] ref int EndDay, [In, Out] ref int TimeZoneID);
        [DispId(0xb9), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetHoliday([In] int dwMachineNumber, [In] int HolidayID, [In] int BeginMonth, [In] int BeginDay, [In] int EndMonth, [In] int EndDay, [In] int TimeZoneID);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xba)]
        bool GetPlatform([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Platform);
        [DispId(0xbb), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetUserSMS([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int SMSID);
        [DispId(0xbc), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DeleteUserSMS([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int SMSID);
        /// <summary>
        /// The bool is the whole answer, so a false return does not by itself separate a negative
        /// answer from a failed call.
        /// </summary>
        [DispId(0xbd), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool IsTFTMachine([In] int dwMachineNumber);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(190)]
        bool SSR_EnableUser([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] bool bFlag);
        /// <summary>
        /// Sends two raw integers to the device and returns only whether the call succeeded.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xc0)]
        bool SendCMDMsg([In] int dwMachineNumber, [In] int Param1, [In] int Param2);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xc1)]
        bool SendFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Takes FileOption and a file name but no machine number, unlike SendFile, which names a
        /// device.
        /// </summary>
        [DispId(0xcc), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SendFile([In] int FileOption, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0xc2), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetLanguageByID([In] int dwMachineNumber, [In] int LanguageID, [In, MarshalAs(UnmanagedType.BStr)] string Language);
        [DispId(0xc3), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadFile([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// Takes only a count and no machine number, so it affects state held inside the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xc4)]
        bool SetLastCount([In] int count);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xc5)]
        bool SetCustomizeAttState([In] int dwMachineNumber, [In] int StateID, [In] int NewState);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xc6)]
        bool DelCustomizeAttState([In] int dwMachineNumber, [In] int StateID);
        [DispId(0xc7), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool EnableCustomizeAttState([In] int dwMachineNumber, [In] int StateID, [In] int Enable);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(200)]
        bool SetCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xc9)]
        bool DelCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID);
        [DispId(0xca), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool EnableCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID, [In] int Enable);
        /// <summary>
        /// String-keyed variant of StartEnroll with an extra Flag integer.
        /// </summary>
        [DispId(0xcb), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool StartEnrollEx([In, MarshalAs(UnmanagedType.BStr)] string UserID, [In] int FingerID, [In] int Flag);
        /// <summary>
        /// IsDeleted is an int passed before the enroll number. The template crosses as the address
        /// of the caller's first byte.
        /// </summary>
        [DispId(0xd7), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetUserTmpExt([In] int dwMachineNumber, [In] int IsDeleted, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);
        [DispId(0xd8), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DelUserTmpExt([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex);
        [DispId(0xd9), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DeleteEnrollDataExt([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwBackupNumber);
        /// <summary>
        /// SSR_GetWorkCode returns the name for a work code as an out BSTR, and SSR_SetWorkCode
        /// stores one. Neither takes a machine number.
        /// </summary>
        [DispId(0xda), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetWorkCode([In] int AWorkCode, [MarshalAs(UnmanagedType.BStr)] out string Name);
        [DispId(0xdb), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetWorkCode([In] int AWorkCode, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(220), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DeleteWorkCode([In] int PIN);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xdd)]
        bool SSR_ClearWorkCode();
        /// <summary>
        /// Every output is an out parameter, with Admin, User and Time as strings, so nothing needs
        /// initializing. The values have meaning only after a true return.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xde)]
        bool SSR_GetSuperLogData([In] int MachineNumber, out int Number, [MarshalAs(UnmanagedType.BStr)] out string Admin, [MarshalAs(UnmanagedType.BStr)] out string User, out int Manipulation, [MarshalAs(UnmanagedType.BStr)] out string Time, out int Params1, out int Params2, out int Params3);
        /// <summary>
        /// Defines one short key by ID. State name and auto-change time cross as strings, and
        /// SSR_GetShortkey reads them back by reference.
        /// </summary>
        [DispId(0xdf), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetShortkey([In] int ShortKeyID, [In] int ShortKeyFun, [In] int StateCode, [In, MarshalAs(UnmanagedType.BStr)] string StateName, [In] int StateAutoChange, [In, MarshalAs(UnmanagedType.BStr)] string StateAutoChangeTime);
        [DispId(0xe0), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetShortkey([In] int ShortKeyID, [In, Out] ref int ShortKeyFun, [In, Out] ref int StateCode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StateName, [In, Out] ref int AutoChange, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string AutoChangeTime);
        /// <summary>
        /// Takes only the machine number. Like the other Connect_* members, it leaves the
        /// connection inside the COM object.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xe1)]
        bool Connect_USB([In] int MachineNumber);
        /// <summary>
        /// Same layout as GetAllSLogData with a dwSecs field added at the end, giving seconds
        /// resolution.
        /// </summary>
        [DispId(0xe2), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetSuperLogData2([In] int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecs);
        /// <summary>
        /// TmpData is the address of the caller's buffer, which must fit the face data. TmpLength
        /// comes back with its length.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(230)]
        bool GetUserFace([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In, Out] ref byte TmpData, [In, Out] ref int TmpLength);
        /// <summary>
        /// Unlike SetUserTmp, this passes an explicit TmpLength, so the native side is told how
        /// many bytes to read from TmpData.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xe7)]
        bool SetUserFace([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In] ref byte TmpData, [In] int TmpLength);
        [DispId(0xe8), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool DelUserFace([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex);
        [DispId(0xe9), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetUserFaceStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TmpData, [In, Out] ref int TmpLength);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xea)]
        bool SetUserFaceStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In, MarshalAs(UnmanagedType.BStr)] string TmpData, [In] int TmpLength);
        /// <summary>
        /// Start and finish dates cross as strings for the integer UserNo. SetUserHolidayEx_Spa
        /// adds a HolidayIndex so several ranges can be kept per user.
        /// </summary>
        [DispId(800), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo, [In, MarshalAs(UnmanagedType.BStr)] string StartDate, [In, MarshalAs(UnmanagedType.BStr)] string FinishDate);
        [DispId(0x321), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string FinishDate);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x322)]
        bool DeleteUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x323)]
        bool SSR_GetWorkCode_Spa([In] int AWorkCode, [MarshalAs(UnmanagedType.BStr)] out string Name);
        [DispId(0x324), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetWorkCode_Spa([In] int AWorkCode, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(0x325), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DeleteWorkCode_Spa([In] int AWorkCode);
        [DispId(0x326), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_ClearWorkCode_Spa();
        [DispId(0x327), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetUserHolidayEx_Spa([In] int dwMachineNumber, [In] int UserNo, [In, MarshalAs(UnmanagedType.BStr)] string StartDate, [In, MarshalAs(UnmanagedType.BStr)] string FinishDate, [In] int HolidayIndex);
        [DispId(0x328), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool DeleteUserHolidayEx_Spa([In] int dwMachineNumber, [In] int UserNo, [In] int HolidayIndex);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x329)]
        bool ReadUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo);
        [DispId(0x32a), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ClearUserHoliday_Spa([In] int dwMachineNumber);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x32b)]
        bool SetWorkCodeEx_Spa([In] int WorkCodeID, [In] int AWorkCode, [In] int FlagValue, [In, MarshalAs(UnmanagedType.BStr)] string WorkDetail);
        [DispId(0x32c), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetWorkCodeEx_Spa([In] int WorkCodeID, [In, Out] ref int AWorkCode, [In, Out] ref int FlagValue, [MarshalAs(UnmanagedType.BStr)] out string WorkDetail);
        [DispId(0x32d), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetRelayPrivilege_Spa([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out] ref int EnableRelay1, [In, Out] ref int EnableRelay2);
        [DispId(0x32e), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetRelayPrivilege_Spa([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int EnableRelay1, [In] int EnableRelay2);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x32f)]
        bool DelRelayPrivilege_Spa([In] int dwMachineNumber, [In] int dwEnrollNumber);
        [DispId(0x330), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_StartEnrollEx_Spa([In, MarshalAs(UnmanagedType.BStr)] string UserID, [In] int FingerID);
        [DispId(0x331), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ClearAccessConfig_Spa([In] int dwMachineNumber);
        /// <summary>
        /// UserNo, Mode and Times are uint, so values above int.MaxValue pass unchanged as unsigned
        /// 32-bit integers. Dates again cross as strings.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x332)]
        bool SetTicketing_Spa([In] int dwMachineNumber, [In] uint UserNo, [In] uint Mode, [In] uint Times, [In, MarshalAs(UnmanagedType.BStr)] string StartDate, [In, MarshalAs(UnmanagedType.BStr)] string FinishDate, [In] int Minutes);
        [DispId(0x333), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetTicketing_Spa([In] int dwMachineNumber, [In] uint UserNo, [In, Out] ref uint Mode, [In, Out] ref uint Times, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string FinishDate, [In, Out] ref int Minutes);
        [DispId(0x334), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool DelTicketing_Spa([In] int dwMachineNumber, [In] uint UserNo);
        /// <summary>
        /// Loads all entries, and ReadOneEticket_Spa then returns one per call through ref
        /// parameters with no index. Iteration therefore relies on state held in the COM object.
        /// </summary>
        [DispId(0x335), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadAllEticket_Spa([In] int dwMachineNumber);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x336)]
        bool ReadOneEticket_Spa([In] int dwMachineNumber, [In, Out] ref uint UserNo, [In, Out] ref uint Mode, [In, Out] ref uint Times, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string FinishDate, [In, Out] ref int Minutes);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x337)]
        bool GetNightFlag_Spa([In] int dwMachineNumber, [In] int dwEnrollNumber, [In, Out] ref int NightFlag);
        [DispId(0x338), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetNightFlag_Spa([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int NightFlag);
        [DispId(0x339), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool DeletePublicHoliday_Spa([In] int dwMachineNumber);
        /// <summary>
        /// SavePath and PhotoName are pointer-sized values passed by value. Whatever the native
        /// side produces comes back only through the memory they point to, so the caller must
        /// allocate that memory and keep it valid for the call.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x33a)]
        bool SSR_ReadPhoto_Spa([In] int dwMachineNumber, [In, Out] nint SavePath, [In, Out] nint PhotoName);
        [DispId(0x33b), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SendPhoto_Spa([In] int dwMachineNumber, [In, Out] nint PhotoName);
        /// <summary>
        /// Three native pointers are passed by value. As with the photo calls, the item number,
        /// value and text are exchanged through the memory they address.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x33c)]
        bool UpdateLngItem_Spa([In] int dwMachineNumber, [In, Out] nint ItemNumber, [In, Out] nint ItemValue, [In, Out] nint LngAscii);
        [DispId(0x33d), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetShortkey_Spa([In] int ShortKeyID, [In] int ShortKeyFun, [In] int StateCode, [In, MarshalAs(UnmanagedType.BStr)] string StateName);
        [DispId(0x33e), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool DeleteUserPhoto_Spa([In] int dwMachineNumber, [In] int UserNo);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x33f)]
        bool ClearUserPhoto_Spa([In] int dwMachineNumber);
        [DispId(0x340), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo, [In, MarshalAs(UnmanagedType.BStr)] string StartDate, [In, MarshalAs(UnmanagedType.BStr)] string FinishDate);
        [DispId(0x341), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string FinishDate);
        [DispId(0x342), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DeleteUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo);
        [DispId(0x343), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetUserHolidayEx_Spa([In] int dwMachineNumber, [In] int UserNo, [In, MarshalAs(UnmanagedType.BStr)] string StartDate, [In, MarshalAs(UnmanagedType.BStr)] string FinishDate, [In] int HolidayIndex);
        [DispId(0x344), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DeleteUserHolidayEx_Spa([In] int dwMachineNumber, [In] int UserNo, [In] int HolidayIndex);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x345)]
        bool SSR_ReadUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo);
        [DispId(0x346), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_ClearUserHoliday_Spa([In] int dwMachineNumber);
        /// <summary>
        /// Takes only a time string and no machine number, so the device is the one the object is
        /// currently connected to.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x347)]
        bool SSR_DelLogByTime_Spa([In, MarshalAs(UnmanagedType.BStr)] string Time);
        /// <summary>
        /// Returns one entry per call through out strings with no index, after ReadAllChildrenID
        /// has loaded the set. A false return ends the sequence.
        /// </summary>
        [DispId(840), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetAllChildrenInfo([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string SurnName, [MarshalAs(UnmanagedType.BStr)] out string Name);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x349)]
        bool ReadAllChildrenID([In] int dwMachineNumber);
        [DispId(0x34a), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetChildInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string SurnName, [MarshalAs(UnmanagedType.BStr)] out string Name, out bool Enabled);
        [DispId(0x34b), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetChildInfo([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string SurnName, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool Enabled);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x34c)]
        bool SSR_DeleteChild([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber);
        /// <summary>
        /// Links a user to a child by two string enroll numbers. SSR_GetUserTakeChildList returns
        /// the linked child numbers as one out string.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x34d)]
        bool SSR_SetUserTakeChildList([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwUserEnrollNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwChildEnrollNumber);
        [DispId(0x34e), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetUserTakeChildList([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwUserEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string dwChildEnrollNumber);
        /// <summary>
        /// The _JC members take no machine number at all, so they act on the device already
        /// connected. Each table has a ReadAll* loader, a per-call SSR_GetAll* getter, and
        /// single-item get, set, delete and clear-all calls.
        /// </summary>
        [DispId(0x379), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadAllProjectID_JC();
        /// <summary>
        /// All four fields are ref BSTRs that are replaced per record, so they must be initialized
        /// before the call.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(890)]
        bool SSR_GetAllProjectInfo_JC([In, Out, MarshalAs(UnmanagedType.BStr)] ref string ProjectCode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ProjectName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string FinishDate);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x371)]
        bool SSR_GetProject_JC([In, MarshalAs(UnmanagedType.BStr)] string ProjectCode, [MarshalAs(UnmanagedType.BStr)] out string ProjectName, [MarshalAs(UnmanagedType.BStr)] out string StartDate, [MarshalAs(UnmanagedType.BStr)] out string FinishDate);
        [DispId(0x372), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetProject_JC([In, MarshalAs(UnmanagedType.BStr)] string ProjectCode, [In, MarshalAs(UnmanagedType.BStr)] string ProjectName, [In, MarshalAs(UnmanagedType.BStr)] string StartDate, [In, MarshalAs(UnmanagedType.BStr)] string FinishDate);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x373)]
        bool SSR_DeleteProject_JC([In, MarshalAs(UnmanagedType.BStr)] string ProjectCode);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x374)]
        bool SSR_ClearAllProjects_JC();
        [DispId(0x37b), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadAllJobNumberID_JC();
        [DispId(0x37c), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetAllJobNumberInfo_JC([In, Out, MarshalAs(UnmanagedType.BStr)] ref string JobNumberCode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string JobNumberName, [In, Out] ref int Units, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string FinishDate);
        [DispId(0x353), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetJobNumber_JC([In, MarshalAs(UnmanagedType.BStr)] string JobNumberCode, [MarshalAs(UnmanagedType.BStr)] out string JobNumberName, out int Units, [MarshalAs(UnmanagedType.BStr)] out string StartDate, [MarshalAs(UnmanagedType.BStr)] out string FinishDate);
        [DispId(0x354), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetJobNumber_JC([In, MarshalAs(UnmanagedType.BStr)] string JobNumberCode, [In, MarshalAs(UnmanagedType.BStr)] string JobNumberName, [In] int Units, [In, MarshalAs(UnmanagedType.BStr)] string StartDate, [In, MarshalAs(UnmanagedType.BStr)] string FinishDate);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x355)]
        bool SSR_DeleteJobNumber_JC([In, MarshalAs(UnmanagedType.BStr)] string JobNumberCode);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x356)]
        bool SSR_ClearAllJobNumbers_JC();
        [DispId(0x37d), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadAllTaskID_JC();
        [DispId(0x37e), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetAllTaskInfo_JC([In, Out] ref int TaskCode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string TaskName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StdTime);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x34f)]
        bool SSR_GetTask_JC([In] int TaskCode, [MarshalAs(UnmanagedType.BStr)] out string TaskName, [MarshalAs(UnmanagedType.BStr)] out string StdTime);
        [DispId(0x350), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetTask_JC([In] int TaskCode, [In, MarshalAs(UnmanagedType.BStr)] string TaskName, [In, MarshalAs(UnmanagedType.BStr)] string StdTime);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x351)]
        bool SSR_DeleteTask_JC([In] int TaskCode);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x352)]
        bool SSR_ClearAllTasks_JC();
        [DispId(0x37f), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadAllRelProjectJobNumberID_JC();
        [DispId(0x380), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetAllRelProjectJobNumberInfo_JC([In, Out, MarshalAs(UnmanagedType.BStr)] ref string ProjectCode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string JobNumberCode);
        /// <summary>
        /// Takes both codes as inputs and returns no data, so the flag is its only result.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x375)]
        bool SSR_GetJobNumberFromProject_JC([In, MarshalAs(UnmanagedType.BStr)] string ProjectCode, [In, MarshalAs(UnmanagedType.BStr)] string JobNumberCode);
        [DispId(0x376), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetJobNumberFromProject_JC([In, MarshalAs(UnmanagedType.BStr)] string ProjectCode, [In, MarshalAs(UnmanagedType.BStr)] string JobNumberCode);
        [DispId(0x377), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DelJobNumberFromProject_JC([In, MarshalAs(UnmanagedType.BStr)] string ProjectCode, [In, MarshalAs(UnmanagedType.BStr)] string JobNumberCode);
        [DispId(0x378), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_ClearAllRelProjectJobNumber_JC();
        [DispId(0x381), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadAllRelJobNumberTaskID_JC();
        /// <summary>
        /// Mixes ref and out: JobNumberCode and TaskCode are [In, Out], while TaskName and
        /// TaskStdTime are out BSTRs filled on the native side.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x382)]
        bool SSR_GetAllRelJobNumberTaskInfo_JC([In, Out, MarshalAs(UnmanagedType.BStr)] ref string JobNumberCode, [In, Out] ref int TaskCode, [MarshalAs(UnmanagedType.BStr)] out string TaskName, [MarshalAs(UnmanagedType.BStr)] out string TaskStdTime);
        [DispId(0x357), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetTaskFromJobNumber_JC([In, MarshalAs(UnmanagedType.BStr)] string JobNumberCode, [In] int TaskCode, [MarshalAs(UnmanagedType.BStr)] out string TaskName, [MarshalAs(UnmanagedType.BStr)] out string StdTime);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x358)]
        bool SSR_SetTaskFromJobNumber_JC([In, MarshalAs(UnmanagedType.BStr)] string JobNumberCode, [In] int TaskCode, [In, MarshalAs(UnmanagedType.BStr)] string TaskName, [In, MarshalAs(UnmanagedType.BStr)] string StdTime);
        [DispId(0x359), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DelTaskFromJobNumber_JC([In, MarshalAs(UnmanagedType.BStr)] string JobNumberCode, [In] int TaskCode);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x35a)]
        bool SSR_ClearAllRelJobNumberTask_JC();
        /// <summary>
        /// Exchanges the whole concept set as one string in each direction, with no per-item index.
        /// </summary>
        [DispId(910), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetConceptInfo([MarshalAs(UnmanagedType.BStr)] out string AllConcepts);
        [DispId(0x38f), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetConceptInfo([In, MarshalAs(UnmanagedType.BStr)] string AllConcepts);
        /// <summary>
        /// Keyed by a string UserID; Date and UserBalance are replaced BSTRs, and
        /// SSR_SetUserBalance writes the same three strings.
        /// </summary>
        [DispId(0x390), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetUserBalance([In, MarshalAs(UnmanagedType.BStr)] string UserID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Date, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string UserBalance);
        [DispId(0x391), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetUserBalance([In, MarshalAs(UnmanagedType.BStr)] string UserID, [In, MarshalAs(UnmanagedType.BStr)] string Date, [In, MarshalAs(UnmanagedType.BStr)] string UserBalance);
        [DispId(0x392), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DeleteUserBalance([In, MarshalAs(UnmanagedType.BStr)] string UserID);
        /// <summary>
        /// Unlike SSR_GetGeneralLogData, dwWorkCode is a pure out here, and a child identifier
        /// comes back as an extra out string.
        /// </summary>
        [DispId(860), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetGeneralChildLogData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, out int dwWorkCode, [MarshalAs(UnmanagedType.BStr)] out string pChild);
        /// <summary>
        /// Flag is returned beside the template. TmpData is an out byte whose address must be that
        /// of a large enough buffer, and TmpLength gives the used length.
        /// </summary>
        [DispId(0xeb), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetUserTmpEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out int Flag, out byte TmpData, out int TmpLength);
        [DispId(0xec), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetUserTmpExStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out int Flag, [MarshalAs(UnmanagedType.BStr)] out string TmpData, out int TmpLength);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xed)]
        bool SetUserTmpEx([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] int Flag, [In] ref byte TmpData);
        [DispId(0xee), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetUserTmpExStr([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] int Flag, [In, MarshalAs(UnmanagedType.BStr)] string TmpData);
        /// <summary>
        /// Templates is a native pointer passed by value, so the source data lives in memory the
        /// caller prepares. The merged result goes into the buffer at TemplateDest, with FingerSize
        /// reported back.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xef)]
        bool MergeTemplate([In, Out] nint Templates, [In] int FingerCount, [In, Out] ref byte TemplateDest, [In, Out] ref int FingerSize);
        /// <summary>
        /// Reverse of MergeTemplate: reads one combined template from the buffer at Template and
        /// writes the pieces into the memory addressed by Templates. FingerCount and FingerSize
        /// come back by reference.
        /// </summary>
        [DispId(240), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SplitTemplate([In] ref byte Template, [In, Out] nint Templates, [In, Out] ref int FingerCount, [In, Out] ref int FingerSize);
        /// <summary>
        /// Returns void. pVal is a bool passed by reference, so the native side receives the
        /// address of a VARIANT_BOOL.
        /// </summary>
        [DispId(0x35b), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        void SSR_ActiveAlarm([In] int DelaySecond, [In] ref bool pVal);
        /// <summary>
        /// captureFlag selects the kind of picture, and the pictures between BeginTime and EndTime
        /// are written to the dlDir folder. DelCapturePics deletes the same selection.
        /// </summary>
        [DispId(0x35d), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetCapturePics([In] int captureFlag, [In, MarshalAs(UnmanagedType.BStr)] string dlDir, [In, MarshalAs(UnmanagedType.BStr)] string BeginTime, [In, MarshalAs(UnmanagedType.BStr)] string EndTime);
        [DispId(0x35e), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool DelCapturePics([In] int captureFlag, [In, MarshalAs(UnmanagedType.BStr)] string BeginTime, [In, MarshalAs(UnmanagedType.BStr)] string EndTime);
        /// <summary>
        /// Applies VerifyStyle to every enroll number from dwFromEnrollNumber to dwEndEnrollNumber
        /// in one call.
        /// </summary>
        [DispId(0x35f), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetBatchUserInfoEx([In] int dwMachineNumber, [In] int dwFromEnrollNumber, [In] int dwEndEnrollNumber, [In] int VerifyStyle);
        /// <summary>
        /// Length selects the bar-code entry, and its name and five parts come back as out strings.
        /// </summary>
        [DispId(0x360), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetBarCode([In] int Length, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string Part1, [MarshalAs(UnmanagedType.BStr)] out string Part2, [MarshalAs(UnmanagedType.BStr)] out string Part3, [MarshalAs(UnmanagedType.BStr)] out string Part4, [MarshalAs(UnmanagedType.BStr)] out string Part5);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x361)]
        bool SSR_SetBarCode([In] int Length, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Part1, [In, MarshalAs(UnmanagedType.BStr)] string Part2, [In, MarshalAs(UnmanagedType.BStr)] string Part3, [In, MarshalAs(UnmanagedType.BStr)] string Part4, [In, MarshalAs(UnmanagedType.BStr)] string Part5);
        [DispId(0x362), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DeleteBarCode([In] int Length);
        [DispId(0x363), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_ClearBarCode();
        /// <summary>
        /// All seven settings are out parameters, so no initialization is needed.
        /// SSR_SetPenDriveSetting takes the same seven values in the same order.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x364)]
        bool SSR_GetPenDriveSetting(out int FileMode, [MarshalAs(UnmanagedType.BStr)] out string FileFix, out int DelAtt, out int Seplit, out int SeplitValue, [MarshalAs(UnmanagedType.BStr)] out string Field, [MarshalAs(UnmanagedType.BStr)] out string FieldFix);
        [DispId(0x365), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetPenDriveSetting([In] int FileMode, [In, MarshalAs(UnmanagedType.BStr)] string FileFix, [In] int DelAtt, [In] int Seplit, [In] int SeplitValue, [In, MarshalAs(UnmanagedType.BStr)] string Field, [In, MarshalAs(UnmanagedType.BStr)] string FieldFix);
        [DispId(0x366), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_ClearPenDriveSetting();
        [DispId(0x369), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_GetProfShortkey([In] int ShortKeyID, [MarshalAs(UnmanagedType.BStr)] out string ShortKeyFun);
        [DispId(0x36a), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetProfShortkey([In] int ShortKeyID, [In, MarshalAs(UnmanagedType.BStr)] string ShortKeyFun);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x36b)]
        bool SSR_DeleteProfShortkey([In] int ShortKeyID);
        [DispId(0x36c), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_ClearProfShortkey();
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x383)]
        bool SSR_GetJobCostShortkey([In] int ShortKeyID, [MarshalAs(UnmanagedType.BStr)] out string ShortKeyFun, [MarshalAs(UnmanagedType.BStr)] out string ShortKeyCustomName);
        [DispId(0x384), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetJobCostShortkey([In] int ShortKeyID, [In, MarshalAs(UnmanagedType.BStr)] string ShortKeyFun, [In, MarshalAs(UnmanagedType.BStr)] string ShortKeyCustomName);
        [DispId(0x385), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_DeleteJobCostShortkey([In] int ShortKeyID);
        [DispId(0x386), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_ClearJobCostShortkey();
        /// <summary>
        /// ShortKeyID and FirstRule are the only inputs, and every rule field comes back as an out
        /// parameter. SSR_SetProfStateRule writes the same fields by StateRuleID.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x36e)]
        bool SSR_GetProfStateRule([In] int ShortKeyID, [In] int FirstRule, out int StateRuleID, out int Weekday, [MarshalAs(UnmanagedType.BStr)] out string StartTime, [MarshalAs(UnmanagedType.BStr)] out string EndTime, out int StateCode, out int WorkCode, [MarshalAs(UnmanagedType.BStr)] out string StateName, out int SetDefault, out int AllowPunch);
        [DispId(0x36f), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SSR_SetProfStateRule([In] int ShortKeyID, [In] int StateRuleID, [In] int Weekday, [In, MarshalAs(UnmanagedType.BStr)] string StartTime, [In, MarshalAs(UnmanagedType.BStr)] string EndTime, [In] int StateCode, [In] int WorkCode, [In, MarshalAs(UnmanagedType.BStr)] string StateName, [In] int SetDefault, [In] int AllowPunch);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(880)]
        bool SSR_DelProfStateRule([In] int ShortKeyID, [In] int StateRuleID);
        /// <summary>
        /// Loads the templates of one user, named by a string enroll number, and returns only
        /// whether that succeeded.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xf2)]
        bool ReadUserAllTemplate([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber);
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xf3)]
        bool UpdateFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// NewLog and a six-integer timestamp are sent, and the flag reports success. Any records
        /// read stay inside the COM object.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xf4)]
        bool ReadLastestLogData([In] int dwMachineNumber, [In] int NewLog, [In] int dwYear, [In] int dwMonth, [In] int dwDay, [In] int dwHour, [In] int dwMinute, [In] int dwSecond);
        /// <summary>
        /// Takes the key as a string, whereas SetDeviceCommPwd takes it as an int.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0xf5)]
        bool SetOptionCommPwd([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string CommKey);
        /// <summary>
        /// SetSubMask and GetSubMask, like SetGateway and GetGateway, exchange the address as a
        /// string, with the getter using an out BSTR.
        /// </summary>
        [DispId(0xf6), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetSubMask([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string SubMask);
        [DispId(0xf7), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetSubMask([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string SubMask);
        [DispId(0xf8), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool SetGateway([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string Gateway);
        [DispId(0xf9), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetGateway([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string Gateway);
        /// <summary>
        /// The range is given as start components with an _S suffix and end components with an _E
        /// suffix, followed by dwLogIndex. GetSuperLogDataEx then returns records from the object.
        /// </summary>
        [DispId(700), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ReadSuperLogDataEx([In] int dwMachineNumber, [In] int dwYear_S, [In] int dwMonth_S, [In] int dwDay_S, [In] int dwHour_S, [In] int dwMinute_S, [In] int dwSecond_S, [In] int dwYear_E, [In] int dwMonth_E, [In] int dwDay_E, [In] int dwHour_E, [In] int dwMinute_E, [In] int dwSecond_E, [In] int dwLogIndex);
        /// <summary>
        /// Returns the enroll number as a replaced BSTR, with the other fields and seconds coming
        /// back through ref integers.
        /// </summary>
        [MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall), DispId(0x2bd)]
        bool GetSuperLogDataEx([In] int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string EnrollNumber, [In, Out] ref int Params4, [In, Out] ref int Params1, [In, Out] ref int Params2, [In, Out] ref int dwManipulation, [In, Out] ref int Params3, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond);
        /// <summary>
        /// PhotoData is an out byte, so the caller passes the first element of a buffer large
        /// enough for the photo. PhotoLength reports how many bytes were written.
        /// </summary>
        [DispId(0x2be), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetPhotoByName([In] int dwMachineNumber, [In, MarshalAs(UnmanagedType.BStr)] string PhotoName, out byte PhotoData, out int PhotoLength);
        /// <summary>
        /// All matching photo names come back joined in one out string for the sTime to eTime
        /// range, with iFlag selecting the kind.
        /// </summary>
        [DispId(0x2bf), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetPhotoNamesByTime([In] int dwMachineNumber, [In] int iFlag, [In, MarshalAs(UnmanagedType.BStr)] string sTime, [In, MarshalAs(UnmanagedType.BStr)] string eTime, [MarshalAs(UnmanagedType.BStr)] out string AllPhotoName);
        [DispId(0x2c0), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool ClearPhotoByTime([In] int dwMachineNumber, [In] int iFlag, [In, MarshalAs(UnmanagedType.BStr)] string sTime, [In, MarshalAs(UnmanagedType.BStr)] string eTime);
        /// <summary>
        /// The count is an out int placed between the machine number and iFlag. It means something
        /// only after a true return.
        /// </summary>
        [DispId(0x2c1), MethodImpl(MethodCodeType=MethodCodeType.Runtime, MethodImplOptions=MethodImplOptions.InternalCall)]
        bool GetPhotoCount([In] int dwMachineNumber, out int count, [In] int iFlag);
    }
}
