/*
 * Declares a parser type from DeviceLocator to DeviceInfo with no members of its own.
 */
using CommonData.Devices;
using CommonData.PushSDK;

namespace Parsers.Devices
{
    public class DeviceLocatorToPushSDKDeviceInfo : IParser<DeviceLocator, DeviceInfo>
    {
    }
}
