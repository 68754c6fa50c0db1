using System.Collections.Generic;
using CommonData.Devices;
using CommonData.FENVOVIO;
using Newtonsoft.Json;
using Shared.Common;

namespace CommonData.PushSDK
{
    /// <summary>
    /// A command typed in by a user for a device, kept as its raw command text (one or more lines
    /// of the push protocol).
    /// </summary>
    public class DeviceOrder : CommandTransformable<DeviceOrder>, ISDKValidable<DeviceOrder>
    {
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')}
        };

        [JsonIgnore]
        public override CommandTaskType TaskType => CommandTaskType.DeviceOrder;

        public string OrderRaw { get; set; }

        protected override DeviceOrder InternalGetCommandData(DeviceLocator device) => this;

        public SDKValidationResult<DeviceOrder> Validate()
        {
            var result = new SDKValidationResult<DeviceOrder>(this);

            if (string.IsNullOrWhiteSpace(OrderRaw))
                result.AddError(ImportanceLevel.Mandatory, "OrderRaw is mandatory.");

            return result;
        }
    }
}
