using System;
using System.Security.Cryptography;

namespace Shared.Common.GuidGeneration
{
    /// <summary>
    /// Time-based (version 1) GUIDs: the 60-bit count of 100 ns intervals since 1582-10-15 UTC,
    /// a random clock sequence and a random node chosen once per run.
    /// </summary>
    public static class GuidGenerator
    {
        private static readonly DateTime GregorianStart = new DateTime(1582, 10, 15, 0, 0, 0, DateTimeKind.Utc);
        private static readonly byte[] Node = RandomBytes(6);
        private static readonly byte[] ClockSequence = RandomBytes(2);

        public static Guid GenerateTimeBasedGuid(DateTime dateTime)
        {
            long ticks = dateTime.ToUniversalTime().Ticks - GregorianStart.Ticks;
            var bytes = new byte[16];
            byte[] timeBytes = BitConverter.GetBytes(ticks);
            if (!BitConverter.IsLittleEndian) Array.Reverse(timeBytes);

            // Guid's byte layout keeps time_low, time_mid and time_hi little-endian.
            Array.Copy(timeBytes, 0, bytes, 0, 8);
            bytes[7] = (byte)((bytes[7] & 0x0F) | 0x10);
            bytes[8] = (byte)((ClockSequence[0] & 0x3F) | 0x80);
            bytes[9] = ClockSequence[1];
            Array.Copy(Node, 0, bytes, 10, 6);
            return new Guid(bytes);
        }

        private static byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }
    }
}
