/*
 * Packed record layout for a fingerprint template, marshalled field by field with no padding bytes
 * between fields.
 */
namespace Utility.Classes.EmployeesUSB
{
    using System.Runtime.InteropServices;
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class IClockFingerprintTemplate
    {
        public ushort Size;
        public ushort PIN;
        public byte FingerID;
        public byte Valid;
        /// <summary>
        /// The native layout reserves exactly one byte for this array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] Template;
    }    
}
