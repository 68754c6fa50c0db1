/*
 * Holds the unchangeable connection settings of an SFTP source: host, port, user, password, remote
 * folder and connection type. Instances come only from New, which rejects an empty host, user,
 * password or folder and a port of 0.
 */
using System;
using Client.Core;

namespace Client.SFTP
{
    public class SFTPPathConfig : IPathConfig
    {
        private SFTPPathConfig()
        {
            m_pathType = PathConfigType.Remote;
        }

        /// <summary>
        /// Every check throws ArgumentNullException, the zero port included. The path type is
        /// always Remote, set by the private parameterless constructor.
        /// </summary>
        private SFTPPathConfig(string host, int port, string user, string password, string fullPath, RemoteConnectionType connType = RemoteConnectionType.SFTP)
            : this()
        {
            m_host = string.IsNullOrEmpty(host) ? throw new ArgumentNullException(nameof(host)) : host;
            m_port = port == default ? throw new ArgumentNullException(nameof(port)) : port;
            m_user = string.IsNullOrEmpty(user) ? throw new ArgumentNullException(nameof(user)) : user;
            m_password = string.IsNullOrEmpty(password) ? throw new ArgumentNullException(nameof(password)) : password;
            m_fullPath = string.IsNullOrEmpty(fullPath) ? throw new ArgumentNullException(nameof(fullPath)) : fullPath;
            m_ftpType = connType;
        }

        public static SFTPPathConfig New(string host, int port, string user, string password, string fullPath, RemoteConnectionType connType = RemoteConnectionType.SFTP) => new SFTPPathConfig(host, port, user, password, fullPath, connType);

        private PathConfigType m_pathType;
        public PathConfigType PathType => m_pathType;

        private string m_host;
        public string Host => m_host;

        private int m_port;
        public int Port => m_port;

        private string m_user;
        public string User => m_user;

        private string m_password;
        public string Password => m_password;
        
        private RemoteConnectionType m_ftpType;
        public RemoteConnectionType ConnectionType => m_ftpType;

        private string m_fullPath;
        public string FullPath => m_fullPath;

        /// <summary>
        /// Example: type SFTP, host h, port 22 and path /in give sftp.h:22/in. The leading slash is
        /// dropped and the password is left out.
        /// </summary>
        public override string ToString()
        {
            return $"{m_ftpType.ToString().ToLower()}.{m_host}:{m_port}/{(m_fullPath.StartsWith("/") ? m_fullPath.Substring(1) : m_fullPath)}";
        }
    }
}
