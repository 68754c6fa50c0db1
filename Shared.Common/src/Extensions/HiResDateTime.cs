using System;
using System.Threading;

namespace Shared.Common.Extensions
{
    /// <summary>
    /// The current UTC time, strictly later on each call, even for calls within one tick, so
    /// times taken from it can key ids and file names.
    /// </summary>
    public static class HiResDateTime
    {
        private static long s_lastTicks = DateTime.UtcNow.Ticks;

        public static long UtcNowTicks
        {
            get
            {
                long original, next;
                do
                {
                    original = Interlocked.Read(ref s_lastTicks);
                    next = Math.Max(DateTime.UtcNow.Ticks, original + 1);
                } while (Interlocked.CompareExchange(ref s_lastTicks, next, original) != original);

                return next;
            }
        }

        public static DateTime UtcNow => new DateTime(UtcNowTicks, DateTimeKind.Utc);

        /// <summary>
        /// Whole seconds since 1970-01-01 UTC, e.g. to name a temporary download folder.
        /// </summary>
        public static long UnixNowSeconds => (UtcNowTicks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / TimeSpan.TicksPerSecond;

        private static long s_lastUnixMicroseconds;

        /// <summary>
        /// Microseconds since 1970-01-01 UTC, strictly greater on each call, so stored commands
        /// can take it as id and stamp (read back with FromUnixMicroseconds).
        /// </summary>
        public static long UnixNowTicks
        {
            get
            {
                long original, next;
                do
                {
                    original = Interlocked.Read(ref s_lastUnixMicroseconds);
                    var now = (DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / 10;
                    next = Math.Max(now, original + 1);
                } while (Interlocked.CompareExchange(ref s_lastUnixMicroseconds, next, original) != original);

                return next;
            }
        }
    }
}
