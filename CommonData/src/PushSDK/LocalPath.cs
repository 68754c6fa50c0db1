namespace CommonData.PushSDK
{
    /// <summary>
    /// Last segment of the URL a device calls (/iclock/cdata, /iclock/getrequest ...), read by name.
    /// </summary>
    public enum LocalPath
    {
        Unknown = 0,
        Cdata,
        Fdata,
        GetRequest,
        DeviceCmd,
        Registry,
        Push,
        AccessHandshake,
        Handshake,
        SetOption,
        GetOption,
        GetLogs,
        InfoRequest,
        CDATARequest,
        CDATAResult,
        INFOResult,
        GetResult,
        POSTResult,
        /// <summary>
        /// A service path that terminals' requests may name; the listener leaves it unanswered.
        /// </summary>
        SCMSServiceAction,
    }
}
