/*
 * Gives strongly typed access to the mail client's localized strings. Each property asks the
 * shared ResourceManager, on every read, for the key of the same name in Culture.
 */
namespace MySmtpClient.Idioma
{
    /// <summary>
    /// The mail client's texts (resource MySmtpClient.Idioma.MailTexts, MailTexts.resx beside it).
    /// </summary>
    public class MailTexts
    {
        /// <summary>
        /// Created on the first use of ResourceManager and kept for all later reads.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal MailTexts()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("MySmtpClient.Idioma.MailTexts", typeof(MailTexts).Assembly));

        /// <summary>
        /// When null, lookups use the thread's current UI culture.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string TestMailSubject => ResourceManager.GetString("TestMailSubject", Culture);

        public static string TestMailBody => ResourceManager.GetString("TestMailBody", Culture);

        public static string MailSuccesfullySent => ResourceManager.GetString("MailSuccesfullySent", Culture);

        public static string NoMailConfiguration => ResourceManager.GetString("NoMailConfiguration", Culture);
    }
}
