using Shared.Common;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Second part of a multi-biometric option line: the label is a format that takes the type's
    /// label ("{0}Support" gives "MultiBioDataSupport"), and the type is the kind of value each bio
    /// type holds in it.
    /// </summary>
    public enum MultiBioSubType
    {
        None = 0,
        [Label("{0}Support", typeof(bool))] Support,
        [Label("{0}Version", typeof(double))] Version,
        [Label("{0}Count", typeof(int))] Counters,
        [Label("Max{0}Count", typeof(int))] Summary,
        [Label("{0}UserBio", typeof(int))] UserBio,
        [Label("{0}Normal", typeof(bool))] Normal,
        [Label("{0}HardCoded", typeof(int))] HardCoded,
        [Label("{0}SingleVersion", typeof(double))] SingleVersion,
    }
}
