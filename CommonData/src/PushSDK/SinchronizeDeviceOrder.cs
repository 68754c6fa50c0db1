using System.Collections.Generic;
using CommonData.Devices;
using CommonData.FENVOVIO;
using Newtonsoft.Json;
using Shared.Common;

namespace CommonData.PushSDK
{
    /// <summary>
    /// An order that tells the listener whether a device goes on being sent the stored tasks
    /// (Sync true) or stops (Sync false).
    /// </summary>
    public class SinchronizeDeviceOrder : CommandTransformable<SinchronizeDeviceOrder>
    {
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')}
        };

        [JsonIgnore]
        public override CommandTaskType TaskType => CommandTaskType.SinchronizeDevice;

        public bool Sync { get; set; }

        protected override SinchronizeDeviceOrder InternalGetCommandData(DeviceLocator device) => this;
    }
}
