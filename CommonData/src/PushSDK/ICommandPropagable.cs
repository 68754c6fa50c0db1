using CommonData.Devices;

namespace CommonData.PushSDK
{
    /// <summary>
    /// A command that does its side work once its data is taken for a device.
    /// </summary>
    public interface ICommandPropagable
    {
        void DoStuff(DeviceLocator device);
    }
}
