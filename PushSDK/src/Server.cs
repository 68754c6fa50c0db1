/*
 * Holds the server's version descriptors and its biometric support set, built once in the static
 * constructor. It builds handshake objects for access and attendance devices that carry these
 * values.
 */
using CommonData.Devices;
using CommonData.PushSDK;
using Shared.Common;
using Shared.Common.Extensions;

namespace PushSDK
{
    public class Server
    {
        private const string CurrentServerVersionNumber = "2.5.1";
        private static readonly System.DateTime ReleaseDate = new System.DateTime(2023, 09, 20, 0, 0, 0, System.DateTimeKind.Local);
        private static readonly string CurrentServerReleaseDate = ReleaseDate.ToDatabaseString();
        /// <summary>
        /// Combines the version number with the formatted release date string.
        /// </summary>
        private static readonly string CurrentVersion = $"{CurrentServerVersionNumber}-{CurrentServerReleaseDate}";
        private const string CurrentPushVersionNumber = "2.0.36S";
        private const string PushVersion = "2.0.36S";
        private const string CurrentPushListenerVersionNumber = "251.2036.1";
        private static readonly System.DateTime PushListenerReleaseDate = new System.DateTime(2023, 09, 20, 0, 0, 0, System.DateTimeKind.Local);
        private static readonly string CurrentPushListenerReleaseDate = PushListenerReleaseDate.ToDatabaseString();
        private static string PushListenerVersion = $"ElsaFen Push Listener V.{CurrentPushListenerVersionNumber}-{CurrentPushListenerReleaseDate}";

        /// <summary>
        /// Static field initializers run before this body, so the version strings it reads are
        /// already set.
        /// </summary>
        static Server()
        {
            Current = Version.CreateFullVersion(VersionType.CommonServer, CurrentVersion);
            Push = Version.CreateFullVersion(VersionType.PushServer, PushVersion);
            PushListener = Version.CreateFullVersion(VersionType.PushListener, PushListenerVersion);
            BioSupports = HybridIdentification.ServerSupport();
        }

        public static Version Current { get; }
        public static Version Push { get; }
        public static Version PushListener { get; }
        public static HybridIdentification BioSupports { get; }

        #region Handshake

        /// <summary>
        /// The access handshake takes the registry code from the locator and carries the caller's
        /// session id.
        /// </summary>
        public static Handshake HandshakeForAccess(LocalPath path, DeviceLocator locator, DeviceInfo device, string sessionId)
        {
            var handshake = new HandshakeAccess(path, locator.RegistryCode, sessionId, device, Current, Push, BioSupports);
            return handshake;
        }

        public static Handshake HandshakeForAttendance(DeviceInfo device)
        {
            var handshake = new HandshakeAttendance(device, Current, Push, BioSupports);
            // Only the DST behaviour is used; the other outputs are discarded.
            var dst = device.GetDSTMode<DeviceInfo, string, string, string>(out _, out var haveDst);
            // The time zone is computed with the flag set to true unless the device's DST
            // behaviour is AddHour.
            handshake.TimeZone = device.GetDeviceUtc(dst != CommonData.Devices.DST.DSTBehaviour.AddHour, ConnectionType.PUSH);
            return handshake;
        }
        #endregion
    }
}
