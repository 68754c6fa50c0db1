using Shared.Common.Serialization.OptionalBehaviour;

namespace CommonData.PushSDK
{
    /// <summary>
    /// A shippable record that access-control devices take too; IsAccess, when present, marks it
    /// as meant for them.
    /// </summary>
    public interface IAccessDeviceShippable : IDeviceShippable
    {
        Optional<bool> IsAccess { get; set; }
    }
}
