/*
 * Builds an SFTPClient from the SFTPPathConfig passed to the base provider, and accepts only
 * configs whose connection type is SFTP.
 */
using System;
using Client.Core;

namespace Client.SFTP
{
    public class SFTPClientProvider : PathConfigClientProviderBase
    {
        public SFTPClientProvider(SFTPPathConfig config) : base(config) { }

        protected override PathConfigClient CreateClient()
        {
            var pathConfig = (SFTPPathConfig)m_config;
            
            if (pathConfig.ConnectionType == RemoteConnectionType.SFTP)
            {
                return new SFTPClient(pathConfig);
            }

            // Any other connection type makes creation throw rather than return null.
            throw new ArgumentOutOfRangeException();
        }        
    }
}
