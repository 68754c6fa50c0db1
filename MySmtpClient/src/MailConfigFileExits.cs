namespace MySmtpClient
{
    /// <summary>
    /// Whether a mail client configuration has been saved.
    /// </summary>
    public enum MailConfigFileExits
    {
        No = 0,
        Yes = 1
    }
}
