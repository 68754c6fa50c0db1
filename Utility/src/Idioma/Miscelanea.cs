using System.Globalization;
using System.Resources;

namespace Utility.Idioma
{
    /// <summary>
    /// The date format and the words that the calendar utilities join into their week labels,
    /// looked up in Miscelanea.resx for the current UI culture.
    /// </summary>
    internal class Miscelanea
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("Utility.Idioma.Miscelanea", typeof(Miscelanea).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string DateFormat => ResourceManager.GetString("DateFormat", Culture);
        internal static string Of => ResourceManager.GetString("Of", Culture);
        internal static string Week => ResourceManager.GetString("Week", Culture);
    }
}
