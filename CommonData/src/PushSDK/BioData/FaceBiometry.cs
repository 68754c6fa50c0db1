using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Represents a near-infrared face biometry and its supported formats and versions.
    /// </summary>
    public class FaceBiometry : Biometry
    {
        static double[] supportedVersions = new double[] { 7.0 };
        BioFormatType[] supportedFormats = new[] { BioFormatType.ZK };

        public FaceBiometry() : base(BioDataType.Face) { }

        public override Type BioNumberType => typeof(BioNumberType);
        public override double[] SupportedVersions => supportedVersions;
        public override BioFormatType[] SupportedFormats => supportedFormats;
    }
}
