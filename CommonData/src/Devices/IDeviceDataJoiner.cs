namespace CommonData.Devices
{
    /// <summary>
    /// Gives the device identity as one text, for logs and exception providers.
    /// </summary>
    public interface IDeviceDataJoiner
    {
        string GetDeviceInfo();
    }
}
