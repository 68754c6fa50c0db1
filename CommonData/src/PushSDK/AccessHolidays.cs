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
    /// The access holidays of an access-control device, stored and sent as one command (a JSON object, though it enumerates its items).
    /// </summary>
    [JsonObject]
    public class AccessHolidays : CommandTransformable<AccessHolidays>, ISDKValidable<AccessHolidays>, IEnumerable<AccessHoliday>
    {
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')}
        };

        [JsonIgnore]
        public override CommandTaskType TaskType => CommandTaskType.AccessHolidays;

        public List<AccessHoliday> Holidays { get; set; } = new List<AccessHoliday>();

        protected override AccessHolidays InternalGetCommandData(DeviceLocator device) => this;

        /// <summary>
        /// Valid when it holds at least one item and every item is valid.
        /// </summary>
        public SDKValidationResult<AccessHolidays> Validate()
        {
            var result = new SDKValidationResult<AccessHolidays>(this);

            if (Holidays == null || !Holidays.Any())
                result.AddError(ImportanceLevel.Mandatory, "Holidays is empty.");
            else
                foreach (var item in Holidays)
                    result.AddErrors(item.Validate());

            return result;
        }

        public IEnumerator<AccessHoliday> GetEnumerator() => (Holidays ?? new List<AccessHoliday>()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
