/*
 * Exercises Licence against a licence server that cannot be reached, and checks that the configs
 * of the built Installer and Uninstaller point to it. Every online path is expected to fail, and a
 * failure must leave nothing installed.
 */
using System;
using System.IO;
using Licences;
using Xunit;

namespace Tests.Installer
{
    /// <summary>
    /// The licence check the Installer's code pages go through. The licence server is not here:
    /// the tests' config points it at this machine, where nothing listens, so it always refuses.
    /// </summary>
    public class LicenceTests
    {
        /// <summary>The built Installer's and Uninstaller's own config, read in a domain of theirs as Licences.HTTP reads it.</summary>
        [Theory]
        [InlineData("Installer.exe")]
        [InlineData("Uninstaller.exe")]
        public void TheBuiltProgramsAskTheLicenceServerOnThisMachine(string program)
        {
            // The executables are looked for beside the assembly that holds WizardPage2.
            string exe = Path.Combine(Path.GetDirectoryName(typeof(global::Installer.WizardPage2).Assembly.Location), program);
            // A separate domain is given the program's own .config, so ConfigurationManager reads
            // that file instead of the test host's.
            AppDomain domain = AppDomain.CreateDomain(program, null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(exe), ConfigurationFile = exe + ".config" });
            try
            {
                // The setting is read inside that domain and returned as a string through SetData.
                domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("LicenceServer", System.Configuration.ConfigurationManager.AppSettings["LicenceServer"]));
                Assert.Equal("http://127.0.0.1:9/api/", domain.GetData("LicenceServer"));
            }
            finally
            {
                // Unloading in finally frees the domain even when the assertion fails.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void FormatJoinsTheThreeGroupsUpperCaseWithDashes()
        {
            // Each group is trimmed and upper-cased before the groups are joined.
            Assert.Equal("ABCDEFGH-IJKLMNOP-QRSTUVWX", Licence.Format(" abcdefgh", "IJKLMNOP ", "qrstuvwx"));
        }

        [Fact]
        public void ACodeIsRefusedWhenTheServerCannotBeReached()
        {
            var licence = new Licence(Apps.Enterprise);
            // The flag decides which failure is reported: conexion when true, error when false.
            Assert.Equal(LicenceStatus.conexion, licence.Validate(Licence.Format("ABCDEFGH", "IJKLMNOP", "QRSTUVWX"), true));
            Assert.Equal(LicenceStatus.error, licence.Validate(Licence.Format("ABCDEFGH", "IJKLMNOP", "QRSTUVWX"), false));
        }

        [Fact]
        public void OfflineActivationRefusesACodeNotGivenForThisInstallation()
        {
            string serial = Licence.Format("ABCDEFGH", "IJKLMNOP", "QRSTUVWX");
            Assert.Equal(8, Licence.GetOfflineCode().Length);
            Assert.False(Licence.ValidateOffline(serial, "12345678"));
            // Even this installation's own code does not activate the serial.
            Assert.False(Licence.ValidateOffline(serial, Licence.GetOfflineCode()));
            Assert.False(Licence.ValidateOffline(serial, ""));
        }

        [Fact]
        public void NeitherACodeNorADemoIsInstalledWhileTheServerRefuses()
        {
            var licence = new Licence(Apps.SmallBusiness);
            Assert.False(licence.Install(Licence.Format("ABCDEFGH", "IJKLMNOP", "QRSTUVWX")));
            Assert.False(licence.InstallDemo());
            // A failed install leaves no licence file behind.
            Assert.False(File.Exists(licence.fileName));
            Assert.False(licence.Exists());
        }
    }
}
