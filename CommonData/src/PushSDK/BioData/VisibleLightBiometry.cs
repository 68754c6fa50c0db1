using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Represents a visible light biometry and its supported formats and versions.
    /// </summary>
    public class VisibleLightBiometry : Biometry
    {
        /// <summary>
        /// An empty version list leaves the version bounds open.
        /// </summary>
        static double[] supportedVersions = new double[] { };
        BioFormatType[] supportedFormats = new[] { BioFormatType.Standard };

        /// <summary>
        /// Constructs a new instance of the <see cref="VisibleLightBiometry"/> class.
        /// </summary>
        public VisibleLightBiometry() : base(BioDataType.VisibleLightFace) { }

        /// <summary>
        /// Determines the type of the bio number associated with the <see cref="VisibleLightBiometry"/>.
        /// </summary>
        public override Type BioNumberType => typeof(BioNumberType);
        /// <summary>
        /// The array is shared by every instance of the visible-light biometry.
        /// </summary>
        public override double[] SupportedVersions => supportedVersions;
        public override BioFormatType[] SupportedFormats => supportedFormats;
    }
}
