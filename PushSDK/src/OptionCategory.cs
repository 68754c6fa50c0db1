namespace PushSDK
{
    /// <summary>
    /// Defines available categories for PushSDK Options
    /// </summary>
    public enum OptionCategory
    {
        /// <summary>
        /// No option category specified.
        /// </summary>
        None,
        /// <summary>
        /// General Options.
        /// </summary>
        General,
        /// <summary>
        /// Network Options.
        /// </summary>
        Network,
        /// <summary>
        /// Version Options.
        /// </summary>
        Versions,
        /// <summary>
        /// Biometric Support Options.
        /// </summary>
        BioCapabilities,
        /// <summary>
        /// Biometric versions.
        /// </summary>
        BioVersions,
        /// <summary>
        /// Biometric counters.
        /// </summary>
        BioCounters,
        /// <summary>
        /// Biometric database capacity.
        /// </summary>
        BioLimits
    }
}
