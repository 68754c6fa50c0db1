/*
 * Holds default option strings for push handshakes and checks the format of three of them:
 * TransFlag, TransTimes and TransInterval. Each validator returns false rather than letting an
 * exception escape.
 */
using ExtensionMethods;
using System;
using System.Text.RegularExpressions;

namespace CommonData.PushSDK
{
    public static class DefaultValues
    {
        public const string TRANSFLAG = "11111111110";
        public const string ERRORDELAY = "30";
        public const string DELAY = "20";
        public const string TRANSTIMES = "00:00;14:05";
        public const string TRANSINTERVAL = "1";
        public const string REALTIME = "1";
        public const string ENCRYPT = "0";

        public const string DefaultBiokey = "10";
        public const string DefaultFaceBiokey = "7";
        public const string DefaultPalmBiokey = "12";
        public const string DefaultVisibleLightBiokey = "58.12";
        public const string PUSH3 = "EU3.1";

        public static bool ValidateTransFlagFormat(string value)
        {
            Regex checkTransFlag = new Regex(@"^([0-1]){10}");
            // The value needs exactly the length of TRANSFLAG (11), and the anchored pattern
            // checks only that its first ten characters are 0 or 1. "11111111110" passes.
            return !string.IsNullOrEmpty(value) && value.Length == TRANSFLAG?.Length && checkTransFlag.IsMatch(value);
        }

        public static bool ValidateTransTimesFormat(string value)
        {
            bool valid = true;
            try
            {
                // A null value throws here and is caught as invalid, and more than ten entries
                // also fail. For "00:00;14:05", both entries split into two parts and pass.
                var entries = value.Split(';');
                if (entries.Length > 10)
                {
                    throw new Exception();
                }
                for (int i = 0; i < entries.Length && valid; i++)
                {
                    string[] timeParts = entries[i].Split(':');
                    // An entry without a colon throws on timeParts[1] and is caught. The TimeSpan
                    // is never used afterwards; any throw while building it marks the value
                    // invalid.
                    TimeSpan ts = new TimeSpan(0, timeParts[0].ToInt(), timeParts[1].ToInt());
                }
            }
            catch
            {
                valid = false;
            }
            return valid;
        }

        public static bool ValidateTransInterval(string value)
        {
            bool valid = true;
            try
            {
                // int.Parse throws on null, non-numeric text and values beyond Int32, and each of
                // these is caught as invalid. TRANSINTERVAL "1" passes.
                int.Parse(value);
            }
            catch
            {
                valid = false;
            }
            return valid;
        }
    }
}
