/*
 * Static lookups of localized country names, plus a "None" entry, from the embedded resource. Each
 * property asks the lazily created ResourceManager, on every read, for the key of its own name in
 * Culture. It yields null when no culture holds that key.
 */
namespace NorreTra.Idioma
{
    /// <summary>
    /// The names of the countries whose public holidays the calendar can load (TelneBex.CountriesHolidays;
    /// resource NorreTra.Idioma.Countries, Countries.resx beside it).
    /// </summary>
    public class Countries
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Countries()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.Countries", typeof(Countries).Assembly));

        /// <summary>
        /// Null means the thread's current UI culture.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string Argentina => ResourceManager.GetString("Argentina", Culture);

        public static string Croatia => ResourceManager.GetString("Croatia", Culture);

        public static string None => ResourceManager.GetString("None", Culture);

        public static string Portugal => ResourceManager.GetString("Portugal", Culture);

        public static string Spain => ResourceManager.GetString("Spain", Culture);
    }
}
