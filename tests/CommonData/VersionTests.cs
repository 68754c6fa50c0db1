/*
 * Checks how firmware and protocol versions compare, how a placeholder version counts as default,
 * how a combined device version text splits into its parts, and which template versions a
 * fingerprint biometry accepts.
 */
using CommonData;
using CommonData.Devices;
using CommonData.PushSDK.BioData;
using Xunit;
using Version = CommonData.Devices.Version;

namespace Tests.CommonDataPart
{
    public class VersionTests
    {
        [Theory]
        [InlineData("10", "9.0", 1)]
        [InlineData("2.4.1", "2.4.0", 1)]
        [InlineData("2.4", "2.4.0", 0)]
        [InlineData("Ver 6.60 Apr 27 2019", "6.61", -1)]
        public void VersionsCompareByTheirNumber(string left, string right, int expected)
        {
            // Both sides are parsed the same way; in the last case the text around the number is
            // ignored, so 6.60 is compared with 6.61 and gives -1.
            var a = Version.CreateFullVersion(VersionType.Firmware, left);
            var b = Version.CreateFullVersion(VersionType.Firmware, right);

            // Only the sign of CompareTo is checked. "2.4" and "2.4.0" give 0, so a missing last
            // part compares as zero.
            Assert.Equal(expected, System.Math.Sign(a.CompareTo(b)));
            // The >= operator must agree with CompareTo: it is true for 1 and 0 and false for -1.
            Assert.Equal(expected >= 0, a >= b);
        }

        [Fact]
        public void PlaceholderVersionIsDefaultAndBelowAnyKnownOne()
        {
            var placeholder = Version.CreateFullVersion(VersionType.PushProtocol, "-1");
            var known = Version.CreateFullVersion(VersionType.PushProtocol, "2.4.0");

            Assert.True(placeholder.IsDefault());
            Assert.False(known.IsDefault());
            Assert.True(placeholder < known);
            Assert.True(known.IsBetween(Version.MinVersion, Version.MaxVersion));
        }

        [Fact]
        public void DeviceVersionSplitsFirmwareAndPushProtocol()
        {
            // The raw text "6.60_2.4.1" is split at the underscore: the firmware takes the left
            // part and the push protocol the right.
            var versions = DeviceVersion.Create("SN1", VersionType.Firmware, "6.60_2.4.1");

            Assert.Equal("6.60", versions.GetVersion(VersionType.Firmware).VersionRaw);
            Assert.Equal("2.4.1", versions.GetVersion(VersionType.PushProtocol).VersionRaw);
            // The text holds no server version, so that slot stays default.
            Assert.True(versions.IsDefault(VersionType.Server));
        }

        [Fact]
        public void BiometryRejectsATemplateVersionOutsideItsSupportedRange()
        {
            var fingerprint = Biometry.GetBiometry(BioDataType.Fingerprint);

            // 10.0 and 12 pass and 13.0 fails with a reason naming the field; a field name the
            // biometry does not know fails too.
            Assert.True(fingerprint.Validate("BioVersion", "10.0", out _));
            Assert.True(fingerprint.Validate("BioVersion", "12", out _));
            Assert.False(fingerprint.Validate("BioVersion", "13.0", out var reason));
            Assert.Contains("BioVersion", reason);
            Assert.False(fingerprint.Validate("No", "11", out _));
        }
    }
}
