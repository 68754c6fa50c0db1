using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Represents a retina biometry and its supported formats and versions.
    /// </summary>
    public class RetinaBiometry : Biometry
    {
        /// <summary>
        /// The single version 1 makes both bounds 1.0, so only that version passes.
        /// </summary>
        static double[] supportedVersions = new double[] { 1 };
        BioFormatType[] supportedFormats = new[] { BioFormatType.Standard };

        /// <summary>
        /// Constructs a new instance of the <see cref="RetinaBiometry"/> class.
        /// </summary>
        public RetinaBiometry() : base(BioDataType.Retina) { }

        /// <summary>
        /// Determines the type of the bio number associated with the <see cref="RetinaBiometry"/>.
        /// </summary>
        public override Type BioNumberType => typeof(HemisphereType);
        /// <summary>
        /// The array is shared by every instance of the retina biometry.
        /// </summary>
        public override double[] SupportedVersions => supportedVersions;
        public override BioFormatType[] SupportedFormats => supportedFormats;
    }
}
