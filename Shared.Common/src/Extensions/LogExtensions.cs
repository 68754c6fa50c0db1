using System;

namespace Shared.Common.Extensions
{
    /// <summary>
    /// Writes the trace lines of the tasks, the listener and the terminals to the console, each
    /// with its local time.
    /// </summary>
    public static class LogExtensions
    {
        public static void LogInfo(this string message)
        {
            Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}");
        }

        public static void LogInfo(string format, params object[] args)
        {
            LogInfo(args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        /// <summary>
        /// The message framed by marker lines, so a DST trace stands out in the log.
        /// </summary>
        public static string HighlightedDST(this string message)
        {
            const string Marker = "=============== DST ===============";
            return $"{Environment.NewLine}{Marker}{Environment.NewLine}{message}{Environment.NewLine}{Marker}";
        }
    }
}
