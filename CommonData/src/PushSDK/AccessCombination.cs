using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using Shared.Common;
using Shared.Common.Serialization.OptionalBehaviour;

namespace CommonData.PushSDK
{
    /// <summary>
    /// An unlock combination of an access-control device: the access groups (up to five) whose
    /// members together open the door.
    /// </summary>
    public class AccessCombination : CommandTransformable<AccessCombination>, IAccessDeviceShippable
    {
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"ID", ID}
        };

        public Enum Subject => CommandSubject.AccessCombination;

        public override CommandTaskType TaskType => CommandTaskType.AccessGroups;

        public Optional<bool> IsAccess { get; set; }

        public string ID { get; set; }

        /// <summary>
        /// The group of each slot, in order; an unused slot goes as 0.
        /// </summary>
        public string[] Groups { get; set; } = new string[0];

        protected override AccessCombination InternalGetCommandData(DeviceLocator device) => this;

        public string GetDevicePayload()
        {
            var labels = new[] { LAccessCombination.Group1Label, LAccessCombination.Group2Label, LAccessCombination.Group3Label, LAccessCombination.Group4Label, LAccessCombination.Group5Label };
            var slots = labels.Select((label, i) => $"{label}{LCommon.Equal}{(string.IsNullOrEmpty(Groups.ElementAtOrDefault(i)) ? "0" : Groups[i])}");
            return $"{LAccessCombination.IDLabel}{LCommon.Equal}{ID}{LCommon.Tab}" + string.Join(LCommon.Tab.ToString(), slots);
        }
    }
}
