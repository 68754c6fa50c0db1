/*
 * Static lookups of the localized "all" and "none" placeholder entries for NorreTra's lists. Each
 * is fetched by its own property name through one lazily created ResourceManager, in Culture, on
 * every read.
 */
namespace NorreTra.Idioma
{
    /// <summary>
    /// The "none" and "all" texts of NorreTra's lists (resource NorreTra.Idioma.NoneTexts, NoneTexts.resx beside it), with the members the built
    /// files read.
    /// </summary>
    public class NoneTexts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal NoneTexts()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.NoneTexts", typeof(NoneTexts).Assembly));

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// EmployeeAll is the only "all" entry; each of the others names the empty choice for its
        /// list.
        /// </summary>
        public static string EmployeeAll => ResourceManager.GetString("EmployeeAll", Culture);

        public static string EmployeeNone => ResourceManager.GetString("EmployeeNone", Culture);

        public static string EventNone => ResourceManager.GetString("EventNone", Culture);

        public static string DateNone => ResourceManager.GetString("DateNone", Culture);

        public static string DayTypeNone => ResourceManager.GetString("DayTypeNone", Culture);

        public static string VariantNone => ResourceManager.GetString("VariantNone", Culture);
    }
}
