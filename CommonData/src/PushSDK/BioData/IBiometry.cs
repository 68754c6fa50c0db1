namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// A biometric kind that checks the fields of its templates.
    /// </summary>
    public interface IBiometry
    {
        BioDataType BioType { get; }

        /// <summary>
        /// Checks one field, by its protocol label; on failure validationResult says why.
        /// </summary>
        bool Validate(string label, string value, out string validationResult);
    }
}
