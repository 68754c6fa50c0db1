/*
 * Turns a weekly access time zone into the device's tab-separated payload and checks its times.
 * The payload and the validation walk the same Fields list, so the fourteen day slots are always
 * sent and checked in the same Sunday-to-Saturday order.
 */
using System;
using System.Collections.Generic;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.Serialization.OptionalBehaviour;

namespace CommonData.PushSDK
{
    /// <summary>
    /// An access time zone of an access-control device: for each weekday a start and an end time
    /// ("HHmm"). An empty day carries no access.
    /// </summary>
    public class AccessTimePeriod : CommandTransformable<AccessTimePeriod>, IAccessDeviceShippable, ISDKValidable<AccessTimePeriod>
    {
        /// <summary>
        /// The time zone is identified by its ID, after the padded task order and task type.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"ID", ID}
        };

        public Enum Subject => CommandSubject.AccessTimePeriods;

        public override CommandTaskType TaskType => CommandTaskType.AccessTimePeriods;

        /// <summary>
        /// Present and true when the record is meant for an access-control device.
        /// </summary>
        public Optional<bool> IsAccess { get; set; }

        public string ID { get; set; }
        public string SunStart { get; set; }
        public string SunEnd { get; set; }
        public string MonStart { get; set; }
        public string MonEnd { get; set; }
        public string TueStart { get; set; }
        public string TueEnd { get; set; }
        public string WedStart { get; set; }
        public string WedEnd { get; set; }
        public string ThuStart { get; set; }
        public string ThuEnd { get; set; }
        public string FriStart { get; set; }
        public string FriEnd { get; set; }
        public string SatStart { get; set; }
        public string SatEnd { get; set; }

        protected override AccessTimePeriod InternalGetCommandData(DeviceLocator device) => this;

        /// <summary>
        /// A day field added to the class must also be added here, or it is neither sent nor
        /// validated.
        /// </summary>
        private IEnumerable<(string Label, string Value)> Fields()
        {
            yield return (LAccessTimePeriod.SunStartLabel, SunStart);
            yield return (LAccessTimePeriod.SunEndLabel, SunEnd);
            yield return (LAccessTimePeriod.MonStartLabel, MonStart);
            yield return (LAccessTimePeriod.MonEndLabel, MonEnd);
            yield return (LAccessTimePeriod.TueStartLabel, TueStart);
            yield return (LAccessTimePeriod.TueEndLabel, TueEnd);
            yield return (LAccessTimePeriod.WedStartLabel, WedStart);
            yield return (LAccessTimePeriod.WedEndLabel, WedEnd);
            yield return (LAccessTimePeriod.ThuStartLabel, ThuStart);
            yield return (LAccessTimePeriod.ThuEndLabel, ThuEnd);
            yield return (LAccessTimePeriod.FriStartLabel, FriStart);
            yield return (LAccessTimePeriod.FriEndLabel, FriEnd);
            yield return (LAccessTimePeriod.SatStartLabel, SatStart);
            yield return (LAccessTimePeriod.SatEndLabel, SatEnd);
        }

        /// <summary>
        /// An empty time is sent as 0, so the device keeps no access on that day.
        /// </summary>
        public string GetDevicePayload()
        {
            // The ID goes out first, under the UID label.
            var payload = $"{LAccessTimePeriod.UIDLabel}{LCommon.Equal}{ID}";
            // A filled slot is turned into a number and back, so 0830 goes out as 830 and 0000 as
            // 0. An empty slot goes out as 0.
            foreach (var (label, value) in Fields())
                payload += $"{LCommon.Tab}{label}{LCommon.Equal}{(string.IsNullOrEmpty(value) ? "0" : value.ToInt().ToString())}";
            return payload;
        }

        /// <summary>
        /// Empty slots are allowed. A filled slot must be four characters long and read as HHmm:
        /// 0830 gives 8 hours and 30 minutes and passes, 1275 gives 75 minutes and fails, and 830
        /// fails on length alone. Each bad slot adds its own error, named by its label.
        /// </summary>
        public SDKValidationResult<AccessTimePeriod> Validate()
        {
            var result = new SDKValidationResult<AccessTimePeriod>(this);

            if (string.IsNullOrEmpty(ID))
                result.AddError(ImportanceLevel.Mandatory, "ID is mandatory.");

            foreach (var (label, value) in Fields())
            {
                if (string.IsNullOrEmpty(value)) continue;
                var time = value.ToInt();
                if (value.Length != 4 || !(time / 100).IsBetween(0, 23) || !(time % 100).IsBetween(0, 59))
                    result.AddError(ImportanceLevel.Mandatory, $"{label} must be a time HHmm.");
            }

            return result;
        }
    }
}
