/*
 * Stores one week of access times as seven eight-character strings, one per day, each a
 * four-character start followed by a four-character stop. The parsing constructor cuts one long
 * string into the seven days, and the getter and setter split and join one day's pair.
 */
namespace CommonData.AccessSettings
{
    public class TimeSlot
    {
        #region attributes

        private string[] m_szTimes = new string[7] { "00000000", "00000000", "00000000", "00000000", "00000000", "00000000", "00000000" };

        #endregion

        #region constructors

        /// <summary>
        /// szInit needs at least 56 characters; day i takes characters i*8 to i*8+7, so day 2
        /// starts at index 16.
        /// </summary>
        public TimeSlot(string szInit)
        {
            for (int i = 0; i < m_szTimes.Length; i++)
            {
                m_szTimes[i] = szInit.Substring(i * 8, 8);
            }
        }

        public TimeSlot()
        { }

        #endregion

        #region methods

        public string[] GetStartStopTime(int nDay)
        {
            string[] startStop = new string[2];
            startStop[0] = m_szTimes[nDay].Substring(0, 4);
            startStop[1] = m_szTimes[nDay].Substring(4, 4);

            return startStop;
        }

        /// <summary>
        /// The two parts are joined unchecked, so GetStartStopTime splits them back correctly only
        /// when each has four characters.
        /// </summary>
        public void SetStartStopTime(int nDay, string szStart, string szEnd)
        {
            m_szTimes[nDay] = szStart + szEnd;
        }

        #endregion
    }
}
