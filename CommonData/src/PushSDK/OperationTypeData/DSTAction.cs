namespace CommonData.PushSDK.OperationTypeData
{
    /// <summary>
    /// Why a UTC/DST setting is sent or computed.
    /// </summary>
    public enum DSTAction
    {
        None = 0,
        Set,
        Unset,
        Update,
        On,
        Off,
        Push,
        Alert,
        AutoNone,
        ChangeDST,
        CommDevice,
        PollingHTTP,
        SaveCommandInDb,
    }
}
