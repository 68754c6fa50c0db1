/*
 * Connects to an SFTP server with the user and password from an SFTPPathConfig, then lists, reads,
 * downloads, uploads, moves and renames files in the configured folder, describing each remote
 * file as a FileDescriptor. The constructor first opens and closes a throwaway connection to check
 * the settings, then keeps one SftpClient for every later call. Each public operation calls
 * Connect, does its work, and stores any exception in LastError instead of throwing; on failure it
 * returns null. Most operations end with Disconnect. SFTPMapperExtensions turns SftpFile metadata
 * and downloaded local files into FileDescriptor values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Client.Core;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Sftp;
using Shared.Common.Extensions;

namespace Client.SFTP
{
    public class SFTPClient : PathConfigClient
    {
        internal SFTPClient(SFTPPathConfig config) : base(config)
        {
            // CreateConfig must run first because it builds m_connectionInfo, which InstanceClient
            // reuses. A failed test connection throws out of the constructor, so no instance
            // exists with settings that could not connect.
            CreateConfig();
            InstanceClient();
        }

        /// <summary>
        /// m_config belongs to the base class. The cast always holds because the only constructor
        /// takes an SFTPPathConfig.
        /// </summary>
        internal SFTPPathConfig Config => (SFTPPathConfig) m_config;
        private ConnectionInfo m_connectionInfo = null;
        private SftpClient m_client = null;
        private static int RetryAttemps = 3;
        /// <summary>
        /// Password authentication is the only method offered to the server.
        /// </summary>
        private void CreateConnectionInfo()
        {
            var authMethods = new AuthenticationMethod[]
            {
                new PasswordAuthenticationMethod(Config.User, Config.Password),
            };

            m_connectionInfo = new ConnectionInfo(Config.Host, Config.Port, Config.User, authMethods);
        }

        /// <summary>
        /// Test connection: a connect failure is stored in LastError and rethrown. The finally
        /// block disconnects and unhooks both handlers whether or not the connect succeeded.
        /// </summary>
        private void CreateConfig()
        {
            CreateConnectionInfo();

            using (var client = new SftpClient(m_connectionInfo))
            {
                client.HostKeyReceived += ClientOnHostKeyReceived;
                client.ErrorOccurred += ClientOnErrorOccurred;

                try
                {
                    client.Connect();
                }
                catch (Exception e)
                {
                    LastError = e;
                    throw e;
                }
                finally
                {
                    client.Disconnect();
                    client.HostKeyReceived -= ClientOnHostKeyReceived;
                    client.ErrorOccurred -= ClientOnErrorOccurred;
                }
            }
        }

        /// <summary>
        /// This client lives as long as the instance and is released only in Dispose, which
        /// detaches the handlers attached here.
        /// </summary>
        private void InstanceClient()
        {
            m_client = new SftpClient(m_connectionInfo);
            m_client.HostKeyReceived += ClientOnHostKeyReceived;
            m_client.ErrorOccurred += ClientOnErrorOccurred;
        }

        /// <summary>
        /// An open session is reused. On failure this returns false and leaves the exception in
        /// LastError, so callers test the result rather than catch.
        /// </summary>
        protected override bool Connect()
        {
            if (m_client.IsConnected) return true;

            bool success;

            try
            {
                m_client.Connect();
                success = true;
            }
            catch (Exception e)
            {
                success = false;
                LastError = e;
            }

            return success;
        }

        /// <summary>
        /// A session that is already closed counts as success, which lets every operation call this
        /// at its end without checking first.
        /// </summary>
        protected override bool Disconnect()
        {
            if (!m_client.IsConnected) return true;

            bool success;
            try
            {
                m_client.Disconnect();
                success = true;
            }
            catch (Exception e)
            {
                success = false;
                LastError = e;
            }

            return success;
        }

        /// <summary>
        /// Lists only the regular files of Config.FullPath, so directories and links are excluded.
        /// Extensions are compared with Path.GetExtension and must include the dot, as in ".csv".
        /// No extensions, or an empty array, keeps every file. On error this returns null, stores
        /// LastError and disconnects; on success the session stays open.
        /// </summary>
        public override List<FileDescriptor> ReadFiles(params string[] extensions)
        {
            List<FileDescriptor> source = null;

            if (Connect())
            {
                try
                {
                    var query = m_client
                        .ListDirectory(Config.FullPath)
                        .Where(f => f.IsRegularFile);

                    if (extensions is {Length: > 0})
                        query = query.Where(f => extensions.Contains(Path.GetExtension(f.Name)));

                    source = query.ToFileDescriptors();
                }
                catch (Exception e)
                {
                    LastError = e;
                    Disconnect();
                }
            }
            return source;
        }

        /// <summary>
        /// Looks up one remote path. Passing disconnect false keeps the session open for a caller
        /// that disconnects itself, as UploadFile, MoveFile and RenameFile do. Returns null if the
        /// lookup throws, and FileDescriptor.Unsuccess when Get yields null.
        /// </summary>
        public override FileDescriptor ReadFile(string filePath, bool disconnect)
        {
            FileDescriptor fileDescriptor = null;

            if (Connect())
            {
                try
                {
                    var remoteFile = m_client.Get(filePath);

                    if (remoteFile is null)
                    {
                        fileDescriptor = FileDescriptor.Unsuccess(filePath);
                    }
                    else
                    {
                        fileDescriptor = remoteFile.ToFileDescriptor();
                    }
                }
                catch (Exception e)
                {
                    LastError = e;
                }

                if (disconnect)
                {
                    Disconnect();
                }
            }

            return fileDescriptor;
        }

        /// <summary>
        /// Downloads the folder's files into a new directory under the system temp path, named
        /// after the current Unix time in seconds, and returns a descriptor for every listed file.
        /// Here extensions are compared without the dot, as in "csv". A file whose extension is not
        /// listed is only marked IsSkippedByRule and is not downloaded. Any error ends the loop and
        /// is stored in LastError.
        /// </summary>
        public override List<FileDescriptor> DownloadFiles(params string[] extensions)
        {
            List<FileDescriptor> source = null;

            if (Connect())
            {
                try
                {
                    var ticks = HiResDateTime.UnixNowSeconds;
                    // Create tmpFolder
                    string tmpFolder = Path.Combine(Path.GetTempPath(), ticks.ToString());
                    Directory.CreateDirectory(tmpFolder);

                    // Read remote files metadata
                    source = ReadFiles();

                    // ReadFiles runs without a filter, so every regular file gets a descriptor.
                    // Filtering happens in this loop, so skipped files stay in the result with a
                    // flag set.
                    foreach (var fileDescriptor in source)
                    {
                        var ext = Path.GetExtension(fileDescriptor.RemotePath).Replace(".", string.Empty);

                        if (extensions is {Length: > 0} && !extensions.Contains(ext))
                        {
                            fileDescriptor.IsSkippedByRule = true;
                            continue;
                        }

                        // The whole remote file is held in memory before it is written to the temp
                        // folder.
                        using (MemoryStream buffer = new MemoryStream())
                        {
                            string localPathTemp = Path.Combine(tmpFolder, fileDescriptor.Name);

                            // open remote file, and download it into the memory stream.
                            m_client.DownloadFile(fileDescriptor.RemotePath, buffer);

                            // We need to reset the position of the stream otherwise the copyTo method will copy 0 bytes.
                            buffer.Position = 0L;

                            // Create local file and write the filestream to it.
                            using (FileStream file = File.OpenWrite(localPathTemp))
                            {
                                buffer.CopyTo(file);
                                file.Flush();
                            }

                            // Updates the descriptor in place. If the temp file exists, it is
                            // marked downloaded and LocalPath is set; otherwise it is marked
                            // failed with a FileNotFoundException. The return value is not needed
                            // here.
                            fileDescriptor.ToFileDescriptor(localPathTemp);
                        }                        
                    }   
                }
                catch (Exception e)
                {
                    LastError = e;
                }

                // Disconnect runs whether or not the loop failed.
                Disconnect();
            }

            return source;
        }
        
        /// <summary>
        /// Uploads a local file into Config.FullPath under its own name, after passing that path
        /// through ApplyPathCollisionCriteria. On success the stored file is read back while the
        /// session is still open, so the descriptor shows the server's view. On failure null is
        /// returned and LastError is set.
        /// </summary>
        public override FileDescriptor UploadFile(string filePath)
        {
            FileDescriptor fileDescriptor = null;

            if (Connect())
            {
                bool success = true;
                var fileName = Path.GetFileName(filePath);
                var remotePath = ApplyPathCollisionCriteria(Path.Combine(Config.FullPath, fileName));

                try
                {
                    // Open local file stream
                    using FileStream buffer = File.OpenRead(filePath);

                    // Upload file to server from buffer
                    m_client.UploadFile(buffer, remotePath);
                }
                catch (Exception e)
                {
                    success = false;
                    LastError = e;
                }

                if (success)
                {
                    fileDescriptor = ReadFile(remotePath, false);
                }

                Disconnect();
            }

            return fileDescriptor;
        }

        /// <summary>
        /// Moves by copying: the source is downloaded into memory, uploaded to the destination,
        /// then deleted. An exception ends the sequence, so the source is deleted only after the
        /// upload call has returned. A failure before that point leaves the source where it was.
        /// </summary>
        public override FileDescriptor MoveFile(string source, string destination)
        {
            FileDescriptor fileDescriptor = null;

            if (Connect())
            {
                bool success = true;

                try
                {
                    destination = ApplyPathCollisionCriteria(destination);

                    // Open read stream from remote file
                    using (MemoryStream buffer = new MemoryStream())
                    {
                        // Read remote file into buffer
                        m_client.DownloadFile(source, buffer);

                        // We need to reset the position of the stream otherwise the copyTo method will copy 0 bytes.
                        buffer.Position = 0L;

                        // Upload buffer read as destination
                        m_client.UploadFile(buffer, destination);

                        // Delete source file
                        m_client.DeleteFile(source);
                    }
                }
                catch (Exception e)
                {
                    success = false;
                    LastError = e;
                }

                if (success)
                {
                    fileDescriptor = ReadFile(destination, false);
                }

                Disconnect();
            }

            return fileDescriptor;
        }

        /// <summary>
        /// Uses the server's own rename after passing the destination through
        /// ApplyPathCollisionCriteria, then reads the renamed file back.
        /// </summary>
        public override FileDescriptor RenameFile(string source, string destination)
        {
            FileDescriptor fileDescriptor = null;

            if (Connect())
            {
                bool success = true;

                try
                {
                    destination = ApplyPathCollisionCriteria(destination);

                    // Rename remote file
                    m_client.RenameFile(source, destination);
                }
                catch (Exception e)
                {
                    success = false;
                    LastError = e;
                }

                if (success)
                {
                    fileDescriptor = ReadFile(destination, false);
                }

                Disconnect();
            }

            return fileDescriptor;
        }

        /// <summary>
        /// The &amp;&amp; skips Disconnect when Connect fails, so the result is true only when both
        /// a connect and a disconnect succeed.
        /// </summary>
        public override bool Validate()
        {
            return Connect() && Disconnect();
        }

        /// <summary>
        /// Example: in\out\a.txt becomes in/out/a.txt, the separator that SFTP paths use.
        /// </summary>
        protected override string ValidatePath(string filePath)
        {
            return filePath.Replace('\\', '/');
        }

        /// <summary>
        /// Errors the library raises outside a call also land in LastError, where the next reader
        /// finds them.
        /// </summary>
        private void ClientOnErrorOccurred(object sender, ExceptionEventArgs e)
        {
            LastError = e.Exception;
        }

        private void ClientOnHostKeyReceived(object sender, HostKeyEventArgs e)
        {
            e.CanTrust = true;
        }

        /// <summary>
        /// Closes any open session before detaching the handlers and disposing the client.
        /// Afterwards m_client is null, so the instance cannot be used again.
        /// </summary>
        public override void Dispose()
        {
            if (m_client.IsConnected)
                m_client.Disconnect();

            m_connectionInfo = null;
            m_client.HostKeyReceived -= ClientOnHostKeyReceived;
            m_client.ErrorOccurred -= ClientOnErrorOccurred;
            m_client?.Dispose();
            m_client = null;
        }
    }

    internal static class SFTPMapperExtensions
    {
        internal static List<FileDescriptor> ToFileDescriptors(this IEnumerable<SftpFile> items)
        {
            return items.Select(x => x.ToFileDescriptor()).ToList();
        }

        /// <summary>
        /// Each permission field takes the first right found in the order write, execute, read. An
        /// owner with read and execute gets Permission.Execute; one with read and write gets
        /// Permission.Write. Created, RawCreated and Modified all come from LastAccessTime; only
        /// RawModified uses LastWriteTime.
        /// </summary>
        internal static FileDescriptor ToFileDescriptor(this SftpFile item)
        {
            return new FileDescriptor
            {
                // Metadata
                IsDownload = false,
                RemotePath = item.FullName,
                LocalPath = null,
                Exception = null,
                IsSuccess = true,
                IsSkipped = false,
                IsSkippedByRule = false,
                IsFailed = false,
                OwnerPermissions = item.OwnerCanWrite ? Permission.Write : item.OwnerCanExecute ? Permission.Execute : item.OwnerCanRead ? Permission.Read : Permission.None,
                GroupPermissions = item.GroupCanWrite ? Permission.Write : item.GroupCanExecute ? Permission.Execute : item.GroupCanRead ? Permission.Read : Permission.None,
                OthersPermissions = item.OthersCanWrite ? Permission.Write : item.OthersCanExecute ? Permission.Execute : item.OthersCanRead ? Permission.Read : Permission.None,
                RawGroup = item.GroupId.ToString(),

                // File Info
                Size = item.Length,
                RawCreated = item.LastAccessTime,
                RawModified = item.LastWriteTime,
                Modified = item.LastAccessTime,
                Name = item.Name,
                Type = item.IsDirectory ? ObjectType.Directory : item.IsSymbolicLink ? ObjectType.Link : ObjectType.File,
                Created = item.LastAccessTime
            };
        }

        /// <summary>
        /// Updates a listed descriptor after a download. A skipped descriptor returns null
        /// untouched. Otherwise the existence of localPath decides success or failure, and the same
        /// instance is returned.
        /// </summary>
        internal static FileDescriptor ToFileDescriptor(this FileDescriptor file, string localPath)
        {
            if (file.IsSkipped || file.IsSkippedByRule)
                return null;

            FileInfo fileInfo = new FileInfo(localPath);

            if (fileInfo.Exists)
            {
                file.IsDownload = true;
                file.IsSuccess = true;
                file.IsFailed = false;
                file.LocalPath = fileInfo.FullName;
            }
            else
            {
                file.IsDownload = false;
                file.IsSuccess = false;
                file.IsFailed = true;
                file.Exception = new FileNotFoundException($"File {fileInfo.FullName} was not download", fileInfo.FullName);
            }

            return file;
        }
    }
}
