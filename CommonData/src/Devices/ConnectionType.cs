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
        // A terminal read through its USB drive (the DST settings are not sent to it).
        Usb = 5,
        // The terminals form's choice of connection, stored in the terminal's Ethernet column as a
        // flag (read back with GetBool): a serial port, or Ethernet.
        ConnectionCOM = 0,
        ConnectionETHERNET = 1,
        // The way a device is reached names its protocol: a device that pushes speaks PushSDK, and
        // one that is polled, reached over TCP or by hand speaks the ZK SDK.
        Push = PushSDK,
        PUSH = PushSDK,
        Pull = ZKSDK,
        TCP = ZKSDK,
        Manual = ZKSDK,
    }
}
