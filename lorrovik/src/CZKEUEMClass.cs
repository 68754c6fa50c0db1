/*
 * Declares a managed class that stands in for a COM object, so .NET code can create that object
 * and call its members. Each method is extern with MethodImplOptions.InternalCall, so no body
 * lives in C#, and the runtime forwards each call to the native object through the interfaces the
 * class implements. Going by their signatures, the members cover connecting and disconnecting,
 * device settings and clock, users and enrollment records, fingerprint and face templates, log
 * records, access groups and time zones, messages, work codes and file transfer. Results come back
 * as a bool or int return value plus ref and out parameters that the marshaler writes back, with
 * strings carried as BSTRs and byte buffers passed by reference to a single element. The class
 * declares no fields, so any state, such as an open connection or a set of records already read,
 * can only live inside the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace lorrovik;

/// <summary>
/// ComImport with this Guid makes `new CZKEUEMClass()` ask COM to create the object registered
/// under that CLSID; if that CLSID is not registered, creation throws a COMException.
/// ClassInterfaceType.None means no class interface is generated, so every call goes through the
/// implemented interfaces. The ComSourceInterfaces string is a null-separated list of event
/// interface names ending in a double null, and it ties the events of _IZKEUEMEvents_Event to the
/// object's connection point. Members on a ComImport type translate a failing HRESULT into an
/// exception, so a bool result of false and a thrown COMException are separate kinds of failure.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[Guid("00753A19-BD51-419B-9269-2DABE57EB61F")]
[ClassInterface(ClassInterfaceType.None)]
[ComSourceInterfaces("lorrovik._IZKEUEMEvents\0\0")]
[ComImport]
public class CZKEUEMClass : IZKEUEM, CZKEUEM, _IZKEUEMEvents_Event
{
	/// <summary>
	/// Sends only the machine number, and the bool return is the whole result. A false result
	/// carries no reason, and GetLastError is the one member here that yields an error code, so a
	/// caller that needs the cause must call it next.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(3)]
	public virtual extern bool ClearAdministrators([In] int dwMachineNumber);

	/// <summary>
	/// The record is keyed by three ints: enroll number, dwEMachineNumber and backup number.
	/// SSR_DeleteEnrollData and SSR_DeleteEnrollDataExt take the enroll number as a BSTR instead
	/// and drop dwEMachineNumber, so string and numeric enroll numbers go through different
	/// members.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(4)]
	public virtual extern bool DeleteEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber);

	/// <summary>
	/// Takes only the machine number and returns only a bool, so it hands back no log fields
	/// itself. Super-log fields reach the caller only through the ref or out parameters of members
	/// such as GetSuperLogData.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(5)]
	public virtual extern bool ReadSuperLogData([In] int dwMachineNumber);

	/// <summary>
	/// Same shape as ReadSuperLogData: machine number in, bool out, no record data. GetAllSLogData
	/// is the member whose ref parameters carry the fields, laid out like GetSuperLogData.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(6)]
	public virtual extern bool ReadAllSLogData([In] int dwMachineNumber);

	/// <summary>
	/// Returns no record fields. The general-log fields appear only in the ref parameters of
	/// GetGeneralLogData and its variants.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(7)]
	public virtual extern bool ReadGeneralLogData([In] int dwMachineNumber);

	/// <summary>
	/// Machine number in, bool out. GetAllGLogData is the member that returns fields with the same
	/// eleven-parameter layout as GetGeneralLogData.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(8)]
	public virtual extern bool ReadAllGLogData([In] int dwMachineNumber);

	/// <summary>
	/// bFlag is a managed bool. On a COM interface the marshaler sends it by default as a
	/// VARIANT_BOOL, so true arrives as -1 and false as 0, not the 1 that an int parameter such as
	/// EnableClock's would carry.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(9)]
	public virtual extern bool EnableUser([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] bool bFlag);

	/// <summary>
	/// The bFlag parameter follows the same VARIANT_BOOL conversion as EnableUser. No
	/// machine-specific target is returned, only success as a bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(10)]
	public virtual extern bool EnableDevice([In] int dwMachineNumber, [In] bool bFlag);

	/// <summary>
	/// dwStatus selects what to query and dwValue receives the answer. Because dwValue is ref, its
	/// current value is also sent in, and it must be assigned before the call. Read it only after a
	/// true return, since nothing here guarantees it is written on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(11)]
	public virtual extern bool GetDeviceStatus([In] int dwMachineNumber, [In] int dwStatus, [In][Out] ref int dwValue);

	/// <summary>
	/// Works like GetDeviceStatus, with dwInfo as the selector. GetDeviceStrInfo takes a selector
	/// of the same type but returns the value through an out BSTR instead of a ref int.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(12)]
	public virtual extern bool GetDeviceInfo([In] int dwMachineNumber, [In] int dwInfo, [In][Out] ref int dwValue);

	/// <summary>
	/// The write side of GetDeviceInfo. The value goes in by value, so nothing is read back, and
	/// reading it again through GetDeviceInfo is the only way shown here to confirm the change.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(13)]
	public virtual extern bool SetDeviceInfo([In] int dwMachineNumber, [In] int dwInfo, [In] int dwValue);

	/// <summary>
	/// Takes only the machine number and no time fields, so the time applied cannot be controlled
	/// from this call. SetDeviceTime2 is the variant that sends explicit year-to-second values.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(14)]
	public virtual extern bool SetDeviceTime([In] int dwMachineNumber);

	/// <summary>
	/// Returns void and takes no machine number, so there is neither a success flag nor a target.
	/// Failure can only show up as an exception from a failing HRESULT or through GetLastError.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(15)]
	public virtual extern void PowerOnAllDevice();

	/// <summary>
	/// Machine number in, bool out. Once it succeeds, later calls to the same machine number depend
	/// on whatever state the server then reports.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16)]
	public virtual extern bool PowerOffDevice([In] int dwMachineNumber);

	/// <summary>
	/// Uses the same three-int key as DeleteEnrollData plus the new privilege value. The value is
	/// passed through unchecked, so its valid range is whatever the server accepts.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(17)]
	public virtual extern bool ModifyPrivilege([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege);

	/// <summary>
	/// Returns void and writes the code into dwErrorCode. The parameter is ref, so initialise it
	/// first, for example to 0. Call it right after a member returns false, before another call has
	/// a chance to change the code.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(18)]
	public virtual extern void GetLastError([In][Out] ref int dwErrorCode);

	/// <summary>
	/// Privilege, dwEnrollData and password come back through ref ints. dwEnrollData is declared as
	/// a single int. If the caller passes ref arr[0] of an int array, the server receives the
	/// address of the array's first element, and the array must be large enough for everything
	/// written there.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(19)]
	public virtual extern bool GetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In][Out] ref int dwMachinePrivilege, [In][Out] ref int dwEnrollData, [In][Out] ref int dwPassWord);

	/// <summary>
	/// dwEnrollData is an [In] ref int, so the server receives an address rather than a value, and
	/// a caller passing the first element of an array must supply as many ints as the server reads.
	/// GetEnrollDataStr and SetEnrollDataStr carry the same field as a BSTR instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(20)]
	public virtual extern bool SetEnrollData([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege, [In] ref int dwEnrollData, [In] int dwPassWord);

	/// <summary>
	/// The clock comes back as six separate ref ints. To build a DateTime, pass them to new
	/// DateTime(year, month, day, hour, minute, second). That constructor throws
	/// ArgumentOutOfRangeException if, for example, month came back as 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(21)]
	public virtual extern bool GetDeviceTime([In] int dwMachineNumber, [In][Out] ref int dwYear, [In][Out] ref int dwMonth, [In][Out] ref int dwDay, [In][Out] ref int dwHour, [In][Out] ref int dwMinute, [In][Out] ref int dwSecond);

	/// <summary>
	/// A log record returned as eleven ref ints, with the timestamp ending at the minute and no
	/// seconds field. GetGeneralExtLogData and SSR_GetGeneralLogData add seconds. dwTMachineNumber
	/// and dwEMachineNumber are outputs separate from the dwMachineNumber input.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(22)]
	public virtual extern bool GetGeneralLogData([In] int dwMachineNumber, [In][Out] ref int dwTMachineNumber, [In][Out] ref int dwEnrollNumber, [In][Out] ref int dwEMachineNumber, [In][Out] ref int dwVerifyMode, [In][Out] ref int dwInOutMode, [In][Out] ref int dwYear, [In][Out] ref int dwMonth, [In][Out] ref int dwDay, [In][Out] ref int dwHour, [In][Out] ref int dwMinute);

	/// <summary>
	/// The Params fields appear in the order 4, 1, 2, then dwManipulation, then 3, so positional
	/// arguments must follow the declaration and not the numbering. The timestamp stops at the
	/// minute, and GetSuperLogData2 has the same list plus dwSecs.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(23)]
	public virtual extern bool GetSuperLogData([In] int dwMachineNumber, [In][Out] ref int dwTMachineNumber, [In][Out] ref int dwSEnrollNumber, [In][Out] ref int Params4, [In][Out] ref int Params1, [In][Out] ref int Params2, [In][Out] ref int dwManipulation, [In] ref int Params3, [In][Out] ref int dwYear, [In][Out] ref int dwMonth, [In][Out] ref int dwDay, [In][Out] ref int dwHour, [In][Out] ref int dwMinute);

	/// <summary>
	/// The parameter layout is identical to GetSuperLogData's. Here every parameter, Params3
	/// included, is declared [In][Out].
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(24)]
	public virtual extern bool GetAllSLogData([In] int dwMachineNumber, [In][Out] ref int dwTMachineNumber, [In][Out] ref int dwSEnrollNumber, [In][Out] ref int Params4, [In][Out] ref int Params1, [In][Out] ref int Params2, [In][Out] ref int dwManipulation, [In][Out] ref int Params3, [In][Out] ref int dwYear, [In][Out] ref int dwMonth, [In][Out] ref int dwDay, [In][Out] ref int dwHour, [In][Out] ref int dwMinute);

	/// <summary>
	/// The eleven-parameter layout matches GetGeneralLogData exactly, so code that unpacks one
	/// record can be shared between the two.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(25)]
	public virtual extern bool GetAllGLogData([In] int dwMachineNumber, [In][Out] ref int dwTMachineNumber, [In][Out] ref int dwEnrollNumber, [In][Out] ref int dwEMachineNumber, [In][Out] ref int dwVerifyMode, [In][Out] ref int dwInOutMode, [In][Out] ref int dwYear, [In][Out] ref int dwMonth, [In][Out] ref int dwDay, [In][Out] ref int dwHour, [In][Out] ref int dwMinute);

	/// <summary>
	/// Converts dwSrcPSW into dwDestPSW, using dwLength. It returns void, so a result cannot be
	/// told apart from a failure except through an exception or GetLastError. Assign dwDestPSW
	/// first, because it is ref.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(26)]
	public virtual extern void ConvertPassword([In] int dwSrcPSW, [In][Out] ref int dwDestPSW, [In] int dwLength);

	/// <summary>
	/// Machine number in, bool out, and no user fields. GetAllUserID and GetAllUserInfo are the
	/// members that hand user fields back through ref parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(27)]
	public virtual extern bool ReadAllUserID([In] int dwMachineNumber);

	/// <summary>
	/// Five ref outputs. Here dwEnable is an int, while GetAllUserInfo's Enabled is a bool that
	/// goes through VARIANT_BOOL conversion, so the two report enablement in different types.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(28)]
	public virtual extern bool GetAllUserID([In] int dwMachineNumber, [In][Out] ref int dwEnrollNumber, [In][Out] ref int dwEMachineNumber, [In][Out] ref int dwBackupNumber, [In][Out] ref int dwMachinePrivilege, [In][Out] ref int dwEnable);

	/// <summary>
	/// An out BSTR: nothing is sent in. The server allocates the string, and the marshaler copies
	/// it into a managed string and frees the native one, so the caller has nothing to release.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(29)]
	public virtual extern bool GetSerialNumber([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwSerialNumber);

	/// <summary>
	/// Takes only the machine number and returns success. Nothing else on the managed side changes.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(30)]
	public virtual extern bool ClearKeeperData([In] int dwMachineNumber);

	/// <summary>
	/// Returns an int directly rather than a bool, so no success flag is separated from the value
	/// in the return.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(32)]
	public virtual extern int GetBackupNumber([In] int dwMachineNumber);

	/// <summary>
	/// Like GetSerialNumber, the product code comes back through an out BSTR that the marshaler
	/// converts and frees.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(33)]
	public virtual extern bool GetProductCode([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string lpszProductCode);

	/// <summary>
	/// A ref string, unlike GetProductCode's out parameter. The variable's current value is
	/// marshaled in as a BSTR, and the variable is replaced by whatever string comes back.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(34)]
	public virtual extern bool GetFirmwareVersion([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string strVersion);

	/// <summary>
	/// Takes no machine number, only the ref BSTR, so nothing in the call picks a device.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(35)]
	public virtual extern bool GetSDKVersion([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strVersion);

	/// <summary>
	/// Machine number in, bool out. ClearSLog is the counterpart whose name refers to the other log
	/// family.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(36)]
	public virtual extern bool ClearGLog([In] int dwMachineNumber);

	/// <summary>
	/// [In] ref byte gives the server the address of one byte. Callers pass ref buffer[0], so the
	/// server sees the array's memory and computes the returned int from it. GetFPTempLengthStr
	/// takes the same data as a BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(37)]
	public virtual extern int GetFPTempLength([In] ref byte dwEnrollData);

	/// <summary>
	/// The port comes first and the machine number second, unlike the device calls where the
	/// machine number leads. BaudRate is passed as given, for example 9600, with no check on the
	/// managed side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(38)]
	public virtual extern bool Connect_Com([In] int ComPort, [In] int MachineNumber, [In] int BaudRate);

	/// <summary>
	/// The address goes in as a BSTR and the port as an int. Unlike Connect_Com and Connect_USB,
	/// this call has no machine number parameter.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(39)]
	public virtual extern bool Connect_Net([In][MarshalAs(UnmanagedType.BStr)] string IPAdd, [In] int Port);

	/// <summary>
	/// Returns void, so there is no result to check. It takes no parameters and ends whatever
	/// connection the object holds.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(40)]
	public virtual extern void Disconnect();

	/// <summary>
	/// The enroll number is an int here. SSR_SetUserInfo takes it as a string with otherwise
	/// matching parameters. Enabled goes through VARIANT_BOOL conversion.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(41)]
	public virtual extern bool SetUserInfo([In] int dwMachineNumber, [In] int dwEnrollNumber, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string Password, [In] int Privilege, [In] bool Enabled);

	/// <summary>
	/// Name and Password are ref BSTRs, and Privilege and Enabled are ref values. All four are sent
	/// in with their current values and replaced by what comes back, so each must be assigned
	/// first.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(42)]
	public virtual extern bool GetUserInfo([In] int dwMachineNumber, [In] int dwEnrollNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Name, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Password, [In][Out] ref int Privilege, [In][Out] ref bool Enabled);

	/// <summary>
	/// The address is sent as text. No format check happens on the managed side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(43)]
	public virtual extern bool SetDeviceIP([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string IPAddr);

	/// <summary>
	/// A ref BSTR: the current value travels in and is replaced by the address text the server
	/// returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(44)]
	public virtual extern bool GetDeviceIP([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string IPAddr);

	/// <summary>
	/// TmpData is a single ref byte. Pass ref buffer[0] of a byte array so that the server receives
	/// the array's address, and size the array for whatever the server writes. TmpLength travels
	/// both ways as a ref int.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(45)]
	public virtual extern bool GetUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In][Out] ref byte TmpData, [In][Out] ref int TmpLength);

	/// <summary>
	/// No length parameter accompanies the TmpData buffer. The server receives only the address of
	/// its first byte, which is the same kind of buffer GetFPTempLength computes a length from.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(46)]
	public virtual extern bool SetUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);

	/// <summary>
	/// Differs from GetUserInfo in that dwEnrollNumber is an output ref rather than an input, so
	/// the call itself reports which user the returned fields belong to.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(47)]
	public virtual extern bool GetAllUserInfo([In] int dwMachineNumber, [In][Out] ref int dwEnrollNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Name, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Password, [In][Out] ref int Privilege, [In][Out] ref bool Enabled);

	/// <summary>
	/// Keyed by an int enroll number and a finger index. SSR_DelUserTmp and SSR_DelUserTmpExt take
	/// the enroll number as a string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(48)]
	public virtual extern bool DelUserTmp([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex);

	/// <summary>
	/// Machine number in, bool out, with no data parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(49)]
	public virtual extern bool RefreshData([In] int dwMachineNumber);

	/// <summary>
	/// TmpData1 is read through its address, TmpData2 receives output through its address, and Size
	/// is ref. Both buffers are passed as ref buffer[0], so each array must be large enough for the
	/// server's reads and writes.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(50)]
	public virtual extern bool FPTempConvert([In] ref byte TmpData1, [In][Out] ref byte TmpData2, [In][Out] ref int Size);

	/// <summary>
	/// Takes no machine number, unlike SetDeviceCommPwd. The key is an int here, while
	/// SetOptionCommPwd passes a key as a string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(51)]
	public virtual extern bool SetCommPassword([In] int CommKey);

	/// <summary>
	/// UserGrp is a ref int that is sent in and written back. SetUserGroup is the write side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(52)]
	public virtual extern bool GetUserGroup([In] int dwMachineNumber, [In] int dwEnrollNumber, [In][Out] ref int UserGrp);

	/// <summary>
	/// Writes the group number given by value. Read it back with GetUserGroup to confirm.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(53)]
	public virtual extern bool SetUserGroup([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int UserGrp);

	/// <summary>
	/// TZIndex picks an entry, and TZ is a ref BSTR replaced by the returned text.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(54)]
	public virtual extern bool GetTZInfo([In] int dwMachineNumber, [In] int TZIndex, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string TZ);

	/// <summary>
	/// The time-zone entry is passed as one string. Its layout is not checked on the managed side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(55)]
	public virtual extern bool SetTZInfo([In] int dwMachineNumber, [In] int TZIndex, [In][MarshalAs(UnmanagedType.BStr)] string TZ);

	/// <summary>
	/// The groups come back as one string through a ref BSTR. SSR_GetUnLockGroup returns five
	/// separate ints instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(56)]
	public virtual extern bool GetUnlockGroups([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Grps);

	/// <summary>
	/// Writes the groups as a single string. SSR_SetUnLockGroup is the variant with five int fields
	/// and a combination number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(57)]
	public virtual extern bool SetUnlockGroups([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string Grps);

	/// <summary>
	/// TZs is a ref int. If the server writes more than one int, the caller must pass the first
	/// element of a large enough int array.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(58)]
	public virtual extern bool GetGroupTZs([In] int dwMachineNumber, [In] int GroupIndex, [In][Out] ref int TZs);

	/// <summary>
	/// TZs is [In] ref int, so the server reads from an address. GetGroupTZStr and SetGroupTZStr
	/// move the same data as a string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(59)]
	public virtual extern bool SetGroupTZs([In] int dwMachineNumber, [In] int GroupIndex, [In] ref int TZs);

	/// <summary>
	/// Same ref-int pattern as GetGroupTZs, keyed by enroll number instead of group index.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(60)]
	public virtual extern bool GetUserTZs([In] int dwMachineNumber, [In] int dwEnrollNumber, [In][Out] ref int TZs);

	/// <summary>
	/// [In] ref int again, so the server reads from the caller's memory for the duration of the
	/// call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(61)]
	public virtual extern bool SetUserTZs([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] ref int TZs);

	/// <summary>
	/// Delay is passed as an int with no range check here.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(62)]
	public virtual extern bool ACUnlock([In] int dwMachineNumber, [In] int Delay);

	/// <summary>
	/// Takes no machine number. ACFun is a ref int written back.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(63)]
	public virtual extern bool GetACFun([In][Out] ref int ACFun);

	/// <summary>
	/// The timestamp comes back as a single BSTR in TimeStr instead of separate ints, so the caller
	/// must parse it, for example with DateTime.TryParse, which returns false on text it cannot
	/// read.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(65)]
	public virtual extern bool GetGeneralLogDataStr([In] int dwMachineNumber, [In][Out] ref int dwEnrollNumber, [In][Out] ref int dwVerifyMode, [In][Out] ref int dwInOutMode, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string TimeStr);

	/// <summary>
	/// The template comes back as a ref BSTR instead of a byte buffer, so no array has to be sized.
	/// TmpLength remains a ref int.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(66)]
	public virtual extern bool GetUserTmpStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string TmpData, [In][Out] ref int TmpLength);

	/// <summary>
	/// String form of SetUserTmp. As there, no length parameter is passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(67)]
	public virtual extern bool SetUserTmpStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex, [In][MarshalAs(UnmanagedType.BStr)] string TmpData);

	/// <summary>
	/// String form of GetEnrollData. dwEnrollData is a ref BSTR, and privilege and password stay
	/// ref ints.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(68)]
	public virtual extern bool GetEnrollDataStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In][Out] ref int dwMachinePrivilege, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string dwEnrollData, [In][Out] ref int dwPassWord);

	/// <summary>
	/// String form of SetEnrollData, which avoids handing the server a raw int address.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(69)]
	public virtual extern bool SetEnrollDataStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwEMachineNumber, [In] int dwBackupNumber, [In] int dwMachinePrivilege, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollData, [In] int dwPassWord);

	/// <summary>
	/// String form of GetGroupTZs. The group's time zones come back as one text value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(70)]
	public virtual extern bool GetGroupTZStr([In] int dwMachineNumber, [In] int GroupIndex, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string TZs);

	/// <summary>
	/// String form of SetGroupTZs.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(71)]
	public virtual extern bool SetGroupTZStr([In] int dwMachineNumber, [In] int GroupIndex, [In][MarshalAs(UnmanagedType.BStr)] string TZs);

	/// <summary>
	/// String form of GetUserTZs.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(72)]
	public virtual extern bool GetUserTZStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string TZs);

	/// <summary>
	/// String form of SetUserTZs.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(73)]
	public virtual extern bool SetUserTZStr([In] int dwMachineNumber, [In] int dwEnrollNumber, [In][MarshalAs(UnmanagedType.BStr)] string TZs);

	/// <summary>
	/// Here Size is [In] ref int, while FPTempConvertNewStr declares its Size as [In][Out]. Only
	/// the second is marked to bring a value back.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(74)]
	public virtual extern bool FPTempConvertStr([In][MarshalAs(UnmanagedType.BStr)] string TmpData1, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string TmpData2, [In] ref int Size);

	/// <summary>
	/// String form of GetFPTempLength. The template is sent as a BSTR, and the int return is the
	/// result.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(75)]
	public virtual extern int GetFPTempLengthStr([In][MarshalAs(UnmanagedType.BStr)] string dwEnrollData);

	/// <summary>
	/// No PIN2 value appears among the parameters: only the machine number goes in, and name,
	/// password, privilege and enabled flag are ref outputs.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(81)]
	public virtual extern bool GetUserInfoByPIN2([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Name, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Password, [In][Out] ref int Privilege, [In][Out] ref bool Enabled);

	/// <summary>
	/// Has the same parameter list as GetUserInfoByPIN2, with no card value passed in.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(82)]
	public virtual extern bool GetUserInfoByCard([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Name, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Password, [In][Out] ref int Privilege, [In][Out] ref bool Enabled);

	/// <summary>
	/// get_CardNumber and set_CardNumber share DispId 83 because they are the getter and setter of
	/// one indexed COM property. SpecialName marks them as accessors, and C# calls them as plain
	/// methods with an Index argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(83)]
	[SpecialName]
	public virtual extern int get_CardNumber([In] int Index);

	/// <summary>
	/// Setter half of the DispId 83 property. It returns void, so a rejected value surfaces only as
	/// an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(83)]
	[SpecialName]
	public virtual extern void set_CardNumber([In] int Index, [In] int pVal);

	/// <summary>
	/// Width and Height are ref ints, and Image is a single ref byte. A caller passes ref buffer[0]
	/// of an array large enough for the image data. ImageFile is a separate path string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(86)]
	public virtual extern bool CaptureImage([In] bool FullImage, [In][Out] ref int Width, [In][Out] ref int Height, [In][Out] ref byte Image, [In][MarshalAs(UnmanagedType.BStr)] string ImageFile);

	/// <summary>
	/// Only a file path is sent, and there is no machine number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(87)]
	public virtual extern bool UpdateFirmware([In][MarshalAs(UnmanagedType.BStr)] string FirmwareFile);

	/// <summary>
	/// Takes int UserID and FingerID and returns only success. StartEnrollEx takes the user id as a
	/// string with an extra Flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(88)]
	public virtual extern bool StartEnroll([In] int UserID, [In] int FingerID);

	/// <summary>
	/// Same parameters as StartEnroll, with no result data beyond the bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(89)]
	public virtual extern bool StartVerify([In] int UserID, [In] int FingerID);

	/// <summary>
	/// Takes no parameters. Any outcome beyond the bool is not returned by this member.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(90)]
	public virtual extern bool StartIdentify();

	/// <summary>
	/// Takes no parameters and returns success. QueryState is the member that reports a state
	/// value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(91)]
	public virtual extern bool CancelOperation();

	/// <summary>
	/// State is a ref int written back. Assign it before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(92)]
	public virtual extern bool QueryState([In][Out] ref int State);

	/// <summary>
	/// DataFile is a path string. BackupData and RestoreData share this single-path form.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(93)]
	public virtual extern bool BackupData([In][MarshalAs(UnmanagedType.BStr)] string DataFile);

	/// <summary>
	/// Same form as BackupData, with the file path as the only input.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(94)]
	public virtual extern bool RestoreData([In][MarshalAs(UnmanagedType.BStr)] string DataFile);

	/// <summary>
	/// Row, Col and Text are passed through unchecked.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(95)]
	public virtual extern bool WriteLCD([In] int Row, [In] int Col, [In][MarshalAs(UnmanagedType.BStr)] string Text);

	/// <summary>
	/// Takes no parameters and returns success.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(96)]
	public virtual extern bool ClearLCD();

	/// <summary>
	/// DelayMS is an int. Going by its name, 500 would mean half a second, but the unit is not
	/// enforced here.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(97)]
	public virtual extern bool Beep([In] int DelayMS);

	/// <summary>
	/// Position and Length are passed as given. PlayVoiceByIndex selects by a single index instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(98)]
	public virtual extern bool PlayVoice([In] int Position, [In] int Length);

	/// <summary>
	/// A single int index, with no range check on the managed side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(99)]
	public virtual extern bool PlayVoiceByIndex([In] int Index);

	/// <summary>
	/// Enabled is an int, not a bool, so it is sent unchanged: 1 stays 1, rather than the -1 a
	/// VARIANT_BOOL true would carry.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(100)]
	public virtual extern bool EnableClock([In] int Enabled);

	/// <summary>
	/// PIN2 in, UserID as a ref int out. GetPIN2 is the reverse mapping.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(101)]
	public virtual extern bool GetUserIDByPIN2([In] int PIN2, [In][Out] ref int UserID);

	/// <summary>
	/// UserID in, PIN2 as a ref int out. Neither member takes a machine number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(103)]
	public virtual extern bool GetPIN2([In] int UserID, [In][Out] ref int PIN2);

	/// <summary>
	/// Same buffer pattern as FPTempConvert: two ref-byte addresses and a ref Size, with each
	/// buffer passed as its array's first element.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(104)]
	public virtual extern bool FPTempConvertNew([In] ref byte TmpData1, [In][Out] ref byte TmpData2, [In][Out] ref int Size);

	/// <summary>
	/// String form of FPTempConvertNew, with Size marked [In][Out].
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(105)]
	public virtual extern bool FPTempConvertNewStr([In][MarshalAs(UnmanagedType.BStr)] string TmpData1, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string TmpData2, [In][Out] ref int Size);

	/// <summary>
	/// Machine number in, bool out, and no template data returned by this member.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(106)]
	public virtual extern bool ReadAllTemplate([In] int dwMachineNumber);

	/// <summary>
	/// TimeOutSec is passed as an int number of seconds, going by its name, for example 30.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(107)]
	public virtual extern bool DisableDeviceWithTimeOut([In] int dwMachineNumber, [In] int TimeOutSec);

	/// <summary>
	/// Explicit clock fields. From a DateTime d, pass d.Year, d.Month, d.Day, d.Hour, d.Minute and
	/// d.Second; February becomes month 2. Nothing validates them on the managed side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(108)]
	public virtual extern bool SetDeviceTime2([In] int dwMachineNumber, [In] int dwYear, [In] int dwMonth, [In] int dwDay, [In] int dwHour, [In] int dwMinute, [In] int dwSecond);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(109)]
	public virtual extern bool ClearSLog([In] int dwMachineNumber);

	/// <summary>
	/// Machine number in, bool out. The connection state afterwards depends on the server.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(110)]
	public virtual extern bool RestartDevice([In] int dwMachineNumber);

	/// <summary>
	/// The MAC comes back as text through a ref BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(111)]
	public virtual extern bool GetDeviceMAC([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string sMAC);

	/// <summary>
	/// The MAC is sent as text with no format check here.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(112)]
	public virtual extern bool SetDeviceMAC([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string sMAC);

	/// <summary>
	/// The format is exchanged as a single string in both directions.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(113)]
	public virtual extern bool GetWiegandFmt([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string sWiegandFmt);

	/// <summary>
	/// The write side of GetWiegandFmt, taking the same single string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(114)]
	public virtual extern bool SetWiegandFmt([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string sWiegandFmt);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(115)]
	public virtual extern bool ClearSMS([In] int dwMachineNumber);

	/// <summary>
	/// ID selects the message. Tag and ValidMinutes come back as ref ints, and StartTime and
	/// Content as ref BSTRs, so all four must be assigned first.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(116)]
	public virtual extern bool GetSMS([In] int dwMachineNumber, [In] int ID, [In][Out] ref int Tag, [In][Out] ref int ValidMinutes, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string StartTime, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Content);

	/// <summary>
	/// The write side of GetSMS, with every value passed by value and the time as text.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(117)]
	public virtual extern bool SetSMS([In] int dwMachineNumber, [In] int ID, [In] int Tag, [In] int ValidMinutes, [In][MarshalAs(UnmanagedType.BStr)] string StartTime, [In][MarshalAs(UnmanagedType.BStr)] string Content);

	/// <summary>
	/// Removes by ID only.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(118)]
	public virtual extern bool DeleteSMS([In] int dwMachineNumber, [In] int ID);

	/// <summary>
	/// Links a user, keyed by int enroll number, to a message ID. SSR_SetUserSMS takes a string
	/// enroll number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(119)]
	public virtual extern bool SetUserSMS([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int SMSID);

	/// <summary>
	/// The reverse of SetUserSMS, with the same key and ID.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(120)]
	public virtual extern bool DeleteUserSMS([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int SMSID);

	/// <summary>
	/// CardFun is a ref int written back.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(121)]
	public virtual extern bool GetCardFun([In] int dwMachineNumber, [In][Out] ref int CardFun);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(122)]
	public virtual extern bool ClearUserSMS([In] int dwMachineNumber);

	/// <summary>
	/// Sends an int key to a given machine number, unlike SetCommPassword, which takes no machine
	/// number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(124)]
	public virtual extern bool SetDeviceCommPwd([In] int dwMachineNumber, [In] int CommKey);

	/// <summary>
	/// State is a ref int written back. The first parameter is named MachineNumber without the dw
	/// prefix but has the same int type.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(128)]
	public virtual extern bool GetDoorState([In] int MachineNumber, [In][Out] ref int State);

	/// <summary>
	/// Takes no machine number. The text comes back through a ref BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(129)]
	public virtual extern bool GetVendor([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strVendor);

	/// <summary>
	/// Returns the text through a ref BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(130)]
	public virtual extern bool GetSensorSN([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string SensorSN);

	/// <summary>
	/// Reads into a ref BSTR. WriteCustData is the write side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(131)]
	public virtual extern bool ReadCustData([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string CustData);

	/// <summary>
	/// Sends the text to store, passed as a BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(132)]
	public virtual extern bool WriteCustData([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string CustData);

	/// <summary>
	/// UpdateFlag is passed unchanged. BatchUpdate and CancelBatchUpdate each take only the machine
	/// number, and nothing in these signatures enforces any order between the three.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(133)]
	public virtual extern bool BeginBatchUpdate([In] int dwMachineNumber, [In] int UpdateFlag);

	/// <summary>
	/// Machine number in, bool out. See BeginBatchUpdate.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(134)]
	public virtual extern bool BatchUpdate([In] int dwMachineNumber);

	/// <summary>
	/// DataFlag chooses what to clear. The int is passed without a check.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(135)]
	public virtual extern bool ClearData([In] int dwMachineNumber, [In] int DataFlag);

	/// <summary>
	/// DataFlag picks the data, and FileName names where it goes.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(136)]
	public virtual extern bool GetDataFile([In] int dwMachineNumber, [In] int DataFlag, [In][MarshalAs(UnmanagedType.BStr)] string FileName);

	/// <summary>
	/// Takes four finger-index and template-buffer pairs. Each TmpDataN is an [In] ref byte, so
	/// each must be the first element of its own byte array.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(137)]
	public virtual extern bool WriteCard([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int dwFingerIndex1, [In] ref byte TmpData1, [In] int dwFingerIndex2, [In] ref byte TmpData2, [In] int dwFingerIndex3, [In] ref byte TmpData3, [In] int dwFingerIndex4, [In] ref byte TmpData4);

	/// <summary>
	/// Adds dwSecond, dwWorkCode and dwReserved to the general-log fields. All are ref ints, so all
	/// must be assigned first.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(138)]
	public virtual extern bool GetGeneralExtLogData([In] int dwMachineNumber, [In][Out] ref int dwEnrollNumber, [In][Out] ref int dwVerifyMode, [In][Out] ref int dwInOutMode, [In][Out] ref int dwYear, [In][Out] ref int dwMonth, [In][Out] ref int dwDay, [In][Out] ref int dwHour, [In][Out] ref int dwMinute, [In][Out] ref int dwSecond, [In][Out] ref int dwWorkCode, [In][Out] ref int dwReserved);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(139)]
	public virtual extern bool EmptyCard([In] int dwMachineNumber);

	/// <summary>
	/// dwInfo is the selector, as in GetDeviceInfo, but the value comes back through an out BSTR,
	/// so nothing is sent in.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(140)]
	public virtual extern bool GetDeviceStrInfo([In] int dwMachineNumber, [In] int dwInfo, [MarshalAs(UnmanagedType.BStr)] out string Value);

	/// <summary>
	/// The option name goes in as a string and the value comes out as a string. SetSysOption is the
	/// matching write side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(141)]
	public virtual extern bool GetSysOption([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string Option, [MarshalAs(UnmanagedType.BStr)] out string Value);

	/// <summary>
	/// Reserved is an [In] ref byte, so the server gets an address. VerifyStyle is an int passed by
	/// value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(142)]
	public virtual extern bool SetUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int VerifyStyle, [In] ref byte Reserved);

	/// <summary>
	/// Both outputs are out, so neither needs assigning first. Reserved is a single out byte, so
	/// passing out arr[0] gives the server that array's address.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(143)]
	public virtual extern bool GetUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber, out int VerifyStyle, out byte Reserved);

	/// <summary>
	/// Keyed by an int enroll number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(144)]
	public virtual extern bool DeleteUserInfoEx([In] int dwMachineNumber, [In] int dwEnrollNumber);

	/// <summary>
	/// The enroll number is an out BSTR, and the date and time fields are out ints down to the
	/// second. Only dwWorkCode is ref, so it alone must be assigned before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(145)]
	public virtual extern bool SSR_GetGeneralLogData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [In][Out] ref int dwWorkCode);

	/// <summary>
	/// Has no machine number. dwUnits, dwOtherUnits, dwProject, dwJobNumber and dwTask are ref and
	/// must be assigned first, while the rest are out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(212)]
	public virtual extern bool SSR_GetGeneralLogData_JC([MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, [In][Out] ref int dwUnits, [In][Out] ref int dwOtherUnits, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string dwProject, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string dwJobNumber, [In][Out] ref int dwTask);

	/// <summary>
	/// Every output here is out, so no variable needs initialising. The enroll number is a string,
	/// unlike GetAllUserInfo's int.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(146)]
	public virtual extern bool SSR_GetAllUserInfo([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);

	/// <summary>
	/// The enroll number goes in as a string. Name, password, privilege and enabled come back as
	/// out values.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(147)]
	public virtual extern bool SSR_GetUserInfo([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string Password, out int Privilege, out bool Enabled);

	/// <summary>
	/// TmpData is a single out byte. Pass out buffer[0] of a byte array sized for the data.
	/// TmpLength is out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(148)]
	public virtual extern bool SSR_GetUserTmp([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out byte TmpData, out int TmpLength);

	/// <summary>
	/// String form of SSR_GetUserTmp. The template comes back as an out BSTR, so no buffer is
	/// sized.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(149)]
	public virtual extern bool SSR_GetUserTmpStr([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [MarshalAs(UnmanagedType.BStr)] out string TmpData, out int TmpLength);

	/// <summary>
	/// Keyed by a string enroll number and a backup number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(150)]
	public virtual extern bool SSR_DeleteEnrollData([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwBackupNumber);

	/// <summary>
	/// Parameters match SetUserInfo except that the enroll number is a string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(151)]
	public virtual extern bool SSR_SetUserInfo([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string Password, [In] int Privilege, [In] bool Enabled);

	/// <summary>
	/// TmpData is an [In] ref byte. Pass ref buffer[0], and, as with SetUserTmp, no length goes
	/// with it.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(152)]
	public virtual extern bool SSR_SetUserTmp([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);

	/// <summary>
	/// String form of SSR_SetUserTmp.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(153)]
	public virtual extern bool SSR_SetUserTmpStr([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In][MarshalAs(UnmanagedType.BStr)] string TmpData);

	/// <summary>
	/// Keyed by a string enroll number and a finger index.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(154)]
	public virtual extern bool SSR_DelUserTmp([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex);

	/// <summary>
	/// The getter of the indexed property behind DispId 155. It is the string counterpart of
	/// get_CardNumber at DispId 83.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(155)]
	[SpecialName]
	[return: MarshalAs(UnmanagedType.BStr)]
	public virtual extern string get_STR_CardNumber([In] int Index);

	/// <summary>
	/// Setter of the DispId 155 property. It returns void, so failure shows only as an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(155)]
	[SpecialName]
	public virtual extern void set_STR_CardNumber([In] int Index, [In][MarshalAs(UnmanagedType.BStr)] string pVal);

	/// <summary>
	/// Takes no machine number. Both values are ints.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(156)]
	public virtual extern bool SetWorkCode([In] int WorkCodeID, [In] int AWorkCode);

	/// <summary>
	/// AWorkCode is out, so it need not be assigned first.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(157)]
	public virtual extern bool GetWorkCode([In] int WorkCodeID, out int AWorkCode);

	/// <summary>
	/// Removes by WorkCodeID.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(158)]
	public virtual extern bool DeleteWorkCode([In] int WorkCodeID);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(159)]
	public virtual extern bool ClearWorkCode();

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(160)]
	public virtual extern bool ReadAttRule([In] int dwMachineNumber);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(161)]
	public virtual extern bool ReadDPTInfo([In] int dwMachineNumber);

	/// <summary>
	/// TheFilePath and FileFlag are passed unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(162)]
	public virtual extern bool SaveTheDataToFile([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string TheFilePath, [In] int FileFlag);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(163)]
	public virtual extern bool ReadTurnInfo([In] int dwMachineNumber);

	/// <summary>
	/// Takes the begin time as six ints (BYear to BSecond) and the end time as six more (EYear to
	/// ESecond), plus several file paths. resv1 and resv2 are passed through as given.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(164)]
	public virtual extern bool SSR_OutPutHTMLRep([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In][MarshalAs(UnmanagedType.BStr)] string AttFile, [In][MarshalAs(UnmanagedType.BStr)] string UserFile, [In][MarshalAs(UnmanagedType.BStr)] string DeptFile, [In][MarshalAs(UnmanagedType.BStr)] string TimeClassFile, [In][MarshalAs(UnmanagedType.BStr)] string AttruleFile, [In] int BYear, [In] int BMonth, [In] int BDay, [In] int BHour, [In] int BMinute, [In] int BSecond, [In] int EYear, [In] int EMonth, [In] int EDay, [In] int EHour, [In] int EMinute, [In] int ESecond, [In][MarshalAs(UnmanagedType.BStr)] string TempPath, [In][MarshalAs(UnmanagedType.BStr)] string OutFileName, [In] int HTMLFlag, [In] int resv1, [In][MarshalAs(UnmanagedType.BStr)] string resv2);

	/// <summary>
	/// Takes no machine number. The option name goes in and the value comes back as an out BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(165)]
	public virtual extern bool ReadAOptions([In][MarshalAs(UnmanagedType.BStr)] string AOption, [MarshalAs(UnmanagedType.BStr)] out string AValue);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(166)]
	public virtual extern bool ReadRTLog([In] int dwMachineNumber);

	/// <summary>
	/// Same shape as ReadRTLog, with no data parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(167)]
	public virtual extern bool GetRTLog([In] int dwMachineNumber);

	/// <summary>
	/// The only parameter is an out BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(168)]
	public virtual extern bool GetHIDEventCardNumAsStr([MarshalAs(UnmanagedType.BStr)] out string strHIDEventCardNum);

	/// <summary>
	/// Takes no machine number and no index. The card number comes back as an out BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(169)]
	public virtual extern bool GetStrCardNumber([MarshalAs(UnmanagedType.BStr)] out string ACardNumber);

	/// <summary>
	/// Sends the card number as text.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(170)]
	public virtual extern bool SetStrCardNumber([In][MarshalAs(UnmanagedType.BStr)] string ACardNumber);

	/// <summary>
	/// EventMask is one int, passed unchanged. The class's events are delivered through
	/// _IZKEUEMEvents_Event, named in the class attributes.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(171)]
	public virtual extern bool RegEvent([In] int dwMachineNumber, [In] int EventMask);

	/// <summary>
	/// Machine number in, bool out. See BeginBatchUpdate.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(172)]
	public virtual extern bool CancelBatchUpdate([In] int dwMachineNumber);

	/// <summary>
	/// The write side of GetSysOption: option name and value both go in as strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(173)]
	public virtual extern bool SetSysOption([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string Option, [In][MarshalAs(UnmanagedType.BStr)] string Value);

	/// <summary>
	/// Port first, then machine number, then baud rate, like Connect_Com, plus a Telephone string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(174)]
	public virtual extern bool Connect_Modem([In] int ComPort, [In] int MachineNumber, [In] int BaudRate, [In][MarshalAs(UnmanagedType.BStr)] string Telephone);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(175)]
	public virtual extern bool UseGroupTimeZone();

	/// <summary>
	/// The holiday data is one string. SSR_SetHoliday takes the same kind of data as separate ints.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(176)]
	public virtual extern bool SetHoliday([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string Holiday);

	/// <summary>
	/// Returns the holiday string through a ref BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(177)]
	public virtual extern bool GetHoliday([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Holiday);

	/// <summary>
	/// Support is an int, and the begin and end times are strings. SetDaylightEx sends a bool and
	/// separate ints instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(178)]
	public virtual extern bool SetDaylight([In] int dwMachineNumber, [In] int Support, [In][MarshalAs(UnmanagedType.BStr)] string BeginTime, [In][MarshalAs(UnmanagedType.BStr)] string EndTime);

	/// <summary>
	/// DispIds 706 and 707 sit out of sequence with their neighbours, but only the id values matter
	/// for dispatch, not their place in this file. EnableDST goes through VARIANT_BOOL conversion.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(706)]
	public virtual extern bool SetDaylightEx([In] int dwMachineNumber, [In] bool EnableDST, [In] int BeginTimeMonth, [In] int BeginTimeDay, [In] int BeginTimeHour, [In] int BeginTimeMin, [In] int EndTimeMonth, [In] int EndTimeDay, [In] int EndTimeHour, [In] int EndTimeMin);

	/// <summary>
	/// Support and the two time strings are ref, so each must be assigned before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(179)]
	public virtual extern bool GetDaylight([In] int dwMachineNumber, [In][Out] ref int Support, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string BeginTime, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string EndTime);

	/// <summary>
	/// Every field is a ref value, EnableDST a bool and the rest ints, so all must be assigned
	/// before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(707)]
	public virtual extern bool GetDaylightEx([In] int dwMachineNumber, [In][Out] ref bool EnableDST, [In][Out] ref int BeginTimeMonth, [In][Out] ref int BeginTimeDay, [In][Out] ref int BeginTimeHour, [In][Out] ref int BeginTimeMin, [In][Out] ref int EndTimeMonth, [In][Out] ref int EndTimeDay, [In][Out] ref int EndTimeHour, [In][Out] ref int EndTimeMin);

	/// <summary>
	/// CombNo picks the combination. Group1 to Group5 are sent as five ints.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(180)]
	public virtual extern bool SSR_SetUnLockGroup([In] int dwMachineNumber, [In] int CombNo, [In] int Group1, [In] int Group2, [In] int Group3, [In] int Group4, [In] int Group5);

	/// <summary>
	/// Five ref ints receive the groups for CombNo.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(181)]
	public virtual extern bool SSR_GetUnLockGroup([In] int dwMachineNumber, [In] int CombNo, [In][Out] ref int Group1, [In][Out] ref int Group2, [In][Out] ref int Group3, [In][Out] ref int Group4, [In][Out] ref int Group5);

	/// <summary>
	/// Tz1 to Tz3, VaildHoliday and VerifyStyle go in by value. The name VaildHoliday is used as
	/// declared.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(182)]
	public virtual extern bool SSR_SetGroupTZ([In] int dwMachineNumber, [In] int GroupNo, [In] int Tz1, [In] int Tz2, [In] int Tz3, [In] int VaildHoliday, [In] int VerifyStyle);

	/// <summary>
	/// The same five fields as SSR_SetGroupTZ, returned by ref.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(183)]
	public virtual extern bool SSR_GetGroupTZ([In] int dwMachineNumber, [In] int GroupNo, [In][Out] ref int Tz1, [In][Out] ref int Tz2, [In][Out] ref int Tz3, [In][Out] ref int VaildHoliday, [In][Out] ref int VerifyStyle);

	/// <summary>
	/// Begin and end month and day plus TimeZoneID come back as ref ints.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(184)]
	public virtual extern bool SSR_GetHoliday([In] int dwMachineNumber, [In] int HolidayID, [In][Out] ref int BeginMonth, [In][Out] ref int BeginDay, [In][Out] ref int EndMonth, [In][Out] ref int EndDay, [In][Out] ref int TimeZoneID);

	/// <summary>
	/// Write side of SSR_GetHoliday with the same fields by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(185)]
	public virtual extern bool SSR_SetHoliday([In] int dwMachineNumber, [In] int HolidayID, [In] int BeginMonth, [In] int BeginDay, [In] int EndMonth, [In] int EndDay, [In] int TimeZoneID);

	/// <summary>
	/// The platform text comes back through a ref BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(186)]
	public virtual extern bool GetPlatform([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Platform);

	/// <summary>
	/// Takes a string enroll number, unlike SetUserSMS.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(187)]
	public virtual extern bool SSR_SetUserSMS([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int SMSID);

	/// <summary>
	/// The string-keyed counterpart of DeleteUserSMS.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(188)]
	public virtual extern bool SSR_DeleteUserSMS([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int SMSID);

	/// <summary>
	/// The bool return is the only answer, so false cannot be told apart from a failed call without
	/// GetLastError.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(189)]
	public virtual extern bool IsTFTMachine([In] int dwMachineNumber);

	/// <summary>
	/// A string enroll number with a VARIANT_BOOL flag, unlike EnableUser's three-int key.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(190)]
	public virtual extern bool SSR_EnableUser([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] bool bFlag);

	/// <summary>
	/// Param1 and Param2 are passed unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(192)]
	public virtual extern bool SendCMDMsg([In] int dwMachineNumber, [In] int Param1, [In] int Param2);

	/// <summary>
	/// Sends one file path to a given machine number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(193)]
	public virtual extern bool SendFile([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string FileName);

	/// <summary>
	/// Takes no machine number, only a FileOption int and a path.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(204)]
	public virtual extern bool SSR_SendFile([In] int FileOption, [In][MarshalAs(UnmanagedType.BStr)] string FileName);

	/// <summary>
	/// Sends both an int id and a Language string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(194)]
	public virtual extern bool SetLanguageByID([In] int dwMachineNumber, [In] int LanguageID, [In][MarshalAs(UnmanagedType.BStr)] string Language);

	/// <summary>
	/// FileName and FilePath are two separate strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(195)]
	public virtual extern bool ReadFile([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.BStr)] string FilePath);

	/// <summary>
	/// Takes only a count and no machine number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(196)]
	public virtual extern bool SetLastCount([In] int count);

	/// <summary>
	/// StateID and NewState are ints passed unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(197)]
	public virtual extern bool SetCustomizeAttState([In] int dwMachineNumber, [In] int StateID, [In] int NewState);

	/// <summary>
	/// Removes by StateID.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(198)]
	public virtual extern bool DelCustomizeAttState([In] int dwMachineNumber, [In] int StateID);

	/// <summary>
	/// Enable is an int here, not a bool, so it is passed as given.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(199)]
	public virtual extern bool EnableCustomizeAttState([In] int dwMachineNumber, [In] int StateID, [In] int Enable);

	/// <summary>
	/// VoiceID with a file path.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(200)]
	public virtual extern bool SetCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID, [In][MarshalAs(UnmanagedType.BStr)] string FileName);

	/// <summary>
	/// Removes by VoiceID.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(201)]
	public virtual extern bool DelCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID);

	/// <summary>
	/// Enable is an int, as in EnableCustomizeAttState.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(202)]
	public virtual extern bool EnableCustomizeVoice([In] int dwMachineNumber, [In] int VoiceID, [In] int Enable);

	/// <summary>
	/// UserID is a string here, unlike StartEnroll's int, and an extra Flag is passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(203)]
	public virtual extern bool StartEnrollEx([In][MarshalAs(UnmanagedType.BStr)] string UserID, [In] int FingerID, [In] int Flag);

	/// <summary>
	/// IsDeleted is an int passed as given. TmpData is an [In] ref byte buffer passed as its first
	/// element.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(215)]
	public virtual extern bool SSR_SetUserTmpExt([In] int dwMachineNumber, [In] int IsDeleted, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] ref byte TmpData);

	/// <summary>
	/// The same parameters as SSR_DelUserTmp.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(216)]
	public virtual extern bool SSR_DelUserTmpExt([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex);

	/// <summary>
	/// The same parameters as SSR_DeleteEnrollData.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(217)]
	public virtual extern bool SSR_DeleteEnrollDataExt([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwBackupNumber);

	/// <summary>
	/// Name comes back as an out BSTR for the given code.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(218)]
	public virtual extern bool SSR_GetWorkCode([In] int AWorkCode, [MarshalAs(UnmanagedType.BStr)] out string Name);

	/// <summary>
	/// Write side of SSR_GetWorkCode.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(219)]
	public virtual extern bool SSR_SetWorkCode([In] int AWorkCode, [In][MarshalAs(UnmanagedType.BStr)] string Name);

	/// <summary>
	/// Takes an int named PIN.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(220)]
	public virtual extern bool SSR_DeleteWorkCode([In] int PIN);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(221)]
	public virtual extern bool SSR_ClearWorkCode();

	/// <summary>
	/// All nine outputs are out. The time comes back as one string rather than separate fields, and
	/// Admin and User are strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(222)]
	public virtual extern bool SSR_GetSuperLogData([In] int MachineNumber, out int Number, [MarshalAs(UnmanagedType.BStr)] out string Admin, [MarshalAs(UnmanagedType.BStr)] out string User, out int Manipulation, [MarshalAs(UnmanagedType.BStr)] out string Time, out int Params1, out int Params2, out int Params3);

	/// <summary>
	/// Six values by value. The two strings are state name and auto-change time.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(223)]
	public virtual extern bool SSR_SetShortkey([In] int ShortKeyID, [In] int ShortKeyFun, [In] int StateCode, [In][MarshalAs(UnmanagedType.BStr)] string StateName, [In] int StateAutoChange, [In][MarshalAs(UnmanagedType.BStr)] string StateAutoChangeTime);

	/// <summary>
	/// The ref form of SSR_SetShortkey's values, so all must be assigned first.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(224)]
	public virtual extern bool SSR_GetShortkey([In] int ShortKeyID, [In][Out] ref int ShortKeyFun, [In][Out] ref int StateCode, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string StateName, [In][Out] ref int AutoChange, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string AutoChangeTime);

	/// <summary>
	/// Only a machine number is sent.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(225)]
	public virtual extern bool Connect_USB([In] int MachineNumber);

	/// <summary>
	/// Same layout as GetSuperLogData with dwSecs appended, and every parameter is [In][Out].
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(226)]
	public virtual extern bool GetSuperLogData2([In] int dwMachineNumber, [In][Out] ref int dwTMachineNumber, [In][Out] ref int dwSEnrollNumber, [In][Out] ref int Params4, [In][Out] ref int Params1, [In][Out] ref int Params2, [In][Out] ref int dwManipulation, [In][Out] ref int Params3, [In][Out] ref int dwYear, [In][Out] ref int dwMonth, [In][Out] ref int dwDay, [In][Out] ref int dwHour, [In][Out] ref int dwMinute, [In][Out] ref int dwSecs);

	/// <summary>
	/// TmpData is a single ref byte, so pass ref buffer[0] of a large enough array. TmpLength is
	/// ref.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(230)]
	public virtual extern bool GetUserFace([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In][Out] ref byte TmpData, [In][Out] ref int TmpLength);

	/// <summary>
	/// Unlike SetUserTmp, this member sends an explicit TmpLength by value alongside the buffer
	/// address.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(231)]
	public virtual extern bool SetUserFace([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In] ref byte TmpData, [In] int TmpLength);

	/// <summary>
	/// Keyed by string enroll number and face index.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(232)]
	public virtual extern bool DelUserFace([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex);

	/// <summary>
	/// String form of GetUserFace. TmpLength stays a ref int.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(233)]
	public virtual extern bool GetUserFaceStr([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string TmpData, [In][Out] ref int TmpLength);

	/// <summary>
	/// String form of SetUserFace, which still passes TmpLength by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(234)]
	public virtual extern bool SetUserFaceStr([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFaceIndex, [In][MarshalAs(UnmanagedType.BStr)] string TmpData, [In] int TmpLength);

	/// <summary>
	/// UserNo is an int, and the two dates are strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(800)]
	public virtual extern bool SetUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo, [In][MarshalAs(UnmanagedType.BStr)] string StartDate, [In][MarshalAs(UnmanagedType.BStr)] string FinishDate);

	/// <summary>
	/// The dates come back through ref BSTRs.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(801)]
	public virtual extern bool GetUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string FinishDate);

	/// <summary>
	/// Removes by UserNo.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(802)]
	public virtual extern bool DeleteUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo);

	/// <summary>
	/// Same signature as SSR_GetWorkCode.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(803)]
	public virtual extern bool SSR_GetWorkCode_Spa([In] int AWorkCode, [MarshalAs(UnmanagedType.BStr)] out string Name);

	/// <summary>
	/// Same signature as SSR_SetWorkCode.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(804)]
	public virtual extern bool SSR_SetWorkCode_Spa([In] int AWorkCode, [In][MarshalAs(UnmanagedType.BStr)] string Name);

	/// <summary>
	/// Removes by AWorkCode.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(805)]
	public virtual extern bool SSR_DeleteWorkCode_Spa([In] int AWorkCode);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(806)]
	public virtual extern bool SSR_ClearWorkCode_Spa();

	/// <summary>
	/// Adds a HolidayIndex to SetUserHoliday_Spa's parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(807)]
	public virtual extern bool SetUserHolidayEx_Spa([In] int dwMachineNumber, [In] int UserNo, [In][MarshalAs(UnmanagedType.BStr)] string StartDate, [In][MarshalAs(UnmanagedType.BStr)] string FinishDate, [In] int HolidayIndex);

	/// <summary>
	/// Removes one indexed entry for UserNo.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(808)]
	public virtual extern bool DeleteUserHolidayEx_Spa([In] int dwMachineNumber, [In] int UserNo, [In] int HolidayIndex);

	/// <summary>
	/// Machine number and UserNo in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(809)]
	public virtual extern bool ReadUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(810)]
	public virtual extern bool ClearUserHoliday_Spa([In] int dwMachineNumber);

	/// <summary>
	/// FlagValue and WorkDetail are passed alongside the ids.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(811)]
	public virtual extern bool SetWorkCodeEx_Spa([In] int WorkCodeID, [In] int AWorkCode, [In] int FlagValue, [In][MarshalAs(UnmanagedType.BStr)] string WorkDetail);

	/// <summary>
	/// AWorkCode and FlagValue are ref, while WorkDetail is out, so only the first two need
	/// assigning.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(812)]
	public virtual extern bool GetWorkCodeEx_Spa([In] int WorkCodeID, [In][Out] ref int AWorkCode, [In][Out] ref int FlagValue, [MarshalAs(UnmanagedType.BStr)] out string WorkDetail);

	/// <summary>
	/// EnableRelay1 and EnableRelay2 are ref ints written back.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(813)]
	public virtual extern bool GetRelayPrivilege_Spa([In] int dwMachineNumber, [In] int dwEnrollNumber, [In][Out] ref int EnableRelay1, [In][Out] ref int EnableRelay2);

	/// <summary>
	/// Write side of GetRelayPrivilege_Spa.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(814)]
	public virtual extern bool SetRelayPrivilege_Spa([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int EnableRelay1, [In] int EnableRelay2);

	/// <summary>
	/// Removes by enroll number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(815)]
	public virtual extern bool DelRelayPrivilege_Spa([In] int dwMachineNumber, [In] int dwEnrollNumber);

	/// <summary>
	/// UserID is a string, and FingerID an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(816)]
	public virtual extern bool SSR_StartEnrollEx_Spa([In][MarshalAs(UnmanagedType.BStr)] string UserID, [In] int FingerID);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(817)]
	public virtual extern bool ClearAccessConfig_Spa([In] int dwMachineNumber);

	/// <summary>
	/// UserNo, Mode and Times are uint. Converting an int variable holding -1 with (uint) yields
	/// 4294967295 in unchecked code and throws OverflowException in checked code.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(818)]
	public virtual extern bool SetTicketing_Spa([In] int dwMachineNumber, [In] uint UserNo, [In] uint Mode, [In] uint Times, [In][MarshalAs(UnmanagedType.BStr)] string StartDate, [In][MarshalAs(UnmanagedType.BStr)] string FinishDate, [In] int Minutes);

	/// <summary>
	/// The uint fields are ref uint, so int variables cannot be passed directly.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(819)]
	public virtual extern bool GetTicketing_Spa([In] int dwMachineNumber, [In] uint UserNo, [In][Out] ref uint Mode, [In][Out] ref uint Times, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string FinishDate, [In][Out] ref int Minutes);

	/// <summary>
	/// UserNo is a uint here as well.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(820)]
	public virtual extern bool DelTicketing_Spa([In] int dwMachineNumber, [In] uint UserNo);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(821)]
	public virtual extern bool ReadAllEticket_Spa([In] int dwMachineNumber);

	/// <summary>
	/// UserNo is a ref output here along with Mode, Times, the dates and Minutes, so each must be
	/// assigned first.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(822)]
	public virtual extern bool ReadOneEticket_Spa([In] int dwMachineNumber, [In][Out] ref uint UserNo, [In][Out] ref uint Mode, [In][Out] ref uint Times, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string FinishDate, [In][Out] ref int Minutes);

	/// <summary>
	/// NightFlag is a ref int written back.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(823)]
	public virtual extern bool GetNightFlag_Spa([In] int dwMachineNumber, [In] int dwEnrollNumber, [In][Out] ref int NightFlag);

	/// <summary>
	/// Write side of GetNightFlag_Spa.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(824)]
	public virtual extern bool SetNightFlag_Spa([In] int dwMachineNumber, [In] int dwEnrollNumber, [In] int NightFlag);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(825)]
	public virtual extern bool DeletePublicHoliday_Spa([In] int dwMachineNumber);

	/// <summary>
	/// SavePath and PhotoName are raw IntPtr values passed by value, so the marshaler sends only
	/// the pointer. The caller owns the memory behind them, must allocate it in whatever form the
	/// server reads and free it afterwards, and [In][Out] on these parameters brings no new pointer
	/// back.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(826)]
	public virtual extern bool SSR_ReadPhoto_Spa([In] int dwMachineNumber, [In][Out] IntPtr SavePath, [In][Out] IntPtr PhotoName);

	/// <summary>
	/// The same raw-pointer rule as SSR_ReadPhoto_Spa applies to PhotoName.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(827)]
	public virtual extern bool SSR_SendPhoto_Spa([In] int dwMachineNumber, [In][Out] IntPtr PhotoName);

	/// <summary>
	/// All three IntPtr parameters are caller-owned memory addresses, as in SSR_ReadPhoto_Spa.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(828)]
	public virtual extern bool UpdateLngItem_Spa([In] int dwMachineNumber, [In][Out] IntPtr ItemNumber, [In][Out] IntPtr ItemValue, [In][Out] IntPtr LngAscii);

	/// <summary>
	/// Has the same first four parameters as SSR_SetShortkey, without the two auto-change values.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(829)]
	public virtual extern bool SSR_SetShortkey_Spa([In] int ShortKeyID, [In] int ShortKeyFun, [In] int StateCode, [In][MarshalAs(UnmanagedType.BStr)] string StateName);

	/// <summary>
	/// Removes by UserNo.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(830)]
	public virtual extern bool DeleteUserPhoto_Spa([In] int dwMachineNumber, [In] int UserNo);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(831)]
	public virtual extern bool ClearUserPhoto_Spa([In] int dwMachineNumber);

	/// <summary>
	/// Same signature as SetUserHoliday_Spa.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(832)]
	public virtual extern bool SSR_SetUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo, [In][MarshalAs(UnmanagedType.BStr)] string StartDate, [In][MarshalAs(UnmanagedType.BStr)] string FinishDate);

	/// <summary>
	/// Same signature as GetUserHoliday_Spa.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(833)]
	public virtual extern bool SSR_GetUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string FinishDate);

	/// <summary>
	/// Removes by UserNo.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(834)]
	public virtual extern bool SSR_DeleteUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo);

	/// <summary>
	/// Same signature as SetUserHolidayEx_Spa.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(835)]
	public virtual extern bool SSR_SetUserHolidayEx_Spa([In] int dwMachineNumber, [In] int UserNo, [In][MarshalAs(UnmanagedType.BStr)] string StartDate, [In][MarshalAs(UnmanagedType.BStr)] string FinishDate, [In] int HolidayIndex);

	/// <summary>
	/// Same signature as DeleteUserHolidayEx_Spa.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(836)]
	public virtual extern bool SSR_DeleteUserHolidayEx_Spa([In] int dwMachineNumber, [In] int UserNo, [In] int HolidayIndex);

	/// <summary>
	/// Same signature as ReadUserHoliday_Spa.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(837)]
	public virtual extern bool SSR_ReadUserHoliday_Spa([In] int dwMachineNumber, [In] int UserNo);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(838)]
	public virtual extern bool SSR_ClearUserHoliday_Spa([In] int dwMachineNumber);

	/// <summary>
	/// Takes only a time string, with no machine number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(839)]
	public virtual extern bool SSR_DelLogByTime_Spa([In][MarshalAs(UnmanagedType.BStr)] string Time);

	/// <summary>
	/// Three out BSTRs, so nothing needs initialising.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(840)]
	public virtual extern bool SSR_GetAllChildrenInfo([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string SurnName, [MarshalAs(UnmanagedType.BStr)] out string Name);

	/// <summary>
	/// Machine number in, bool out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(841)]
	public virtual extern bool ReadAllChildrenID([In] int dwMachineNumber);

	/// <summary>
	/// Enabled is an out bool, converted from VARIANT_BOOL.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(842)]
	public virtual extern bool SSR_GetChildInfo([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string SurnName, [MarshalAs(UnmanagedType.BStr)] out string Name, out bool Enabled);

	/// <summary>
	/// Enabled goes in as a VARIANT_BOOL.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(843)]
	public virtual extern bool SSR_SetChildInfo([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In][MarshalAs(UnmanagedType.BStr)] string SurnName, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In] bool Enabled);

	/// <summary>
	/// Keyed by a string enroll number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(844)]
	public virtual extern bool SSR_DeleteChild([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber);

	/// <summary>
	/// Both enroll numbers are strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(845)]
	public virtual extern bool SSR_SetUserTakeChildList([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwUserEnrollNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwChildEnrollNumber);

	/// <summary>
	/// The child list comes back as one out BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(846)]
	public virtual extern bool SSR_GetUserTakeChildList([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwUserEnrollNumber, [MarshalAs(UnmanagedType.BStr)] out string dwChildEnrollNumber);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(889)]
	public virtual extern bool ReadAllProjectID_JC();

	/// <summary>
	/// All four are ref BSTRs, so each must be assigned before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(890)]
	public virtual extern bool SSR_GetAllProjectInfo_JC([In][Out][MarshalAs(UnmanagedType.BStr)] ref string ProjectCode, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string ProjectName, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string FinishDate);

	/// <summary>
	/// Takes the project code and returns three out BSTRs.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(881)]
	public virtual extern bool SSR_GetProject_JC([In][MarshalAs(UnmanagedType.BStr)] string ProjectCode, [MarshalAs(UnmanagedType.BStr)] out string ProjectName, [MarshalAs(UnmanagedType.BStr)] out string StartDate, [MarshalAs(UnmanagedType.BStr)] out string FinishDate);

	/// <summary>
	/// All four strings go in by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(882)]
	public virtual extern bool SSR_SetProject_JC([In][MarshalAs(UnmanagedType.BStr)] string ProjectCode, [In][MarshalAs(UnmanagedType.BStr)] string ProjectName, [In][MarshalAs(UnmanagedType.BStr)] string StartDate, [In][MarshalAs(UnmanagedType.BStr)] string FinishDate);

	/// <summary>
	/// Removes by project code.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(883)]
	public virtual extern bool SSR_DeleteProject_JC([In][MarshalAs(UnmanagedType.BStr)] string ProjectCode);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(884)]
	public virtual extern bool SSR_ClearAllProjects_JC();

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(891)]
	public virtual extern bool ReadAllJobNumberID_JC();

	/// <summary>
	/// Units is a ref int among four ref BSTRs. All must be assigned before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(892)]
	public virtual extern bool SSR_GetAllJobNumberInfo_JC([In][Out][MarshalAs(UnmanagedType.BStr)] ref string JobNumberCode, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string JobNumberName, [In][Out] ref int Units, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string StartDate, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string FinishDate);

	/// <summary>
	/// Units is out here, unlike the ref in SSR_GetAllJobNumberInfo_JC.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(851)]
	public virtual extern bool SSR_GetJobNumber_JC([In][MarshalAs(UnmanagedType.BStr)] string JobNumberCode, [MarshalAs(UnmanagedType.BStr)] out string JobNumberName, out int Units, [MarshalAs(UnmanagedType.BStr)] out string StartDate, [MarshalAs(UnmanagedType.BStr)] out string FinishDate);

	/// <summary>
	/// The job number's fields go in by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(852)]
	public virtual extern bool SSR_SetJobNumber_JC([In][MarshalAs(UnmanagedType.BStr)] string JobNumberCode, [In][MarshalAs(UnmanagedType.BStr)] string JobNumberName, [In] int Units, [In][MarshalAs(UnmanagedType.BStr)] string StartDate, [In][MarshalAs(UnmanagedType.BStr)] string FinishDate);

	/// <summary>
	/// Removes by job number code.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(853)]
	public virtual extern bool SSR_DeleteJobNumber_JC([In][MarshalAs(UnmanagedType.BStr)] string JobNumberCode);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(854)]
	public virtual extern bool SSR_ClearAllJobNumbers_JC();

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(893)]
	public virtual extern bool ReadAllTaskID_JC();

	/// <summary>
	/// TaskCode is a ref int, and the two strings are ref BSTRs.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(894)]
	public virtual extern bool SSR_GetAllTaskInfo_JC([In][Out] ref int TaskCode, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string TaskName, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string StdTime);

	/// <summary>
	/// TaskCode goes in by value, and the strings come out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(847)]
	public virtual extern bool SSR_GetTask_JC([In] int TaskCode, [MarshalAs(UnmanagedType.BStr)] out string TaskName, [MarshalAs(UnmanagedType.BStr)] out string StdTime);

	/// <summary>
	/// Write side of SSR_GetTask_JC.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(848)]
	public virtual extern bool SSR_SetTask_JC([In] int TaskCode, [In][MarshalAs(UnmanagedType.BStr)] string TaskName, [In][MarshalAs(UnmanagedType.BStr)] string StdTime);

	/// <summary>
	/// Removes by TaskCode.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(849)]
	public virtual extern bool SSR_DeleteTask_JC([In] int TaskCode);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(850)]
	public virtual extern bool SSR_ClearAllTasks_JC();

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(895)]
	public virtual extern bool ReadAllRelProjectJobNumberID_JC();

	/// <summary>
	/// Both codes are ref BSTRs.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(896)]
	public virtual extern bool SSR_GetAllRelProjectJobNumberInfo_JC([In][Out][MarshalAs(UnmanagedType.BStr)] ref string ProjectCode, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string JobNumberCode);

	/// <summary>
	/// Both codes are inputs and nothing comes back, so the bool return is the only answer.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(885)]
	public virtual extern bool SSR_GetJobNumberFromProject_JC([In][MarshalAs(UnmanagedType.BStr)] string ProjectCode, [In][MarshalAs(UnmanagedType.BStr)] string JobNumberCode);

	/// <summary>
	/// Same two string inputs as SSR_GetJobNumberFromProject_JC.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(886)]
	public virtual extern bool SSR_SetJobNumberFromProject_JC([In][MarshalAs(UnmanagedType.BStr)] string ProjectCode, [In][MarshalAs(UnmanagedType.BStr)] string JobNumberCode);

	/// <summary>
	/// Same two string inputs as SSR_GetJobNumberFromProject_JC.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(887)]
	public virtual extern bool SSR_DelJobNumberFromProject_JC([In][MarshalAs(UnmanagedType.BStr)] string ProjectCode, [In][MarshalAs(UnmanagedType.BStr)] string JobNumberCode);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(888)]
	public virtual extern bool SSR_ClearAllRelProjectJobNumber_JC();

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(897)]
	public virtual extern bool ReadAllRelJobNumberTaskID_JC();

	/// <summary>
	/// JobNumberCode and TaskCode are ref, while TaskName and TaskStdTime are out. This mix means
	/// only the first two must be assigned before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(898)]
	public virtual extern bool SSR_GetAllRelJobNumberTaskInfo_JC([In][Out][MarshalAs(UnmanagedType.BStr)] ref string JobNumberCode, [In][Out] ref int TaskCode, [MarshalAs(UnmanagedType.BStr)] out string TaskName, [MarshalAs(UnmanagedType.BStr)] out string TaskStdTime);

	/// <summary>
	/// Keyed by job number code and task code, with two out strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(855)]
	public virtual extern bool SSR_GetTaskFromJobNumber_JC([In][MarshalAs(UnmanagedType.BStr)] string JobNumberCode, [In] int TaskCode, [MarshalAs(UnmanagedType.BStr)] out string TaskName, [MarshalAs(UnmanagedType.BStr)] out string StdTime);

	/// <summary>
	/// Write side of SSR_GetTaskFromJobNumber_JC.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(856)]
	public virtual extern bool SSR_SetTaskFromJobNumber_JC([In][MarshalAs(UnmanagedType.BStr)] string JobNumberCode, [In] int TaskCode, [In][MarshalAs(UnmanagedType.BStr)] string TaskName, [In][MarshalAs(UnmanagedType.BStr)] string StdTime);

	/// <summary>
	/// Removes one task from a job number.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(857)]
	public virtual extern bool SSR_DelTaskFromJobNumber_JC([In][MarshalAs(UnmanagedType.BStr)] string JobNumberCode, [In] int TaskCode);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(858)]
	public virtual extern bool SSR_ClearAllRelJobNumberTask_JC();

	/// <summary>
	/// Returns everything in one out BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(910)]
	public virtual extern bool SSR_GetConceptInfo([MarshalAs(UnmanagedType.BStr)] out string AllConcepts);

	/// <summary>
	/// Sends everything as one string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(911)]
	public virtual extern bool SSR_SetConceptInfo([In][MarshalAs(UnmanagedType.BStr)] string AllConcepts);

	/// <summary>
	/// Date and UserBalance are ref BSTRs, so both must be assigned before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(912)]
	public virtual extern bool SSR_GetUserBalance([In][MarshalAs(UnmanagedType.BStr)] string UserID, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string Date, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string UserBalance);

	/// <summary>
	/// All three values are strings.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(913)]
	public virtual extern bool SSR_SetUserBalance([In][MarshalAs(UnmanagedType.BStr)] string UserID, [In][MarshalAs(UnmanagedType.BStr)] string Date, [In][MarshalAs(UnmanagedType.BStr)] string UserBalance);

	/// <summary>
	/// Removes by UserID string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(914)]
	public virtual extern bool SSR_DeleteUserBalance([In][MarshalAs(UnmanagedType.BStr)] string UserID);

	/// <summary>
	/// All outputs are out, including dwWorkCode and the pChild string, unlike
	/// SSR_GetGeneralLogData, where dwWorkCode is ref.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(860)]
	public virtual extern bool SSR_GetGeneralChildLogData([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, out int dwWorkCode, [MarshalAs(UnmanagedType.BStr)] out string pChild);

	/// <summary>
	/// Flag, TmpData and TmpLength are out. TmpData is a single byte, passed as out buffer[0] of a
	/// large enough array.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(235)]
	public virtual extern bool GetUserTmpEx([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out int Flag, out byte TmpData, out int TmpLength);

	/// <summary>
	/// String form of GetUserTmpEx.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(236)]
	public virtual extern bool GetUserTmpExStr([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, out int Flag, [MarshalAs(UnmanagedType.BStr)] out string TmpData, out int TmpLength);

	/// <summary>
	/// Flag goes in by value. TmpData is an [In] ref byte, with no length passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(237)]
	public virtual extern bool SetUserTmpEx([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] int Flag, [In] ref byte TmpData);

	/// <summary>
	/// String form of SetUserTmpEx.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(238)]
	public virtual extern bool SetUserTmpExStr([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber, [In] int dwFingerIndex, [In] int Flag, [In][MarshalAs(UnmanagedType.BStr)] string TmpData);

	/// <summary>
	/// Templates is a raw IntPtr whose memory the caller owns. TemplateDest is a ref byte passed as
	/// the first element of a destination array, and FingerSize is ref.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(239)]
	public virtual extern bool MergeTemplate([In][Out] IntPtr Templates, [In] int FingerCount, [In][Out] ref byte TemplateDest, [In][Out] ref int FingerSize);

	/// <summary>
	/// The reverse layout of MergeTemplate: Template is read through an address, while Templates is
	/// caller-owned memory behind an IntPtr, and FingerCount and FingerSize are ref.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(240)]
	public virtual extern bool SplitTemplate([In] ref byte Template, [In][Out] IntPtr Templates, [In][Out] ref int FingerCount, [In][Out] ref int FingerSize);

	/// <summary>
	/// Returns void. pVal is an [In] ref bool, so it is sent but not marked for return.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(859)]
	public virtual extern void SSR_ActiveAlarm([In] int DelaySecond, [In] ref bool pVal);

	/// <summary>
	/// Begin and end times are strings, and dlDir is a directory path.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(861)]
	public virtual extern bool GetCapturePics([In] int captureFlag, [In][MarshalAs(UnmanagedType.BStr)] string dlDir, [In][MarshalAs(UnmanagedType.BStr)] string BeginTime, [In][MarshalAs(UnmanagedType.BStr)] string EndTime);

	/// <summary>
	/// The same time range form as GetCapturePics, without a directory.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(862)]
	public virtual extern bool DelCapturePics([In] int captureFlag, [In][MarshalAs(UnmanagedType.BStr)] string BeginTime, [In][MarshalAs(UnmanagedType.BStr)] string EndTime);

	/// <summary>
	/// Applies one VerifyStyle to the enroll range dwFromEnrollNumber to dwEndEnrollNumber, both
	/// passed as ints.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(863)]
	public virtual extern bool SetBatchUserInfoEx([In] int dwMachineNumber, [In] int dwFromEnrollNumber, [In] int dwEndEnrollNumber, [In] int VerifyStyle);

	/// <summary>
	/// Length selects the entry, and six out BSTRs carry the name and five parts.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(864)]
	public virtual extern bool SSR_GetBarCode([In] int Length, [MarshalAs(UnmanagedType.BStr)] out string Name, [MarshalAs(UnmanagedType.BStr)] out string Part1, [MarshalAs(UnmanagedType.BStr)] out string Part2, [MarshalAs(UnmanagedType.BStr)] out string Part3, [MarshalAs(UnmanagedType.BStr)] out string Part4, [MarshalAs(UnmanagedType.BStr)] out string Part5);

	/// <summary>
	/// Write side of SSR_GetBarCode.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(865)]
	public virtual extern bool SSR_SetBarCode([In] int Length, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string Part1, [In][MarshalAs(UnmanagedType.BStr)] string Part2, [In][MarshalAs(UnmanagedType.BStr)] string Part3, [In][MarshalAs(UnmanagedType.BStr)] string Part4, [In][MarshalAs(UnmanagedType.BStr)] string Part5);

	/// <summary>
	/// Removes by Length.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(866)]
	public virtual extern bool SSR_DeleteBarCode([In] int Length);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(867)]
	public virtual extern bool SSR_ClearBarCode();

	/// <summary>
	/// Every parameter is out, so none needs initialising.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(868)]
	public virtual extern bool SSR_GetPenDriveSetting(out int FileMode, [MarshalAs(UnmanagedType.BStr)] out string FileFix, out int DelAtt, out int Seplit, out int SeplitValue, [MarshalAs(UnmanagedType.BStr)] out string Field, [MarshalAs(UnmanagedType.BStr)] out string FieldFix);

	/// <summary>
	/// Write side of SSR_GetPenDriveSetting, with the same seven fields by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(869)]
	public virtual extern bool SSR_SetPenDriveSetting([In] int FileMode, [In][MarshalAs(UnmanagedType.BStr)] string FileFix, [In] int DelAtt, [In] int Seplit, [In] int SeplitValue, [In][MarshalAs(UnmanagedType.BStr)] string Field, [In][MarshalAs(UnmanagedType.BStr)] string FieldFix);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(870)]
	public virtual extern bool SSR_ClearPenDriveSetting();

	/// <summary>
	/// The function comes back as a string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(873)]
	public virtual extern bool SSR_GetProfShortkey([In] int ShortKeyID, [MarshalAs(UnmanagedType.BStr)] out string ShortKeyFun);

	/// <summary>
	/// Sends the function as a string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(874)]
	public virtual extern bool SSR_SetProfShortkey([In] int ShortKeyID, [In][MarshalAs(UnmanagedType.BStr)] string ShortKeyFun);

	/// <summary>
	/// Removes by ShortKeyID.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(875)]
	public virtual extern bool SSR_DeleteProfShortkey([In] int ShortKeyID);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(876)]
	public virtual extern bool SSR_ClearProfShortkey();

	/// <summary>
	/// Two out strings for one ShortKeyID.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(899)]
	public virtual extern bool SSR_GetJobCostShortkey([In] int ShortKeyID, [MarshalAs(UnmanagedType.BStr)] out string ShortKeyFun, [MarshalAs(UnmanagedType.BStr)] out string ShortKeyCustomName);

	/// <summary>
	/// Write side of SSR_GetJobCostShortkey.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(900)]
	public virtual extern bool SSR_SetJobCostShortkey([In] int ShortKeyID, [In][MarshalAs(UnmanagedType.BStr)] string ShortKeyFun, [In][MarshalAs(UnmanagedType.BStr)] string ShortKeyCustomName);

	/// <summary>
	/// Removes by ShortKeyID.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(901)]
	public virtual extern bool SSR_DeleteJobCostShortkey([In] int ShortKeyID);

	/// <summary>
	/// Takes no parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(902)]
	public virtual extern bool SSR_ClearJobCostShortkey();

	/// <summary>
	/// FirstRule is an input next to ShortKeyID, and every rule field, StateRuleID included, comes
	/// back as out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(878)]
	public virtual extern bool SSR_GetProfStateRule([In] int ShortKeyID, [In] int FirstRule, out int StateRuleID, out int Weekday, [MarshalAs(UnmanagedType.BStr)] out string StartTime, [MarshalAs(UnmanagedType.BStr)] out string EndTime, out int StateCode, out int WorkCode, [MarshalAs(UnmanagedType.BStr)] out string StateName, out int SetDefault, out int AllowPunch);

	/// <summary>
	/// The same rule fields as SSR_GetProfStateRule, passed by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(879)]
	public virtual extern bool SSR_SetProfStateRule([In] int ShortKeyID, [In] int StateRuleID, [In] int Weekday, [In][MarshalAs(UnmanagedType.BStr)] string StartTime, [In][MarshalAs(UnmanagedType.BStr)] string EndTime, [In] int StateCode, [In] int WorkCode, [In][MarshalAs(UnmanagedType.BStr)] string StateName, [In] int SetDefault, [In] int AllowPunch);

	/// <summary>
	/// Removes one rule by both ids.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(880)]
	public virtual extern bool SSR_DelProfStateRule([In] int ShortKeyID, [In] int StateRuleID);

	/// <summary>
	/// Takes a string enroll number and returns only a bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(242)]
	public virtual extern bool ReadUserAllTemplate([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string dwEnrollNumber);

	/// <summary>
	/// Takes only a file name.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(243)]
	public virtual extern bool UpdateFile([In][MarshalAs(UnmanagedType.BStr)] string FileName);

	/// <summary>
	/// NewLog plus a six-int timestamp, passed unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(244)]
	public virtual extern bool ReadLastestLogData([In] int dwMachineNumber, [In] int NewLog, [In] int dwYear, [In] int dwMonth, [In] int dwDay, [In] int dwHour, [In] int dwMinute, [In] int dwSecond);

	/// <summary>
	/// The key is a string here, unlike SetDeviceCommPwd's int.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(245)]
	public virtual extern bool SetOptionCommPwd([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string CommKey);

	/// <summary>
	/// The mask is sent as text.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(246)]
	public virtual extern bool SetSubMask([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string SubMask);

	/// <summary>
	/// The mask comes back as an out BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(247)]
	public virtual extern bool GetSubMask([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string SubMask);

	/// <summary>
	/// The gateway is sent as text.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(248)]
	public virtual extern bool SetGateway([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string Gateway);

	/// <summary>
	/// The gateway comes back as an out BSTR.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(249)]
	public virtual extern bool GetGateway([In] int dwMachineNumber, [MarshalAs(UnmanagedType.BStr)] out string Gateway);

	/// <summary>
	/// Start fields end in _S and end fields in _E, six ints each, followed by dwLogIndex.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(700)]
	public virtual extern bool ReadSuperLogDataEx([In] int dwMachineNumber, [In] int dwYear_S, [In] int dwMonth_S, [In] int dwDay_S, [In] int dwHour_S, [In] int dwMinute_S, [In] int dwSecond_S, [In] int dwYear_E, [In] int dwMonth_E, [In] int dwDay_E, [In] int dwHour_E, [In] int dwMinute_E, [In] int dwSecond_E, [In] int dwLogIndex);

	/// <summary>
	/// The enroll number is a ref BSTR, and the timestamp reaches the second. All parameters are
	/// ref, so all must be assigned first.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(701)]
	public virtual extern bool GetSuperLogDataEx([In] int dwMachineNumber, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string EnrollNumber, [In][Out] ref int Params4, [In][Out] ref int Params1, [In][Out] ref int Params2, [In][Out] ref int dwManipulation, [In][Out] ref int Params3, [In][Out] ref int dwYear, [In][Out] ref int dwMonth, [In][Out] ref int dwDay, [In][Out] ref int dwHour, [In][Out] ref int dwMinute, [In][Out] ref int dwSecond);

	/// <summary>
	/// PhotoData is a single out byte, passed as out buffer[0] of a large enough array. PhotoLength
	/// is out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(702)]
	public virtual extern bool GetPhotoByName([In] int dwMachineNumber, [In][MarshalAs(UnmanagedType.BStr)] string PhotoName, out byte PhotoData, out int PhotoLength);

	/// <summary>
	/// All matching names come back in one out BSTR, which the caller must split.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(703)]
	public virtual extern bool GetPhotoNamesByTime([In] int dwMachineNumber, [In] int iFlag, [In][MarshalAs(UnmanagedType.BStr)] string sTime, [In][MarshalAs(UnmanagedType.BStr)] string eTime, [MarshalAs(UnmanagedType.BStr)] out string AllPhotoName);

	/// <summary>
	/// iFlag and the two time strings pick what to clear.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(704)]
	public virtual extern bool ClearPhotoByTime([In] int dwMachineNumber, [In] int iFlag, [In][MarshalAs(UnmanagedType.BStr)] string sTime, [In][MarshalAs(UnmanagedType.BStr)] string eTime);

	/// <summary>
	/// count is out and sits between the machine number and iFlag, so positional arguments must
	/// keep that order.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(705)]
	public virtual extern bool GetPhotoCount([In] int dwMachineNumber, out int count, [In] int iFlag);
}
