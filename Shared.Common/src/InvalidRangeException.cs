using System;

namespace Shared.Common
{
    /// <summary>
    /// A range whose start is later than its end (DateTimeRange.Create, which the range picker calls).
    /// </summary>
    public class InvalidRangeException : Exception
    {
        public InvalidRangeException(DateTime start, DateTime end)
            : base($"The range starts ({start:yyyy-MM-dd HH:mm:ss}) after it ends ({end:yyyy-MM-dd HH:mm:ss}).")
        {
        }
    }
}
