/*
 * Provides the Win32 interop needed to query physical drives. It declares P/Invoke signatures for
 * CreateFile, DeviceIoControl and CloseHandle, along with I/O control codes and sequential-layout
 * classes that match the request and reply buffers of the SMART, storage-property and SCSI
 * miniport calls. A handle from CreateFile goes to DeviceIOControl together with a code and
 * marshalled instances of these classes. StructureToBytes and BytesToStructure copy the classes to
 * and from raw byte buffers. PhysicalDrive holds the model and serial text that was read.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Management;
using Microsoft.Win32.SafeHandles;

namespace Licences
{
	internal class PhysicalDrive
	{
		public string Model = "";
		public string Serial = "";
		public string Method = "";

		/// <summary>
		/// A drive counts as found only when both model and serial are non-empty.
		/// </summary>
		public bool HasValue()
		{
			return Model != "" && Serial != "";
		}
		public override string ToString()
		{
			return "Model: " + Model + ", Serial: " + Serial;
		}
	}
	public class W32DLL
	{

		internal const int OPEN_EXISTING = 3;

		internal const uint GENERIC_READ = 0x80000000;
		internal const uint GENERIC_WRITE = 0x40000000;
		internal const uint FILE_SHARE_READ = 0x1;
		internal const uint FILE_SHARE_WRITE = 0x2;
		internal const uint FILE_SHARE_DELETE = 0x4;

		internal const uint DFP_GET_VERSION = 0x0074080;
		internal const uint DFP_RECEIVE_DRIVE_DATA = 0x0007c088;

		internal const uint IDE_ATAPI_IDENTIFY = 0xA1;  // Returns ID sector for ATAPI.
		internal const uint IDE_ATA_IDENTIFY = 0xEC;  // Returns ID sector for ATA.

		[DllImport("Kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool CloseHandle(Microsoft.Win32.SafeHandles.SafeFileHandle hHandle);



		[DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern Microsoft.Win32.SafeHandles.SafeFileHandle CreateFile(
			string lpFileName,
			uint dwDesiredAccess,
			uint dwShareMode,
			IntPtr lpSecurityAttributes,
			uint dwCreationDisposition,
			uint dwFlagsAndAttributes,
			IntPtr hTemplateFile);


		internal const uint IOCTL_SCSI_MINIPORT = 0x0004D008;  //  see NTDDSCSI.H for definition
		internal const uint IOCTL_SCSI_MINIPORT_IDENTIFY = 0x001B0501;
		internal const uint FILE_DEVICE_SCSI = 0x0000001b;
		internal const uint FILE_DEVICE_DISK = 0x00000007;
		internal const uint FILE_DEVICE_MASS_STORAGE = 0x0000002d;
		internal const uint IOCTL_DISK_BASE = 0x00000007;
		internal const uint IOCTL_STORAGE_BASE = FILE_DEVICE_MASS_STORAGE;


		/// <summary>
		/// These are static readonly rather than const because CTL_CODE computes them at type
		/// initialization.
		/// </summary>
		internal static readonly uint SMART_GET_VERSION = CTL_CODE(7, 0x0020, 0, 1);
		internal static readonly uint SMART_RCV_DRIVE_DATA = CTL_CODE(7, 0x0022, 0, 3);
		/// <summary>
		/// (0x2D &lt;&lt; 16) | (0x500 &lt;&lt; 2) gives 0x2D1400.
		/// </summary>
		internal static readonly uint IOCTL_STORAGE_QUERY_PROPERTY = CTL_CODE(IOCTL_STORAGE_BASE, 0x0500, 0, 0);

		internal const uint METHOD_BUFFERED = 0;

		internal const uint FILE_ANY_ACCESS = 0x00000000;
		internal const uint FILE_READ_ACCESS = 0x00000001;
		internal const uint FILE_WRITE_ACCESS = 0x00000002;

		/// <summary>
		/// Packs an I/O control code the way the Windows CTL_CODE macro does. For example,
		/// CTL_CODE(7, 0x20, 0, 1) = 0x70000 | 0x4000 | 0x80 = 0x74080, which equals
		/// DFP_GET_VERSION, and CTL_CODE(7, 0x22, 0, 3) gives 0x7C088, which equals
		/// DFP_RECEIVE_DRIVE_DATA.
		/// </summary>
		private static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
		{
			return ((DeviceType << 16) | (Access << 14) | (Function << 2) | Method);
		}


		/// <summary>
		/// AsAny marshals each passed object according to its own layout. The return value follows
		/// Win32 BOOL, so it is nonzero on success.
		/// </summary>
		[DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
		private static extern int DeviceIoControl(
			Microsoft.Win32.SafeHandles.SafeFileHandle hDevice,
			uint dwIoControlCode,
			[In, MarshalAs(UnmanagedType.AsAny)] object InBuffer,
			int nInBufferSize,
			[Out, MarshalAs(UnmanagedType.AsAny)] object OutBuffer,
			int nOutBufferSize,
			ref uint pBytesReturned,
			IntPtr Overlapped
		);
		/// <summary>
		/// Discards the byte count the driver reports, so callers see only success or failure.
		/// </summary>
		internal static int DeviceIOControl(SafeFileHandle handle, uint dwIoControlCode, object input, int input_length, object output, int output_length)
		{
			uint pBytesReturned = 0;
			return DeviceIoControl(handle, dwIoControlCode, input, input_length, output, output_length, ref pBytesReturned, IntPtr.Zero);
		}
		internal static int DeviceIOControl(SafeFileHandle handle, uint dwIoControlCode, object input, object output)
		{
			// Sizes come from the marshalled layout of each object, and a null buffer is sent with
			// size zero.
			return DeviceIOControl(handle, dwIoControlCode, input, input == null ? 0 : Marshal.SizeOf(input), output, output == null ? 0 : Marshal.SizeOf(output));
		}
		/// <summary>
		/// Writes the marshalled form of structure into bytes starting at position. bytes must hold
		/// at least position plus Marshal.SizeOf(structure) bytes, or Marshal.Copy throws.
		/// </summary>
		internal static void StructureToBytes(object structure, ref byte[] bytes, int position = 0)
		{
			IntPtr ptr;


			// From structure to byte array
			ptr = Marshal.AllocHGlobal(Marshal.SizeOf(structure));
			Marshal.StructureToPtr(structure, ptr, true);
			Marshal.Copy(ptr, bytes, position, Marshal.SizeOf(structure));
			Marshal.FreeHGlobal(ptr);
		}
		/// <summary>
		/// Fills an existing instance in place, which works because the layouts here are classes.
		/// The same length rule as in StructureToBytes applies when reading from bytes.
		/// </summary>
		internal static void BytesToStructure(byte[] bytes, object structure, int position = 0)
		{
			IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(structure));
			Marshal.Copy(bytes, position, ptr, Marshal.SizeOf(structure));
			Marshal.PtrToStructure(ptr, structure);
			Marshal.FreeHGlobal(ptr);
		}


		/// <summary>
		/// Marshals to 24 bytes: four single bytes, a 4-byte capability field and four reserved
		/// ints.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal class GETVERSIONINPARAMS
		{
			public byte bVersion;
			public byte bRevision;
			public byte bReserved;
			public byte bIDEDeviceMap;
			public int fCapabilities;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public int[] dwReserved;

			/// <summary>
			/// Allocates the fixed array at its SizeConst length before any marshalling.
			/// </summary>
			public GETVERSIONINPARAMS()
			{
				dwReserved = new int[4];
			}
		};


		[StructLayout(LayoutKind.Sequential)]
		internal class STORAGE_PROPERTY_QUERY
		{
			public uint PropertyId;
			public uint QueryType;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
			public byte[] AdditionalParameters;

		}

		/// <summary>
		/// Each offset field gives where a text starts in the returned buffer, counted from the
		/// start of the descriptor. The 1024 raw property bytes limit how large a reply can be
		/// read.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal class STORAGE_DEVICE_DESCRIPTOR
		{
			public int Version;
			public int Size;
			public byte DeviceType;
			public byte DeviceTypeModifier;
			public byte RemovableMedia;
			public byte CommandQueueing;
			public int VendorIdOffset;
			public int ProductIdOffset;
			public int ProductRevisionOffset;
			public int SerialNumberOffset;
			public byte BusType;
			public int RawPropertiesLength;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
			public byte[] RawDeviceProperties;
		}



		/// <summary>
		/// The declared Size of 32 matches the sum of the fields: 4, plus 8 for IDEREGS, plus 1, 3
		/// and 16.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 32)]
		internal class SENDCMDINPARAMS
		{
			public int BufferSize;
			public IDEREGS DriveRegs;
			public byte DriveNumber;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
			public byte[] Reserved;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public int[] Reserved2;

			/// <summary>
			/// Allocates the nested registers and both reserved arrays at their SizeConst lengths,
			/// so the object can be marshalled immediately.
			/// </summary>
			public SENDCMDINPARAMS()
			{
				DriveRegs = new IDEREGS();
				Reserved = new byte[3];
				Reserved2 = new int[4];
			}
		}
		/// <summary>
		/// Holds the eight IDE register bytes; Command carries an identify code such as
		/// IDE_ATA_IDENTIFY.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal class IDEREGS
		{
			public byte Features;
			public byte SectorCount;
			public byte SectorNumber;
			public byte CylinderLow;
			public byte CylinderHigh;
			public byte DriveHead;
			public byte Command;
			public byte Reserved;
		}




		/// <summary>
		/// Buffer receives the 512-byte identify sector, after a 4-byte size and 12 status bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal class SENDCMDOUTPARAMS
		{
			public int BufferSize;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
			public byte[] Status;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
			public byte[] Buffer;
		}
		// This body provides the user defined in-buffer format for IOCTL_SCSI_MINIPORT_IDENTIFY
		[StructLayout(LayoutKind.Sequential)]
		internal class SRB_IO_CONTROL
		{
			public uint HeaderLength;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] Signature;
			public uint Timeout;
			public uint ControlCode;
			public uint ReturnCode;
			public uint Length;
		}




	}
}
