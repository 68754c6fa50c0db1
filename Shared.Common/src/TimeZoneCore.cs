using System;

namespace Shared.Common
{
    /// <summary>
    /// The time zone the program shows its times in: the machine's local zone.
    /// </summary>
    public static class TimeZoneCore
    {
        public static DateTimeOffset Convert(this DateTimeOffset dateTime)
        {
            return TimeZoneInfo.ConvertTime(dateTime, TimeZoneInfo.Local);
        }
    }
}
