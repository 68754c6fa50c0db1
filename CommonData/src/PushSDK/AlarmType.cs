namespace CommonData.PushSDK
{
    /// <summary>
    /// Alarm a device reports.
    /// </summary>
    public enum AlarmType
    {
        None = 0,
        Tamper,
        DoorOpenedForced,
        DoorOpenTimeout,
        Duress,
        Unknown = 99,
    }
}
