using Shared.Common;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Family of a multi-biometric option line of a device; the label is the first part of the
    /// option's name (for example "MultiBioData" in "MultiBioDataSupport"); MultiBio lists the
    /// kinds of line (subtypes) each family has.
    /// </summary>
    public enum MultiBioType
    {
        None = 0,
        [Label("MultiBioData", typeof(MultiBio)), MultiBio(MultiBioSubType.Support, MultiBioSubType.Counters, MultiBioSubType.Summary)] BioData,
        [Label("MultiBioPhoto", typeof(MultiBio)), MultiBio(MultiBioSubType.Support, MultiBioSubType.Counters, MultiBioSubType.Summary)] BioPhoto,
        [Label("MultiBio", typeof(MultiBio)), MultiBio(MultiBioSubType.Version)] BioVersion,
        [Label("Fingerprint", typeof(MultiBio)), MultiBio(MultiBioSubType.Normal, MultiBioSubType.HardCoded)] Fingerprint,
        [Label("Face", typeof(MultiBio)), MultiBio(MultiBioSubType.Normal, MultiBioSubType.HardCoded)] Face,
        [Label("Hybrid", typeof(MultiBio)), MultiBio(MultiBioSubType.Counters)] Hybrid,
        [Label("Identification", typeof(MultiBio)), MultiBio(MultiBioSubType.Summary, MultiBioSubType.UserBio)] Identification,
        [Label("Match", typeof(MultiBio)), MultiBio(MultiBioSubType.SingleVersion)] Match,
    }
}
