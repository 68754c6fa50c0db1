/*
 * Static entry points that create NS simple and access punch builders and builder collections.
 * Each call forwards to NSSimplePunchBuilderManager, NSAccessPunchBuilderManager or
 * NSSimplePunchBuilderManagerCollection. The string overloads parse the date and time, merge them
 * and fill in a missing UTC offset before delegating to a DateTime overload. The list methods
 * downcast each element to NSSimplePunch before passing the list on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BD;
using CommonData;
using CommonData.Punches;
using Shared.Common;
using Utils;
using Conversor = Utils.Conversor;
using DateTime = System.DateTime;
using TELVORIA = BD.TELVORIA;
// ReSharper disable MemberCanBePrivate.Global

namespace Database.Enterprise.Punches.Builder {
    public class NSPunchBuilderManager {
        /// <summary>
        /// The fresh builder's new-punch flag is set from the argument right away.
        /// </summary>
        public static NSSimplePunchBuilderManager NewSimplePunch(bool newPunch)
            => NSSimplePunchBuilderManager.NewPunch.IsNewPunch(newPunch);

        public static NSSimplePunchBuilderManager FromPunch(NSSimplePunch punch)
            => NSSimplePunchBuilderManager.FromPunch(punch);

        /// <summary>
        /// The inner factory builds the punch from the dr row, and IsNewPunch is then applied to
        /// its result.
        /// </summary>
        public static NSSimplePunchBuilderManager CreateSimplePunch(
            TELVORIA dr,
            string? employeeId = null, bool? dbFormat = null, bool? withSeconds = null,
            bool read = false, bool? newPunch = null)
            => NSSimplePunchBuilderManager.CreatePunch(dr, employeeId, dbFormat, withSeconds, read).IsNewPunch(newPunch);

        public static NSSimplePunchBuilderManager CreateSimplePunch(
            string employeeId, string deviceId, float? utc, DateTime? punchDateTime = null, DateTime? originalDateTime = null, DateTime? valueDate = null, string? eventId = null,
            bool? isVirtual = null, bool? isProcessed = null, bool? newPunch = null)
            => NSSimplePunchBuilderManager.CreatePunch(employeeId, deviceId, utc, punchDateTime, valueDate, originalDateTime, eventId, isVirtual, isProcessed)
                .IsNewPunch(newPunch);

        public static NSSimplePunchBuilderManager CreateSimplePunch(
            string employeeId, string deviceId, float? utc = null, string? punchDate = null, string? punchTime = null, DateTime? originalDateTime = null, DateTime? valueDate = null, string? eventId = null,
            bool? isVirtual = null, bool? isProcessed = null, bool? withSeconds = null, bool? newPunch = null) {
            // The date is parsed only when the string is non-empty; an empty or null string counts
            // as no date.
            var date = string.IsNullOrEmpty(punchDate) ? (DateTime?)null : punchDate.StringToDate();
            // The time is parsed with seconds only when withSeconds is true; a null withSeconds
            // counts as false.
            var time = string.IsNullOrEmpty(punchTime) ? (TimeSpan?)null : punchTime.StringToTime(withSeconds == true);
            // A value is built when either part is present, and the missing part takes its
            // default. Example: a date with an empty time gives midnight of that date. A time with
            // no date gives that time on DateTime.MinValue.
            var punchDateTime = date.HasValue || time.HasValue ? Conversor.MergeDateTime(date ?? default, time ?? default) : (DateTime?)null;
            // When utc is null, it takes the hours of GetUtcOffSet for the merged date-time, or
            // for the current time when none was built. Example: an offset of 1h30 becomes 1.5.
            utc ??= (float)(punchDateTime ?? DateTime.Now).GetUtcOffSet().TotalHours;
            return CreateSimplePunch(employeeId, deviceId, utc, punchDateTime, valueDate, originalDateTime, eventId,
                isVirtual, isProcessed, newPunch);
        }

        public static NSSimplePunchBuilderManagerCollection CreateSimplePunches(
            TELVORIA dr,
            string? employeeId = null, bool? hasNightShift = null, bool? processed = null, PunchesSettingsInfo? settings = null, bool? dbFormat = null, bool? withSeconds = null,
            bool? newPunch = null)
            => NSSimplePunchBuilderManagerCollection
                .Create(dr, employeeId, hasNightShift, processed, settings, dbFormat, withSeconds, newPunch);

        /// <summary>
        /// Each element is cast to NSSimplePunch. Any other QUAVEVIOSimplePunch implementation throws
        /// InvalidCastException.
        /// </summary>
        public static NSSimplePunchBuilderManagerCollection FromPunchesAndPair(
            List<QUAVEVIOSimplePunch> punches, bool? hasNightShift, PunchesSettingsInfo settings) {
            return NSSimplePunchBuilderManagerCollection
                .FromPunchesAndPair(punches
                    .Select(c => (NSSimplePunch)c).ToList(), hasNightShift, settings);
        }

        /// <summary>
        /// As with FromPunchesAndPair, every element must be an NSSimplePunch for the cast to
        /// succeed; no night-shift or settings arguments are passed.
        /// </summary>
        public static NSSimplePunchBuilderManagerCollection FromPunches(
            List<QUAVEVIOSimplePunch> punches) {
            return NSSimplePunchBuilderManagerCollection
                .FromPunches(punches
                    .Select(c => (NSSimplePunch)c).ToList());
        }

        public static NSAccessPunchBuilderManager NewAccessPunch(bool
            newPunch)
            => NSAccessPunchBuilderManager.NewPunch.IsNewPunch(newPunch);

        /// <summary>
        /// Both strings are parsed without an empty check, and the time is always parsed with
        /// seconds. The denial flag comes from IsAccessDeniedCondition, so only an in/out state of
        /// 7 marks the punch as denied.
        /// </summary>
        public static NSAccessPunchBuilderManager CreateAccessPunch(
            string employeeId, string deviceId, float utc, string punchDate, string punchTime, string eventId, string card,
            string centerId, string departmentId, int inOutState, bool newPunch)
            => CreateAccessPunch(employeeId, deviceId, utc,
                Conversor.MergeDateTime(punchDate.StringToDate(), punchTime.StringToTime(true)), eventId, card, centerId,
                departmentId, AccessPunchBuilderManager.IsAccessDeniedCondition.Invoke(inOutState), newPunch);

        /// <summary>
        /// newPunch goes into the inner factory instead of being applied afterwards with
        /// IsNewPunch.
        /// </summary>
        public static NSAccessPunchBuilderManager CreateAccessPunch(
            string employeeId, string deviceId, float utc, DateTime punchDateTime, string eventId, string card,
            string centerId, string departmentId, bool accessDenied, bool? newPunch)
            => NSAccessPunchBuilderManager.CreatePunch(employeeId, deviceId, utc, punchDateTime, eventId, card,
                centerId, departmentId,
                accessDenied, newPunch);
    }
}
