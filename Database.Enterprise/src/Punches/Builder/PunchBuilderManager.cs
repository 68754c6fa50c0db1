/*
 * Static entry points for building simple and access punches and simple-punch collections. Each
 * call forwards to SimplePunchBuilderManager, AccessPunchBuilderManager or
 * SimplePunchBuilderManagerCollection. Simple punches can come from an IDB row reader, from
 * explicit values, or from date and time strings that are parsed and merged first. Collections
 * come from a reader or from existing ISimplePunch lists. Access punches built from strings take
 * their denial flag from the in/out state through IsAccessDeniedCondition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BD;
using Database.Enterprise.Punches.Builder;
using CommonData;
using CommonData.Punches;
using Shared.Common;
using Utils;

namespace Database.Enterprise.Punches.Builder {
    public class PunchBuilderManager {
        public static SimplePunchBuilderManager NewSimplePunch(bool newPunch)
            => SimplePunchBuilderManager.NewPunch.IsNewPunch(newPunch);

        public static SimplePunchBuilderManager FromPunch(SimplePunch punch)
            => SimplePunchBuilderManager.FromPunch(punch);

        /// <summary>
        /// IsNewPunch is applied only after the inner factory has built the punch from the row.
        /// </summary>
        public static SimplePunchBuilderManager CreateSimplePunch(
            IDB dr,
            string? employeeId = null, bool? dbFormat = null, bool? withSeconds = null,
            bool read = false, bool? newPunch = null)
            => SimplePunchBuilderManager.CreatePunch(dr, employeeId, dbFormat, withSeconds, read).IsNewPunch(newPunch);

        /// <summary>
        /// overwriteOriginalEvent reaches the inner factory through this overload; the string
        /// overload below never sets it.
        /// </summary>
        public static SimplePunchBuilderManager CreateSimplePunch(
            string employeeId, string deviceId, float? utc, DateTime? punchDateTime = null, DateTime? originalDateTime = null, DateTime? valueDate = null, string? eventId = null,
            bool? isVirtual = null, bool? isProcessed = null, bool? overwriteOriginalEvent = null,
            bool? newPunch = null) =>
            SimplePunchBuilderManager
                .CreatePunch(employeeId, deviceId, utc, punchDateTime, originalDateTime, valueDate,
                    eventId, isVirtual, isProcessed, overwriteOriginalEvent).IsNewPunch(newPunch);

        public static SimplePunchBuilderManager CreateSimplePunch(
            string employeeId, string deviceId, float? utc, string punchDate = null, string punchTime = null, DateTime? originalDateTime = null, DateTime? valueDate = null, string? eventId = null,
            bool? isVirtual = null, bool? isProcessed = null, bool? withSeconds = null, bool? newPunch = null) {
            var date = string.IsNullOrEmpty(punchDate) ? (DateTime?)null : punchDate.StringToDate();
            var time = string.IsNullOrEmpty(punchTime) ? (TimeSpan?)null : punchTime.StringToTime(withSeconds == true);
            // A date-time is formed only when both parts parse; otherwise it stays null. Example:
            // a date with an empty time yields null here, while the NS manager would give midnight
            // of that date.
            var punchDateTime = date.HasValue && time.HasValue ? Conversor.MergeDateTime(date.Value, time.Value) : (DateTime?)null;
            // When utc is null, it takes the hours of GetUtcOffSet for the merged date-time, or
            // for the current time when none was formed.
            utc ??= (float)(punchDateTime ?? DateTime.Now).GetUtcOffSet().TotalHours;
            // The named newPunch argument skips overwriteOriginalEvent, so it reaches the other
            // overload as null.
            return CreateSimplePunch(employeeId, deviceId, utc, punchDateTime, originalDateTime, valueDate, eventId,
                isVirtual, isProcessed, newPunch: newPunch);
        }

        /// <summary>
        /// The optional criteria delegate is handed on to the collection factory, which decides how
        /// it is applied. With mustUseCurrentRow each punch is built from the row the collection has
        /// just read; without it the punch builder reads the next row itself.
        /// </summary>
        public static SimplePunchBuilderManagerCollection CreateSimplePunches(
            IDB dr, Func<IDB, bool>? criteria = null,
            string? employeeId = null, bool? hasNightShift = null, bool? processed = null, PunchesSettingsInfo? punchSettings = null, bool? dbFormat = null, bool? withSeconds = null,
            bool? newPunch = null, bool mustUseCurrentRow = true)
            => SimplePunchBuilderManagerCollection
                .Create(dr, criteria, employeeId, hasNightShift, processed, punchSettings, dbFormat, withSeconds, newPunch, mustUseCurrentRow);

        /// <summary>
        /// Every element is cast to SimplePunch when ToList runs. Any other ISimplePunch
        /// implementation throws InvalidCastException before the collection factory is called.
        /// </summary>
        public static SimplePunchBuilderManagerCollection FromPunchesAndPair(
            List<ISimplePunch> punches, bool? hasNightShift, PunchesSettingsInfo settings) {
            return SimplePunchBuilderManagerCollection
                .FromPunchesAndPair(punches
                    .Select(c => (SimplePunch)c).ToList(), hasNightShift, settings);
        }

        /// <summary>
        /// The same SimplePunch cast applies here, and no pairing settings are passed.
        /// </summary>
        public static SimplePunchBuilderManagerCollection FromPunches(
            List<ISimplePunch> punches) {
            return SimplePunchBuilderManagerCollection
                .FromPunches(punches
                    .Select(c => (SimplePunch)c).ToList());
        }

        public static AccessPunchBuilderManager NewAccessPunch(bool
            newPunch)
            => AccessPunchBuilderManager.NewPunch.IsNewPunch(newPunch);

        /// <summary>
        /// Here utc may be null and is forwarded as given; unlike CreateSimplePunch, no offset is
        /// computed from the date.
        /// </summary>
        public static AccessPunchBuilderManager CreateAccessPunch(
            string employeeId, string deviceId, float? utc, string punchDate, string punchTime, string eventId, string card,
            string centerId, string departmentId, int inOutState, bool newPunch)
            => CreateAccessPunch(employeeId, deviceId, utc,
                Conversor.MergeDateTime(punchDate.StringToDate(), punchTime.StringToTime(true)),
                eventId, card, centerId, departmentId, AccessPunchBuilderManager.IsAccessDeniedCondition.Invoke(inOutState), newPunch);

        /// <summary>
        /// accessDenied is used as given, so callers holding a raw in/out state should go through
        /// the string overload or IsAccessDeniedCondition.
        /// </summary>
        public static AccessPunchBuilderManager CreateAccessPunch(
            string employeeId, string deviceId, float? utc, DateTime punchDateTime, string eventId, string card,
            string centerId, string departmentId, bool accessDenied, bool? newPunch)
            => AccessPunchBuilderManager.CreatePunch(employeeId, deviceId, utc, punchDateTime,
                eventId, card, centerId, departmentId, accessDenied, newPunch);
    }
}
