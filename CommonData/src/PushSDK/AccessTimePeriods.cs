using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CommonData.Devices;
using CommonData.FENVOVIO;
using Newtonsoft.Json;
using Shared.Common;

namespace CommonData.PushSDK
{
    /// <summary>
    /// The access time zones of an access-control device, stored and sent as one command (a JSON object, though it enumerates its items).
    /// </summary>
    [JsonObject]
    public class AccessTimePeriods : CommandTransformable<AccessTimePeriods>, ISDKValidable<AccessTimePeriods>, IEnumerable<AccessTimePeriod>
    {
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')}
        };

        [JsonIgnore]
        public override CommandTaskType TaskType => CommandTaskType.AccessTimePeriods;

        public List<AccessTimePeriod> Periods { get; set; } = new List<AccessTimePeriod>();

        protected override AccessTimePeriods InternalGetCommandData(DeviceLocator device) => this;

        /// <summary>
        /// Valid when it holds at least one item and every item is valid.
        /// </summary>
        public SDKValidationResult<AccessTimePeriods> Validate()
        {
            var result = new SDKValidationResult<AccessTimePeriods>(this);

            if (Periods == null || !Periods.Any())
                result.AddError(ImportanceLevel.Mandatory, "Periods is empty.");
            else
                foreach (var item in Periods)
                    result.AddErrors(item.Validate());

            return result;
        }

        public IEnumerator<AccessTimePeriod> GetEnumerator() => (Periods ?? new List<AccessTimePeriod>()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
