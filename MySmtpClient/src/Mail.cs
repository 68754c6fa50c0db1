/*
 * Holds one message's fields and sends it through System.Net.Mail.SmtpClient.
 * SetClientConfiguration and GetClientConfiguration keep the SMTP settings as keys of one INI
 * section. The password is encrypted with DPAPI for the current Windows user and stored as base64.
 * The SendMail overloads chain from no arguments, to reading the saved settings, to the explicit
 * send. Every failure is reported as false with its text in IDB.Err.Description instead of an
 * exception.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using BD;
using Utils;

namespace MySmtpClient
{
    /// <summary>
    /// One mail message and the SMTP client settings it is sent with. The settings are kept in
    /// MailSettings.ini in the user's application data folder (as the program's other settings
    /// files), the password protected for the current user; a failed send leaves its reason in IDB.Err.
    /// </summary>
    public class Mail
    {
        /// <summary>
        /// Every key read or written by this class lives under this one section.
        /// </summary>
        private const string Section = "Mail";

        public string Sender { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string ReplyTo { get; set; }
        public string Recipient { get; set; }

        /// <summary>
        /// Whether the body is HTML.
        /// </summary>
        public bool IsBodyHtml { get; set; }

        public Mail() : this(false)
        {
        }

        public Mail(bool isBodyHtml)
        {
            IsBodyHtml = isBodyHtml;
        }

        /// <summary>
        /// The path is the roaming application data folder, then the product name, then
        /// MailSettings.ini. It is rebuilt on every read.
        /// </summary>
        public static string FilePath =>
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + System.Windows.Forms.Application.ProductName + "\\MailSettings.ini";

        public static void SetClientConfiguration(string userName, string smtpServer, string password, string address, int port, SmtpAuthentication authentication, bool enableSSL)
        {
            IniFiles.WriteKey(FilePath, Section, "User", userName);
            IniFiles.WriteKey(FilePath, Section, "Server", smtpServer);
            // A null password is stored as the encryption of an empty string. Only the same
            // Windows user can decrypt the stored value.
            IniFiles.WriteKey(FilePath, Section, "Password", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password ?? string.Empty), null, DataProtectionScope.CurrentUser)));
            IniFiles.WriteKey(FilePath, Section, "Address", address);
            IniFiles.WriteKey(FilePath, Section, "Port", port.ToString());
            IniFiles.WriteKey(FilePath, Section, "Authentication", ((int)authentication).ToString());
            IniFiles.WriteKey(FilePath, Section, "SSL", Conversor.BoolToString(enableSSL), true);
        }

        public static MailConfigFileExits GetClientConfiguration(out string userName, out string smtpServer, out string password, out string address, out int port, out SmtpAuthentication authentication, out bool enableSSL)
        {
            smtpServer = IniFiles.ReadKey(FilePath, Section, "Server", string.Empty);
            userName = IniFiles.ReadKey(FilePath, Section, "User", string.Empty);
            string stored = IniFiles.ReadKey(FilePath, Section, "Password", string.Empty);
            // An empty key gives an empty password without any decryption. A value that is not
            // base64, or was protected for another user, throws out of this method.
            password = stored == string.Empty ? string.Empty : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            address = IniFiles.ReadKey(FilePath, Section, "Address", string.Empty);
            // When a key is missing the defaults are port 25, authentication value 1 and SSL off.
            port = Conversor.StringToInt(IniFiles.ReadKey(FilePath, Section, "Port", "25"));
            authentication = (SmtpAuthentication)Conversor.StringToInt(IniFiles.ReadKey(FilePath, Section, "Authentication", "1"));
            enableSSL = Conversor.StringToBool(IniFiles.ReadKey(FilePath, Section, "SSL", "0"));
            // Settings count as present only when a server is stored; the other keys may still be
            // empty.
            return smtpServer == string.Empty ? MailConfigFileExits.No : MailConfigFileExits.Yes;
        }

        /// <summary>
        /// Sends with the saved configuration.
        /// </summary>
        public bool SendMail()
        {
            return SendMail(true);
        }

        /// <summary>
        /// Sends with the saved configuration; false, with the reason in IDB.Err, when none is saved.
        /// </summary>
        public bool SendMail(bool useSavedSettings)
        {
            if (GetClientConfiguration(out string userName, out string smtpServer, out string password, out string address, out int port, out SmtpAuthentication authentication, out bool enableSSL) == MailConfigFileExits.No)
            {
                // Nothing is sent in this case; the caller reads the reason from IDB.Err.
                IDB.Err.Description = Idioma.MailTexts.NoMailConfiguration;
                return false;
            }
            return SendMail(userName, smtpServer, password, address, port, authentication, enableSSL);
        }

        public bool SendMail(string userName, string smtpServer, string password, string address, int port, SmtpAuthentication authentication, bool enableSSL)
        {
            try
            {
                // The sender is the configured address, or Sender when that is empty. A missing or
                // malformed address throws here and is handled by the catch below.
                using (var message = new MailMessage(string.IsNullOrEmpty(address) ? Sender : address, Recipient))
                using (var client = new SmtpClient(smtpServer, port))
                {
                    message.Subject = Subject;
                    message.Body = Body;
                    message.IsBodyHtml = IsBodyHtml;
                    if (!string.IsNullOrEmpty(ReplyTo))
                        message.ReplyToList.Add(ReplyTo);
                    client.EnableSsl = enableSSL;
                    // Without authentication, no credentials are set on the client.
                    if (authentication == SmtpAuthentication.Yes)
                        client.Credentials = new NetworkCredential(userName, password);
                    client.Send(message);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is kept; inner exceptions are not
                // recorded.
                IDB.Err.Description = ex.Message;
                return false;
            }
        }
    }
}
