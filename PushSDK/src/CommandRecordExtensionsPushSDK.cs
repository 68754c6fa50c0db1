/*
 * Turns device result codes and daylight-saving settings into push-protocol data. The two
 * GetCommmandErrorMessage overloads map a result code to an error text and format it; the shorter
 * one passes the record's own Result. For DST, ToDevice wraps the option list built by AsOptions
 * into an insert device command. AsOptions always emits the on/off flag, and when DST applies it
 * validates every date field, writes the rule mode and then adds either a fixed start/end pair or
 * ten week-of-month fields. DefaultDeviceRuleType supplies the rule type whenever the caller
 * passes none.
 */
using CommonData;
using static CommonData.ConditionalBehaviours;
using CommonData.Devices;
using CommonData.PushSDK;
using CommonData.PushSDK.Labels;
using System;
using ExtensionMethods;
using PushSDK.Texts;

namespace PushSDK
{
    public static class CommandRecordExtensionsPushSDK
    {
        /// <summary>
        /// Uses the record's own Result both to pick the message and as the text inserted into it.
        /// </summary>
        public static string GetCommmandErrorMessage(this CommandRecord command)
        {
            return GetCommmandErrorMessage(command, command.Result);
        }

        /// <summary>
        /// The message is chosen from record.Result, not from result; the result parameter is only
        /// handed to string.Format below.
        /// </summary>
        public static string GetCommmandErrorMessage(this CommandRecord record, string result)
        {
            string message;
            // A null or unlisted code falls to the default branch, since a switch on a null string
            // matches no case label.
            switch (record.Result)
            {
                // Codes 2 and 5, and -1003 further down, all yield the same fingerprint-exists
                // text.
                case "2":
                case "5":
                    message = ErrorMessages.FingerprintAlreadyExists;
                    break;

                case "4":
                    message = ErrorMessages.FingerprintRegistrationFailure;
                    break;

                case "6":
                    message = ErrorMessages.EnrollCancelled;
                    break;

                case "7":
                    message = ErrorMessages.DeviceIsBusy;
                    break;

                case "-1":
                    message = ErrorMessages.BadCommandParameter;
                    break;

                case "-2":
                    message = ErrorMessages.UserPhotoSizeNotCorrect;
                    break;

                case "-3":
                    message = ErrorMessages.BaddAccessComman;
                    break;

                case "-9":
                    message = ErrorMessages.BadTMPSize;
                    break;

                case "-10":
                    message = ErrorMessages.NoEmployeeFoundInDevice;
                    break;

                case "-11":
                    message = ErrorMessages.BadTMPFormat;
                    break;

                case "-12":
                    message = ErrorMessages.BadTMP;
                    break;

                // Biometric
                case "-1001":
                    // Codes -1001 to -1007 are the biometric group; -1003 reuses the text already
                    // used for 2 and 5.
                    message = ErrorMessages.LimitedCapacity;
                    break;

                case "-1002":
                    message = ErrorMessages.CommandNotSupported;
                    break;

                case "-1003":
                    message = ErrorMessages.FingerprintAlreadyExists;
                    break;

                case "-1004":
                    message = ErrorMessages.DataInconsistent;
                    break;

                case "-1005":
                    message = ErrorMessages.EquipmentBusy;
                    break;

                case "-1006":
                    message = ErrorMessages.DataTooLong;
                    break;

                case "-1007":
                    message = ErrorMessages.MemoryError;
                    break;

                default:
                    // Any code not listed above, including null, ends up with the unknown-result
                    // text.
                    message = ErrorMessages.UnknownResult;
                    break;
            }
            // Any format placeholder in the chosen text receives result; for example, with the
            // one-argument overload a Result of "-20" reaches the default branch and "-20" is
            // inserted into UnknownResult's text.
            message = string.Format(message, result);
            return message;
        }




#region PushSDK: Daylight Saving Time


        /// <summary>
        /// A null rule type falls back to DefaultDeviceRuleType here and again inside AsOptions;
        /// the option list is then turned into a single insert-type device command.
        /// </summary>
        public static CommandRecords ToDevice(this DSTInfo dstInfo, DSTRuleType? maybeRuleType = null)
        {
            var ruleType = maybeRuleType ?? DefaultDeviceRuleType;
            var options = AsOptions(dstInfo, ruleType);
            var insert = options.As(CommandType.DeviceCommand, CommandOperation.Insert);
            return insert;
        }

        /// <summary>
        /// Initialised once when the class is first used; being a public static field, it can be
        /// reassigned, which changes the rule type for every later call that passes none.
        /// </summary>
        public static DSTRuleType DefaultDeviceRuleType = CommonData.ConditionalBehaviours.PushSDK.DSTDeviceRuleType;

        public static Options AsOptions(this DSTInfo dstInfo, DSTRuleType? maybeRuleType = null)
        {
            var ruleType = maybeRuleType ?? DefaultDeviceRuleType;
            // The options are created for the device serial number, so the resulting command
            // targets that device.
            var options = Options.Create(dstInfo.DeviceSN);
            // The on/off flag is written whether or not DST applies; when ApplyDST is false it is
            // the only option returned.
            options.AddOption($"DaylightSavingTimeOn{LCommon.Equal}{dstInfo.ApplyDST.ToStringExt()}", false, false);
            if (dstInfo.ApplyDST)
            {
                var error = string.Empty;
                // These zero defaults stand until the validators fill them; only the floating
                // layout reads them.
                int startMonth = 0, startHours = 0, startMinutes = 0;
                int endMonth = 0, endHours = 0, endMinutes = 0;
                WeekType startWeek = default(WeekType), endWeek = default(WeekType);
                DayOfWeek startDay = default(DayOfWeek), endDay = default(DayOfWeek);
                Option[] ruleOptions;
                try
                {
                    // The validators' return values are ignored; problems are gathered through
                    // error, and all eight run before it is checked.
                    dstInfo.IsValidMonth(false, out startMonth, ref error);
                    dstInfo.IsValidMonth(true, out endMonth, ref error);
                    dstInfo.IsValidDay(false, out startDay, ref error);
                    dstInfo.IsValidDay(true, out endDay, ref error);
                    dstInfo.IsValidHoursMinutes(false, out startHours, out startMinutes, ref error);
                    dstInfo.IsValidHoursMinutes(true, out endHours, out endMinutes, ref error);
                    dstInfo.IsValidWeek(false, out startWeek, ref error);
                    dstInfo.IsValidWeek(true, out endWeek, ref error);
                    // Any non-empty error text stops the build with an ArgumentException naming
                    // dstInfo.
                    if (!string.IsNullOrEmpty(error))
                        throw new ArgumentException(error, nameof(dstInfo));
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // The mode is the numeric value of the rule type and is written before the
                // rule-specific fields.
                options.AddOption($"DLSTMode{LCommon.Equal}{(int)ruleType}", false, false);
                switch (ruleType)
                {
                    case DSTRuleType.Fixed:
                        // A range already stored for the device takes precedence; only when there
                        // is none is it derived from dstInfo's own time-zone data.
                        var deviceDstInfo = DSTInfoLocator.GetDeviceDSTInfo(dstInfo.DeviceSN);
                        var range = deviceDstInfo?.AdjustRange;
                        if (!range.HasValue)
                            dstInfo.AsTimeZoneInfo(out range);
                        // range.Value throws InvalidOperationException if range is still null at
                        // this point.
                        var daylightSavingTime = range.Value.GetSDKDaylightSavingTime();
                        var standardTime = range.Value.GetSDKStandardTime();
                        // Fixed mode sends only the two boundaries taken from the range, not the
                        // month/week/day fields.
                        ruleOptions = new Option[]
                        {
                            $"DaylightSavingTime{LCommon.Equal}{daylightSavingTime}",
                            $"StandardTime{LCommon.Equal}{standardTime}",
                        };
                        break;

                    // Any rule type other than Fixed falls back to the
                    // month/week/day/hour/minute layout.
                    case DSTRuleType.Floating:
                    default:
                        // Fields 1 to 5 describe the start and 6 to 10 the end, each in the order
                        // month, week, day, hour, minute. Weeks and days are sent as enum
                        // integers. For example, a start on a Sunday in month 3 at 02:00 puts 3,
                        // 0, 2 and 0 into WeekOfMonth1, 3, 4 and 5, each joined by LCommon.Equal.
                        ruleOptions = new Option[]
                        {
                            $"WeekOfMonth1{LCommon.Equal}{startMonth}",
                            $"WeekOfMonth2{LCommon.Equal}{(int)startWeek}",
                            $"WeekOfMonth3{LCommon.Equal}{(int)startDay}",
                            $"WeekOfMonth4{LCommon.Equal}{startHours}",
                            $"WeekOfMonth5{LCommon.Equal}{startMinutes}",
                            $"WeekOfMonth6{LCommon.Equal}{endMonth}",
                            $"WeekOfMonth7{LCommon.Equal}{(int)endWeek}",
                            $"WeekOfMonth8{LCommon.Equal}{(int)endDay}",
                            $"WeekOfMonth9{LCommon.Equal}{endHours}",
                            $"WeekOfMonth10{LCommon.Equal}{endMinutes}",
                        };
                        break;
                }
                // The rule fields are appended after the on/off flag and the mode.
                options.AddOptions(ruleOptions, false, false, false);
            }

            return options;
        }


#endregion PushSDK: Daylight Saving Time
    }
}
