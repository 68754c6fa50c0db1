/*
 * Tests IniFiles, which keeps one in-memory copy of each INI file keyed by its path. Reads and
 * writes go to that copy, and IniFiles.Dispose drops it so the next read loads the file again.
 * Dropping the cache between writing and reading is what proves a value reached the disk and not
 * just the cache. UserSettings is tested on its own fixed file through the same cache.
 */
using System;
using System.IO;
using Utility.UserSettings;
using Utils;
using Xunit;

namespace Tests.Utils
{
    /// <summary>
    /// The INI files that hold the connection and the user settings: one cached copy per path,
    /// written to disk by WriteFile.
    /// </summary>
    public class IniFilesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, and the
        /// file doesn't exist until something writes it.
        /// </summary>
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "IniFilesTests_" + Guid.NewGuid().ToString("N"), "Conexion.ini");

        /// <summary>
        /// Drops both cached copies before deleting the files, so a later test can't read a cached
        /// copy of a file that is gone.
        /// </summary>
        public void Dispose()
        {
            IniFiles.Dispose(m_file);
            IniFiles.Dispose(UserSettings.UserSettingsFile);
            File.Delete(UserSettings.UserSettingsFile);
            if (Directory.Exists(Path.GetDirectoryName(m_file)))
            {
                Directory.Delete(Path.GetDirectoryName(m_file), true);
            }
        }

        [Fact]
        public void AKeyWrittenNowIsReadBackFromDiskAndMissingOnesGiveTheDefault()
        {
            Assert.Equal("none", IniFiles.ReadKey(m_file, "TipoConexion", "Usuario", "none"));

            // The true argument writes the file at once; without it, as the next test shows, the
            // change stays in the cache.
            IniFiles.WriteKey(m_file, "TipoConexion", "Usuario", "admin", true);
            IniFiles.Dispose(m_file);

            Assert.Equal("admin", IniFiles.ReadKey(m_file, "TipoConexion", "Usuario"));
            // A missing key with no default gives an empty text.
            Assert.Equal("", IniFiles.ReadKey(m_file, "TipoConexion", "Login"));
            Assert.Equal("1", IniFiles.ReadKey(m_file, "Empresa", "Codigo", "1"));
        }

        [Fact]
        public void ChangesStayInMemoryUntilWriteFileWhichDropsRemovedAndEmptySections()
        {
            // The removed section holds a long value on purpose. If the rewritten file were
            // shorter than the old one and not cut to size, the old tail would still show up in
            // the text.
            File.WriteAllLines(CreateFolder(), new[] { "[Empresa]", "Codigo=0001", "[Old]", "Key=a long value that must not stay behind" });

            IniFiles.WriteKey(m_file, "Empresa", "Nombre", "Acme");
            IniFiles.RemoveSection(m_file, "Old");
            Assert.Equal("Acme", IniFiles.ReadKey(m_file, "Empresa", "Nombre"));
            // The cache already has the new key, but the file won't have it until WriteFile.
            Assert.DoesNotContain("Acme", File.ReadAllText(m_file));

            IniFiles.WriteFile(m_file);
            IniFiles.Dispose(m_file);

            string text = File.ReadAllText(m_file);
            Assert.DoesNotContain("Old", text);
            Assert.DoesNotContain("behind", text);
            Assert.Equal("0001", IniFiles.ReadKey(m_file, "Empresa", "Codigo"));
            Assert.Equal("Acme", IniFiles.ReadKey(m_file, "Empresa", "Nombre"));
        }

        [Fact]
        public void UserSettingsFallBackToEnglishAndKeepWhatIsSet()
        {
            // Removing the file and its cached copy makes Language fall back to its default.
            File.Delete(UserSettings.UserSettingsFile);
            IniFiles.Dispose(UserSettings.UserSettingsFile);
            Assert.Equal("en", UserSettings.Language);

            UserSettings.LastUser = "admin";
            UserSettings.Language = "es";
            // Setting the properties must already have written the file, since the cache is
            // dropped before they are read back.
            IniFiles.Dispose(UserSettings.UserSettingsFile);

            Assert.Equal("es", UserSettings.CurrentCulture.Name);
            Assert.Equal("admin", UserSettings.LastUser);
        }

        /// <summary>
        /// Creates the temp folder so File.WriteAllLines can create the file in it, and returns the
        /// file path.
        /// </summary>
        private string CreateFolder()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(m_file));
            return m_file;
        }
    }
}
