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
    /// An access group of an access-control device: up to three access time zones and whether
    /// holidays apply.
    /// </summary>
    public class AccessGroup : CommandTransformable<AccessGroup>, IAccessDeviceShippable, ISDKValidable<AccessGroup>
    {
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"ID", ID}
        };

        public Enum Subject => CommandSubject.AccessGroup;

        public override CommandTaskType TaskType => CommandTaskType.AccessGroups;

        /// <summary>
        /// Present and true when the record is meant for an access-control device.
        /// </summary>
        public Optional<bool> IsAccess { get; set; }

        public string ID { get; set; }
        public string TimeZone1 { get; set; }
        public string TimeZone2 { get; set; }
        public string TimeZone3 { get; set; }
        public bool ValidHoliday { get; set; }

        protected override AccessGroup InternalGetCommandData(DeviceLocator device) => this;

        /// <summary>
        /// The time zones go semicolon separated, an unused one as 0.
        /// </summary>
        public string GetDevicePayload()
        {
            string Zone(string zone) => string.IsNullOrEmpty(zone) ? "0" : zone;
            return $"{LAccessGroup.IDLabel}{LCommon.Equal}{ID}{LCommon.Tab}" +
                   $"{LAccessGroup.ValidHolidayLabel}{LCommon.Equal}{(ValidHoliday ? 1 : 0)}{LCommon.Tab}" +
                   $"{LAccessGroup.TimeZoneLabel}{LCommon.Equal}{Zone(TimeZone1)}{LCommon.Semicolon}{Zone(TimeZone2)}{LCommon.Semicolon}{Zone(TimeZone3)}";
        }

        public SDKValidationResult<AccessGroup> Validate()
        {
            var result = new SDKValidationResult<AccessGroup>(this);

            if (string.IsNullOrEmpty(ID))
                result.AddError(ImportanceLevel.Mandatory, "ID is mandatory.");

            return result;
        }
    }
}
