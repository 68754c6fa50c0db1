/*
 * An application exception whose message is msg with the device serial number placed into its
 * format placeholder.
 */
using System;

namespace CommonData.Exceptions
{
    public class LocatorNotFoundException : ApplicationException
    {
        public LocatorNotFoundException(string msg, string deviceSN = "", Exception inner = null) : base(string.Format(msg, deviceSN), inner)
        {
        }
    }
}
