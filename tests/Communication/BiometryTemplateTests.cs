/*
 * Builds finger and face templates and converts each to a biometry record. Each record is parsed
 * through its ISDKParseable views into the unified entity and the device entity. The tests also
 * check which device view a record of each kind can parse.
 */
using BrabeTro;
using CommonData;
using CommonData.PushSDK.BioData;
using Xunit;

namespace Tests.Communication
{
    /// <summary>
    /// The conversions of BrabeTro's templates, on which the biometry sent to and read from the terminals rests:
    /// an enrolled finger or face becomes a biometry record, and that record the entities the terminals take.
    /// </summary>
    public class BiometryTemplateTests
    {
        [Fact]
        public void AnEnrolledFingerBecomesAFingerprintRecordWithItsFingerAndNormalisedVersion()
        {
            // The version "10" passed in is normalised to "10.0", which both the template and the
            // unified record then show.
            var finger = new FingerprintTemplate((int)FingerType.Right_ForeFinger, "TPL", "0042", "10");

            BiometryTemplate biometry = finger.ToBiometry();
            var unified = ((ISDKParseable<UnifiedBioData>)biometry).ParseEntity();

            Assert.Equal("10.0", finger.BiokeyVersion);
            Assert.Equal((int)BioDataType.Fingerprint, biometry.Tipo);
            Assert.Equal("0042", unified.EmployeeID);
            Assert.Equal(BioDataType.Fingerprint, unified.BioType);
            Assert.Equal((int)FingerType.Right_ForeFinger, unified.BioNumber.GetHashCode());
            // A fingerprint record carries index 0.
            Assert.Equal(0, unified.Index);
            Assert.Equal("10.0", unified.BioVersion.VersionRaw);
            Assert.Equal("TPL", unified.Template);
            Assert.True(((ISDKParseable<CommonData.PushSDK.Fingerprint>)biometry).CanParse());
            Assert.False(((ISDKParseable<CommonData.PushSDK.Face>)biometry).CanParse());
            var device = ((ISDKParseable<CommonData.PushSDK.Fingerprint>)biometry).ParseEntity();
            // FingerprintSize is the template text's length: "TPL" has 3 characters, so "3".
            Assert.Equal("3", device.FingerprintSize);
            Assert.Equal("TPL", device.Template);
        }

        [Fact]
        public void AFaceBecomesAFaceRecordWhoseIdIsTheIndex()
        {
            // The face's index 5 becomes the device entity's FID "5", and its size 4 is carried
            // over as given.
            BiometryTemplate biometry = new FaceTemplate("0042", 5, "FACE", 4).ToBiometry();

            Assert.True(((ISDKParseable<CommonData.PushSDK.Face>)biometry).CanParse());
            Assert.False(((ISDKParseable<CommonData.PushSDK.Fingerprint>)biometry).CanParse());
            var face = ((ISDKParseable<CommonData.PushSDK.Face>)biometry).ParseEntity();
            Assert.Equal("5", face.FID);
            Assert.Equal(4, face.Size);
            Assert.Equal(BioDataType.Face, ((ISDKParseable<UnifiedBioData>)biometry).ParseEntity().BioType);
        }

        [Theory]
        [InlineData("TPL", "10", "10.0", true)]
        [InlineData("TPL", "10", "9", false)]
        [InlineData("", "10", "10", false)]
        [InlineData("TPL", "10", "", false)]
        public void AFingerFitsAReaderOnlyOfTheSameAlgorithmVersion(string template, string version, string readerVersion, bool valid)
        {
            // The template fits only when it and the reader version are both non-empty and the
            // versions match once normalised: "10" fits "10.0" but not "9".
            Assert.Equal(valid, new FingerprintTemplate(1, template, "1", version).Valid(readerVersion));
        }
    }
}
