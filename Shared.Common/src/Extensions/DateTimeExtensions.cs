using System;

namespace Shared.Common.Extensions
{
    public static class DateTimeExtensions
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Whole seconds since 1970-01-01 UTC; a local (or unspecified) time is taken as this machine's.
        /// </summary>
        public static long ToUnixSeconds(this DateTime date) =>
            (date.ToUniversalTime().Ticks - UnixEpoch.Ticks) / TimeSpan.TicksPerSecond;
    }
}
