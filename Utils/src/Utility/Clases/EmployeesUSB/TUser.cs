using System.Runtime.InteropServices;

namespace Utility.Clases.EmployeesUSB
{
    /// <summary>
    /// One user record of the black-and-white terminals' USB user file (user.dat). The device's own
    /// layout is not in the code: this is a plain layout of 28 bytes a record (the size the import
    /// screen tells the format by), little-endian, texts in ASCII padded with zeros.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class TUser
    {
        /// <summary>Employee code.</summary>
        public uint PIN2;

        /// <summary>16-bit cut of PIN2, the number the templates refer to.</summary>
        public ushort PIN;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Card = new byte[4];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Name = new byte[8];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Password = new byte[4];

        /// <summary>A <see cref="PrivilegesInDevice"/> value.</summary>
        public byte Privillege;

        public byte Group;

        /// <summary>The user's own three time slots, one byte each from the lowest.</summary>
        public uint TimeZones;
    }
}
