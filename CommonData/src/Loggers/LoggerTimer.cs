/*
 * Debug timing log. Start registers a timer under an id with a file path and writes a start line.
 * Add then appends lines with the time since Start and since the last recorded stamp. Both are
 * marked Conditional on PREPRODUCCION or DEBUG, so calls to them are removed from builds that
 * define neither symbol. Timers are found by Equals on their id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using CommonData.PushSDK.Labels;

namespace CommonData.Loggers
{
    public static class LoggerTimer
    {
        static List<LoggerTimerStruct> Instances = new List<LoggerTimerStruct>();

        [Conditional("PREPRODUCCION"), Conditional("DEBUG")]
        public static void Start(object id, string path)
        {
            var stamp = DateTime.Now;
            var lt = new LoggerTimerStruct { Id = id, Path = path, FirstStamp = stamp, LastStamp = DateTime.Now, Locker = new object() };
            Instances.Add(lt);
            // Ensures the folder exists; AppendAllText creates the file itself.
            Directory.CreateDirectory(Path.GetDirectoryName(lt.Path));
            WriteLine(lt, $"{FormatTime(stamp)}{LCommon.Tab}Start");
        }

        [Conditional("PREPRODUCCION"), Conditional("DEBUG")]
        public static void Add(object id, string label)
        {
            string labelTime = label;
            LoggerTimerStruct lt = GetInstance(id);
            DateTime stamp = DateTime.Now;
            // For example, with Start at 10:00:00 and a first Add at 10:00:03, both columns show
            // 00:03:000.
            double difFirst = (stamp - lt.FirstStamp).TotalSeconds;
            double difLast = (stamp - lt.LastStamp).TotalSeconds;
            lt.LastStamp = stamp;
            WriteLine(lt, $"{FormatTime(stamp)}{LCommon.Tab}{FormatSeconds(difFirst)}{LCommon.Tab}{FormatSeconds(difLast)}{LCommon.Tab}{labelTime}");
        }

        static LoggerTimerStruct GetInstance(object id)
        {
            return Instances.Find(x => object.Equals(x.Id, id));
        }

        static void WriteLine(LoggerTimerStruct instance, string value)
        {
            // Each timer's Locker serializes appends to its file.
            lock (instance.Locker) { File.AppendAllText(instance.Path, $"{value}{LCommon.NewLine}"); }
        }

        static string FormatTime(DateTime value) => $"{value:HH:mm:ss}";
        /// <summary>
        /// The colon before the milliseconds and the missing hours mean 75.5 s prints as 01:15:500.
        /// </summary>
        static string FormatSeconds(double value) => TimeSpan.FromSeconds(value).ToString(@"mm\:ss\:fff");
    }
}
