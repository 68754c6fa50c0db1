/*
 * Holds the immutable settings for one FTP location: host, port, credentials, connection type,
 * whether to auto-detect a profile, and the remote folder. Instances come only from New, which
 * validates the required values up front. PathType is always Remote.
 */
using System;
using Client.Core;
using FluentFTP.Helpers;

namespace Client.FTP
{
    public class FTPPathConfig:IPathConfig
    {
        private PathConfigType m_pathType;

        private string m_host;
        private int    m_port;
        private string m_user;
        private string m_password;
        private RemoteConnectionType m_ftpType;
        private bool   m_autodetect;
        private string m_fullPath;

        private FTPPathConfig()
        {
            // Chained by the other constructor, so every instance reports Remote.
            m_pathType = PathConfigType.Remote;
        }

        private FTPPathConfig(string host, int port, string user, string password, string fullPath, bool autodetect = false, RemoteConnectionType connType = RemoteConnectionType.Plain) : this()
        {
            // Each required value is checked in turn. A null or empty string, or port 0, throws
            // ArgumentNullException naming that parameter. Other ports, negative ones included,
            // are accepted.
            m_host = string.IsNullOrEmpty(host) ? throw new ArgumentNullException(nameof(host)) : host;
            m_port = port == 0 ? throw new ArgumentNullException(nameof(port)) : port;
            m_user = string.IsNullOrEmpty(user) ? throw new ArgumentNullException(nameof(user)) : user;
            m_password = string.IsNullOrEmpty(password) ? throw new ArgumentNullException(nameof(password)) : password;
            m_fullPath = string.IsNullOrEmpty(fullPath) ? throw new ArgumentNullException(nameof(fullPath)) : fullPath;
            m_ftpType = connType;
            m_autodetect = autodetect;
        }

        /// <summary>
        /// Public entry point, since both constructors are private. Here autodetect has no default,
        /// while connType defaults to Plain.
        /// </summary>
        public static FTPPathConfig New(string host, int port, string user, string password, string fullPath, bool autodetect, RemoteConnectionType connType = RemoteConnectionType.Plain)
        {
            return new FTPPathConfig(host, port, user, password, fullPath, autodetect, connType);
        }

        public PathConfigType PathType => m_pathType;
        public string Host => m_host;
        public int Port => m_port;
        public string User => m_user;
        public string Password => m_password;
        public RemoteConnectionType ConnectionType => m_ftpType;
        public string FullPath => m_fullPath;
        public bool Autodetect => m_autodetect;

        public override string ToString()
        {
            // For example FTPS, host "files", port 990 and path "/in" give "ftps.files:990/in".
            return $"{m_ftpType.ToString().ToLower()}.{m_host}:{m_port}/{m_fullPath.RemovePrefix("/")}";
        }
    }
}
