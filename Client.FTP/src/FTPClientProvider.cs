/*
 * Creates FTPClient instances from an FTPPathConfig, choosing by the config's connection type.
 */
using System;
using Client.Core;

namespace Client.FTP
{
    public class FTPClientProvider : PathConfigClientProviderBase
    {
        public FTPClientProvider(FTPPathConfig config) : base(config)
        { }

        /// <summary>
        /// Only FTP and FTPS are handled here; any other connection type throws.
        /// </summary>
        protected override PathConfigClient CreateClient()
        {
            var remoteType = ((FTPPathConfig)m_config).ConnectionType;
            switch (remoteType)
            {
                // Plain and FTPS share one client class; FTPClient later maps FTPS to implicit
                // encryption when no autodetected profile applies.
                case RemoteConnectionType.Plain:
                case RemoteConnectionType.FTPS:
                    return new FTPClient((FTPPathConfig)m_config);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
