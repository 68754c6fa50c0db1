/*
 * Runs the FTP client end to end against a live server, through its path config and provider. Each
 * instance gets a unique local folder and a unique remote folder, which the constructor creates
 * and Dispose removes, both through a direct FluentFTP connection rather than through the client
 * under test. The upload test then traces name clashes: a second upload, and a rename onto a taken
 * name, both gain a numbered suffix instead of overwriting.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Client.Core;
using Client.FTP;
using Client.Provider;
using FluentFTP;
using Xunit;

namespace Tests.Clients
{
    /// <summary>
    /// The FTP client that backups and exports write through, against the vsftpd that .ci/fileservers
    /// starts on 127.0.0.1:2121 with the user clienttest.
    /// Both client classes run one after the other: a download goes to a temporary folder named by
    /// the current second, which two downloads in the same second share.
    /// </summary>
    [Collection("File servers")]
    public class FTPClientTests : IDisposable
    {
        /// <summary>
        /// Internal so that the SFTP tests can reuse the same host and credentials.
        /// </summary>
        internal const string Host = "127.0.0.1";
        internal const string User = "clienttest";
        internal const string Password = "clienttest";
        private const int Port = 2121;

        private readonly string m_local = Path.Combine(Path.GetTempPath(), "FTPClientTests_" + Guid.NewGuid().ToString("N"));
        private readonly string m_remote = "/home/clienttest/ftp_" + Guid.NewGuid().ToString("N");

        public FTPClientTests()
        {
            Directory.CreateDirectory(m_local);
            // The remote folder is made with a separate FluentFTP client, so setup does not depend
            // on the code being tested.
            using (var ftp = new FtpClient(Host, new NetworkCredential(User, Password), Port))
            {
                ftp.Connect();
                ftp.CreateDirectory(m_remote);
            }
        }

        public void Dispose()
        {
            Directory.Delete(m_local, true);
            using (var ftp = new FtpClient(Host, new NetworkCredential(User, Password), Port))
            {
                ftp.Connect();
                ftp.DeleteDirectory(m_remote);
            }
        }

        /// <summary>
        /// Writing twice to the same name overwrites the local file, so each upload sends the
        /// latest text under the same file name.
        /// </summary>
        private string LocalFile(string name, string text)
        {
            string path = Path.Combine(m_local, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void UploadListRenameMoveAndDownloadThroughTheProvider()
        {
            IPathConfig config = FTPPathConfig.New(Host, Port, User, Password, m_remote, false);
            Assert.True(config.ValidateConfig());

            using (var provider = config.GetClientProvider())
            {
                PathConfigClient client = provider;
                FileDescriptor first = client.UploadFile(LocalFile("backup.csv", "rows"));
                // This is the same remote name as the first upload, so the client stores it as
                // backup_1.csv; its size is 9 because "more rows" is nine one-byte characters.
                FileDescriptor second = client.UploadFile(LocalFile("backup.csv", "more rows"));
                client.UploadFile(LocalFile("notes.txt", "text"));

                // LastError is passed as the failure message, so a failed upload shows the
                // client's own error.
                Assert.True(first.IsSuccess, client.LastError?.ToString());
                Assert.Equal(m_remote + "/backup.csv", first.RemotePath);
                Assert.Equal(m_remote + "/backup_1.csv", second.RemotePath);
                Assert.Equal(9, second.Size);

                // The filter ".csv" leaves out notes.txt, while the call with no filter lists all
                // three files.
                var csv = client.ReadFiles(".csv").Select(f => f.Name).OrderBy(n => n).ToList();
                Assert.Equal(new[] { "backup.csv", "backup_1.csv" }, csv);
                Assert.Equal(3, client.ReadFiles().Count);

                // Renaming notes.txt onto the taken name backup.csv does not replace that file;
                // the client picks the next free suffix, _2.
                FileDescriptor renamed = client.RenameFile(m_remote + "/notes.txt", m_remote + "/backup.csv");
                Assert.Equal(m_remote + "/backup_2.csv", renamed.RemotePath);
                // The null-conditional makes a null result fail the equality check instead of
                // throwing.
                FileDescriptor moved = client.MoveFile(m_remote + "/backup.csv", m_remote + "/first.txt");
                Assert.Equal(m_remote + "/first.txt", moved?.RemotePath);

                // backup.csv was moved to first.txt just before, so only backup_1.csv and
                // backup_2.csv match "csv".
                var downloaded = client.DownloadFiles("csv");
                Assert.Equal(new[] { "backup_1.csv", "backup_2.csv" }, downloaded.Select(f => Path.GetFileName(f.RemotePath)).OrderBy(n => n));
                Assert.All(downloaded, f => Assert.True(f.IsDownload && f.IsSuccess));
                // backup_2.csv is the renamed notes.txt, so its downloaded copy holds "text".
                string text = downloaded.Single(f => f.RemotePath.EndsWith("backup_2.csv")).LocalPath;
                Assert.Equal("text", File.ReadAllText(text));
                // The per-second download folder is removed so that later downloads do not find
                // these files in it.
                Directory.Delete(Path.GetDirectoryName(text), true);
            }
        }

        [Fact]
        public void AWrongPasswordFailsValidationAndKeepsTheError()
        {
            // With a bad password, Validate returns false and keeps the error instead of throwing,
            // and ReadFiles then gives null rather than an empty list.
            using (var provider = FTPPathConfig.New(Host, Port, User, "wrong", m_remote, false).GetClientProvider())
            {
                PathConfigClient client = provider;
                Assert.False(client.Validate());
                Assert.NotNull(client.LastError);
                Assert.Null(client.ReadFiles());
            }
        }
    }
}
