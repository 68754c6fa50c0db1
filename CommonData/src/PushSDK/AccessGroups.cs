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
    /// The access groups of an access-control device, stored and sent as one command (a JSON object, though it enumerates its items).
    /// </summary>
    [JsonObject]
    public class AccessGroups : CommandTransformable<AccessGroups>, ISDKValidable<AccessGroups>, IEnumerable<AccessGroup>
    {
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')}
        };

        [JsonIgnore]
        public override CommandTaskType TaskType => CommandTaskType.AccessGroups;

        public List<AccessGroup> Groups { get; set; } = new List<AccessGroup>();

        protected override AccessGroups InternalGetCommandData(DeviceLocator device) => this;

        /// <summary>
        /// One unlock combination for each group, under the group's id, that the group's members
        /// alone make up.
        /// </summary>
        public List<AccessCombination> ToAccessCombinations() =>
            (Groups ?? new List<AccessGroup>()).Select(g => new AccessCombination { ID = g.ID, IsAccess = g.IsAccess, Groups = new[] { g.ID } }).ToList();

        /// <summary>
        /// Valid when it holds at least one item and every item is valid.
        /// </summary>
        public SDKValidationResult<AccessGroups> Validate()
        {
            var result = new SDKValidationResult<AccessGroups>(this);

            if (Groups == null || !Groups.Any())
                result.AddError(ImportanceLevel.Mandatory, "Groups is empty.");
            else
                foreach (var item in Groups)
                    result.AddErrors(item.Validate());

            return result;
        }

        public IEnumerator<AccessGroup> GetEnumerator() => (Groups ?? new List<AccessGroup>()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
