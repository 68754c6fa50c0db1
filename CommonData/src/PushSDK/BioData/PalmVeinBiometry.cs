using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Represents a palm vein biometry and its supported formats and versions.
    /// </summary>
    public class PalmVeinBiometry : Biometry
    {
        static double[] supportedVersions = new double[] {  };
        BioFormatType[] supportedFormats = new[] { BioFormatType.ZK };

        public PalmVeinBiometry() : base(BioDataType.PalmVein) { }

        public override Type BioNumberType => typeof(HemisphereType);
        public override double[] SupportedVersions => supportedVersions;
        public override BioFormatType[] SupportedFormats => supportedFormats;
    }
}
