using Shared.Common;

namespace CommonData.Devices
{
    /// <summary>
    /// Which program or protocol a version belongs to. The untyped labels are the device option names
    /// that carry each version; the label typed Version is the name of the version option type
    /// (OptionType) it is read from. Every type above 0 gets a placeholder in a DeviceVersion.
    /// </summary>
    public enum VersionType
    {
        Unknown = -1,
        None = 0,
        [Label("FWVersion"), Label("FirmwareVersion", typeof(Version))] Firmware = 1,
        [Label("PushVersion")] PushProtocol = 2,
        Server = 3,
        PushService = 4,
        CommonServer = 5,
        PushServer = 6,
        PushListener = 7,
        UTCDST = 8,
        [Label("~ZKFPVersion")] Software = 9,
        SW = 10,
        PunchList = 11,
    }
}
