/*
 * Static lookups of the localized strings for the database connection dialog. Every property reads
 * the key of its own name through one lazily created ResourceManager, so a resource key renamed
 * without its property returns null.
 */
namespace NorreTra.Idioma
{
    /// <summary>
    /// The texts of the database connection dialog (frmDBConfig; resource NorreTra.Idioma.DBConfigTexts,
    /// DBConfigTexts.resx beside it), with the members the dialog reads.
    /// </summary>
    public class DBConfigTexts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal DBConfigTexts()
        {
        }

        /// <summary>
        /// Built on first access and reused by every later property read.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.DBConfigTexts", typeof(DBConfigTexts).Assembly));

        /// <summary>
        /// Setting it changes the language of later reads of this class only; null falls back to
        /// the current UI culture.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string ConfigSaved => ResourceManager.GetString("ConfigSaved", Culture);

        public static string ConnectionSuccess => ResourceManager.GetString("ConnectionSuccess", Culture);

        public static string ConnectionTest => ResourceManager.GetString("ConnectionTest", Culture);

        public static string NoTNS => ResourceManager.GetString("NoTNS", Culture);

        public static string TNS => ResourceManager.GetString("TNS", Culture);

        public static string TrustedConnection => ResourceManager.GetString("TrustedConnection", Culture);

        public static string UserConnection => ResourceManager.GetString("UserConnection", Culture);
    }
}
