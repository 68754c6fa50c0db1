/*
 * Checks that AtalayaSettings writes its link flag and address to its settings file, by setting
 * them, dropping the IniFiles cache and reading them again. The file is shared with real runs, so
 * the constructor saves its bytes and removes it. Dispose removes the test's copy and writes the
 * saved bytes back.
 */
using System;
using System.IO;
using TelneBex.Atalaya;
using Utils;
using Xunit;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The Atalaya link the activation form (frmActivateAtalaya) saves: it is kept on disk, so a
    /// later run reads it back.
    /// </summary>
    public class AtalayaSettingsTests : IDisposable
    {
        /// <summary>
        /// FilePath uses backslashes, which are turned into the platform's separator for the File
        /// calls; the cache is still keyed by FilePath as it stands.
        /// </summary>
        private readonly string m_file = AtalayaSettings.FilePath.Replace('\\', Path.DirectorySeparatorChar);
        private readonly byte[] m_saved;

        public AtalayaSettingsTests()
        {
            // Null when there was no file, so Dispose then leaves none behind.
            m_saved = File.Exists(m_file) ? File.ReadAllBytes(m_file) : null;
            Forget();
        }

        public void Dispose()
        {
            Forget();
            if (m_saved != null)
                File.WriteAllBytes(m_file, m_saved);
        }

        private void Forget()
        {
            IniFiles.Dispose(AtalayaSettings.FilePath);
            if (File.Exists(m_file))
                File.Delete(m_file);
        }

        [Fact]
        public void TheSavedLinkIsReadBackAfterTheCacheIsDropped()
        {
            // With the file removed and the cache dropped, the link starts off as false.
            Assert.False(AtalayaSettings.LinkedToAtalaya);

            AtalayaSettings.LinkedToAtalaya = true;
            AtalayaSettings.URL = "atalaya.company.example";
            IniFiles.Dispose(AtalayaSettings.FilePath);

            Assert.True(AtalayaSettings.LinkedToAtalaya);
            Assert.Equal("atalaya.company.example", AtalayaSettings.URL);
        }
    }
}
