/*
 * Checks that the local folder client copies files into its target folder and lists them. Each
 * test instance works under its own temporary root, made by the constructor and deleted with
 * everything in it by Dispose, so instances never see each other's files.
 */
using System;
using System.IO;
using System.Linq;
using Client.Core;
using Xunit;

namespace Tests.ClientCore
{
    /// <summary>
    /// The local folder client that backups and exports write through.
    /// </summary>
    public class LocalClientTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID in the folder name keeps parallel or repeated runs from colliding.
        /// </summary>
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "LocalClientTests_" + Guid.NewGuid().ToString("N"));

        public LocalClientTests()
        {
            Directory.CreateDirectory(Path.Combine(m_root, "target"));
        }

        public void Dispose()
        {
            Directory.Delete(m_root, true);
        }

        [Fact]
        public void UploadKeepsBothFilesOfOneNameAndReadFilesListsThem()
        {
            string source = Path.Combine(m_root, "backup.bak");
            File.WriteAllText(source, "rows");

            // The client writes only into the "target" subfolder; the source file sits beside it
            // in the root, so it is never listed among the uploads.
            using (var provider = new LocalClientProvider(LocalPathConfig.New(Path.Combine(m_root, "target"))))
            {
                PathConfigClient client = provider;
                Assert.True(client.Validate());

                FileDescriptor first = client.UploadFile(source);
                // Uploading the same source twice must not overwrite: the second copy gets a
                // different local path, and both still match the "*.bak" listing, giving a count
                // of 2.
                FileDescriptor second = client.UploadFile(source);

                Assert.NotEqual(first.LocalPath, second.LocalPath);
                var names = client.ReadFiles("*.bak").Select(f => f.LocalPath).OrderBy(n => n).ToList();
                Assert.Equal(2, names.Count);
                Assert.Equal("rows", File.ReadAllText(second.LocalPath));
            }
        }
    }
}
