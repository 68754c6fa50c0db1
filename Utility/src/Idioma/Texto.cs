/*
 * Gives the calendar utilities their localized texts as static properties. Each property looks up
 * its key in the Utility.Idioma.Texto resources embedded in this assembly, using Culture. The
 * ResourceManager is built on first use and reused. The strings themselves are never cached, so
 * changing Culture affects every later read. If a key has no entry for the culture, the neutral
 * resources are used. If the key is missing everywhere, the property returns null.
 */
using System.Globalization;
using System.Resources;

namespace Utility.Idioma
{
    /// <summary>
    /// Texts of the calendar utilities: months, week days in full, short and as initials (1 is Monday), the week and the employee limit message,
    /// looked up in Texto.resx for the current UI culture.
    /// </summary>
    internal class Texto
    {
        /// <summary>
        /// Stays null until ResourceManager is first read and keeps that instance afterwards.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// The lazy creation takes no lock, so two threads reading at once may each build a
        /// manager. Both managers read the same embedded resources, and the last one assigned is
        /// the one kept.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("Utility.Idioma.Texto", typeof(Texto).Assembly));

        /// <summary>
        /// Stays null unless a caller sets it. GetString treats a null culture as the thread's
        /// current UI culture, so by default the texts follow the user's interface language.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Months run from 1 to 12 in calendar order, matching DateTime.Month. For example, a date
        /// in March has Month 3 and reads Month3. A zero-based month index needs 1 added first.
        /// </summary>
        internal static string Month1 => ResourceManager.GetString("Month1", Culture);
        internal static string Month2 => ResourceManager.GetString("Month2", Culture);
        internal static string Month3 => ResourceManager.GetString("Month3", Culture);
        internal static string Month4 => ResourceManager.GetString("Month4", Culture);
        internal static string Month5 => ResourceManager.GetString("Month5", Culture);
        internal static string Month6 => ResourceManager.GetString("Month6", Culture);
        internal static string Month7 => ResourceManager.GetString("Month7", Culture);
        internal static string Month8 => ResourceManager.GetString("Month8", Culture);
        internal static string Month9 => ResourceManager.GetString("Month9", Culture);
        internal static string Month10 => ResourceManager.GetString("Month10", Culture);
        internal static string Month11 => ResourceManager.GetString("Month11", Culture);
        internal static string Month12 => ResourceManager.GetString("Month12", Culture);
        /// <summary>
        /// Days run from 1 to 7 with 1 as Monday. DayOfWeek counts Sunday as 0, so Monday (1) maps
        /// to Day1 and Sunday (0) maps to Day7, not Day0.
        /// </summary>
        internal static string Day1 => ResourceManager.GetString("Day1", Culture);
        internal static string Day2 => ResourceManager.GetString("Day2", Culture);
        internal static string Day3 => ResourceManager.GetString("Day3", Culture);
        internal static string Day4 => ResourceManager.GetString("Day4", Culture);
        internal static string Day5 => ResourceManager.GetString("Day5", Culture);
        internal static string Day6 => ResourceManager.GetString("Day6", Culture);
        internal static string Day7 => ResourceManager.GetString("Day7", Culture);
        /// <summary>
        /// The short day names use the same 1-to-7, Monday-first numbering as Day1 to Day7.
        /// </summary>
        internal static string DayShort1 => ResourceManager.GetString("DayShort1", Culture);
        internal static string DayShort2 => ResourceManager.GetString("DayShort2", Culture);
        internal static string DayShort3 => ResourceManager.GetString("DayShort3", Culture);
        internal static string DayShort4 => ResourceManager.GetString("DayShort4", Culture);
        internal static string DayShort5 => ResourceManager.GetString("DayShort5", Culture);
        internal static string DayShort6 => ResourceManager.GetString("DayShort6", Culture);
        internal static string DayShort7 => ResourceManager.GetString("DayShort7", Culture);
        /// <summary>
        /// The day initials also follow the Monday-first numbering, so index 7 is Sunday.
        /// </summary>
        internal static string DayInitial1 => ResourceManager.GetString("DayInitial1", Culture);
        internal static string DayInitial2 => ResourceManager.GetString("DayInitial2", Culture);
        internal static string DayInitial3 => ResourceManager.GetString("DayInitial3", Culture);
        internal static string DayInitial4 => ResourceManager.GetString("DayInitial4", Culture);
        internal static string DayInitial5 => ResourceManager.GetString("DayInitial5", Culture);
        internal static string DayInitial6 => ResourceManager.GetString("DayInitial6", Culture);
        internal static string DayInitial7 => ResourceManager.GetString("DayInitial7", Culture);
        internal static string Week => ResourceManager.GetString("Week", Culture);
        /// <summary>
        /// This is the text shown when the employee limit is exceeded. Like every property here, it
        /// is read fresh from the resources on each access.
        /// </summary>
        internal static string EmployeeLimitExceeded => ResourceManager.GetString("EmployeeLimitExceeded", Culture);
    }
}
