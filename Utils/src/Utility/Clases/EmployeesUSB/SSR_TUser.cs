using System;
using System.Runtime.InteropServices;

namespace Utility.Clases.EmployeesUSB
{
    /// <summary>
    /// One user record of the colour-screen terminals' USB user file (user.dat). The device's own
    /// layout is not in the code: this is a plain layout of 72 bytes a record (the size the import
    /// screen tells the format by), little-endian, texts in ASCII padded with zeros.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SSR_TUser
    {
        /// <summary>The record's number in the file, the number the templates refer to.</summary>
        public ushort Number;

        /// <summary>Employee code.</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string PIN = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)]
        public string Name = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string Password = string.Empty;

        public uint Card;

        /// <summary>A <see cref="PrivilegesInDevice"/> value.</summary>
        public byte Privilege;

        public byte Group;

        /// <summary>Slot 0 is 1 when the user has own time slots, which slots 1 to 3 hold.</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public UInt16[] TimeZones = new UInt16[4];
    }
}
