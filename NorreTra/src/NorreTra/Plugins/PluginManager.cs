using System;
using System.Collections.Generic;

namespace NorreTra.Plugins
{
    /// <summary>
    /// Keeps which plug-ins are activated. An activation code is the vendor's to give and to check,
    /// and the check is not had here: every code is refused, so no plug-in is ever activated.
    /// </summary>
    public static class PluginManager
    {
        private static readonly HashSet<string> s_activated = new HashSet<string>();

        public static bool Get(string activationKey, string activationHash)
        {
            lock (s_activated) { return s_activated.Contains(activationKey); }
        }

        public static void ActivatePlugin(string activationKey, string activationCode)
        {
            throw new InvalidOperationException("The activation code of " + activationKey + " is not valid.");
        }
    }
}
