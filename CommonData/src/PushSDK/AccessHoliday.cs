/*
 * Builds the device command for one access-control holiday and checks it before sending. Its
 * identity comes from the task order, the task type and the UID.
 */
using System;
using System.Collections.Generic;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using Shared.Common;
using Shared.Common.Serialization.OptionalBehaviour;

namespace CommonData.PushSDK
{
    /// <summary>
    /// A holiday of an access-control device: its dates and the access time zone that applies then.
    /// </summary>
    public class AccessHoliday : CommandTransformable<AccessHoliday>, IAccessDeviceShippable, ISDKValidable<AccessHoliday>
    {
        /// <summary>
        /// Identity for ordering and lookup: the padded task order and task type, then the UID as
        /// it is, without padding.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"UID", UID}
        };

        public Enum Subject => CommandSubject.AccessHoliday;

        public override CommandTaskType TaskType => CommandTaskType.AccessHolidays;

        /// <summary>
        /// Present and true when the record is meant for an access-control device.
        /// </summary>
        public Optional<bool> IsAccess { get; set; }

        public string UID { get; set; }
        public string Name { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string TimeZone { get; set; }

        protected override AccessHoliday InternalGetCommandData(DeviceLocator device) => this;

        /// <summary>
        /// Fields go out in the order UID, name, start date, end date, time zone, each as
        /// label=value and separated by tabs. The dates are sent as stored, without conversion.
        /// </summary>
        public string GetDevicePayload() =>
            $"{LAccessHoliday.UIDLabel}{LCommon.Equal}{UID}{LCommon.Tab}" +
            $"{LAccessHoliday.HolidayNameLabel}{LCommon.Equal}{Name}{LCommon.Tab}" +
            $"{LAccessHoliday.StartDateLabel}{LCommon.Equal}{StartDate}{LCommon.Tab}" +
            $"{LAccessHoliday.EndDateLabel}{LCommon.Equal}{EndDate}{LCommon.Tab}" +
            $"{LAccessHoliday.TimeZoneLabel}{LCommon.Equal}{TimeZone}";

        /// <summary>
        /// Only UID and TimeZone are required. Name and dates are not checked, so an empty date
        /// reaches the device as an empty value.
        /// </summary>
        public SDKValidationResult<AccessHoliday> Validate()
        {
            var result = new SDKValidationResult<AccessHoliday>(this);

            if (string.IsNullOrEmpty(UID))
                result.AddError(ImportanceLevel.Mandatory, "UID is mandatory.");

            if (string.IsNullOrEmpty(TimeZone))
                result.AddError(ImportanceLevel.Mandatory, "TimeZone is mandatory.");

            return result;
        }
    }
}
