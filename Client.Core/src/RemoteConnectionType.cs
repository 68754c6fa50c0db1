namespace Client.Core
{
    /// <summary>
    /// Transport used by remote folder types.
    /// </summary>
    public enum RemoteConnectionType : int
    {
        Plain = 1,

        FTPS = 2,

        SFTP = 3,

        // The path configuration form's names.
        Ftp = Plain,
        Ftps = FTPS,
        Sftp = SFTP
    }
}
