using System;
using System.Collections.Generic;

namespace SetupUtils
{
    /// <summary>
    /// What went wrong during a setup step. The wizards show the last entry on their error page.
    /// </summary>
    public static class Log
    {
        private static readonly List<Exception> entries = new List<Exception>();

        /// <summary>The last entry added, or null.</summary>
        public static Exception Last { get; private set; }

        public static void Add(Exception e)
        {
            lock (entries)
            {
                entries.Add(e);
                Last = e;
            }
        }

        public static void Add(string message)
        {
            Add(new Exception(message));
        }
    }
}
