/*
 * Key names exchanged during the access handshake. The wire names are often shorter than the
 * property names, and "registry" is the only all-lower-case key.
 */
namespace CommonData.PushSDK.Labels
{
    /// <summary>
    /// PushProtocolVersionLabel and TimeoutSecondsLabel map to the abbreviated keys "PushProtVer"
    /// and "TimeoutSec".
    /// </summary>
    public static class LAccessHandshake
    {
        public static string RegistryLabel => @"registry";
        public static string RegistryCodeLabel => @"RegistryCode";
        public static string SessionIdLabel => @"SessionID";
        public static string ServerVersionLabel => @"ServerVersion";
        public static string ServerNameLabel => @"ServerName";
        public static string PushProtocolVersionLabel => @"PushProtVer";
        public static string RequestDelayLabel => @"RequestDelay";
        public static string TransTablesLabel => @"TransTables";
        public static string TimeoutSecondsLabel => @"TimeoutSec";
    }
}
