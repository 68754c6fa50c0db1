using CommonData.PushSDK.BioData;

namespace CommonData.PushSDK
{
    /// <summary>
    /// A shippable biometric record, which says its bio type.
    /// </summary>
    public interface IDeviceShippableBiometry : IDeviceShippable
    {
        BioDataType BioType { get; }
    }
}
