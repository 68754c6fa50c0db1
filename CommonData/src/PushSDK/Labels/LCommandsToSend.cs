/*
 * Exposes fixed command strings and a starting command key. The static constructor runs once,
 * before first use, and computes that key from the CommandType enum.
 */
using System.Linq;
using ExtensionMethods;

namespace CommonData.PushSDK.Labels
{
    public static class LCommandsToSend
    {
        /// <summary>
        /// Keys at or above this value are ignored when picking the initial key.
        /// </summary>
        private const int LowerCommandKeyThreshold = 100;
        private static int initialCommandKey;

        /// <summary>
        /// Takes the highest numeric key among CommandType members that have a key below 100. With
        /// keys 5, 40 and 120, the result is 40. If no member qualifies, Max on the empty sequence
        /// throws, and the type fails to initialise.
        /// </summary>
        static LCommandsToSend()
        {
            initialCommandKey = EnumExtensions.ToEnumerable<CommandType>(c => c.HasKey() && c.GetKey().Key.ToInt() < LowerCommandKeyThreshold)
                                              .Max(k => k.GetKey().Key.ToInt());
        }

        public static string ALLFINGERS => @"13";

        /// <summary>
        /// Each control command is followed by LCommon.NewLine.
        /// </summary>
        public static string REBOOTCOMMAND => @"REBOOT" + LCommon.NewLine;

        public static string SYNCCOMMAND => @"CHECK" + LCommon.NewLine;

        public static string RELOADCOMMAND => @"RELOAD OPTIONS" + LCommon.NewLine;

        /// <summary>
        /// Ten '0' characters.
        /// </summary>
        public static string ZERO => new string('0', 10);

        public static int INITIAL_COMMANDKEY => initialCommandKey;
    }
}
