/*
 * Wraps a FluentFTP client so the shared path-client operations (list, read, download, upload,
 * move, rename) work against the one remote folder named in an FTPPathConfig. The constructor
 * first settles the connection settings, either by probing the server's auto-detected profiles or
 * from fixed defaults, and then builds the single FtpClient that every operation reuses. Each
 * public operation connects, does its work, stores any exception in LastError instead of throwing,
 * and disconnects. Operations that call ReadFile pass disconnect=false so that the read shares the
 * caller's open connection. FtpLogger forwards library log entries at or above a severity
 * threshold to the application log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Client.Core;
using FluentFTP;
using FluentFTP.Rules;
using Shared.Common.Extensions;
using FtpClient = FluentFTP.FtpClient;

namespace Client.FTP
{
    public class FTPClient : PathConfigClient
    {
        /// <summary>
        /// Threshold read by FtpLogger: entries below it are dropped.
        /// </summary>
        internal static FtpTraceLevel MinTraceLevel { get; }
        /// <summary>
        /// Copied into both the auto-detected and the default FtpConfig built in CreateConfig.
        /// </summary>
        private const int RetryAttemps = 3;
        /// <summary>
        /// One logger, created in the static constructor, shared by every FTPClient and by the
        /// probing client in CreateConfig.
        /// </summary>
        private static IFtpLogger Logger;

        /// <summary>
        /// Profiles returned by auto-detection; this stays null when Autodetect is off.
        /// </summary>
        private List<FtpProfile> m_profiles;
        /// <summary>
        /// Profile that connected while probing; InstanceClient takes its encoding from here, and
        /// null means library defaults.
        /// </summary>
        private FtpProfile m_selectedProfile;
        private FtpConfig m_ftpConfig;

        /// <summary>
        /// Long-lived client reused across operations; Connect and Disconnect toggle its connection
        /// rather than recreating it.
        /// </summary>
        private FtpClient m_client;

        internal FTPPathConfig Config => (FTPPathConfig) m_config;

        static FTPClient()
        {
            Logger = new FtpLogger();
            MinTraceLevel = FtpTraceLevel.Warn;
        }

        /// <summary>
        /// Order matters: CreateConfig must fill m_ftpConfig and m_selectedProfile before
        /// InstanceClient hands them to the FtpClient.
        /// </summary>
        internal FTPClient(FTPPathConfig config) : base(config)
        {
            CreateConfig();
            InstanceClient();
        }

        private void CreateConfig()
        {
            if (Config.Autodetect)
            {
                // Throwaway client used only for probing; it is disposed when the block ends and
                // is separate from m_client.
                using (var ftp = new FtpClient(Config.Host, new NetworkCredential(Config.User, Config.Password),
                    Config.Port, null, Logger))
                {
                    try
                    {
                        m_profiles = ftp.AutoDetect(false, false);
                        // The loop does not stop at the first success: each profile that connects
                        // overwrites the earlier choice, so the last profile that connects is
                        // kept.
                        foreach (var profile in m_profiles)
                        {
                            var connected = false;
                            try
                            {
                                ftp.Connect(profile);

                                connected = true;
                            }
                            catch (Exception)
                            {
                                // A failed connection only skips that profile; its exception is
                                // not stored in LastError.
                                connected = false;
                            }
                            finally
                            {
                                if (connected)
                                {
                                    m_selectedProfile = profile;
                                    m_ftpConfig = new FtpConfig
                                    {
                                        EncryptionMode = m_selectedProfile.Encryption,
                                        SslProtocols = m_selectedProfile.Protocols,
                                        DataConnectionType = m_selectedProfile.DataConnection,
                                        RetryAttempts = RetryAttemps
                                    };
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // If AutoDetect itself throws, m_ftpConfig stays null and the defaults
                        // below apply.
                        LastError = e;
                    }
                }
            }

            // Reached when Autodetect is off, detection threw, or no profile connected. FTPS maps
            // to implicit TLS, any other type lets the library choose (Auto), and data connections
            // use auto passive mode.
            if (m_ftpConfig == null)
            {
                m_ftpConfig = new FtpConfig
                {
                    EncryptionMode = Config.ConnectionType == RemoteConnectionType.FTPS
                        ? FtpEncryptionMode.Implicit
                        : FtpEncryptionMode.Auto,
                    DataConnectionType = FtpDataConnectionType.AutoPassive,
                    RetryAttempts = RetryAttemps
                };
            }
        }

        private void InstanceClient()
        {
            m_client = new FtpClient(Config.Host, new NetworkCredential(Config.User, Config.Password), Config.Port, m_ftpConfig, Logger);
            // Keeps the library's default encoding unless a detected profile supplied one.
            m_client.Encoding = m_selectedProfile?.Encoding ?? m_client.Encoding;
        }

        /// <summary>
        /// Returns true without reconnecting when already connected, so nested calls such as
        /// ReadFile from UploadFile reuse the open connection.
        /// </summary>
        protected override bool Connect()
        {
            if (m_client.IsConnected)
            {
                return true;
            }

            try
            {
                m_client.Connect();
                return true;
            }
            catch (Exception e)
            {
                LastError = e;
                return false;
            }
        }

        /// <summary>
        /// Mirrors Connect: returns true when already disconnected and false only if Disconnect
        /// throws.
        /// </summary>
        protected override bool Disconnect()
        {
            if (!m_client.IsConnected)
            {
                return true;
            }

            try
            {
                m_client.Disconnect();
                return true;
            }
            catch (Exception e)
            {
                LastError = e;
                return false;
            }
        }

        /// <summary>
        /// Lists only plain files (no folders or links) directly under Config.FullPath. Returns
        /// null if connecting or listing fails, with the cause in LastError. An empty list means
        /// nothing matched.
        /// </summary>
        public override List<FileDescriptor> ReadFiles(params string[] extensions)
        {
            List<FileDescriptor> list = null;
            if (Connect())
            {
                try
                {
                    var items = m_client.GetListing(Config.FullPath);
                    items = items.Where(f => f.Type == FtpObjectType.File).ToArray();

                    if (extensions != null && extensions.Any())
                    {
                        // Path.GetExtension keeps the dot and the comparison is exact, so
                        // extensions must be given like ".csv". ".CSV" would not match "a.csv".
                        items = items.Where(f => extensions.Contains(Path.GetExtension(f.Name))).ToArray();
                    }

                    list = items.ToFileDescriptors();
                }
                catch (Exception e)
                {
                    LastError = e;
                }

                Disconnect();
            }

            return list;
        }

        /// <summary>
        /// With disconnect=false the connection stays open for a caller that disconnects itself.
        /// </summary>
        public override FileDescriptor ReadFile(string filePath, bool disconnect)
        {
            FileDescriptor file = null;
            if (Connect())
            {
                try
                {
                    var item = m_client.GetObjectInfo(filePath);
                    // A missing remote object yields an Unsuccess descriptor rather than null.
                    // Null comes back only when connecting fails or the lookup throws.
                    if (item == null)
                    {
                        file = FileDescriptor.Unsuccess(filePath);
                    }
                    else
                    {
                        file = item.ToFileDescriptor();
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

            return file;
        }

        public override List<FileDescriptor> DownloadFiles(params string[] extensions)
        {
            List<FileDescriptor> list = null;
            if (Connect())
            {
                try
                {
                    // Each call downloads into a new temp folder named by the current Unix time in
                    // seconds, so two calls within the same second share one folder.
                    var time = HiResDateTime.UnixNowSeconds;
                    var localPath = Path.Combine(Path.GetTempPath(), time.ToString());
                    Directory.CreateDirectory(localPath);

                    // With no extensions the rule list is null and the whole folder is downloaded.
                    // Otherwise an FtpFileExtensionRule created with true limits the download to
                    // those extensions.
                    var rules = extensions != null && extensions.Any() ? new List<FtpRule>() : null;
                    rules?.Add(new FtpFileExtensionRule(true, extensions));

                    // Local files that already exist are skipped. The mapper drops skipped
                    // results, so the list holds only transferred or failed files, described by
                    // their local paths.
                    var results = m_client.DownloadDirectory(localPath, Config.FullPath, FtpFolderSyncMode.Update, FtpLocalExists.Skip, FtpVerify.Retry, rules);
                    list = results.ToFileDescriptors(true);
                }
                catch (Exception e)
                {
                    LastError = e;
                }

                Disconnect();
            }

            return list;
        }

        public override FileDescriptor UploadFile(string filePath)
        {
            FileDescriptor file = null;
            if (Connect())
            {
                var fileName = Path.GetFileName(filePath);
                // Target is the configured folder plus the local file name, as adjusted by
                // ApplyPathCollisionCriteria.
                var remoteFilePath = ApplyPathCollisionCriteria(Path.Combine(Config.FullPath, fileName));
                FtpStatus status;
                try
                {
                    // With FtpRemoteExists.Skip an existing remote file is left untouched.
                    status = m_client.UploadFile(filePath, remoteFilePath, FtpRemoteExists.Skip, false, FtpVerify.Retry);
                }
                catch (Exception e)
                {
                    status = FtpStatus.Failed;
                    LastError = e;
                }

                // Only Failed maps to an Unsuccess descriptor. Success and Skipped both read the
                // remote file to fill in its details.
                if (status == FtpStatus.Failed)
                {
                    file = FileDescriptor.Unsuccess(remoteFilePath);
                }
                else
                {
                    // Passes false so the connection stays open until the Disconnect below.
                    file = ReadFile(remoteFilePath, false);
                }

                Disconnect();
            }

            return file;
        }

        public override FileDescriptor MoveFile(string source, string destination)
        {
            FileDescriptor file = null;
            if (Connect())
            {
                bool moveful;
                try
                {
                    // Inside the try, so an exception from ApplyPathCollisionCriteria is also
                    // stored in LastError.
                    destination = ApplyPathCollisionCriteria(destination);
                    // When MoveFile returns false without throwing, nothing is read back and null
                    // is returned.
                    moveful = m_client.MoveFile(source, destination, FtpRemoteExists.Skip);
                }
                catch (Exception e)
                {
                    moveful = false;
                    LastError = e;
                }

                if (moveful)
                {
                    // The source is gone once moved, so the result is read back from the
                    // destination, as the other clients do.
                    file = ReadFile(destination, false);
                }

                Disconnect();
            }

            return file;
        }

        public override FileDescriptor RenameFile(string source, string destination)
        {
            FileDescriptor file = null;
            if (Connect())
            {
                // Rename returns nothing, so success is assumed unless it throws.
                var renamed = true;
                try
                {
                    destination = ApplyPathCollisionCriteria(destination);
                    m_client.Rename(source, destination);
                }
                catch (Exception e)
                {
                    renamed = false;
                    LastError = e;
                }

                if (renamed)
                {
                    file = ReadFile(destination, false);
                }

                Disconnect();
            }

            return file;
        }

        public override bool Validate()
        {
            // Both steps must succeed. The && short-circuits, so Disconnect is not attempted when
            // Connect fails.
            return Connect() && Disconnect();
        }

        protected override string ValidatePath(string filePath)
        {
            // For example "in\sub\a.txt" becomes "in/sub/a.txt", since FTP paths use forward
            // slashes.
            return filePath.Replace('\\', '/');
        }

        /// <summary>
        /// After this call m_client is null, so no other operation may follow. A second Dispose
        /// finds m_client null and only clears the fields again.
        /// </summary>
        public override void Dispose()
        {
            if (m_client != null && m_client.IsConnected)
            {
                m_client.Disconnect();
            }

            m_profiles?.Clear();

            m_profiles = null;
            m_selectedProfile = null;
            m_ftpConfig = null;

            m_client?.Dispose();
            m_client = null;
        }
    }

    internal class FtpLogger : IFtpLogger
    {
        public void Log(FtpLogEntry entry)
        {
            // Severities below MinTraceLevel (Warn), such as Info or Verbose, return here without
            // logging.
            if (entry.Severity < FTPClient.MinTraceLevel)
                return;
            var newLine = Environment.NewLine;
            // Three parts, built from the severity, the message and the exception text, are joined
            // with the platform newline before logging.
            var message = new[]
            {
                $"Severity: {entry.Severity}",
                entry.Message.IfNullAndQuoted("Message: "),
                (entry.Exception != null).IfNullAndQuoted(entry.Exception?.ExceptionToString() ?? "", "", "Error: ")
            };
            string.Join(newLine, message).HighlightedPathClient().LogInfo();
        }
    }
}
