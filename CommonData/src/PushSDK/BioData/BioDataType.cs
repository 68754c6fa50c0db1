namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Kind of biometric template, numbered as the push protocol's BIODATA "Type" field. Each kind
    /// names the class that validates it and the multi-biometric tables that carry it.
    /// </summary>
    public enum BioDataType
    {
        Undefined = 0,

        /// <summary>
        /// The protocol's type 0, which stands for every bio type (a query or deletion of all).
        /// </summary>
        Universal = Undefined,

        [BioDataConfiguration(BiometryTechnology.Fingerprint, typeof(FingerprintBiometry))]
        [BioSupport(MultiBioType.BioData)]
        Fingerprint = 1,

        [BioDataConfiguration(BiometryTechnology.NearInfrared, typeof(FaceBiometry))]
        [BioSupport(MultiBioType.BioData)]
        Face = 2,

        [BioDataConfiguration(typeof(VoiceprintBiometry))]
        [BioSupport(MultiBioType.None)]
        Voiceprint = 3,

        [BioDataConfiguration(typeof(RetinaBiometry))]
        [BioSupport(MultiBioType.None)]
        Retina = 5,

        [BioDataConfiguration(BiometryTechnology.NearInfrared, typeof(PalmprintBiometry))]
        [BioSupport(MultiBioType.BioData)]
        Palmprint = 6,

        [BioDataConfiguration(BiometryTechnology.NearInfrared, typeof(FingerVeinBiometry))]
        [BioSupport(MultiBioType.BioData)]
        FingerVein = 7,

        [BioDataConfiguration(BiometryTechnology.NearInfrared, typeof(PalmVeinBiometry))]
        [BioSupport(MultiBioType.BioData)]
        PalmVein = 8,

        [BioDataConfiguration(BiometryTechnology.VisibleLight, typeof(VisibleLightBiometry))]
        [BioSupport(MultiBioType.BioData, MultiBioType.BioPhoto)]
        VisibleLightFace = 9,

        /// <summary>
        /// The employee's photo, kept among the biometric rows; no template kind of the protocol
        /// (the backups' scripts leave it out for terminals that take no photos).
        /// </summary>
        UserPhoto = 10,

        /// <summary>
        /// The same kinds under the names that the templates of BrabeTro give them, with the same
        /// attributes, as a value may be named by either.
        /// </summary>
        [BioDataConfiguration(BiometryTechnology.Fingerprint, typeof(FingerprintBiometry))]
        [BioSupport(MultiBioType.BioData)]
        FINGERPRINT = Fingerprint,

        [BioDataConfiguration(BiometryTechnology.NearInfrared, typeof(FaceBiometry))]
        [BioSupport(MultiBioType.BioData)]
        FACE = Face,

        /// <summary>
        /// The names the biometric state rows of BrabeTro (BiometryDBManager) give them: the
        /// fingerprint templates, and two kinds kept beside them that are no templates of the
        /// protocol (numbered after the others, as the code does not give their numbers).
        /// </summary>
        [BioDataConfiguration(BiometryTechnology.Fingerprint, typeof(FingerprintBiometry))]
        [BioSupport(MultiBioType.BioData)]
        FP50 = Fingerprint,
        Number = 11,
        Hand = 12,
    }
}
