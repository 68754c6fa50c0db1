namespace BD
{
    /// <summary>
    /// How a connection logs in. The connection dialog shows the value modulo 2, so each Oracle
    /// choice shares its slot with the one of the other servers.
    /// </summary>
    public enum AuthentificationSystem
    {
        DatabaseLogin = 0,
        TrustedConnection = 1,
        NoTNS = 2,
        TNS = 3
    }
}
