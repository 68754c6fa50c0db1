/*
 * Registers a Windows service that starts automatically by running sc.exe create and waiting for
 * it to finish. A nonzero exit code is turned into an exception. That exception, or any failure to
 * start sc.exe, is logged and returned as false, so callers see only true or false.
 */
using System;
using System.Diagnostics;

namespace SetupUtils
{
    /// <summary>
    /// Windows services that a setup installs.
    /// </summary>
    public static class Services
    {
        /// <summary>Creates an automatic service that runs the executable, through sc.exe.</summary>
        public static bool Create(string name, string executable)
        {
            try
            {
                var start = new ProcessStartInfo("sc", "create \"" + name + "\" binPath= \"" + executable + "\" start= auto") { UseShellExecute = false };
                using (Process process = Process.Start(start))
                {
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new InvalidOperationException("The service " + name + " was not created (" + process.ExitCode + ").");
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Add(e);
                return false;
            }
        }
    }
}
