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
        [Fact]
        public void FormatJoinsTheThreeGroupsUpperCaseWithDashes()
        {
            Assert.Equal("ABCDEFGH-IJKLMNOP-QRSTUVWX", Licence.Format(" abcdefgh", "IJKLMNOP ", "qrstuvwx"));
        }

        [Fact]
        public void ACodeIsRefusedWhenTheServerCannotBeReached()
        {
            var licence = new Licence(Apps.Enterprise);
            Assert.Equal(LicenceStatus.conexion, licence.Validate(Licence.Format("ABCDEFGH", "IJKLMNOP", "QRSTUVWX"), true));
            Assert.Equal(LicenceStatus.error, licence.Validate(Licence.Format("ABCDEFGH", "IJKLMNOP", "QRSTUVWX"), false));
        }

        [Fact]
        public void OfflineActivationRefusesACodeNotGivenForThisInstallation()
        {
            string serial = Licence.Format("ABCDEFGH", "IJKLMNOP", "QRSTUVWX");
            Assert.Equal(8, Licence.GetOfflineCode().Length);
            Assert.False(Licence.ValidateOffline(serial, "12345678"));
            Assert.False(Licence.ValidateOffline(serial, Licence.GetOfflineCode()));
            Assert.False(Licence.ValidateOffline(serial, ""));
        }

        [Fact]
        public void NeitherACodeNorADemoIsInstalledWhileTheServerRefuses()
        {
            var licence = new Licence(Apps.SmallBusiness);
            Assert.False(licence.Install(Licence.Format("ABCDEFGH", "IJKLMNOP", "QRSTUVWX")));
            Assert.False(licence.InstallDemo());
            Assert.False(File.Exists(licence.fileName));
            Assert.False(licence.Exists());
        }
    }
}
