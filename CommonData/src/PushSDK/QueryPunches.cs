/*
 * Carries a date-range query for attendance logs as a command whose JSON body is the object
 * itself, with the bounds serialized as "from" and "to" strings in yyyyMMddHHmmss form. Validate
 * checks both bounds. GetDevicePayload reformats them into a tab-separated line of start and end
 * labels for the device. ToString prefixes a query form of the command with the subject name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Newtonsoft.Json;
using Shared.Common;
using static Shared.Common.CommonAttributeExtensions;

namespace CommonData.PushSDK
{
    /// <summary>Query attendances between dates range at some device</summary>
    public class QueryPunches : CommandTransformable<QueryPunches>, ISDKValidable<QueryPunches>, IDeviceShippable
    {
        /// <summary>
        /// Layout of the dates sent to the device.
        /// </summary>
        const string PayloadDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Layout stored in StartTime and EndTime: 14 digits, as Validate requires.
        /// </summary>
        const string InputDateTimeFormat = "yyyyMMddHHmmss";

        public QueryPunches()
        {
        }

        public QueryPunches(DateTimeRange range) : this()
        {
            StartTime = FormatInputDateTime(range.Start);
            EndTime = FormatInputDateTime(range.End);
        }

        /// <summary>
        /// A new dictionary is built on each read, so a hash entry added by TransformData lands
        /// only in that command's metadata. Order is the task type's OrderAttribute value
        /// left-padded to two digits (3 gives "03"); the task type's hash code is padded the same
        /// way.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            { "Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0') },
            { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
        };

        /// <summary>
        /// Used here only to label ToString output.
        /// </summary>
        public Enum Subject => PetitionTable.AttendanceLog;
        public override CommandTaskType TaskType => CommandTaskType.QueryAttendanceLogs;

        /// <summary>Range start</summary>
        [JsonProperty(PropertyName = "from")]
        public string StartTime { get; set; }
        /// <summary>Range end</summary>
        [JsonProperty(PropertyName = "to")]
        public string EndTime { get; set; }

        /// <summary>
        /// The command data is the instance itself, so serialization emits StartTime and EndTime as
        /// from and to, and the DoStuff hook sees this same object.
        /// </summary>
        protected override QueryPunches InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        public string GetDevicePayload()
        {
            // Substring needs at least eight characters, so this expects bounds that passed
            // Validate. The date and time halves are parsed separately and recombined, turning
            // yyyyMMddHHmmss into yyyy-MM-dd HH:mm:ss.
            var start = GetDate(StartTime).ToDate().Add(GetTime(StartTime).ToTimeSpan(true));
            var end = GetDate(EndTime).ToDate().Add(GetTime(EndTime).ToTimeSpan(true));
            return $"{LFilter.StartTimeLabel}{LCommon.Equal}{FormatPayloadDateTime(start)}{LCommon.Tab}"
                + $"{LFilter.EndTimeLabel}{LCommon.Equal}{FormatPayloadDateTime(end)}";
        }

        private string FormatPayloadDateTime(DateTime dateTime) => dateTime.ToString(PayloadDateTimeFormat);
        private string FormatInputDateTime(DateTime dateTime) => dateTime.ToString(InputDateTimeFormat);

        public SDKValidationResult<QueryPunches> Validate()
        {
            var result = new SDKValidationResult<QueryPunches>(this);
            // Both bounds are required to pass validation.
            if (string.IsNullOrEmpty(StartTime) || string.IsNullOrEmpty(EndTime))
            {
                result.AddError(ImportanceLevel.Mandatory, $"Both {LFilter.StartTimeLabel} and {LFilter.EndTimeLabel} are mandatory.");
                return result;
            }

            // The start time is checked first, then the end time.
            if (!string.IsNullOrEmpty(StartTime))
            {
                // A wrong length returns at once, so EndTime is not checked. Date and time errors
                // below are collected instead and don't stop the check.
                if (StartTime.Length != 14)
                {
                    result.AddError(ImportanceLevel.Mandatory, $"{LFilter.StartTimeLabel} format must be 14 digits length {{{InputDateTimeFormat}}}.");
                    return result;
                }
                var date = GetDate(StartTime);
                // A bad date is detected when ToDate yields DateTime.MinValue.
                if (date.ToDate() == DateTime.MinValue)
                {
                    result.AddError(ImportanceLevel.Mandatory, $"{date} format must be {{yyyyMMdd}}.");
                }
                var time = GetTime(StartTime);
                // TimeSpan.MaxValue is passed as the fallback, so getting it back marks the time
                // part as unparseable.
                if (time.ToTimeSpanWithDefault(true, StringTimeStampFormat.hms, TimeSpan.MaxValue) == TimeSpan.MaxValue)
                {
                    result.AddError(ImportanceLevel.Mandatory, $"{time} format must be {{HHmmss}}.");
                }
            }
            if (!string.IsNullOrEmpty(EndTime))
            {
                // Same checks as for the start. A length error here returns with any start errors
                // already added.
                if (EndTime.Length != 14)
                {
                    result.AddError(ImportanceLevel.Mandatory, $"{LFilter.EndTimeLabel} format must be 14 digits length {{{InputDateTimeFormat}}}.");
                    return result;
                }
                var date = GetDate(EndTime);
                if (date.ToDate() == DateTime.MinValue)
                {
                    result.AddError(ImportanceLevel.Mandatory, $"{date} format must be {{yyyyMMdd}}.");
                }
                var time = GetTime(EndTime);
                if (time.ToTimeSpanWithDefault(true, StringTimeStampFormat.hms, TimeSpan.MaxValue) == TimeSpan.MaxValue)
                {
                    result.AddError(ImportanceLevel.Mandatory, $"{time} format must be {{HHmmss}}.");
                }
            }
            return result;
        }

        /// <summary>
        /// The first eight characters, the yyyyMMdd part.
        /// </summary>
        private string GetDate(string dateTime) => dateTime.Substring(0, 8);

        /// <summary>
        /// Everything after the eighth character, which is the HHmmss part when the length is 14.
        /// </summary>
        private string GetTime(string dateTime) => dateTime.Substring(8);

        public override string ToString()
        {
            string payload = (string)this.As(CommandType.Data, CommandOperation.Query);
            // The subject name goes through ToDatabaseField(15) before the payload is appended.
            return $"{Subject.ToString().ToDatabaseField(15)}: {payload}";
        }
    }
}
