namespace PushSDK
{
    /// <summary>
    /// The HTTP methods a terminal's request may use.
    /// </summary>
    public enum HttpMethod
    {
        GET,
        HEAD,
        POST,
        PUT,
        DELETE,
        CONNECT,
        OPTIONS,
        TRACE,
        PATCH
    }
}
