namespace CommonData.Devices
{
    /// <summary>
    /// Validation returns a flag together with error text.
    /// </summary>
    public partial interface IAdjustableDST : IDaylightSavingTime
    {
        (bool IsValid, string Errors) Validation { get; }
    }
}
