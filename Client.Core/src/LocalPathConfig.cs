/*
 * Immutable local folder setting. It is created only through New, which rejects an empty path.
 */
using System;

namespace Client.Core
{
    public class LocalPathConfig : IPathConfig
    {
        private PathConfigType m_pathType;
        private string m_fullPath;

        private LocalPathConfig()
        {
            m_pathType = PathConfigType.Local;
        }

        private LocalPathConfig(string fullPath) :
            this()
        {
            // Null and empty both raise ArgumentNullException. A folder that does not exist is
            // accepted here, and the client's Validate is what checks it.
            m_fullPath = !string.IsNullOrEmpty(fullPath) ? fullPath : throw new ArgumentNullException("fullPath");
        }

        public static LocalPathConfig New(string fullPath)
        {
            return new LocalPathConfig(fullPath);
        }

        public PathConfigType PathType
        {
            get
            {
                return m_pathType;
            }
        }

        public string FullPath
        {
            get
            {
                return m_fullPath;
            }
        }

        /// <summary>
        /// Returns the folder path, so the config prints as its location.
        /// </summary>
        public override string ToString()
        {
            return m_fullPath;
        }
    }
}
