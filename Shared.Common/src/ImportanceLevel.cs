namespace Shared.Common
{
    /// <summary>
    /// How grave a fault or a validation error is, from the least to the most. The default value,
    /// Low, is the one an exception report labels a warning; every other level is an error.
    /// </summary>
    public enum ImportanceLevel
    {
        Low = 0,
        Normal,
        Recomended,
        Mid,
        Medium,
        MEDIUM,
        High,
        Essential,
        Mandatory,
        Error,
        Severe,
        Breaking
    }
}
