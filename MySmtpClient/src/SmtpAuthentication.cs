namespace MySmtpClient
{
    /// <summary>
    /// Whether the mail server asks for a user name and password.
    /// </summary>
    public enum SmtpAuthentication
    {
        No = 0,
        Yes = 1
    }
}
