/*
 * Defines the base client that each storage kind implements. It shares the config, the LastError
 * slot and a naming helper that avoids collisions by calling the subclass's ReadFile. The provider
 * base builds its client in its own constructor through CreateClient, hands it out through an
 * implicit conversion, and disposes it along with itself.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Client.Core
{
    public abstract class PathConfigClient : IPathRead, IPathWrite, IDisposable
    {
        protected IPathConfig m_config;
        /// <summary>
        /// Implementations set this when an operation fails and returns null. The local client
        /// never resets it, so it may still hold an earlier failure.
        /// </summary>
        public Exception LastError { get; protected set; }

        protected abstract bool Connect();

        protected abstract bool Disconnect();

        public abstract List<FileDescriptor> ReadFiles(params string[] extensions);

        public abstract FileDescriptor ReadFile(string filePath, bool disconnect);

        public abstract List<FileDescriptor> DownloadFiles(params string[] extensions);

        public abstract FileDescriptor UploadFile(string filePath);

        public abstract FileDescriptor MoveFile(string source, string destination);

        public abstract FileDescriptor RenameFile(string source, string destination);

        public abstract bool Validate();

        public abstract void Dispose();

        protected PathConfigClient(IPathConfig config)
        {
            m_config = config;
        }

        /// <summary>
        /// Returns a free path in the configured folder with the same file name, probing names with
        /// _1, _2 and so on until ReadFile finds no file there (null, or an unsuccessful descriptor
        /// as the remote clients give for a missing file); for example report.csv becomes
        /// report_1.csv if report.csv exists.
        /// </summary>
        protected string ApplyPathCollisionCriteria(string filePath)
        {
            // Only the file name and extension of the input are used, and each probed path also
            // passes through ValidatePath.
            filePath = ValidatePath(filePath);

            string fileName = Path.GetFileNameWithoutExtension(filePath);
            string fileExtension = Path.GetExtension(filePath);
            string newFileName = Path.GetFileName(filePath);
            int fileIndex = 1;
            string newFilePath = ValidatePath(Path.Combine(m_config.FullPath, newFileName));

            // Each probe calls ReadFile, which on the local client also sets LastError for a
            // missing file.
            while (this.ReadFile(newFilePath, false)?.IsSuccess == true)
            {
                newFileName = string.Format("{0}_{1}{2}", fileName, fileIndex++, fileExtension);
                newFilePath = ValidatePath(Path.Combine(m_config.FullPath, newFileName));
            }
            return newFilePath;
        }

        /// <summary>
        /// The base form returns the path unchanged.
        /// </summary>
        protected virtual string ValidatePath(string filePath)
        {
            return filePath;
        }
    }

    public abstract class PathConfigClientProviderBase : IDisposable
    {
        protected IPathConfig m_config;
        protected PathConfigClient m_client;

        public IPathConfig Config
        {
            get
            {
                return m_config;
            }
        }

        public PathConfigClient Client
        {
            get
            {
                // The cast goes through the implicit operator below, so this returns m_client.
                return (PathConfigClient) this;
            }
        }

        /// <summary>
        /// A null provider converts to null instead of throwing.
        /// </summary>
        public static implicit operator PathConfigClient(PathConfigClientProviderBase provider)
        {
            if (provider == null)
            {
                return null;
            }
            return provider.m_client;
        }

        protected abstract PathConfigClient CreateClient();

        protected PathConfigClientProviderBase(IPathConfig config)
        {
            m_config = config;
            // m_config must be assigned first because LocalClientProvider.CreateClient reads it;
            // fields a subclass sets in its own constructor are not yet assigned at this call.
            m_client = CreateClient();
        }

        public void Dispose()
        {
            // Only the client is disposed; the config is not disposable here.
            if (m_client != null)
            {
                m_client.Dispose();
            }
        }
    }
}
