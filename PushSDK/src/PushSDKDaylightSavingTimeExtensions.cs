/*
 * Extension methods that turn DST adjustment ranges into the device's integer date-time value and
 * that mark which punches of a petition result fall under daylight saving time. ManageDST stores
 * the DST info on the result, then visits each punch, checking the forward period before the back
 * period. Each transition is applied at most once per result, guarded by m_didClockWentForward and
 * m_didClockWentBack. When a transition is found, every punch stored before the triggering one is
 * re-marked. After the back transition, every punch visited from then on, the triggering one
 * included, is marked with ModifyDST(false).
 */
using PushSDK;
using CommonData;
using Shared.Common;
using Shared.Common.ThreadSafe;
using System;
using System.Linq;
using CommonData.Devices;
using CommonData.PushSDK;
using Shared.Common.Extensions;
using ExtensionMethods;

namespace PushSDK
{
    public static class PushSDKDaylightSavingTimeExtensions
    {
        #region Public methods

        public static string GetSDKDaylightSavingTime(this DSTInfoDevices dstInfoDevices)
        {
            var result = dstInfoDevices.AdjustRange.Value.GetSDKDaylightSavingTime();

            return result;
        }

        public static string GetSDKStandardTime(this DSTInfoDevices dstInfoDevices)
        {
            var result = dstInfoDevices.AdjustRange.Value.GetSDKStandardTime();

            return result;
        }

        /// <summary>
        /// The start of the adjustment range gives the daylight-saving value; GetSDKStandardTime
        /// uses the end.
        /// </summary>
        public static string GetSDKDaylightSavingTime(this DateTimeRange adjustRange)
        {
            var result = adjustRange.Start.GetSDKDateTime().ToString();

            return result;
        }

        public static string GetSDKStandardTime(this DateTimeRange adjustRange)
        {
            var result = adjustRange.End.GetSDKDateTime().ToString();

            return result;
        }

        /// <summary>
        /// Builds an eight-character string from month, day, hour and minute, each left-padded with
        /// '0' to two characters so the fields keep fixed positions; for example, month 3 becomes
        /// "03". ToDecimal then turns the string into the returned int. Year and seconds are not
        /// encoded.
        /// </summary>
        public static int GetSDKDateTime(this DateTime date)
        {
            string month = date.Month.ToHexadecimal().AsPadLeft(2, '0');
            string day = date.Day.ToHexadecimal().AsPadLeft(2, '0');
            string hour = date.Hour.ToHexadecimal().AsPadLeft(2, '0');
            string minute = date.Minute.ToHexadecimal().AsPadLeft(2, '0');

            int result = (month + day + hour + minute).ToDecimal();

            return result;
        }
        #endregion Public methods

        #region Internal methods

        internal static void ManageDST(this HTTPPetitionResult result, DSTInfoDevices dstInfoDevices)
        {
            // Stored on the result so that the private helpers can read the forward and back
            // periods from it.
            result.m_dstInfoDevices = dstInfoDevices;

            foreach (var punch in result.m_punches.SafeToList())
            {
                // Order matters: the forward check runs first for each punch, then the back check,
                // which may also re-mark the same punch.
                result.ManageDSTForwardPeriod(punch);
                result.ManageDSTBackPeriod(punch);
            }
        }
        #endregion Internal methods

        #region Private methods

        private static void ManageDSTForwardPeriod(this HTTPPetitionResult result, Punch punch)
        {
            // Once a forward transition has been applied, this whole check is skipped for the
            // remaining punches.
            if (!result.m_didClockWentForward)
            {
                var forwardDSTPeriod = result.m_dstInfoDevices?.DSTForwardPeriod;

                if(forwardDSTPeriod.HasValue)
                {
                    var hasForwardDST = punch.CouldClockHasChanged(forwardDSTPeriod);

                    if (hasForwardDST)
                    {
                        // The flag is set only when CalculateUtc reports success, so a later punch
                        // in the period can still trigger the transition.
                        var success = punch.CalculateUtc(result.m_dstInfoDevices);

                        if (success)
                        {
                            result.m_didClockWentForward = true;

                            int index = result.m_punches
                                              .FindIndex(punch);

                            // Every punch at a lower index than the triggering punch is marked
                            // with ModifyDST(false).
                            result.m_punches
                                  .Where((p, i) => i < index)
                                  .ForEach(p => p.ModifyDST(false));
                        }
                    }
                }
            }
        }
        
        private static void ManageDSTBackPeriod(this HTTPPetitionResult result, Punch punch)
        {
            if (!result.m_didClockWentBack)
            {
                var backDSTPeriod = result.m_dstInfoDevices?.DSTBackPeriod;

                if(backDSTPeriod.HasValue)
                {
                    var hasBackDST = punch.CouldClockHasChanged(backDSTPeriod);

                    if(hasBackDST)
                    {
                        // The back transition is recognised only when another punch exists for
                        // which punch.IsBefore(p) holds.
                        var anyPunchBefore = result.m_punches.AnyPunchBefore(punch);

                        if(anyPunchBefore)
                        {
                            result.m_didClockWentBack = true;

                            int index = result.m_punches
                                              .FindIndex(punch);

                            // Punches stored before the triggering one are marked with
                            // ModifyDST(true).
                            result.m_punches
                                  .Where((p, i) => i < index)
                                  .ForEach(p => p.ModifyDST(true));
                        }
                    }
                }
            }

            // Runs even when the flag was set by an earlier punch, so all punches from the back
            // transition onward end up with ModifyDST(false).
            if(result.m_didClockWentBack)
            {
                punch.ModifyDST(false);
            }
        }

        private static int FindIndex(this ThreadSafeCollection<Punch> punches, 
                                     Punch punch)
        {
            int index = punches.IndexOf(punch);

            return index;
        }

        /// <summary>
        /// Returns false for an empty collection. If the punch is in the collection, only punches
        /// at lower indexes are tested with punch.IsBefore. Otherwise every punch is tested.
        /// </summary>
        private static bool AnyPunchBefore(this ThreadSafeCollection<Punch> punches, 
                                           Punch punch)
        {
            if(punches.IsEmpty)
            {
                return false;
            }

            bool result;

            if(punches.SafeContains(punch))
            {
                int index = punches.FindIndex(punch);

                result = punches.Where((p, i) => i < index && punch.IsBefore(p))
                                .Any();

            }
            else
            {
                result = punches?.SafeAny(punch.IsBefore) ?? default;
            }
            
            return result;

        }

        #endregion Private methods
    }
}
