namespace CommonData.Devices
{
    public enum ConnectionType
    {
        /// <summary>
        /// Protocol used to talk to a device; the values may be stored, so do not renumber them.
        /// </summary>
        ZKSDK = 0,
        PushSDK = 1,
        ZKProto = 2,
        Mobile = 3,
        Reader = 4,
    }
}
