using System;

namespace CommonData.Loggers
{
    /// <summary>
    /// One timing log of LoggerTimer: its id, file and the stamps of its first and last line.
    /// </summary>
    public struct LoggerTimerStruct
    {
        public object Id { get; set; }
        public string Path { get; set; }
        public DateTime FirstStamp { get; set; }
        public DateTime LastStamp { get; set; }
        public object Locker { get; set; }
    }
}
