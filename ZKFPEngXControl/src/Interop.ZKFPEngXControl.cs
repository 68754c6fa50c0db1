/*
 * Declares a managed view of a COM interface so that .NET code can call, through the runtime
 * callable wrapper, an object that verifies, identifies and stores fingerprint templates and
 * images, runs a template cache and reads a dongle. Every call goes to the same underlying COM
 * object, so any state between calls (engine, enrolment, capture, caches) lives there. The
 * declaration only fixes marshaling: VARIANTs arrive as object, BSTRs as string, and ref
 * parameters marked In and Out are sent in and then overwritten with what the object hands back.
 * Many operations come in parallel forms that take a template as a VARIANT, a file name or a
 * string.
 */
namespace ZKFPEngXControl {
    
    
    /// <summary>
    /// ComImport means the runtime never supplies an implementation: a cast of the wrapper to this
    /// interface asks the COM object for the GUID below, so changing it makes that cast fail with
    /// InvalidCastException. With no InterfaceType attribute the interface is treated as dual, so
    /// early-bound calls use vtable slots in declaration order, not DispId order; inserting,
    /// removing or reordering members would shift every later slot. With no PreserveSig, a failing
    /// HRESULT is thrown as COMException and each declared return value is the method's retval.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("161A8D2D-3DDE-4744-BA38-08F900D10D6D")]
    public interface IZKFPEngX {
        
        /// <summary>
        /// regTemplate is a VARIANT passed both ways, so after the call the caller's variable may
        /// hold a different object than it passed; verTemplate is sent in only. ADoLearning and
        /// ARegFeatureChanged appear on every VerFinger variant, and the bool crosses as a
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool VerFinger([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object regTemplate, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object verTemplate, [System.Runtime.InteropServices.InAttribute()] bool ADoLearning, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool ARegFeatureChanged);
        
        /// <summary>
        /// Same shape as VerFinger except that the first template is named by a BSTR file name and
        /// is not passed back, so only ARegFeatureChanged can return data besides the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool VerRegFingerFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string regTemplateFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object verTemplate, [System.Runtime.InteropServices.InAttribute()] bool ADoLearning, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool ARegFeatureChanged);
        
        /// <summary>
        /// ComAliasName only records the OLE_HANDLE type-library alias and does not change
        /// marshaling, so the device-context handle crosses as a plain 32-bit int; x, y, aWidth and
        /// aHeight are plain ints sent in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrintImageAt([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hdc, [System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y, [System.Runtime.InteropServices.InAttribute()] int aWidth, [System.Runtime.InteropServices.InAttribute()] int aHeight);
        
        /// <summary>
        /// Same parameters as PrintImageAt plus bkColor, an OLE_COLOR carried as uint; in that
        /// standard layout the low byte is red, so pure red is 0x000000FF, which is 255.
        /// ColorTranslator.ToOle returns int, so its result needs a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrintImageEllipseAt([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hdc, [System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y, [System.Runtime.InteropServices.InAttribute()] int aWidth, [System.Runtime.InteropServices.InAttribute()] int aHeight, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint bkColor);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect shows up only in the object's
        /// later results; it has CancelEnroll as its counterpart by name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BeginEnroll();
        
        /// <summary>
        /// The template is a VARIANT sent in only, and the outcome is returned as a bool;
        /// SaveTemplateStr is the string-template form and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SaveTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ATemplate);
        
        /// <summary>
        /// Only a BSTR file name crosses; with no return value, failure can only surface as a
        /// COMException from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveBitmap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Same signature as SaveBitmap, taking just the target file name as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveJPG([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// The int result is passed back to the caller unchanged; EndEngine is the matching call by
        /// name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int InitEngine();
        
        /// <summary>
        /// DispId 1 is used only for IDispatch late binding; this member's vtable slot still comes
        /// from its declaration position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CancelEnroll();
        
        /// <summary>
        /// Returns an int, the same type that FreeFPCacheDB, the Add and Remove methods, the
        /// Identification methods and SetAutoIdentifyPara take as their cache handle parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CreateFPCacheDB();
        
        /// <summary>
        /// Takes the int handle and returns nothing, so a stale or repeated handle can only be
        /// reported through a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FreeFPCacheDB([System.Runtime.InteropServices.InAttribute()] int fpcHandle);
        
        /// <summary>
        /// First of three Add forms sharing fpcHandle and FPID; here the template goes as a
        /// VARIANT, in the others as a file name or a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddRegTemplateToFPCacheDB([System.Runtime.InteropServices.InAttribute()] int fpcHandle, [System.Runtime.InteropServices.InAttribute()] int FPID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pRegTemplate);
        
        /// <summary>
        /// Takes just the cache handle and the FPID, so an entry is named by the same int used when
        /// adding it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int RemoveRegTemplateFromFPCacheDB([System.Runtime.InteropServices.InAttribute()] int fpcHandle, [System.Runtime.InteropServices.InAttribute()] int FPID);
        
        /// <summary>
        /// File-name form of AddRegTemplateToFPCacheDB: the template path crosses as a BSTR instead
        /// of a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddRegTemplateFileToFPCacheDB([System.Runtime.InteropServices.InAttribute()] int fpcHandle, [System.Runtime.InteropServices.InAttribute()] int FPID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pRegTemplateFile);
        
        /// <summary>
        /// Takes no input and returns a bool crossing as VARIANT_BOOL; DongleUserID, DongleSeed,
        /// DongleMemRead and DongleMemWrite complete the group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DongleIsExist();
        
        /// <summary>
        /// Returns a plain int with no parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int DongleUserID();
        
        /// <summary>
        /// All five ints are In and Out, so each caller variable is sent in and then overwritten
        /// with whatever the object writes back, even where the call returns false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DongleSeed([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int lp2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int p1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int p2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int p3, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int p4);
        
        /// <summary>
        /// p1 and p2 are in/out ints and buf is an in/out VARIANT, so the caller's buf variable may
        /// be replaced by a different object, for example an array, after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DongleMemRead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int p1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int p2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object buf);
        
        /// <summary>
        /// Same parameter shapes as DongleMemRead, including the in/out buf VARIANT, so buf may
        /// also come back changed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DongleMemWrite([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int p1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int p2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object buf);
        
        /// <summary>
        /// Both templates are named by BSTR file names, so unlike VerFinger no template is passed
        /// back; only ARegFeatureChanged returns data.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool VerFingerFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string regTemplateFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string verTemplateFile, [System.Runtime.InteropServices.InAttribute()] bool ADoLearning, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool ARegFeatureChanged);
        
        /// <summary>
        /// Takes nothing and returns a VARIANT as object; GetTemplateAsString is the
        /// string-returning counterpart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetTemplate();
        
        /// <summary>
        /// AFingerImage is an in/out VARIANT; a null passed in crosses as VT_EMPTY, and the caller
        /// reads the image from the same variable afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetFingerImage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object AFingerImage);
        
        /// <summary>
        /// VARIANT form of the check that IsOneToOneTemplateStr and IsOneToOneTemplateFile make on
        /// a string or a file.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsOneToOneTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ATemplate);
        
        /// <summary>
        /// ATemplate is in/out, so it is changed in place through the caller's variable;
        /// ModifyTemplateStr and ModifyTemplateFile take the same AOneToOne flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ModifyTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ATemplate, [System.Runtime.InteropServices.InAttribute()] bool AOneToOne);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FlushFPImages();
        
        /// <summary>
        /// ASour goes in as a BSTR and ADest comes back through an in/out VARIANT, while the bool
        /// reports the outcome; DecodeTemplate1 returns the VARIANT directly instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DecodeTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ASour, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ADest);
        
        /// <summary>
        /// Reverse direction of DecodeTemplate: a VARIANT goes in and the BSTR result is written to
        /// the caller's string through the in/out ADest.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool EncodeTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ASour, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ADest);
        
        /// <summary>
        /// Takes and returns nothing; CancelCapture is the counterpart by name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BeginCapture();
        
        /// <summary>
        /// DispId 5 matters only for late-bound calls; early-bound callers reach this through its
        /// vtable position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CancelCapture();
        
        /// <summary>
        /// No arguments or result; pairs by name with InitEngine.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EndEngine();
        
        /// <summary>
        /// Returns the decoded VARIANT as its result instead of through a ref parameter with a bool
        /// as DecodeTemplate does, so there is no separate success flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DecodeTemplate1([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ASour);
        
        /// <summary>
        /// Returns the BSTR as the result instead of writing it through ref as EncodeTemplate does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string EncodeTemplate1([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ASour);
        
        /// <summary>
        /// String form of the Add methods: the template crosses as a BSTR after the same fpcHandle
        /// and FPID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddRegTemplateStrToFPCacheDB([System.Runtime.InteropServices.InAttribute()] int fpcHandle, [System.Runtime.InteropServices.InAttribute()] int FPID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ARegTemplateStr);
        
        /// <summary>
        /// Unlike the other string inputs, regTemplateStr is an in/out BSTR, so the caller's string
        /// variable may be replaced with a new string; verTemplateStr is sent in only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool VerFingerFromStr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string regTemplateStr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string verTemplateStr, [System.Runtime.InteropServices.InAttribute()] bool ADoLearning, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool ARegFeatureChanged);
        
        /// <summary>
        /// Takes nothing and returns the template as a BSTR, the string counterpart of GetTemplate.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetTemplateAsString();
        
        /// <summary>
        /// String form of IsOneToOneTemplate, taking the template as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsOneToOneTemplateStr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ATemplate);
        
        /// <summary>
        /// String form of ModifyTemplate: ATemplate is an in/out BSTR, so the modified template
        /// replaces the caller's string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ModifyTemplateStr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ATemplate, [System.Runtime.InteropServices.InAttribute()] bool AOneToOne);
        
        /// <summary>
        /// Both the file name and the template string go in as BSTRs; unlike SaveTemplate it
        /// returns no bool, so problems can only show as a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveTemplateStr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ATemplateStr);
        
        /// <summary>
        /// Both counts come back through in/out ints; AFPHandle is an int like the handle from
        /// CreateFPCacheDB, and nothing is returned directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetTemplateCount([System.Runtime.InteropServices.InAttribute()] int AFPHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int AOneToOneCnt, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int ATotalCnt);
        
        /// <summary>
        /// VARIANT form of three Identification methods that share fpcHandle and the in/out Score
        /// and ProcessedFPNumber; the int result is returned as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IdentificationInFPCacheDB([System.Runtime.InteropServices.InAttribute()] int fpcHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVerTemplate, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Score, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int ProcessedFPNumber);
        
        /// <summary>
        /// File-name form of IdentificationInFPCacheDB: the template to search for is named by a
        /// BSTR path.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IdentificationFromFileInFPCacheDB([System.Runtime.InteropServices.InAttribute()] int fpcHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVerTemplateFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Score, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int ProcessedFPNumber);
        
        /// <summary>
        /// String form of IdentificationInFPCacheDB, taking the template as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IdentificationFromStrInFPCacheDB([System.Runtime.InteropServices.InAttribute()] int fpcHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string AVerTemplateStr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int Score, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int ProcessedFPNumber);
        
        /// <summary>
        /// AAutoIdentify is a bool while ACacheDBHandle and AScore are ints; ACacheDBHandle has the
        /// same type as the CreateFPCacheDB result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetAutoIdentifyPara([System.Runtime.InteropServices.InAttribute()] bool AAutoIdentify, [System.Runtime.InteropServices.InAttribute()] int ACacheDBHandle, [System.Runtime.InteropServices.InAttribute()] int AScore);
        
        /// <summary>
        /// Takes one bool, crossing as VARIANT_BOOL, and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetImageDirection([System.Runtime.InteropServices.InAttribute()] bool AIsImageChange);
        
        /// <summary>
        /// File form of the IsOneToOneTemplate check, naming the template by path.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsOneToOneTemplateFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ATemplateFileName);
        
        /// <summary>
        /// File form of ModifyTemplate: the template is named by path rather than passed by ref, so
        /// no changed value comes back to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ModifyTemplateFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ATemplateFileName, [System.Runtime.InteropServices.InAttribute()] bool AOneToOne);
        
        /// <summary>
        /// Takes nothing and returns a VARIANT; GetVerScore sits beside it and returns an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetVerTemplate();
        
        /// <summary>
        /// Returns a plain int and takes no input.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetVerScore();
        
        /// <summary>
        /// Takes a BSTR file name and an int ADPI and returns a bool; AddBitmap passes an image as
        /// a handle instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool AddImageFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string AFileName, [System.Runtime.InteropServices.InAttribute()] int ADPI);
        
        /// <summary>
        /// Unlike VerFinger and its variants, ADoLearning here is an int, not a bool, so a C# bool
        /// must be converted explicitly before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetOneToOnePara([System.Runtime.InteropServices.InAttribute()] int ADoLearning, [System.Runtime.InteropServices.InAttribute()] int AMatchSecurity);
        
        /// <summary>
        /// Takes the template as a BSTR and returns the result as a VARIANT, so input and output
        /// differ in type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object CompressTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ATemplate);
        
        /// <summary>
        /// VARIANT in, VARIANT out, with nothing passed by ref.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object ConvertAttTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ATemplate);
        
        /// <summary>
        /// BitmapHandle crosses as a 32-bit int, as the OLE_HANDLE alias implies; the four
        /// ValidRect values and DPI are plain ints sent in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool AddBitmap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int BitmapHandle, [System.Runtime.InteropServices.InAttribute()] int ValidRectX1, [System.Runtime.InteropServices.InAttribute()] int ValidRectY1, [System.Runtime.InteropServices.InAttribute()] int ValidRectX2, [System.Runtime.InteropServices.InAttribute()] int ValidRectY2, [System.Runtime.InteropServices.InAttribute()] int DPI);
        
        /// <summary>
        /// One bool in, nothing returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UsingXTFTemplate([System.Runtime.InteropServices.InAttribute()] bool ADoUsingXTFTemplate);
        
        /// <summary>
        /// AOriImageBuf is marshaled as LPStr, a null-terminated ANSI char pointer converted with
        /// the system code page, not as a BSTR as in ExtractImageFromURU; Size travels separately
        /// and iResult comes back through an in/out VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ExtractImageFromURU4000([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPStr)] string AOriImageBuf, [System.Runtime.InteropServices.InAttribute()] int Size, [System.Runtime.InteropServices.InAttribute()] bool AAutoIdentify, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object iResult);
        
        /// <summary>
        /// Takes a VARIANT template and returns the result as a new VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object ConvertToBiokey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object OriTemplate);
        
        /// <summary>
        /// The image file name and ADPI go in; the template string is written back through the
        /// in/out ADest, and the bool reports the outcome.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GenRegTemplateAsStringFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string AImageFileName, [System.Runtime.InteropServices.InAttribute()] int ADPI, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ADest);
        
        /// <summary>
        /// Same signature as GenRegTemplateAsStringFromFile, with the result also written to the
        /// in/out ADest string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GenVerTemplateAsStringFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string AImageFileName, [System.Runtime.InteropServices.InAttribute()] int ADPI, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ADest);
        
        /// <summary>
        /// BSTR counterpart of ExtractImageFromURU4000 with the same Size, AAutoIdentify and in/out
        /// iResult; its DispId 691 is separate from the 69 of the LPStr form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(691)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ExtractImageFromURU([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string AOriImageStr, [System.Runtime.InteropServices.InAttribute()] int Size, [System.Runtime.InteropServices.InAttribute()] bool AAutoIdentify, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object iResult);
        
        /// <summary>
        /// ATemplate is an in/out VARIANT, so the caller's variable may come back replaced; ALen is
        /// an int sent in and the int result is returned as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetTemplateLen([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ATemplate, [System.Runtime.InteropServices.InAttribute()] int ALen);
        
        /// <summary>
        /// Two ints in, one int out; the meaning of the codes lies with the COM object, not with
        /// this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ControlSensor([System.Runtime.InteropServices.InAttribute()] int ACode, [System.Runtime.InteropServices.InAttribute()] int AValue);
        
        /// <summary>
        /// Last vtable slot: new members would go after it. AOriImage is a VARIANT sent in only,
        /// Size is separate, and iResult comes back through an in/out VARIANT as in the
        /// ExtractImageFromURU forms.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(211)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ExtractImageFromTerminal([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object AOriImage, [System.Runtime.InteropServices.InAttribute()] int Size, [System.Runtime.InteropServices.InAttribute()] bool AAutoIdentify, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object iResult);
    }
}
