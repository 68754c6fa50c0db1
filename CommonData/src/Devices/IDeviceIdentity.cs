namespace CommonData.Devices
{
    /// <summary>
    /// Identity of a device: serial number, application id and network address.
    /// </summary>
    public interface IDeviceIdentity<TUniqueId, TApplicationId, TNetworkId>
    {
        TUniqueId DeviceSN { get; }
        TApplicationId DeviceID { get; }
        TNetworkId DeviceIP { get; }
    }
}
