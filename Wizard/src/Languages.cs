using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Wizard
{
    /// <summary>
    /// The languages of the wizard and the one chosen. Setting Current also sets the UI thread's
    /// culture, so the pages created afterwards read their texts in that language.
    /// </summary>
    public static class Languages
    {
        private static string _current = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

        public static readonly List<Language> List = new List<Language>
        {
            new Language("en", "English"),
            new Language("es", "Español")
        };

        public static string Current
        {
            get { return _current; }
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                _current = value;
                var culture = new CultureInfo(value);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
