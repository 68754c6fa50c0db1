using System;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Something that can be sent to a device as the payload of a command line.
    /// </summary>
    public interface IDeviceShippable
    {
        Enum Subject { get; }
        string GetDevicePayload();
    }
}
