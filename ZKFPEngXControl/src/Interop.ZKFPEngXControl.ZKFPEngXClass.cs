/*
 * Declares a COM-imported class for a fingerprint engine control. It has no managed bodies: every
 * method is an extern InternalCall, so each call is marshaled to the registered COM object and
 * runs there. Any state lives in that native object, such as enrolment and capture progress and
 * the cache databases. The cache methods pass an int fpcHandle, the same type CreateFPCacheDB
 * returns and FreeFPCacheDB takes. Events arrive through the IZKFPEngXEvents source interface,
 * which .NET code subscribes to through IZKFPEngXEvents_Event.
 */
namespace ZKFPEngXControl
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the CLSID the runtime activates when code calls new ZKFPEngXClass(), so changing
    /// it points activation at a different or unregistered class. FCanCreate marks the class as
    /// creatable. ClassInterfaceType.None means members are reached only through the implemented
    /// interfaces. The ComSourceInterfaces string is a list of interface names that ends in a
    /// double null.
    /// </summary>
    [Guid("CA69969C-2F27-41D3-954D-A48B941C3BA7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("ZKFPEngXControl.IZKFPEngXEvents\0\0")]
    [ComImport, ClassInterface(ClassInterfaceType.None)]
    public class ZKFPEngXClass : IZKFPEngX, ZKFPEngX, IZKFPEngXEvents_Event
    {
        /// <summary>
        /// The Struct marshaling passes each object as a VARIANT. regTemplate and
        /// ARegFeatureChanged are copied in and back out, so afterwards the caller's variables hold
        /// whatever the COM object left in them. verTemplate is input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern bool VerFinger([MarshalAs(UnmanagedType.Struct), In, Out] ref object regTemplate, [In, MarshalAs(UnmanagedType.Struct)] object verTemplate, [In] bool ADoLearning, [In, Out] ref bool ARegFeatureChanged);
        /// <summary>
        /// Same shape as VerFinger, but the registered template comes from a BSTR file path. Only
        /// ARegFeatureChanged is copied back, so nothing can return an updated template to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern bool VerRegFingerFile([In, MarshalAs(UnmanagedType.BStr)] string regTemplateFile, [In, MarshalAs(UnmanagedType.Struct)] object verTemplate, [In] bool ADoLearning, [In, Out] ref bool ARegFeatureChanged);
        /// <summary>
        /// The device context travels as a plain 32-bit int under the OLE_HANDLE alias. The caller
        /// owns that DC and must keep it valid for the whole call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void PrintImageAt([ComAliasName("stdole.OLE_HANDLE"), In] int hdc, [In] int x, [In] int y, [In] int aWidth, [In] int aHeight);
        /// <summary>
        /// bkColor is an OLE_COLOR whose low byte is red, then green, then blue. For example,
        /// 0x0000FF is pure red and 0xFF0000 is pure blue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void PrintImageEllipseAt([In, ComAliasName("stdole.OLE_HANDLE")] int hdc, [In] int x, [In] int y, [In] int aWidth, [In] int aHeight, [ComAliasName("stdole.OLE_COLOR"), In] uint bkColor);
        /// <summary>
        /// The declaration order in this class carries no meaning for dispatch. For example,
        /// CancelEnroll has DispId 1 while BeginEnroll has 14, and the DispId values must keep
        /// matching the control's type library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void BeginEnroll();
        /// <summary>
        /// Reports the outcome as a bool. SaveBitmap and SaveJPG return nothing, so a failure there
        /// surfaces only if the COM call returns a failing HRESULT, which the runtime raises as a
        /// COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern bool SaveTemplate([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.Struct)] object ATemplate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        public virtual extern void SaveBitmap([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        public virtual extern void SaveJPG([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Returns the engine's int status unchanged. Callers must read the code themselves,
        /// because a non-success value raises no exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        public virtual extern int InitEngine();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void CancelEnroll();
        /// <summary>
        /// Hands out the int handle that the other FPCacheDB methods take as fpcHandle.
        /// FreeFPCacheDB releases it, and the handle should not be used after that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern int CreateFPCacheDB();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void FreeFPCacheDB([In] int fpcHandle);
        /// <summary>
        /// Three members add to a cache under an FPID: this one with a VARIANT template, the File
        /// form with a path, and the Str form with a BSTR. Each returns the native int result as
        /// is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern int AddRegTemplateToFPCacheDB([In] int fpcHandle, [In] int FPID, [MarshalAs(UnmanagedType.Struct), In] object pRegTemplate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        public virtual extern int RemoveRegTemplateFromFPCacheDB([In] int fpcHandle, [In] int FPID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern int AddRegTemplateFileToFPCacheDB([In] int fpcHandle, [In] int FPID, [MarshalAs(UnmanagedType.BStr), In] string pRegTemplateFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        public virtual extern bool DongleIsExist();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        public virtual extern int DongleUserID();
        /// <summary>
        /// All five ints are marshaled in and out, so their starting values reach the COM object
        /// and it may overwrite any of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        public virtual extern bool DongleSeed([In, Out] ref int lp2, [In, Out] ref int p1, [In, Out] ref int p2, [In, Out] ref int p3, [In, Out] ref int p4);
        /// <summary>
        /// buf is an in/out VARIANT, so the read result replaces whatever object the caller passed
        /// in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern bool DongleMemRead([In, Out] ref int p1, [In, Out] ref int p2, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object buf);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
        public virtual extern bool DongleMemWrite([In, Out] ref int p1, [In, Out] ref int p2, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object buf);
        /// <summary>
        /// Takes both templates as file paths and copies back only the ARegFeatureChanged flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
        public virtual extern bool VerFingerFromFile([In, MarshalAs(UnmanagedType.BStr)] string regTemplateFile, [In, MarshalAs(UnmanagedType.BStr)] string verTemplateFile, [In] bool ADoLearning, [In, Out] ref bool ARegFeatureChanged);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetTemplate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        public virtual extern bool GetFingerImage([Out, In, MarshalAs(UnmanagedType.Struct)] ref object AFingerImage);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern bool IsOneToOneTemplate([In, MarshalAs(UnmanagedType.Struct)] object ATemplate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void ModifyTemplate([MarshalAs(UnmanagedType.Struct), In, Out] ref object ATemplate, [In] bool AOneToOne);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void FlushFPImages();
        /// <summary>
        /// DecodeTemplate and EncodeTemplate report success as a bool and write the result through
        /// ref. DecodeTemplate1 and EncodeTemplate1 return the converted value directly, with no
        /// separate success flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern bool DecodeTemplate([In, MarshalAs(UnmanagedType.BStr)] string ASour, [Out, In, MarshalAs(UnmanagedType.Struct)] ref object ADest);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern bool EncodeTemplate([In, MarshalAs(UnmanagedType.Struct)] object ASour, [Out, In, MarshalAs(UnmanagedType.BStr)] ref string ADest);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void BeginCapture();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void CancelCapture();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void EndEngine();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object DecodeTemplate1([In, MarshalAs(UnmanagedType.BStr)] string ASour);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string EncodeTemplate1([MarshalAs(UnmanagedType.Struct), In] object ASour);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern int AddRegTemplateStrToFPCacheDB([In] int fpcHandle, [In] int FPID, [In, MarshalAs(UnmanagedType.BStr)] string ARegTemplateStr);
        /// <summary>
        /// regTemplateStr is an in/out BSTR, so the caller's string variable can be replaced by the
        /// call, the same way VerFinger's regTemplate can.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        public virtual extern bool VerFingerFromStr([In, Out, MarshalAs(UnmanagedType.BStr)] ref string regTemplateStr, [In, MarshalAs(UnmanagedType.BStr)] string verTemplateStr, [In] bool ADoLearning, [In, Out] ref bool ARegFeatureChanged);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTemplateAsString();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        public virtual extern bool IsOneToOneTemplateStr([In, MarshalAs(UnmanagedType.BStr)] string ATemplate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        public virtual extern void ModifyTemplateStr([In, Out, MarshalAs(UnmanagedType.BStr)] ref string ATemplate, [In] bool AOneToOne);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        public virtual extern void SaveTemplateStr([In, MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr), In] string ATemplateStr);
        /// <summary>
        /// Returns nothing itself. Both counts come back through the in/out ints, and the caller's
        /// starting values are sent in with them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        public virtual extern void GetTemplateCount([In] int AFPHandle, [In, Out] ref int AOneToOneCnt, [In, Out] ref int ATotalCnt);
        /// <summary>
        /// Score and ProcessedFPNumber are in/out, so the caller must initialise them before the
        /// call and read them afterwards. The int return value is passed through unchanged. The
        /// File and Str variants differ only in how the template is supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        public virtual extern int IdentificationInFPCacheDB([In] int fpcHandle, [In, MarshalAs(UnmanagedType.Struct)] object pVerTemplate, [In, Out] ref int Score, [In, Out] ref int ProcessedFPNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        public virtual extern int IdentificationFromFileInFPCacheDB([In] int fpcHandle, [In, MarshalAs(UnmanagedType.BStr)] string pVerTemplateFile, [In, Out] ref int Score, [In, Out] ref int ProcessedFPNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
        public virtual extern int IdentificationFromStrInFPCacheDB([In] int fpcHandle, [MarshalAs(UnmanagedType.BStr), In] string AVerTemplateStr, [In, Out] ref int Score, [In, Out] ref int ProcessedFPNumber);
        /// <summary>
        /// Takes a cache handle of the kind CreateFPCacheDB returns, together with a score and a
        /// bool switch, and keeps them inside the COM object for later captures.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void SetAutoIdentifyPara([In] bool AAutoIdentify, [In] int ACacheDBHandle, [In] int AScore);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        public virtual extern void SetImageDirection([In] bool AIsImageChange);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        public virtual extern bool IsOneToOneTemplateFile([In, MarshalAs(UnmanagedType.BStr)] string ATemplateFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        public virtual extern void ModifyTemplateFile([In, MarshalAs(UnmanagedType.BStr)] string ATemplateFileName, [In] bool AOneToOne);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetVerTemplate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        public virtual extern int GetVerScore();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        public virtual extern bool AddImageFile([In, MarshalAs(UnmanagedType.BStr)] string AFileName, [In] int ADPI);
        /// <summary>
        /// Both arguments here are ints, while VerFinger and its variants take ADoLearning as a
        /// bool. Callers must pass integer values to this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        public virtual extern void SetOneToOnePara([In] int ADoLearning, [In] int AMatchSecurity);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object CompressTemplate([In, MarshalAs(UnmanagedType.BStr)] string ATemplate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ConvertAttTemplate([In, MarshalAs(UnmanagedType.Struct)] object ATemplate);
        /// <summary>
        /// BitmapHandle travels as an int under OLE_HANDLE, and the four ints give two corner
        /// points. For example, (0, 0, 255, 359) spans a 256 by 360 region if both corners are
        /// inclusive.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        public virtual extern bool AddBitmap([ComAliasName("stdole.OLE_HANDLE"), In] int BitmapHandle, [In] int ValidRectX1, [In] int ValidRectY1, [In] int ValidRectX2, [In] int ValidRectY2, [In] int DPI);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
        public virtual extern void UsingXTFTemplate([In] bool ADoUsingXTFTemplate);
        /// <summary>
        /// LPStr converts the string to an ANSI, null-terminated buffer. A character outside the
        /// ANSI code page is lost, and an embedded NUL ends the native string early, so Size is
        /// passed separately. ExtractImageFromURU below takes a BSTR, which carries its own length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        public virtual extern int ExtractImageFromURU4000([In, MarshalAs(UnmanagedType.LPStr)] string AOriImageBuf, [In] int Size, [In] bool AAutoIdentify, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object iResult);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ConvertToBiokey([In, MarshalAs(UnmanagedType.Struct)] object OriTemplate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
        public virtual extern bool GenRegTemplateAsStringFromFile([In, MarshalAs(UnmanagedType.BStr)] string AImageFileName, [In] int ADPI, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ADest);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)]
        public virtual extern bool GenVerTemplateAsStringFromFile([In, MarshalAs(UnmanagedType.BStr)] string AImageFileName, [In] int ADPI, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ADest);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b3)]
        public virtual extern int ExtractImageFromURU([In, MarshalAs(UnmanagedType.BStr)] string AOriImageStr, [In] int Size, [In] bool AAutoIdentify, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object iResult);
        /// <summary>
        /// ATemplate is a ref VARIANT, so the caller's object can be replaced by the call. The int
        /// result comes straight from the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
        public virtual extern int SetTemplateLen([In, MarshalAs(UnmanagedType.Struct), Out] ref object ATemplate, [In] int ALen);
        /// <summary>
        /// Forwards both ints to the COM object and returns its int reply. No code or value range
        /// is checked on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
        public virtual extern int ControlSensor([In] int ACode, [In] int AValue);
        /// <summary>
        /// The raw image goes in as an input-only VARIANT, and iResult is copied in and back out.
        /// This mirrors the two ExtractImageFrom methods above, which take the image as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
        public virtual extern int ExtractImageFromTerminal([In, MarshalAs(UnmanagedType.Struct)] object AOriImage, [In] int Size, [In] bool AAutoIdentify, [MarshalAs(UnmanagedType.Struct), In, Out] ref object iResult);
    }
}
