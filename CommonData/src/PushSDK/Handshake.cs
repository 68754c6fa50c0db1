using System;
using Version = CommonData.Devices.Version;

namespace CommonData.PushSDK
{
    /// <summary>
    /// The server's reply to a device's first request: the device it is for, the server's and the
    /// push protocol's versions and the biometrics the server takes. Each kind of device gets its
    /// own payload.
    /// </summary>
    public abstract class Handshake : IDeviceShippable
    {
        protected Handshake() { }

        protected Handshake(DeviceInfo device, Version serverVersion, Version pushVersion, HybridIdentification bioSupports)
        {
            DeviceSN = device?.DeviceSN;
            ServerVersion = serverVersion;
            PushVersion = pushVersion;
            BioSupports = bioSupports;
        }

        public Enum Subject => CommandType.Handshake;

        public string DeviceSN { get; set; }
        public Version ServerVersion { get; set; }
        public Version PushVersion { get; set; }
        public HybridIdentification BioSupports { get; set; }

        public abstract string GetDevicePayload();
    }
}
