using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Represents a voice print biometry and its supported formats and versions.
    /// </summary>
    public class VoiceprintBiometry : Biometry
    {
        /// <summary>
        /// An empty version list makes MinVersion and MaxVersion fall back to Version.MinVersion
        /// and Version.MaxVersion.
        /// </summary>
        static double[] supportedVersions = new double[] { };
        BioFormatType[] supportedFormats = new[] { BioFormatType.Standard };

        /// <summary>
        /// Constructs a new instance of the <see cref="VoiceprintBiometry"/> class.
        /// </summary>
        public VoiceprintBiometry() : base(BioDataType.Voiceprint) { }

        /// <summary>
        /// Determines the type of the bio number associated with the <see cref="VoiceprintBiometry"/>.
        /// </summary>
        public override Type BioNumberType => typeof(BioNumberType);
        /// <summary>
        /// The array is shared by every instance, so changing its contents affects all voice
        /// biometries.
        /// </summary>
        public override double[] SupportedVersions => supportedVersions;
        public override BioFormatType[] SupportedFormats => supportedFormats;
    }
}
