namespace CommonData.Devices
{
    /// <summary>
    /// Validation returns a flag together with error text.
    /// </summary>
    public interface IAdjustableDST : IDaylightSavingTime
    {
        (bool result, string error) Validation { get; }
    }
}
