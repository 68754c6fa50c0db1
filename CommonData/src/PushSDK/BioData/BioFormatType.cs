namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Template format of the push protocol's BIODATA "Format" field: 0 is the maker's own (ZK), 1
    /// a standard one. Propietary and ZKTECO are the names the standalone readers use for their
    /// own templates; each member keeps a number of its own, since the format is validated by
    /// number.
    /// </summary>
    public enum BioFormatType
    {
        ZK = 0,
        Standard = 1,
        Propietary = 2,
        ZKTECO = 3,
    }
}
