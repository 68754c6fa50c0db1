/*
 * Fixed connection tuning values, exposed as read-only properties: a pool size cap, an idle
 * connection lifetime and a keep-alive setting.
 */
namespace BD
{
    public static class NSPostgreSQLConstants
    {
        /// <summary>
        /// Current maximum pool size for a connection to the LPRdB
        /// </summary>
        public static int MaxPoolSize { get { return 120; } }
        public static int ConnectionIdleLifetime { get { return 60; } }
        public static int KeepAlive { get { return 10; } }
    }
}
