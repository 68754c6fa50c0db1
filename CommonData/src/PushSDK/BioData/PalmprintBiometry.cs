using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Represents a palm print biometry and its supported formats and versions.
    /// </summary>
    public class PalmprintBiometry : Biometry
    {
        /// <summary>
        /// An empty version list makes MinVersion and MaxVersion fall back to Version.MinVersion
        /// and Version.MaxVersion, so the version validator accepts any value in that range.
        /// </summary>
        static double[] supportedVersions = new double[] { };
        BioFormatType[] supportedFormats = new[] { BioFormatType.Standard };

        /// <summary>
        /// Constructs a new instance of the <see cref="PalmprintBiometry"/> class.
        /// </summary>
        public PalmprintBiometry() : base(BioDataType.Palmprint) { }

        /// <summary>
        /// Determines the type of the bio number associated with the <see cref="PalmprintBiometry"/>.
        /// </summary>
        public override Type BioNumberType => typeof(HemisphereType);
        /// <summary>
        /// The array is shared by every instance, so changing its contents affects all palm
        /// biometries.
        /// </summary>
        public override double[] SupportedVersions => supportedVersions;
        public override BioFormatType[] SupportedFormats => supportedFormats;
    }
}
