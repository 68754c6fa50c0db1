// Stand-in for libzkfpcsharp's zkfp2, the fingerprint reader's library (a device, not rebuilt): the calls the suite
// makes. The library starts, but no reader is attached: the device count is 0, no device opens and nothing is captured.
// The conversions (ByteArray2Int, BlobToBase64) do their work.
using System;

namespace libzkfpcsharp
{
    public class zkfp2
    {
        /// <summary>Answered by every call that needs a reader, as none is attached here.</summary>
        private const int NoDevice = -1;

        public static int Init() => zkfperrdef.ZKFP_ERR_OK;
        public static int Terminate() => zkfperrdef.ZKFP_ERR_OK;
        public static int GetDeviceCount() => 0;
        public static IntPtr OpenDevice(int index) => IntPtr.Zero;
        public static int CloseDevice(IntPtr devHandle) => devHandle == IntPtr.Zero ? NoDevice : zkfperrdef.ZKFP_ERR_OK;

        /// <summary>The template cache needs an opened reader's engine; none is opened here.</summary>
        public static IntPtr DBInit() => IntPtr.Zero;

        public static int GetParameters(IntPtr devHandle, int code, byte[] paramValue, ref int size) => NoDevice;
        public static int AcquireFingerprint(IntPtr devHandle, byte[] imgBuffer, byte[] template, ref int size) => NoDevice;
        public static int DBMatch(IntPtr dbHandle, byte[] template1, byte[] template2) => 0;
        public static int DBMerge(IntPtr dbHandle, byte[] temp1, byte[] temp2, byte[] temp3, byte[] regTemp, ref int regTempLen) => NoDevice;

        /// <summary>Reads a little-endian 4-byte integer.</summary>
        public static bool ByteArray2Int(byte[] buf, ref int value)
        {
            if (buf == null || buf.Length < 4) return false;
            value = buf[0] | buf[1] << 8 | buf[2] << 16 | buf[3] << 24;
            return true;
        }

        public static string BlobToBase64(byte[] blob, int len) => blob == null ? string.Empty : Convert.ToBase64String(blob, 0, Math.Min(len, blob.Length));
    }
}
