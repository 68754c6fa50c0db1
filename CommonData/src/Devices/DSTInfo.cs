/*
 * Holds one device's daylight-saving rule as strings: month, week, day of week and an HHMM time
 * for each of the forward and backward transitions, plus UTC and offset values. Validate skips all
 * checks when ApplyDST is off; otherwise it range-checks each field, can check that forward falls
 * before backward in the current year, and finally tries to build a TimeZoneInfo. Id joins the
 * UTC, the flag and the eight rule strings into one semicolon-separated key. The static
 * FromLocator and Disabled methods build instances that carry only device identity and the flag,
 * with no rule fields set.
 */
using CommonData.Devices;
using CommonData.Devices.DST;
using Shared.Common.Extensions;
using System;
using CommonData.PushSDK.Labels;
using CommonData.PushSDK.OperationTypeData;
using System.Collections.Generic;
using ExtensionMethods;

namespace CommonData.Devices
{

    public class DSTInfo : IAdjustableDST, IDaylightSavingTime
    {
        public DSTInfo(ConnectionType connectionType)
        {
            m_connectionType = connectionType;
        }
        /// <summary>
        /// Builds a rule from two concrete dates, e.g. Sunday 9 Mar 02:30 gives month "3", day "0", hour
        /// "0230". Week fields stay null, so Validate fails on them until they are set.
        /// </summary>
        public DSTInfo(ConnectionType connectionType, DateTime forward, DateTime backward, Utc utc) : this(connectionType)
        {
            ApplyDST = true;
            ForwardMonth = forward.Month.ToString();
            // DayOfWeek casts to 0 for Sunday through 6 for Saturday, which is the range
            // IsValidDay accepts.
            ForwardDay = ((int)forward.DayOfWeek).ToString();
            // Hour and minute are each padded to two digits, so 2:05 becomes "0205".
            // IsValidHoursMinutes relies on this four-character form.
            ForwardHour = forward.Hour.ToString().PadLeft(2, '0') + forward.Minute.ToString().PadLeft(2, '0');
            BackwardMonth = backward.Month.ToString();
            BackwardDay = ((int)backward.DayOfWeek).ToString();
            BackwardHour = backward.Hour.ToString().PadLeft(2, '0') + backward.Minute.ToString().PadLeft(2, '0');
            // Hands SetUtcDST the device UTC with an offset of 0.
            this.SetUtcDST(utc.DeviceUtc.Value, 0f, ConnectionType);
        }
        /// <summary>
        /// The parsed forward string goes in as forward, and the backward string as backward.
        /// </summary>
        public DSTInfo(ConnectionType connectionType, string forward, string backward, Func<string, DateTime> parser, Utc utc) : this(connectionType, parser(forward), parser(backward), utc)
        {
        }

        ConnectionType m_connectionType;

        /// <summary>
        /// Backing fields for the properties below: m_f* back the Forward properties and m_b* back
        /// the Backward ones, all holding numeric text.
        /// </summary>
        string m_deviceSN, m_deviceId, m_fMonth, m_fWeek, m_fDay, m_fHour, m_bMonth, m_bWeek, m_bDay, m_bHour;
        bool m_applyDST;

        /// <summary>
        /// In this class only UpdateUTCDST writes these two fields.
        /// </summary>
        float m_utc, m_offset;

        public ConnectionType ConnectionType => m_connectionType;

        /// <summary>
        /// Recomputed on every read, so it tracks later changes to any rule field.
        /// </summary>
        public string Id => GetId();
        /// <summary>
        /// Calls Validate with no UTC, so the forward-before-backward date check is skipped.
        /// </summary>
        public (bool IsValid, string Errors) Validation => Validate();

        public bool ApplyDST
        {
            get { return m_applyDST; }
            set { m_applyDST = value; }
        }
        public float Utc => m_utc;
        public float Offset => m_offset;
        public string DeviceSN
        {
            get { return m_deviceSN; }
            set { m_deviceSN = value; }
        }
        public string DeviceID
        {
            get { return m_deviceId; }
            set { m_deviceId = value; }
        }
        public string ForwardMonth
        {
            get { return m_fMonth; }
            set { m_fMonth = value; }
        }
        public string ForwardWeek
        {
            get { return m_fWeek; }
            set { m_fWeek = value; }
        }
        public string ForwardDay
        {
            get { return m_fDay; }
            set { m_fDay = value; }
        }
        public string ForwardHour
        {
            get { return m_fHour; }
            set { m_fHour = value; }
        }
        public string BackwardMonth
        {
            get { return m_bMonth; }
            set { m_bMonth = value; }
        }
        public string BackwardWeek
        {
            get { return m_bWeek; }
            set { m_bWeek = value; }
        }
        public string BackwardDay
        {
            get { return m_bDay; }
            set { m_bDay = value; }
        }
        public string BackwardHour
        {
            get { return m_bHour; }
            set { m_bHour = value; }
        }

        /// <summary>
        /// Two instances with equal UTC, flag and rule strings produce the same Id. Validate also
        /// uses it to prefix the TimeZoneInfo error message.
        /// </summary>
        string GetId()
        {
            var hashables = new object[] {
                Utc.ToString(CommonData.Constants.Constants.UtcFormat),
                ApplyDST.ToBoolString(),
                ForwardMonth.IfNullAndQuoted(),   ForwardWeek.IfNullAndQuoted(),   ForwardDay.IfNullAndQuoted(),   ForwardHour.IfNullAndQuoted(),
                BackwardMonth.IfNullAndQuoted(), BackwardWeek.IfNullAndQuoted(), BackwardDay.IfNullAndQuoted(), BackwardHour.IfNullAndQuoted()
            };

            return string.Join(LCommon.Semicolon.ToString(), hashables);
        }
        string BackwardForward(bool backward)
        {
            return backward ? "Backward" : "Forward";
        }

        /// <summary>
        /// Each field check assigns errors rather than appending to it, so errors ends up holding
        /// the message of the last check that failed.
        /// </summary>
        public (bool IsValid, string Errors) Validate(Utc currentUtc = null)
        {
            if (!ApplyDST)
                return (true, string.Empty);

            string errors = string.Empty;

            // All eight checks run even after one fails, backward before forward, so a forward
            // message replaces a backward one. The out values are read only when every check
            // passes.
            bool isBackwardHMValid = IsValidHoursMinutes(true, out int hb, out int mb, ref errors);
            bool isForwardHMValid = IsValidHoursMinutes(false, out int hf, out int mf, ref errors);
            bool isBackwardHMStateValid = isBackwardHMValid && isForwardHMValid;

            bool isBackwardMValid = IsValidMonth(true, out int mob, ref errors);
            bool isForwardMValid = IsValidMonth(false, out int mof, ref errors);
            bool isBackwardMStateValid = isBackwardMValid && isForwardMValid;

            bool isBackwardWValid = IsValidWeek(true, out WeekType wob, ref errors);
            bool isForwardWValid = IsValidWeek(false, out WeekType wof, ref errors);
            bool isBackwardWStateValid = isBackwardWValid && isForwardWValid;

            bool isBackwardDValid = IsValidDay(true, out DayOfWeek db, ref errors);
            bool isForwardDValid = IsValidDay(false, out DayOfWeek df, ref errors);
            bool isBackwardDStateValid = isBackwardDValid && isForwardDValid;

            bool isValid = isBackwardHMStateValid && isBackwardMStateValid && isBackwardWStateValid && isBackwardDStateValid;

            if (isValid && currentUtc != null)
            {
                // The ordering check uses the transition dates of the local current year.
                int fy = DateTime.Now.Year;

                // Both transition dates use the PushSDK week behaviour and the same year, and are
                // computed from hour, minutes, month, week and day.
                var fdt = DaylightSavingTimeExtensions.GetAdjust(ConditionalBehaviours.PushSDK.DSTWeekBehaviour, fy, hf, mf, mof, wof, df, DateTimeKind.Unspecified, currentUtc);
                var bdt = DaylightSavingTimeExtensions.GetAdjust(ConditionalBehaviours.PushSDK.DSTWeekBehaviour, fy, hb, mb, mob, wob, db, DateTimeKind.Unspecified, currentUtc);

                // Forward must fall strictly before backward. For example, forward in month 3 and
                // backward in month 10 passes, while forward in month 10 and backward in month 3
                // fails in case 1.
                switch(DateTime.Compare(fdt, bdt))
                {
                    case 0:
                        isValid = false;
                        // Replaces any earlier text with this single message.
                        errors = Environment.NewLine + string.Format("TransitionStart ({0:f}) must not be equal to TransitionEnd ({1:f}).", fdt, bdt);
                        break;
                    case 1:
                        isValid = false;
                        errors = Environment.NewLine + string.Format("TransitionStart ({0:f}) must be lower than TransitionEnd ({1:f}).", fdt, bdt);
                        break;
                    default:
                        break;
                }
            }

            if(isValid)
            {
                try
                {
                    // A final build as a TimeZoneInfo catches rules the system rejects. A failure
                    // here sets isValid to false and reports the message.
                    this.AsTimeZoneInfo();
                }
                catch (Exception ex)
                {
                    isValid = false;
                    // The exception message replaces any earlier errors and is prefixed with the
                    // rule's Id.
                    errors = Id + " : " + ex.Message;
                }
            }

            return (isValid, errors);
        }
        /// <summary>
        /// Expects at least four characters: "HHMM". Both outputs stay -1 when the string is null
        /// or empty.
        /// </summary>
        public bool IsValidHoursMinutes(bool backward, out int hour, out int minutes, ref string errors)
        {
            string str = backward ? BackwardHour : ForwardHour;

            hour = -1;
            minutes = -1;

            if (string.IsNullOrEmpty(str))
            {
                errors = Environment.NewLine + BackwardForward(backward) + " HoursMinutes is mandatory.";
                return false;
            }

            string hourStr = str.Substring(0, 2);
            string minutesStr = str.Substring(2, 2);

            // The && stops at a bad hour, so minutes stays -1 and only the hour message is
            // written.
            return IsValidHours(backward, hourStr, out hour, ref errors) && IsValidMinutes(backward, minutesStr, out minutes, ref errors);
        }
        public bool IsValidHours(bool backward, string hourStr, out int hour, ref string errors)
        {
            // The accepted range is the one stated in the message, 0 to 23.
            hour = hourStr.ToInt();
            bool isBetween = hour.IsBetween(0, 23);

            if (!isBetween)
                errors = Environment.NewLine + BackwardForward(backward) + " Hour must be between 0 and 23.";

            return isBetween;
        }
        public bool IsValidMinutes(bool backward, string minutesStr, out int minutes, ref string errors)
        {
            minutes = minutesStr.ToInt();
            bool isBetween = minutes.IsBetween(0, 59);

            if (!isBetween)
                errors = Environment.NewLine + BackwardForward(backward) + " Minutes must be between 0 and 59.";

            return isBetween;
        }
        public bool IsValidMonth(bool backward, out int month, ref string errors)
        {
            string str = backward ? BackwardMonth : ForwardMonth;
            month = -1;
            if (string.IsNullOrEmpty(str))
            {
                errors = Environment.NewLine + BackwardForward(backward) + " Month is mandatory.";
                return false;
            }
            // Parsed only after the null or empty check, so a missing month leaves month at -1.
            month = str.ToInt();

            bool isBetween = month.IsBetween(1, 12);

            if (!isBetween)
                errors = Environment.NewLine + BackwardForward(backward) + " Month must be between 1 and 12.";

            return isBetween;
        }
        public bool IsValidWeek(bool backward, out WeekType week, ref string errors)
        {
            string str = backward ? BackwardWeek : ForwardWeek;
            // WeekType.First is what the caller gets when the field is missing or out of range.
            week = WeekType.First;

            if (string.IsNullOrEmpty(str))
            {
                errors = Environment.NewLine + BackwardForward(backward) + " Week is mandatory.";
                return false;
            }

            int weekInt = str.ToInt();
            bool isBetween = weekInt.IsBetween(1, 5);

            if (isBetween)
            {
                // Only values that passed the 1 to 5 check reach the enum conversion.
                week = weekInt.ParseEnum<WeekType>();
                return isBetween;
            }

            errors = Environment.NewLine + BackwardForward(backward) + " Week must be between 1 and 5.";
            return isBetween;
        }
        public bool IsValidDay(bool backward, out DayOfWeek day, ref string errors)
        {
            string str = backward ? BackwardDay : ForwardDay;
            // Monday is the fallback output on failure. The 0 to 6 range matches DayOfWeek, where
            // 0 is Sunday.
            day = DayOfWeek.Monday;

            if (string.IsNullOrEmpty(str))
            {
                errors = Environment.NewLine + BackwardForward(backward) + " Day is mandatory.";
                return false;
            }

            int dayInt = str.ToInt();
            bool isBetween = dayInt.IsBetween(0, 6);

            if (isBetween)
            {
                // Only values that passed the 0 to 6 check reach the enum conversion.
                day = dayInt.ParseEnum<DayOfWeek>();
                return isBetween;
            }

            errors = Environment.NewLine + BackwardForward(backward) + " Day must be between 0 and 6.";
            return isBetween;
        }
        /// <summary>
        /// Sets both Utc and Offset from the given Utc's device values.
        /// </summary>
        public void UpdateUTCDST(Utc utc)
        {
            m_utc = utc.DeviceUtc.Value;
            m_offset = utc.DeviceDSTOffset.Value;
        }
        /// <summary>
        /// Only the flag and device identity are copied. If the locator has ApplyDST set, Validate
        /// reports the rule fields as mandatory until they are filled.
        /// </summary>
        public static DSTInfo FromLocator(DeviceLocator locator)
        {
            return new DSTInfo(locator.ConnectionType)
            {
                ApplyDST = locator.ApplyDST,
                DeviceSN = locator.DeviceSN,
                DeviceID = locator.DeviceID
            };
        }
        /// <summary>
        /// ApplyDST keeps its default of false, so Validate on the result returns valid at once.
        /// </summary>
        public static DSTInfo Disabled(IDSTChangeable changeable)
        {
            return new DSTInfo(changeable.ConnectionType)
            {
                DeviceSN = changeable.DeviceSN,
                DeviceID = changeable.DeviceID
            };
        }
        /// <summary>
        /// Any connection type other than PushSDK gets the standalone ZKSDK week behaviour.
        /// </summary>
        public DSTWeekBehaviour GetWeekBehaviour()
        {
            if (ConnectionType == ConnectionType.PushSDK)
                return ConditionalBehaviours.PushSDK.DSTWeekBehaviour;
            return ConditionalBehaviours.Standalone.ZKSDK.DSTWeekBehaviour;
        }
        /// <summary>
        /// Finds the day of the month for the given week (1 to 5) and weekday. Day 0 is remapped to
        /// 7 so that Sunday counts after Saturday. For example, if the 1st is a Friday (5), week 2
        /// and day 0 give 7 - 4 + 7 = 10, the second Sunday.
        /// </summary>
        int GetDayOfMonth(int year, int month, int week, int day)
        {
            day = day == 0 ? 7 : day;
            var firstOfMonth = new DateTime(year, month, 1);
            int dayOfMonth = (week - 1) * 7 - ((int)firstOfMonth.DayOfWeek - 1) + day;

            // A result before the 1st moves forward one week, and one past the month's end moves
            // back one week. This way week 5 lands inside shorter months.
            if (dayOfMonth < 1)
                dayOfMonth += 7;
            else if (dayOfMonth > DateTime.DaysInMonth(year, month))
                dayOfMonth -= 7;

            return dayOfMonth;
        }
        /// <summary>
        /// Builds a fixed zone with a -6 hour base offset and a 1 hour daylight delta, and attaches
        /// a sequence of adjustment rules, each for its own year range. CreateCustomTimeZone throws
        /// if the ranges overlap or are out of chronological order, so new rules must keep that
        /// order.
        /// </summary>
        static TimeZoneInfo CreateCustomTimeZone()
        {
            var baseOffset = new TimeSpan(-6, 0, 0);
            var daylightDelta = new TimeSpan(1, 0, 0);
            var rules = new List<TimeZoneInfo.AdjustmentRule>();
            // TransitionTime needs a time-of-day value whose date part is 1/1/0001; only the 02:00
            // time is used.
            var twoAm = new DateTime(1, 1, 1, 2, 0, 0);

            // In a floating rule, week 5 means the last such weekday of the month.
            var start = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(twoAm, 3, 5, DayOfWeek.Sunday);
            var end = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(twoAm, 10, 5, DayOfWeek.Sunday);
            rules.Add(TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(new DateTime(1918, 1, 1), new DateTime(1919, 12, 31), daylightDelta, start, end));

            // Only start is reassigned here, so this rule reuses the previous end. Moving or
            // removing blocks changes which start and end each later rule picks up.
            start = TimeZoneInfo.TransitionTime.CreateFixedDateRule(twoAm, 2, 9);
            rules.Add(TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(new DateTime(1942, 1, 1), new DateTime(1942, 12, 31), daylightDelta, start, end));

            // This rule's transition starts at 23:00 instead of 02:00.
            start = TimeZoneInfo.TransitionTime.CreateFixedDateRule(new DateTime(1, 1, 1, 23, 0, 0), 8, 14);
            end = TimeZoneInfo.TransitionTime.CreateFixedDateRule(twoAm, 9, 30);
            rules.Add(TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(new DateTime(1945, 1, 1), new DateTime(1945, 12, 31), daylightDelta, start, end));

            end = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(twoAm, 10, 5, DayOfWeek.Sunday);
            start = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(twoAm, 4, 5, DayOfWeek.Sunday);
            rules.Add(TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(new DateTime(1967, 1, 1), new DateTime(1973, 12, 31), daylightDelta, start, end));

            start = TimeZoneInfo.TransitionTime.CreateFixedDateRule(twoAm, 1, 6);
            rules.Add(TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(new DateTime(1974, 1, 1), new DateTime(1974, 12, 31), daylightDelta, start, end));

            start = TimeZoneInfo.TransitionTime.CreateFixedDateRule(twoAm, 2, 23);
            rules.Add(TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(new DateTime(1975, 1, 1), new DateTime(1975, 12, 31), daylightDelta, start, end));

            start = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(twoAm, 4, 5, DayOfWeek.Sunday);
            rules.Add(TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(new DateTime(1976, 1, 1), new DateTime(1986, 12, 31), daylightDelta, start, end));

            start = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(twoAm, 4, 1, DayOfWeek.Sunday);
            rules.Add(TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(new DateTime(1987, 1, 1), new DateTime(2006, 12, 31), daylightDelta, start, end));

            start = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(twoAm, 3, 2, DayOfWeek.Sunday);
            end = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(twoAm, 11, 1, DayOfWeek.Sunday);
            // The last rule runs open-ended: from the second Sunday of month 3 to the first Sunday
            // of month 11.
            rules.Add(TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(new DateTime(2007, 1, 1), DateTime.MaxValue.Date, daylightDelta, start, end));

            // The arguments are, in order: the id, the base offset, the display name, the standard
            // name and the daylight name.
            return TimeZoneInfo.CreateCustomTimeZone("Central Standard Time", baseOffset, "(GMT-06:00) Central Time (US Only)", "Central Standard Time", "Central Daylight Time", rules.ToArray());
        }
    }
}
