/*
 * Runs the SFTP client end to end against a live server, reusing the host and credentials of the
 * FTP tests. Setup and teardown go through the Remote helper, which opens a short-lived SSH.NET
 * connection per call. The upload test traces name clashes through MoveFile. It also checks that a
 * download filtered by extension reports the non-matching file as skipped, rather than leaving it
 * out.
 */
using System;
using System.IO;
using System.Linq;
using Client.Core;
using Client.Provider;
using Client.SFTP;
using Renci.SshNet;
using Renci.SshNet.Common;
using Xunit;

namespace Tests.Clients
{
    /// <summary>
    /// The SFTP client, against the openssh-server that .ci/fileservers starts on 127.0.0.1:2222
    /// with the user clienttest.
    /// </summary>
    [Collection("File servers")]
    public class SFTPClientTests : IDisposable
    {
        private const int Port = 2222;

        private readonly string m_local = Path.Combine(Path.GetTempPath(), "SFTPClientTests_" + Guid.NewGuid().ToString("N"));
        private readonly string m_remote = "/home/clienttest/sftp_" + Guid.NewGuid().ToString("N");

        public SFTPClientTests()
        {
            Directory.CreateDirectory(m_local);
            // A unique remote folder per instance keeps test runs apart on the shared server.
            Remote(sftp => sftp.CreateDirectory(m_remote));
        }

        public void Dispose()
        {
            Directory.Delete(m_local, true);
            Remote(sftp =>
            {
                // Only regular files are deleted before the folder, because an SFTP
                // remove-directory request removes only an empty directory; the tests here make no
                // subfolders.
                foreach (var file in sftp.ListDirectory(m_remote).Where(f => f.IsRegularFile))
                {
                    sftp.DeleteFile(file.FullName);
                }
                sftp.DeleteDirectory(m_remote);
            });
        }

        /// <summary>
        /// Connects, runs the action, then disposes the connection, so no session outlives one
        /// setup or teardown step.
        /// </summary>
        private static void Remote(Action<SftpClient> action)
        {
            using (var sftp = new SftpClient(FTPClientTests.Host, Port, FTPClientTests.User, FTPClientTests.Password))
            {
                sftp.Connect();
                action(sftp);
            }
        }

        private string LocalFile(string name, string text)
        {
            string path = Path.Combine(m_local, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void UploadListMoveAndDownloadThroughTheProvider()
        {
            IPathConfig config = SFTPPathConfig.New(FTPClientTests.Host, Port, FTPClientTests.User, FTPClientTests.Password, m_remote, RemoteConnectionType.SFTP);
            Assert.True(config.ValidateConfig());

            using (var provider = config.GetClientProvider())
            {
                PathConfigClient client = provider;
                FileDescriptor first = client.UploadFile(LocalFile("backup.csv", "rows"));
                // The local backup.csv is rewritten, and the remote clash is resolved as
                // backup_1.csv, holding the nine bytes of "more rows".
                FileDescriptor second = client.UploadFile(LocalFile("backup.csv", "more rows"));
                client.UploadFile(LocalFile("notes.txt", "text"));

                Assert.Equal(m_remote + "/backup.csv", first.RemotePath);
                Assert.Equal(m_remote + "/backup_1.csv", second.RemotePath);
                Assert.Equal(9, second.Size);

                var csv = client.ReadFiles(".csv").Select(f => f.Name).OrderBy(n => n).ToList();
                Assert.Equal(new[] { "backup.csv", "backup_1.csv" }, csv);

                // Here MoveFile onto the taken backup.csv takes the next free suffix, _2; the
                // count of 3 shows nothing was overwritten.
                FileDescriptor moved = client.MoveFile(m_remote + "/notes.txt", m_remote + "/backup.csv");
                Assert.Equal(m_remote + "/backup_2.csv", moved.RemotePath);
                Assert.Equal(3, client.ReadFiles().Count);

                // Renaming onto the free name first.txt keeps that name unchanged.
                FileDescriptor renamed = client.RenameFile(m_remote + "/backup.csv", m_remote + "/first.txt");
                Assert.Equal(m_remote + "/first.txt", renamed.RemotePath);

                // The folder now holds backup_1.csv, backup_2.csv and first.txt. The two .csv
                // files are downloaded, and first.txt comes back as the single entry marked
                // skipped by the rule.
                var downloaded = client.DownloadFiles("csv");
                Assert.Single(downloaded, f => f.IsSkippedByRule);
                var files = downloaded.Where(f => f.IsDownload).OrderBy(f => f.Name).ToList();
                Assert.Equal(new[] { "backup_1.csv", "backup_2.csv" }, files.Select(f => f.Name));
                // After ordering by name, files[1] is backup_2.csv, the moved notes.txt, so it
                // reads "text".
                Assert.Equal("text", File.ReadAllText(files[1].LocalPath));
                Directory.Delete(Path.GetDirectoryName(files[1].LocalPath), true);
            }
        }

        [Fact]
        public void AWrongPasswordIsRefusedWhenTheClientIsMade()
        {
            IPathConfig config = SFTPPathConfig.New(FTPClientTests.Host, Port, FTPClientTests.User, "wrong", m_remote, RemoteConnectionType.SFTP);
            // Unlike FTP, a wrong SFTP password surfaces as a thrown SSH.NET authentication
            // exception from ValidateConfig rather than a false result.
            Assert.Throws<SshAuthenticationException>(() => config.ValidateConfig());
        }
    }
}
