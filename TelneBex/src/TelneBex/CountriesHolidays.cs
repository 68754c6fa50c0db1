/*
 * Holds a fixed list of country names and one list of holiday entries for each supported country,
 * all built in the constructor. Callers pick a country from Countries and read the matching
 * per-country property. Nothing links the two by code, so the name order and the properties must
 * be kept in step by hand.
 */
using NorreTra.Idioma;
using TelneBex.Idioma;

namespace TelneBex
{
    /// <summary>
    /// Every instance builds its own arrays, and the getters hand back those same arrays rather
    /// than copies. A caller that changes an element changes the data seen by later reads of that
    /// instance.
    /// </summary>
    public class CountriesHolidays
    {
        string[] m_Countries = null;
        string[] m_DaysArgentina = null;
        string[] m_DaysSpain = null;
        string[] m_DaysPortugal = null;
        string[] m_DaysCroatia = null;

        public CountriesHolidays()
        {
            // The first entry is None, so a list bound to Countries has a "no country" choice
            // ahead of the four countries that have holiday lists.
            m_Countries = new string[] { NorreTra.Idioma.Countries.None, NorreTra.Idioma.Countries.Spain, NorreTra.Idioma.Countries.Portugal, NorreTra.Idioma.Countries.Croatia, NorreTra.Idioma.Countries.Argentina };

            // Entries are four-character strings with no year part, so the same list is used for
            // every year. Moving holidays would need a new entry each year.
            m_DaysCroatia = new string[] {  "0101",
                                            "0106",
                                            "0501",
                                            "0622",
                                            "0625",
                                            "0805",
                                            "0815",
                                            "1008",
                                            "1101",
                                            "1225",
                                            "1226"
                                          };

            m_DaysSpain = new string[] {     "0101",
                                             "0106",
                                             "0501",
										     "0815",
										     "1012",
										     "1101",
										     "1206",
										     "1208",
										     "1225" 
									    };

            m_DaysPortugal = new string[] {  "0101",
                                             "0425",
                                             "0501",
                                             "0610",
                                             "1005",
                                             "1101",
                                             "1201",
                                             "1208",
                                             "1225"
                                            };

            m_DaysArgentina = new string[] {     "0101",
												 "0220",
												 "0221",
												 "0227",
                                                 "0324",
												 "0402",
												 "0406",
												 "0430",
												 "0501",
												 "0525",
												 "0620",
												 "0709",
												 "0812",
												 "1224",
												 "1225" 
											};
        }
        #region Countries list


        /// <summary>
        /// Get list of countries.
        /// </summary>
        public string[] Countries
        {
            // Returns the array built in the constructor, which is never null after construction.
            get { return this.m_Countries; }
        }

        #endregion
        #region Countries holidays
        /// <summary>
        /// Get list of Spain's holidays.
        /// </summary>
        public string[] Spain
        {
            get { return this.m_DaysSpain; }
        }

        /// <summary>
        /// Get list of Portugal's holidays.
        /// </summary>
        public string[] Portugal
        {
            get { return this.m_DaysPortugal; }
        }
        /// <summary>
        /// Get list of Croatia's holidays.
        /// </summary>
        public string[] Croatia
        {
            get { return this.m_DaysCroatia; }
        }

        /// <summary>
        /// Get list of Argentina's holidays.
        /// </summary>
        public string[] Argentina
        {
            get { return this.m_DaysArgentina; }
        }



        #endregion
    }

}
