using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Represents a finger vein biometry and its supported formats and versions.
    /// </summary>
    public class FingerVeinBiometry : Biometry
    {
        static double[] supportedVersions = new double[] {  };
        BioFormatType[] supportedFormats = new[] { BioFormatType.ZK };

        public FingerVeinBiometry() : base(BioDataType.FingerVein) { }

        public override Type BioNumberType => typeof(FingerType);
        public override double[] SupportedVersions => supportedVersions;
        public override BioFormatType[] SupportedFormats => supportedFormats;
    }
}
