/*
 * Describes fingerprint templates: the base Biometry gets the Fingerprint kind, and the overrides
 * give finger numbers (FingerType) as bio numbers, ZK as the only format, and versions 9, 10 and
 * 12.
 */
using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Represents a fingerprint biometry and its supported formats and versions.
    /// </summary>
    public class FingerprintBiometry : Biometry
    {
        /// <summary>
        /// Static and returned as the array itself, so every instance shares this one list of
        /// versions.
        /// </summary>
        static double[] supportedVersions = new double[] { 9.0, 10.0, 12.0 };
        BioFormatType[] supportedFormats = new[] { BioFormatType.ZK };

        public FingerprintBiometry() : base(BioDataType.Fingerprint) { }

        public override Type BioNumberType => typeof(FingerType);
        public override double[] SupportedVersions => supportedVersions;
        public override BioFormatType[] SupportedFormats => supportedFormats;
    }
}
