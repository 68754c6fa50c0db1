/*
 * Maps a path configuration to a client provider by its concrete type, then uses that provider's
 * client to validate the configuration.
 */
using Client.Core;
using Client.FTP;
using Client.SFTP;

namespace Client.Provider
{
    public static class PathConfigClientProvider
    {
        #region Public
        /// <summary>
        /// Checks the local, FTP and SFTP config types in turn; any other type leaves the result
        /// null.
        /// </summary>
        public static PathConfigClientProviderBase GetClientProvider(this IPathConfig pathConfig)
        {
            PathConfigClientProviderBase result = null;

            if (pathConfig is LocalPathConfig localPathConfig)
            {
                result = new LocalClientProvider(localPathConfig);
            }
            else if (pathConfig is FTPPathConfig ftpPathConfig)
            {
                result = new FTPClientProvider(ftpPathConfig);
            }
            else if (pathConfig is SFTPPathConfig sftpPathConfig)
            {
                result = new SFTPClientProvider(sftpPathConfig);
            }

            return result;
        }

        public static bool ValidateConfig(this IPathConfig pathConfig)
        {
            // The provider is disposed once Validate returns, so its client is used only inside
            // this block.
            using (var provider = pathConfig.GetClientProvider())
            {
                return provider.Client
                    .Validate();
            }
        }
        #endregion        
    }
}
