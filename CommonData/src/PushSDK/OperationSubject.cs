using CommonData.PushSDK.BioData;

namespace CommonData.PushSDK
{
    /// <summary>
    /// What a logged operation touches; the biometric ones name their bio type.
    /// </summary>
    public enum OperationSubject
    {
        None = 0,
        Options,
        User,
        [BioData(BioDataType.Fingerprint)] Fingerprint,
        [BioData(BioDataType.Face)] Face,
    }
}
