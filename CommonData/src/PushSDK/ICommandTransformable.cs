using CommonData.Devices;
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;

namespace CommonData.PushSDK
{
    /// <summary>
    /// An entity that becomes a device command and a stored command.
    /// </summary>
    public interface ICommandTransformable<TDataType>
    {
        CommandTaskType TaskType { get; }
        TDataType GetCommandData(DeviceLocator device);
        Command<TDataType> TransformData(DeviceLocator locator);
        Comandos GetComandosData(DeviceLocator locator, long? stamp = null);
    }
}
