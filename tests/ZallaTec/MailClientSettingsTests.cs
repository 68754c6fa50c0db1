/*
 * Tests Mail's static settings and its sending. SetClientConfiguration writes the settings file,
 * GetClientConfiguration reads it back and reports whether it exists, and SendMail returns false
 * with IDB.Err.Description set when it can't send. The real settings file is saved by the
 * constructor, removed with its cached copy for each test, and written back by Dispose.
 */
using System;
using System.IO;
using BD;
using MySmtpClient;
using Utils;
using Xunit;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The mail client settings (frmMailClientSettings): saved to the settings file, read back,
    /// and used to send; a failed send leaves its reason in IDB.Err.
    /// </summary>
    public class MailClientSettingsTests : IDisposable
    {
        /// <summary>
        /// Backslashes become the platform's separator for the File calls; the cache is still keyed
        /// by FilePath as written.
        /// </summary>
        private readonly string m_file = Mail.FilePath.Replace('\\', Path.DirectorySeparatorChar);
        private readonly byte[] m_saved;

        public MailClientSettingsTests()
        {
            m_saved = File.Exists(m_file) ? File.ReadAllBytes(m_file) : null;
            Forget();
        }

        public void Dispose()
        {
            Forget();
            if (m_saved != null)
                File.WriteAllBytes(m_file, m_saved);
        }

        private void Forget()
        {
            IniFiles.Dispose(Mail.FilePath);
            if (File.Exists(m_file))
                File.Delete(m_file);
        }

        [Fact]
        public void SavedSettingsAreReadBackAndThePasswordIsNotKeptInPlainText()
        {
            Mail.SetClientConfiguration("clerk", "127.0.0.1", "s3cret-pass", "clerk@company.example", 2525, SmtpAuthentication.Yes, true);
            // Dropping the cache makes the read below come from the file.
            IniFiles.Dispose(Mail.FilePath);

            var exists = Mail.GetClientConfiguration(out string user, out string server, out string password, out string address, out int port, out SmtpAuthentication auth, out bool ssl);

            Assert.Equal(MailConfigFileExits.Yes, exists);
            // All seven values come back as they were set, port included.
            Assert.Equal(("clerk", "127.0.0.1", "s3cret-pass", "clerk@company.example", 2525, SmtpAuthentication.Yes, true), (user, server, password, address, port, auth, ssl));
            // The password comes back through GetClientConfiguration, yet the file on disk doesn't
            // hold it as typed.
            Assert.DoesNotContain("s3cret-pass", File.ReadAllText(m_file));
        }

        [Fact]
        public void WithoutSavedSettingsNothingIsSentAndTheReasonIsGiven()
        {
            // Cleared first, so a description left by an earlier call can't satisfy the check at
            // the end.
            IDB.Err.Description = string.Empty;

            Assert.Equal(MailConfigFileExits.No, Mail.GetClientConfiguration(out _, out _, out _, out _, out _, out _, out _));
            // With no saved settings, a plain SendMail returns false rather than throwing.
            Assert.False(new Mail { Recipient = "someone@company.example", Sender = "clerk@company.example" }.SendMail());
            Assert.False(string.IsNullOrEmpty(IDB.Err.Description));
        }

        [Fact]
        public void AServerThatCannotBeReachedGivesFalseWithTheReason()
        {
            IDB.Err.Description = string.Empty;
            var mail = new Mail(false) { Sender = "clerk@company.example", Recipient = "someone@company.example", Subject = "s", Body = "b" };

            // The explicit settings point at port 1 on this machine. The test counts on nothing
            // answering there, so the send fails and leaves a reason.
            Assert.False(mail.SendMail("clerk", "127.0.0.1", "x", "clerk@company.example", 1, SmtpAuthentication.No, false));
            Assert.False(string.IsNullOrEmpty(IDB.Err.Description));
        }
    }
}
