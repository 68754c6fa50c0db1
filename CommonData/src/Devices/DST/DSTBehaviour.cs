namespace CommonData.Devices.DST
{
    /// <summary>
    /// How a device's daylight saving time is managed. Read from configuration by name
    /// (ConditionalBehaviours), where ServerWay (1) is the fallback. The older names stand for the
    /// same modes: ServerForce is ServerWay, ClientForce is ClientWay, DisableDST is Disabled and
    /// UseTimeZone is UsingTimeZone, which is ServerWay.
    /// </summary>
    public enum DSTBehaviour
    {
        None = 0,
        ServerWay = 1,
        ClientWay = 2,
        ManageDSTByClient = 3,
        UsingDST = 5,
        Disabled = 6,
        AddHour = 7,
        OperationSystem = 8,

        ServerForce = ServerWay,
        ClientForce = ClientWay,
        DisableDST = Disabled,
        // The server keeps the time: the terminal runs on the plain offset the server gives it
        // (the standalone SDK's configuration says ServerWay, its handlers UseTimeZone).
        UsingTimeZone = ServerWay,
        UseTimeZone = UsingTimeZone,
    }
}
