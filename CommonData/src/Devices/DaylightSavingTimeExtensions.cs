/*
 * Converts a device's time-zone settings between stored hour offsets, device-formatted strings,
 * .NET TimeZoneInfo objects and yearly UTC change periods. A DSTInfo holding forward and backward
 * month, week, day and hour is validated and turned into a custom TimeZoneInfo with a single
 * one-hour adjustment rule. From such a zone the code builds standard, daylight and standard
 * ranges for a year in UTC, finds the range a stamp falls in, and from that range's position
 * derives a Utc with or without the daylight delta. The SetUtcDST overloads all funnel into one
 * interface method, which resolves zone-based values to concrete offsets before storing them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using CommonData.Devices.DST;
using CommonData.PushSDK;
using CommonData.PushSDK.OperationTypeData;
using ExtensionMethods;
using FluentDateTime;
using Shared.Common;
using Shared.Common.Extensions;
using static ExtensionMethods.CommonExtensions;
using static Shared.Common.DateTimeRangeExtensions;
using Labels = CommonData.PushSDK.Labels;

namespace CommonData.Devices
{
   /// <summary>
   /// FirstDayOfWeek is <see cref="DayOfWeek.Sunday"/>
   /// </summary>
   public static class DaylightSavingTimeExtensions
   {
      public const DayOfWeek FirstDayOfWeek = DayOfWeek.Sunday;

      /// <summary>
      /// UTC is presented as offset of TimeZone
      /// </summary>
      public static string GetDeviceFriendlyUtc(this IDaylightSavingTime dst, ConnectionType connectionType, bool includeOffset = true)
      {
         // AsTimeSpan(includeOffset) yields a nullable span, and reading Value assumes this Utc
         // produced one. The total hours pass through float before being rebuilt as a TimeSpan.
         var deviceUtc = dst.AsUtcDST(connectionType).AsTimeSpan(includeOffset);
         var deviceTimeSpan = TimeSpan.FromHours((float) deviceUtc.Value.TotalHours);
         // The sign comes from the float hours, and the hour and minute digits below are absolute
         // values. For example, -3.5 hours gives the Minus label with "03" and "30", so the result
         // is "UTC " followed by that label and "03:30".
         var prefix = (float) deviceUtc.Value.TotalHours < 0 ? Labels.LCommon.Minus.ToString() : Labels.LCommon.Plus.ToString();
         var hours = Math.Abs(deviceTimeSpan.Hours).ToString().PadLeft(2, '0');
         var minutes = Math.Abs(deviceTimeSpan.Minutes).ToString().PadLeft(2, '0');

         return $"UTC {prefix}{hours}:{minutes}";
      }

      public static string GetUtcString(this IDaylightSavingTime dst, bool includeDstOffset)
      {
         // Formats the float hours from GetUtc with the shared UtcFormat pattern.
         return dst.GetUtc(includeDstOffset).ToString(CommonData.Constants.Constants.UtcFormat);
      }

      public static float GetUtc(this IDaylightSavingTime dst, bool includeDstOffset)
      {
         // With Utc 1 and Offset 1 the result is 2 when the DST offset is included and 1
         // otherwise.
         var dstOffset = includeDstOffset ? dst.Offset : 0;

         return dst.Utc + dstOffset;
      }

      public static TimeSpan GetDeviceUtcOffset(this IDaylightSavingTime dst, bool includeDstOffset)
      {
         // Float hours become a TimeSpan, so 5.5 becomes 5 h 30 min.
         var dstOffset = dst.GetUtc(includeDstOffset);

         return TimeSpan.FromHours(dstOffset);
      }

      /// <exception cref="ArgumentOutOfRangeException"></exception>
      public static string GetDeviceUtc(this IDaylightSavingTime dst, bool includeDstOffset, ConnectionType connectionType)
      {
         var utcSpan = dst.GetDeviceUtcOffset(includeDstOffset);

         // ZKSDK and PushSDK devices expect differently shaped strings. Any other connection type
         // throws ArgumentOutOfRangeException.
         switch (connectionType)
         {
            case ConnectionType.ZKSDK: return GetDeviceUtcSTAL(utcSpan);
            case ConnectionType.PushSDK: return GetDeviceUtcPushSDK(utcSpan);
            default: throw new ArgumentOutOfRangeException(nameof(connectionType), connectionType, "Invalid connection type");
         }
      }

      private static string GetDeviceUtcPushSDK(this TimeSpan utcSpan)
      {
         // Whole-hour offsets are sent as hours and others as total minutes. For example, 2 h
         // gives "2", 5 h 30 min gives "330" and -3 h 30 min gives "-210". Only the Minutes
         // component is tested, and the number is formatted with the current culture.
         var spanValue = utcSpan.Minutes == 0 ? utcSpan.TotalHours : utcSpan.TotalMinutes;

         return spanValue.ToString();
      }

      private static string GetDeviceUtcSTAL(this TimeSpan utcSpan)
      {
         string Format(int val) => val.ToString().PadLeft(2, '0');

         // The sign is read from the total hours and the digits from absolute components, so -3 h
         // 30 min gives "UTC-03:30". Unlike GetDeviceFriendlyUtc, this form has no space and uses
         // a literal sign character.
         return $"UTC{(utcSpan.TotalHours < 0 ? "-" : "+")}{Format(Math.Abs(utcSpan.Hours))}:{Format(Math.Abs(utcSpan.Minutes))}";
      }

      public static Utc AsUtcDST(this IDaylightSavingTime dst, ConnectionType connectionType, DSTAction action = DSTAction.None)
      {
         // Wraps the stored base offset and DST offset in a Utc for the given connection type and
         // DST action.
         return Utc.Create(connectionType, dst.Utc, dst.Offset, action);
      }

      public static Utc CalculateUtc(this Utc utc, DateTime? stamp)
      {
         // Only zone-based values are recalculated; offset-based ones are returned as given. A
         // null stamp means the current UTC instant, so the result reflects whether daylight time
         // is in force now.
         if (!utc.ApplyTimeZone) return utc;

         var stampDate = stamp ?? DateTime.UtcNow;
         // The zone is rebuilt from the Utc's zone id. CalculateUtcInternal then picks the change
         // period containing the stamp and yields concrete base and daylight offsets.
         var timeZone = utc.AsTimeZoneInfo(utc.ConnectionType);
         var calculatedUtc = timeZone.CalculateUtcInternal(stampDate, utc.ActionDST, utc.ConnectionType);

         return calculatedUtc;
      }

      internal static bool IsValid(this Utc utc)
      {
         // A Utc counts as valid in one of two shapes. The first is zone-based, with an id
         // present. The second is offset-based, with both the device offset and the DST offset
         // present.
         bool validZKSDK = utc.ApplyTimeZone && utc.IdTimeZone.IsValuePresent;
         bool validPushSDK = !utc.ApplyTimeZone && utc.DeviceUtc.IsValuePresent && utc.DeviceDSTOffset.IsValuePresent;

         return validZKSDK || validPushSDK;
      }

      /// <summary>
      /// The cast to the interface makes the call resolve to the interface overload. Without it,
      /// this more specific overload would be chosen again and would call itself. The same holds
      /// for the other typed overloads.
      /// </summary>
      public static void SetUtcDST(this DSTInfo dstInfo, Utc utc)
      {
         ((IDaylightSavingTime) dstInfo).SetUtcDST(utc);
      }

      public static void SetUtcDST(this PushSDK.DeviceInfo deviceInfo, Utc utc)
      {
         ((IDaylightSavingTime) deviceInfo).SetUtcDST(utc);
      }

      public static void SetUtcDST(this DeviceLocator locator, Utc utc)
      {
         ((IDaylightSavingTime) locator).SetUtcDST(utc);
      }

      public static void SetUtcDST(this IDaylightSavingTime dst, Utc utc)
      {
         // A zone-based value is first resolved against the current UTC time into concrete
         // offsets, and that result replaces the incoming Utc before validation.
         if (utc.ApplyTimeZone)
         {
            var timeZone = utc.AsTimeZoneInfo(utc.ConnectionType);
            utc = timeZone.CalculateUtcInternal(DateTime.UtcNow, utc.ActionDST, utc.ConnectionType);
         }

         // Values failing IsValid are dropped silently, and nothing is stored.
         if (!utc.IsValid()) return;

         dst.UpdateUTCDST(utc);
      }

      public static void SetUtcDST(this DSTInfo dstInfo, float utc, float dstOffset, ConnectionType connectionType)
      {
         ((IDaylightSavingTime) dstInfo).SetUtcDST(utc, dstOffset, connectionType);
      }

      public static void SetUtcDST(this PushSDK.DeviceInfo deviceInfo, float utc, float dstOffset)
      {
         ((IDaylightSavingTime) deviceInfo).SetUtcDST(utc, dstOffset, deviceInfo.EnablePush ? ConnectionType.PushSDK : ConnectionType.ZKSDK);
      }

      public static void SetUtcDST(this DeviceLocator locator, float utc, float dstOffset)
      {
         ((IDaylightSavingTime) locator).SetUtcDST(utc, dstOffset, locator.ConnectionType);
      }

      public static void SetUtcDST(this IDaylightSavingTime dst, float utc, float dstOffset, ConnectionType connectionType)
      {
         // Builds an offset-based Utc from the two floats and then follows the same path as the
         // Utc overload.
         var deviceUtc = Utc.Create(connectionType, utc, dstOffset);

         dst.SetUtcDST(deviceUtc);
      }

      public static void ChangeUTCDST(this IDSTChangeable dstChangeable, object sender, Utc utc)
      {
         // The change event is raised only when the target reports that it must change, and its
         // arguments are built from the given Utc.
         if (!dstChangeable.MustChangeUTCDST()) return;

         dstChangeable.LaunchUTCDST(sender, dstChangeable.GetEventArgs(utc));
      }

      /// <inheritdoc cref="DSTMode"/>
      public static DSTBehaviour GetDSTBehaviourFromConfig(this IDSTChangeable changeable)
      {
         // PushSDK devices read the PushSDK configuration; every other connection type reads the
         // standalone ZKSDK one.
         return changeable.ConnectionType == ConnectionType.PushSDK ? ConditionalBehaviours.PushSDK.DSTMode : ConditionalBehaviours.Standalone.ZKSDK.DSTMode;
      }
      
      /// <summary>
      /// These mutable static defaults are read whenever a DSTInfo is converted without an explicit
      /// rule type. Assigning either one changes all later default conversions for that connection
      /// type.
      /// </summary>
      public static DSTRuleType DefaultPushSDKCalculationRuleType = ConditionalBehaviours.PushSDK.DSTCalculationRuleType;
      public static DSTRuleType DefaultZKSDKCalculationRuleType = ConditionalBehaviours.Standalone.ZKSDK.DSTCalculationRuleType;

      public static string GetUtcString(this Utc utc, bool includeDstOffset)
      {
         // Reads the total hours including the DST offset when requested. Value throws
         // InvalidOperationException if AsTimeSpan returned null.
         return utc.AsTimeSpan(includeDstOffset).Value.TotalHours.ToString(CommonData.Constants.Constants.UtcFormat);
      }

      public static DSTInfo AsDSTInfo(this Utc utc, ConnectionType connectionType)
      {
         // Returns null for offset-based values or a missing id. Otherwise the id string is parsed
         // by GetDSTInfo.
         if (!utc.ApplyTimeZone || !utc.IdTimeZone.IsValuePresent) return null;

         return GetDSTInfo(utc.IdTimeZone.Value, connectionType);
      }

      internal static TimeZoneInfo AsTimeZoneInfo(this Utc utc, ConnectionType connectionType)
      {
         // Offset-based values have no zone and yield null. Zone-based values are rebuilt through
         // the DSTInfo parsed from the id, with the default rule type for its connection type.
         if (!utc.ApplyTimeZone) return null;

         var dstInfo = utc.AsDSTInfo(connectionType);

         return dstInfo.AsTimeZoneInfo(out _);
      }

      public static TimeZoneInfo AsTimeZoneInfo(this DSTInfo dstInfo, DSTRuleType? maybeRuleType = default)
      {
         if (dstInfo == null) return null;

         // When no rule type is given, the default for the info's connection type is used before
         // delegating to the overload with the out range.
         var ruleType = maybeRuleType ?? (dstInfo.ConnectionType == ConnectionType.PushSDK ? DefaultPushSDKCalculationRuleType : DefaultZKSDKCalculationRuleType);
         return dstInfo?.AsTimeZoneInfo(out _, ruleType);
      }

      public static TimeZoneInfo AsTimeZoneInfo(this DSTInfo dstInfo, out DateTimeRange? adjustRange, DSTRuleType? maybeRuleType = default)
      {
         // An explicit rule type wins. Otherwise PushSDK uses DefaultPushSDKCalculationRuleType
         // and every other type uses DefaultZKSDKCalculationRuleType.
         var ruleType = maybeRuleType ?? (dstInfo.ConnectionType == ConnectionType.PushSDK ? DefaultPushSDKCalculationRuleType : DefaultZKSDKCalculationRuleType);
         var timeZoneInfo = dstInfo.GetTimeZoneInfo(ruleType, out var dateAdjustRange);
         
         // The range is reported only alongside a zone. A null zone gives a null range.
         adjustRange = timeZoneInfo == null ? (DateTimeRange?) null : dateAdjustRange;
         return timeZoneInfo;
      }
      
      /// <exception cref="ArgumentException"></exception>
      /// <exception cref="FormatException"></exception>
      /// <exception cref="ArgumentOutOfRangeException"></exception>
      public static TimeZoneInfo GetTimeZoneInfo(this DSTInfo dstInfo, DSTRuleType ruleType, out DateTimeRange adjustRange)
      {
         //Check for valid values
         var errorMsg = string.Empty;
         // Each IsValid helper returns its parsed value through out and appends any problem to
         // errorMsg. All eight checks run before one ArgumentException carries the combined text.
         int dstForwardMonth, dstBackwardMonth, dstForwardHour, dstForwardMinute, dstBackwardHour, dstBackwardMinute;
         DayOfWeek dstForwardDayOfWeek, dstBackwardDayOfWeek;
         WeekType dstForwardWeek, dstBackwardWeek;
         try
         {
            dstInfo.IsValidMonth(true, out dstForwardMonth, ref errorMsg);
            dstInfo.IsValidMonth(false, out dstBackwardMonth, ref errorMsg);
            dstInfo.IsValidDay(true, out dstForwardDayOfWeek, ref errorMsg);
            dstInfo.IsValidDay(false, out dstBackwardDayOfWeek, ref errorMsg);
            dstInfo.IsValidHoursMinutes(true, out dstForwardHour, out dstForwardMinute, ref errorMsg);
            dstInfo.IsValidHoursMinutes(false, out dstBackwardHour, out dstBackwardMinute, ref errorMsg);
            dstInfo.IsValidWeek(true, out dstForwardWeek, ref errorMsg);
            dstInfo.IsValidWeek(false, out dstBackwardWeek, ref errorMsg);

            if (!string.IsNullOrEmpty(errorMsg)) throw new ArgumentException(errorMsg, nameof(dstInfo));
         }
         catch (Exception e)
         {
            throw e;
         }

         // This Utc, built from the stored offsets, is handed to GetAdjust to shift the computed
         // fixed dates.
         var timeZoneUtc = dstInfo.AsUtcDST(dstInfo.ConnectionType);
         // The zone's base offset comes from dstInfo.Utc. The daylight delta below is always one
         // hour, whatever Offset is stored.
         TimeSpan UtcOffset = TimeSpan.FromHours(dstInfo.Utc);
         var hourOffset = TimeSpan.FromHours(1);

         // Transition dates are computed for the local clock's current year.
         var currentYear = DateTime.Now.Year;

         var adjustmentRules = new List<TimeZoneInfo.AdjustmentRule>();

         DateTime adjustStart, adjustEnd;
         TimeZoneInfo.TransitionTime transitionStart, transitionEnd;

         switch (ruleType)
         {
            // For Fixed rules, GetAdjust finds concrete dates in the current year, and only their
            // month and day are kept. The zone therefore repeats those calendar days every year.
            // The daylight period starts from the Backward settings and ends at the Forward
            // settings.
            case DSTRuleType.Fixed:
               adjustStart = GetAdjust(dstInfo.GetWeekBehaviour(), currentYear, dstBackwardHour, dstBackwardMinute, dstBackwardMonth, dstBackwardWeek,
                                       dstBackwardDayOfWeek, DateTimeKind.Unspecified, timeZoneUtc);
               adjustEnd = GetAdjust(dstInfo.GetWeekBehaviour(), currentYear, dstForwardHour, dstForwardMinute, dstForwardMonth,
                                     dstForwardWeek, dstForwardDayOfWeek, DateTimeKind.Unspecified, timeZoneUtc);

               transitionStart = TimeZoneInfo.TransitionTime.CreateFixedDateRule(new DateTime(1, 1, 1, dstBackwardHour, dstBackwardMinute, 0),
                                                                                 adjustStart.Month, adjustStart.Day);
               transitionEnd = TimeZoneInfo.TransitionTime.CreateFixedDateRule(new DateTime(1, 1, 1, dstForwardHour, dstForwardMinute, 0),
                                                                               adjustEnd.Month, adjustEnd.Day);
               break;

            case DSTRuleType.Floating:
            default:
               // The WeekType numeric value is used directly as the week number.
               // CreateFloatingDateRule accepts 1 to 5, where 5 means the last occurrence in the
               // month, and throws ArgumentOutOfRangeException otherwise.
               var backWeekNumber = (int) dstBackwardWeek;
               var forWeekNumber = (int) dstForwardWeek;
               // A date in year 1 carries only the time of day, as transition times require.
               adjustStart = new DateTime(1, 1, 1, dstBackwardHour, dstBackwardMinute, 0);
               adjustEnd = new DateTime(1, 1, 1, dstForwardHour, dstForwardMinute, 0);

               transitionStart = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(adjustStart, dstBackwardMonth, backWeekNumber,
                                                                                    dstBackwardDayOfWeek);
               transitionEnd = TimeZoneInfo.TransitionTime.CreateFloatingDateRule(adjustEnd, dstForwardMonth, forWeekNumber,
                                                                                  dstForwardDayOfWeek);

               // Floating rules are resolved to this year's dates so that adjustRange holds
               // concrete dates in both branches.
               adjustStart = transitionStart.GetDateForYear(currentYear);
               adjustEnd = transitionEnd.GetDateForYear(currentYear);

               break;
         }

         // adjustRange runs from the backward transition date to the forward transition date in
         // the current year.
         var adVal = DateTimeRange.Create(adjustStart, adjustEnd);
         
         adjustRange = adVal;

         // The single rule covers 2000 up to DateTime.MaxValue, so every later year shares the
         // same transitions.
         var defaultAdjustRule = DateTimeRange.Create(new DateTime(2000, 1, 1), DateTime.MaxValue);

         var adjustment = TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(defaultAdjustRule.StartDate, defaultAdjustRule.EndDate, hourOffset,
                                                                           transitionStart, transitionEnd);

         adjustmentRules.Add(adjustment);

         // CreateCustomTimeZone takes an array, so the list is copied into one of matching size.
         var adjustmentRulesToZone = new TimeZoneInfo.AdjustmentRule[adjustmentRules.Count];
         adjustmentRules.CopyTo(adjustmentRulesToZone);

         var utcOffset = dstInfo.Utc.ToString(CommonData.Constants.Constants.UtcFormat);
         var timeZoneId = dstInfo.Id;
         var displayName = "(GMT " + utcOffset + ") ALDENOR Customer Time Zone";

         // The zone's Id is dstInfo.Id. Its base offset is the stored Utc, and it carries the one
         // rule built above.
         return TimeZoneInfo.CreateCustomTimeZone(timeZoneId, UtcOffset, displayName, "Standard Time", "Daylight Saving Time", adjustmentRulesToZone);
      }

      /// <exception cref="ArgumentOutOfRangeException"></exception>
      internal static DateTime GetAdjust(DSTWeekBehaviour weekBehavior, int year, int hour, int minutes, int month, WeekType weekType, DayOfWeek dayOfWeek,
                                         DateTimeKind kind, Utc currentUtc)
      {
         // The search starts on the first day of the month at the transition time.
         var initialDate = new DateTime(year, month, 1, hour, minutes, 0, kind);
         // DST month starts at first day of the month
         var weekNumber = weekType.GetHashCode();
         // The weekNumber above is WeekType's numeric value and serves as the counting limit for
         // both behaviours.
         DateTime adjustDate;

         switch (weekBehavior)
         {
            case DSTWeekBehaviour.WeekNumber:
               switch (weekType)
               {
                  // The Last value and any unknown value take the last matching weekday in the
                  // month, searching backwards from the month's final day.
                  case WeekType.Last:
                  default:
                     initialDate = initialDate.LastDayOfMonth();
                     adjustDate = initialDate.DayOfWeek == dayOfWeek ? initialDate : initialDate.Previous(dayOfWeek);
                     break;

                  case WeekType.First:
                  case WeekType.Second:
                  case WeekType.Third:
                  case WeekType.Fourth:
                     // Steps weekNumber - 1 times to the following Sunday. In a month starting on
                     // Friday, Second lands on day 3, and a Tuesday request then resolves to day
                     // 5.
                     while (--weekNumber > 0)
                     {
                        initialDate = initialDate.Next(DayOfWeek.Sunday);
                     }

                     // If the reached date isn't the requested weekday, the next occurrence is
                     // taken. If that next occurrence falls in a later month, the previous
                     // occurrence is taken instead.
                     adjustDate = initialDate.DayOfWeek == dayOfWeek ? initialDate : initialDate.Next(dayOfWeek).Month > month ? initialDate.Previous(dayOfWeek) : initialDate.Next(dayOfWeek);
                     break;
               }

               break;

            case DSTWeekBehaviour.DayOfWeekNumber:
            default:
               // Moves back to the start of the week containing the first of the month, keeping
               // the transition time of day.
               initialDate = initialDate.GetStartOfWeek().Add(initialDate.TimeOfDay);

               // This loop picks the weekNumber-th occurrence of the weekday within the month.
               var count = 0;
               do
               {
                  // On the first pass, a Monday request keeps the start-of-week date itself
                  // instead of jumping ahead.
                  var next = dayOfWeek == DayOfWeek.Monday && count == 0 ? initialDate : initialDate.Next(dayOfWeek);

                  // A candidate that is still in the previous month is pushed one week forward.
                  next = next.Month < month ? next.Next(dayOfWeek) : next;

                  // Leaving the month stops the loop. A count beyond the month's occurrences
                  // therefore keeps the last one found.
                  if (next.Month != month) break;

                  initialDate = next;
               } while (++count < weekNumber);

               adjustDate = initialDate;
               break;
         }

         // The date passes through GetTimeZoneDate with the zone's Utc. For the Unspecified dates
         // built here, this keeps the clock time unchanged.
         adjustDate = GetTimeZoneDate(currentUtc, adjustDate);

         return adjustDate;
      }

      /// <summary>
      /// Parses a zone id of ten separated fields: the base offset, the ApplyDST flag, then forward
      /// month, week, day and hour, then backward month, week, day and hour.
      /// </summary>
      public static DSTInfo GetDSTInfo(string idTimeZone, ConnectionType connectionType)
      {
         //Divide idtimezone
         var parameters = idTimeZone.Split(Labels.LCommon.Semicolon);

         // float.Parse follows the current culture. An id with fewer than ten fields makes
         // ElementAt throw ArgumentOutOfRangeException.
         var timeZone = float.Parse(parameters.ElementAt(0));
         var dstInfo = new DSTInfo(connectionType)
         {
            ApplyDST = parameters.ElementAt(1).ToBool(),
            ForwardMonth = parameters.ElementAt(2),
            ForwardWeek = parameters.ElementAt(3),
            ForwardDay = parameters.ElementAt(4),
            ForwardHour = parameters.ElementAt(5),
            BackwardMonth = parameters.ElementAt(6),
            BackwardWeek = parameters.ElementAt(7),
            BackwardDay = parameters.ElementAt(8),
            BackwardHour = parameters.ElementAt(9),
         };

         // Only the parsed base offset is stored, with a DST offset of 0.
         dstInfo.SetUtcDST(timeZone, 0, connectionType);

         return dstInfo;
      }

      /// <summary>
      /// The registered DST periods and devices of the zone with this id, or null.
      /// </summary>
      public static DSTInfoDevices GetDSTInfo(this string timeZoneId) => DSTInfoLocator.GetDSTInfo(timeZoneId);

      public static DateTime GetTimeZoneDate(this DSTInfo dstInfo, DateTime stamp)
      {
         // Shifts the stamp using the info's stored base and DST offsets. A UTC stamp moves to
         // local clock time, while other kinds keep their clock value.
         var utc = dstInfo.AsUtcDST(dstInfo.ConnectionType);

         return GetTimeZoneDate(utc, stamp);
      }
      
      public static DSTInfo AsDSTInfo(this TimeZoneInfo timezone, ConnectionType connectionType)
      {
         // The zone's Id must follow the layout that GetDSTInfo parses.
         return GetDSTInfo(timezone.Id, connectionType);
      }
      
      internal static Utc AsUtcDST(this TimeZoneInfo timeZone, ConnectionType connectionType, bool isDST, DSTAction action = DSTAction.None)
      {
         // The daylight delta comes from the rule for the local clock's current year, not from any
         // stamp.
         return Utc.Create(connectionType,
                           (float) timeZone.BaseUtcOffset.TotalHours,
                           (float) (isDST ? timeZone.GetAdjustmentRuleForYear(DateTime.Now.Year).DaylightDelta.TotalHours : 0),
                           action);
      }

      internal static DateTime GetPreviousDSTChange(this TimeZoneInfo timeZone, IEnumerable<DateTimeRange> changePeriods, DateTime stamp, TimeSpan? latency = default)
      {
         // The window is either the stamp's day or the span from stamp minus latency to stamp.
         var currentLatency = timeZone.GetLatencyPeriod(latency, stamp);
         // The last change period matching the window is used, and its start is the previous
         // change.
         var current = GetCurrentPeriod(changePeriods, currentLatency, false);

         return current.AdjustPeriod.Start;
      }
      
      internal static DateTime GetNextDSTChange(this TimeZoneInfo timeZone, IEnumerable<DateTimeRange> changePeriods, DateTime stamp, TimeSpan? latency = default)
      {
         var currentLatency = timeZone.GetLatencyPeriod(latency, stamp);
         // The first period matching the window is used. For example, if it is the middle of three
         // periods, the next change is the third period's start.
         var current = GetCurrentPeriod(changePeriods, currentLatency, true);
         var index = current.Index;

         // For the last period, its end plus one second is returned. Because each built period
         // ends one second before the next begins, this equals the following boundary.
         return changePeriods.Count() <= index + 1 ? current.AdjustPeriod.End.AddSeconds(1) : changePeriods.ElementAt(index + 1).Start;
      }
      
      public static IEnumerable<DateTimeRange> GetRulePeriodsForYear(this TimeZoneInfo timeZone, ConnectionType connectionType, int year)
      {
         // stdSpan is the base offset alone, and dstSpan is the base offset plus the daylight
         // delta.
         var stdSpan = timeZone.AsUtcDST(connectionType, false).AsTimeSpan(true).Value;
         var dstSpan = timeZone.AsUtcDST(connectionType, true).AsTimeSpan(true).Value;
         
         var rule = timeZone.GetAdjustmentRuleForYear(year);
         
         //Obtengo los timespans del cambio de DST de standar a deylisht y viceversa
         var standarDay = rule.GetDaylightTransitionStartForYear(year);
         var daylightDay = rule.GetDaylightTransitionEndForYear(year);
         
         // Transition moments are moved from zone clock time to UTC by subtracting the offset in
         // force just before each change.
         var startDayNormalHour = standarDay.Subtract(stdSpan);
         var endDayNormalHour = daylightDay.Subtract(dstSpan);
         
         var stdDayWithBackHour = startDayNormalHour;
         var dstDayWithBackHour = endDayNormalHour;
         
         // The three ranges are standard from last year's end, daylight, then standard until next
         // year's start. With base +1, delta 1 and transitions at 02:00 and 03:00, both boundaries
         // fall at 01:00 UTC. GetCurrentPeriod treats index 1, the odd position, as daylight time.
         return new List<DateTimeRange>
         {
            DateTimeRange.Create(dstDayWithBackHour.AddYears(-1), stdDayWithBackHour.AddSeconds(-1)),
            DateTimeRange.Create(stdDayWithBackHour, dstDayWithBackHour.AddSeconds(-1)),
            DateTimeRange.Create(dstDayWithBackHour, stdDayWithBackHour.AddYears(1).AddSeconds(-1)),
         };
      }
      
      private static DateTimeRange GetLatencyPeriod(this TimeZoneInfo timeZone, TimeSpan? latency, DateTime stamp)
      {
         // With no latency the window is the stamp's whole day. Otherwise it is the span ending at
         // the stamp.
         return latency == null ? DateTimeRange.FromDay(stamp) : DateTimeRange.Create(stamp.Subtract(latency.Value), stamp);
      }

      private static (bool IsDST, DateTimeRange AdjustPeriod, int Index) GetCurrentPeriod(IEnumerable<DateTimeRange> changePeriods, DateTime stamp, bool? useFirst)
      {
         bool IsInPeriod(DateTimeRange period) => stamp.IsInRange(period);
         DateTimeRange adjust;
         int index;
         
         try
         {
            adjust = GetPeriodForCriteria(changePeriods, IsInPeriod, useFirst);
            index = changePeriods.IndexOf(adjust);
         }
         catch (Exception e)
         {
            throw e;
         }

         // An odd position in the list marks a daylight period, matching the standard, daylight,
         // standard order built by GetRulePeriodsForYear.
         return (index.IsOdd(), adjust, index);
      }

      private static (bool IsDST, DateTimeRange AdjustPeriod, int Index) GetCurrentPeriod(IEnumerable<DateTimeRange> changePeriods, DateTimeRange rangePeriod,
                                                                                         bool? useFirst)
      {
         // Same lookup as the stamp overload, but each period is matched against a range instead
         // of an instant.
         bool IsInPeriod(DateTimeRange period) => rangePeriod.IsInRange(period);
         DateTimeRange adjust;
         int index;
         
         try
         {
            adjust = GetPeriodForCriteria(changePeriods, IsInPeriod, useFirst);
            index = changePeriods.IndexOf(adjust);
         }
         catch (Exception e)
         {
            throw e;
         }

         return (index.IsOdd(), adjust, index);
      }
      
      /// <exception cref="InvalidOperationException"></exception>
      private static DateTimeRange GetPeriodForCriteria(IEnumerable<DateTimeRange> changePeriods, Func<DateTimeRange, bool> criteria, bool? useFirst)
      {
         // A null useFirst demands exactly one match. true takes the first match and false the
         // last. All three throw InvalidOperationException when nothing matches, and Single also
         // throws on several matches.
         return useFirst == null
                   ? changePeriods.Single(criteria)
                   : (bool) useFirst
                      ? changePeriods.First(criteria)
                      : changePeriods.Last(criteria);
      }

      public static DateTime GetDaylightTransitionStartForYear(this TimeZoneInfo.AdjustmentRule adjustmentRule, int year)
      {
         return adjustmentRule.DaylightTransitionStart.GetDateForYear(year);
      }
      
      public static DateTime GetDaylightTransitionEndForYear(this TimeZoneInfo.AdjustmentRule adjustmentRule, int year)
      {
         return adjustmentRule.DaylightTransitionEnd.GetDateForYear(year);
      }

      internal static DateTime GetDateForYear(this TimeZoneInfo.TransitionTime transitionTime, int year)
      {
         // Fixed rules give their month and day directly. Floating rules compute the day from week
         // and weekday.
         return transitionTime.IsFixedDateRule ? GetFixedDateRuleDate(transitionTime, year) : GetFloatingDateRuleDate(transitionTime, year);
      }

      private static DateTime GetFixedDateRuleDate(TimeZoneInfo.TransitionTime transitionTime, int year)
      {
         return new DateTime(year, transitionTime.Month, transitionTime.Day, transitionTime.TimeOfDay.Hour, transitionTime.TimeOfDay.Minute,
                             transitionTime.TimeOfDay.Second, DateTimeKind.Unspecified);
      }

      private static DateTime GetFloatingDateRuleDate(TimeZoneInfo.TransitionTime transitionTime, int year)
      {
         var calendar = CultureInfo.InvariantCulture.Calendar;
         // The week's first day is week * 7 - 6, so week 1 starts on day 1 and week 5 on day 29.
         var startOfWeek = transitionTime.Week * 7 - 6;
         var dayOfWeek = (int) calendar.GetDayOfWeek(new DateTime(year, transitionTime.Month, 1));
         int changeDayOfMonth;
         var requestedDayOfWeek = (int) transitionTime.DayOfWeek;

         // Counts forward from that day to the requested weekday. In a month starting on Friday,
         // week 5 Sunday gives 29 + (7 - 5 + 0) = 31.
         if (dayOfWeek <= requestedDayOfWeek) changeDayOfMonth = startOfWeek + (requestedDayOfWeek - dayOfWeek);
         else changeDayOfMonth = startOfWeek + (7 - dayOfWeek + requestedDayOfWeek);

         // Week 5 overflowing the month falls back one week. In a 31-day month starting on
         // Tuesday, 29 + 5 = 34 becomes 27, the last Sunday.
         if (changeDayOfMonth > calendar.GetDaysInMonth(year, transitionTime.Month)) changeDayOfMonth -= 7;

         return new DateTime(year, transitionTime.Month, changeDayOfMonth, transitionTime.TimeOfDay.Hour, transitionTime.TimeOfDay.Minute,
                             transitionTime.TimeOfDay.Second, DateTimeKind.Unspecified);
      }

      public static Utc ConfigureUtc(this TimeZoneInfo timeZone, ConnectionType connectionType, DSTAction action = DSTAction.None)
      {
         // The Utc is built from the zone's Id string rather than from offsets.
         return Utc.Create(connectionType, timeZone.Id, action);
      }

      public static Utc CalculateUtcFromLocator(this TimeZoneInfo timeZone, DateTime stamp, DSTAction action = DSTAction.None, ConnectionType connectionType = ConnectionType.PushSDK)
      {
         return timeZone.CalculateUtcInternal(stamp, action, connectionType);
      }

      public static Utc CalculateUtcFromUtcEquals(this TimeZoneInfo timeZone, DateTime? stamp, DSTAction action, ConnectionType connectionType)
      {
         // Without a stamp, the zone's base offset is used with a DST offset of 0, and the action
         // argument is not applied.
         return stamp == null ? Utc.Create(connectionType, (float) timeZone.BaseUtcOffset.TotalHours, 0) : timeZone.CalculateUtcInternal(stamp.Value, action, connectionType);
      }
      
      private static Utc CalculateUtcInternal(this TimeZoneInfo timeZone, DateTime stamp, DSTAction action, ConnectionType connectionType)
      {
         // Periods are built for the current UTC year, not the stamp's year. A stamp outside the
         // three ranges makes GetCurrentPeriod throw InvalidOperationException.
         var year = DateTime.UtcNow.Year;
         // Change periods registered for the zone id take precedence over periods built from its
         // adjustment rule.
         var changePeriods = DSTInfoLocator.GetDSTInfo(timeZone.Id)?.ChangePeriods ?? GetRulePeriodsForYear(timeZone, connectionType, year);
         // UTC stamps are used as they are. Other kinds pass through GetTimeZoneDate, which first
         // requires a period containing the raw stamp.
         var timeZoneStamp = stamp.Kind == DateTimeKind.Utc ? stamp : timeZone.GetTimeZoneDate(changePeriods, true, stamp, connectionType);
         var calculatedUtc = timeZone.CalculateUtcWithPeriods(changePeriods, timeZoneStamp, action, connectionType);

         return calculatedUtc;
      }

      internal static Utc CalculateUtcFromPeriods(this TimeZoneInfo timeZone, IEnumerable<DateTimeRange> changePeriods, DateTime stamp, DSTAction action,
                                                  ConnectionType connectionType)
      {
         return timeZone.CalculateUtcWithPeriods(changePeriods, stamp, action, connectionType);
      }

      private static Utc CalculateUtcWithPeriods(this TimeZoneInfo timeZone, IEnumerable<DateTimeRange> changePeriods, DateTime stamp, DSTAction action,
                                                 ConnectionType connectionType)
      {
         // The first period containing the stamp decides whether daylight time applies. With base
         // +1 and delta 1, a stamp in the daylight period gives offsets 1 and 1, and any other
         // stamp gives 1 and 0.
         var current = GetCurrentPeriod(changePeriods, stamp, true);
         var adjustRule = timeZone.GetAdjustmentRuleForYear(stamp.Year);
         var baseUtcOffset = (float) timeZone.BaseUtcOffset.TotalHours;
         var dstOffset = current.IsDST ? (float) adjustRule.DaylightDelta.TotalHours : 0;
         var calculatedUtc = Utc.Create(connectionType, baseUtcOffset, dstOffset, action);

         return calculatedUtc;
      }
      
      internal static DateTime GetTimeZoneDate(this TimeZoneInfo timeZone, DateTime stamp) 
      {
         // Local stamps are rejected. ConvertTimeFromUtc treats Unspecified stamps as UTC.
         if (stamp.Kind == DateTimeKind.Local) throw new ArgumentException($"Local datetime with unknown offset {stamp:F} {stamp.Kind}", nameof(stamp));

         return TimeZoneInfo.ConvertTimeFromUtc(stamp, timeZone);
      }

      internal static DateTime GetTimeZoneDate(this TimeZoneInfo timeZone, IEnumerable<DateTimeRange> changePeriods, bool? useFirst, DateTime stamp, ConnectionType connectionType)
      {
         // Looks up the stamp's period and converts the stamp using that period's offsets.
         var current = GetCurrentPeriod(changePeriods, stamp, useFirst);
         var dateTimeOffset = timeZone.GetTimeZoneDate(current, stamp, connectionType);
         
         return dateTimeOffset;
      }
      private static DateTime GetTimeZoneDate(this TimeZoneInfo timeZone, (bool IsDST, DateTimeRange AdjustPeriod, int Index) currentPeriod, DateTime stamp, ConnectionType connectionType)
      {
         var timeZoneStamp = TimeZoneInfo.ConvertTimeFromUtc(stamp.Kind == DateTimeKind.Local ? stamp.ToUniversalTime() : stamp, timeZone);
         var timeZoneOffset = timeZone.GetUtcOffset(timeZoneStamp);
         var timeZoneCurrentOffset = new DateTimeOffset(timeZoneStamp, timeZoneOffset);
         
         // The shift is the base offset, plus the daylight delta when the period is a daylight
         // period.
         return GetTimeZoneDate(timeZone.AsUtcDST(connectionType, currentPeriod.IsDST), stamp);
      }
      /// <summary>
      /// Returns the first rule whose start and end years include the year, or null when none does.
      /// The rules are read as the zone was made: under Mono, GetAdjustmentRules hands back a custom
      /// zone's rules with 1 January and 31 December in place of their own transitions.
      /// </summary>
      public static TimeZoneInfo.AdjustmentRule GetAdjustmentRuleForYear(this TimeZoneInfo timeZoneInfo, int year)
      {
         // The private rule array is read through reflection. It is null if the field is missing
         // or isn't an AdjustmentRule array, and the public rules are used instead.
         var stored = typeof(TimeZoneInfo).GetField("_adjustmentRules", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                                          ?.GetValue(timeZoneInfo) as TimeZoneInfo.AdjustmentRule[];
         // Rules read from the system's zone files carry no transitions (month 0); those keep the public form.
         var rules = stored != null && stored.All(r => r.DaylightTransitionStart.Month != 0) ? stored : timeZoneInfo.GetAdjustmentRules();

         foreach (var rule in rules)
         {
            // The first rule whose year span includes the year wins. For zones from
            // GetTimeZoneInfo, that is the single rule starting in 2000.
            if (year.IsBetween(rule.DateStart.Year, rule.DateEnd.Year))
               return rule;
         }

         return null;
      }

      private static DateTime GetTimeZoneDate(Utc currentUtc, DateTime stamp)
      {
         // Starting at zero means a null currentUtc leaves the clock value unchanged and only
         // resets the kind.
         TimeSpan? span = TimeSpan.Zero;
         DateTime date;
         DateTime result;

         switch (stamp.Kind)
         {
            case DateTimeKind.Utc:
               date = stamp;
               break;

            case DateTimeKind.Local:
               date = stamp;
               break;

            default:
               // Unspecified stamps are handled as Local.
               date = DateTime.SpecifyKind(stamp, DateTimeKind.Local);
               break;
         }

         if (currentUtc != null)
            span = currentUtc.AsTimeSpan(true);

         // Local and Unspecified dates are shifted back and forth by the same span, so they keep
         // their clock value. A UTC date only gets the span added, so 10:00 UTC with +2 becomes
         // 12:00. Either way, the result is marked Unspecified.
         if (span.HasValue)
         {
            switch (date.Kind)
            {
               case DateTimeKind.Unspecified:
               case DateTimeKind.Local:
                  date = date.Subtract(span.Value);
                  break;
            }

            result = DateTime.SpecifyKind(date.Add(span.Value), DateTimeKind.Unspecified);
         }
         else
            result = date;

         return result;
      }
   }
}
