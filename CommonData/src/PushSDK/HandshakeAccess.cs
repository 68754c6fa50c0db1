using System;
using Newtonsoft.Json.Linq;
using ExtensionMethods;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using Newtonsoft.Json;
using Shared.Common;
using Version = CommonData.Devices.Version;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Requester for Access Control Handshake Process
    /// </summary>
    public class HandshakeAccess : Handshake
    {
        public HandshakeAccess() { }

        public HandshakeAccess(LocalPath path, string registryCode, string sessionId, DeviceInfo device, Version serverVersion, Version pushVersion, HybridIdentification bioSupports) : base(device, serverVersion, pushVersion, bioSupports)
        {
            Path = path;
            ServerName = SoftwareType.PushSDK.ToString();

            RegistryCode = registryCode;
            SessionId = sessionId;

            ErrorDelay = device.ErrorDelay;
            RequestDelay = device.Delay;
            TransTimes = device.TransTimes;
            TransInterval = device.TransInterval;
            // The table list is a constant string, so every access terminal is told the same
            // tables.
            TransTables = "User Transaction";
            Realtime = device.RealTime;

            // Fixed here rather than taken from the device settings, unlike the other timing
            // values.
            TimeoutSeconds = 10;
        }

        public LocalPath Path { get; }

        public string ServerName { get; set; }

        /// <summary>
        /// True for any non-empty code; this is the only check made before the code is sent.
        /// </summary>
        public bool RegistryOk => !string.IsNullOrEmpty(RegistryCode);
        /// <summary>Private unique code for registry</summary>
        public string RegistryCode { get; set; }
        /// <summary>Session id</summary>
        public string SessionId { get; set; }
        /// <summary>Retry interval of sending information when server error</summary>
        public int ErrorDelay { get; set; }
        /// <summary>Interval time of sending information when server success connected</summary>
        public int RequestDelay { get; set; }
        /// <summary>Schedule time to transcation information</summary>
        public string TransTimes { get; set; }
        /// <summary>The interval time of send transaction record</summary>
        public string TransInterval { get; set; }
        /// <summary>Set web sockert server needs upload the change data or realtime to device can request web start/end time</summary>
        public string TransTables { get; set; }
        /// <summary>Enable realtime commands</summary>
        public bool Realtime { get; set; }
        /// <summary>Set web socket if there is no tranasction information in device response to device send timeout seconds information</summary>
        public int TimeoutSeconds { get; set; }

        public override string GetDevicePayload()
        {
            // Each option is written as label, equals sign, value and line break; the session id
            // line is last and has no trailing line break.
            string payload = string.Format("{0}{1}{2}{3}", LAccessHandshake.ServerVersionLabel, LCommon.Equal, (string)ServerVersion, LCommon.NewLine)
            + string.Format("{0}{1}{2}{3}", LAccessHandshake.ServerNameLabel, LCommon.Equal, ServerName, LCommon.NewLine)
            + string.Format("{0}{1}{2}{3}", LAccessHandshake.PushProtocolVersionLabel, LCommon.Equal, (string)PushVersion, LCommon.NewLine)
           + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.ErrorDelayLabel, LCommon.Equal, ErrorDelay, LCommon.NewLine)
            + string.Format("{0}{1}{2}{3}", LAccessHandshake.RequestDelayLabel, LCommon.Equal, RequestDelay, LCommon.NewLine)
            + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.TransTimesLabel, LCommon.Equal, TransTimes, LCommon.NewLine)
            + string.Format("{0}{1}{2}{3}", LAccessHandshake.TransTablesLabel, LCommon.Equal, TransTables, LCommon.NewLine)
            + string.Format("{0}{1}{2}{3}", LAccessHandshake.TimeoutSecondsLabel, LCommon.Equal, TimeoutSeconds, LCommon.NewLine)
            + string.Format("{0}{1}{2}", LAccessHandshake.SessionIdLabel, LCommon.Equal, SessionId);

            // When the path is the registry path and a registry code is set, the whole option list
            // built above is replaced by the registry code line alone, not appended to.
            if (RegistryOk && Path == LocalPath.Registry)
            {
                payload = string.Format("{0}{1}{2}{3}", LAccessHandshake.RegistryCodeLabel, LCommon.Equal, RegistryCode, LCommon.NewLine);
            }
            return payload;
        }
    }
}
