namespace CommonData.EnterpriseRepository
{
    /// <summary>
    /// Field that a device command carries a value for (DeviceCommandField).
    /// </summary>
    public enum CommandField
    {
        EmployeeId = 0,
        CardId,
        PasswordId,
        FingerId,
        EventId,
        BiokeyVersion,
        LoginMethodCombination,
        Protocol,
    }
}
