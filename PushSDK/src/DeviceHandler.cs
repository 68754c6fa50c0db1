/*
 * Keeps the listener's terminals in a thread-safe collection and gives each one a push handler
 * built by PushSDKHandlerManager. A lookup by petition reads the push protocol version the
 * terminal reports. When that version is known and differs from the stored one,
 * NewPushProtocolEvent is raised and the handler is rebuilt. Add-or-update removes an existing
 * device and calls itself again, so the device is always recreated with a fresh handler. A version
 * of -1 means unknown; on adding, it is replaced by the digits of the default protocol version.
 * Removal also drops the terminal's stored options and pending commands.
 */
using static CommonData.ConditionalBehaviours;
using CommonData.Devices;
using CommonData.PushSDK;
using ExtensionMethods;
using PushSDK.Delegates;
using PushSDK.Texts;
using Shared.Common;
using Shared.Common.Delegates;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PushSDK
{
    /// <summary>
    /// Electronic devices manager
    /// </summary>
    public sealed class DeviceHandler : ThreadSafeCollection<Device>
    {
        /// <summary>
        /// Called each time a handler is built, to get the maximum commands threshold; when it is
        /// null, null is passed on as the threshold.
        /// </summary>
        private GetIntValue m_maxCommandsThresholdLoader;
        private SoftwareType m_softwareType;
        /// <summary>
        /// Given to every handler built here, and set again on the handler at each lookup whose
        /// version has not changed.
        /// </summary>
        private PetitionLogFiles m_petitionLogFiles;

        #region Fields

        private readonly string FILE = $@"{Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)}\{Application.ProductName}\PushTerminals.ini";

        private const string DEFAULT_PUSH_PROTOCOL_VERSION = "2.2.1.4";
        private const int DEFAULT_ANDROID_PUSH_VERSION = 2410;
        private const bool DEVICE_IS_KNOWN = false;
        #endregion

        #region Delegates funcs and events

        private static Func<Device, bool> HasFound = device => device != null;
        /// <summary>
        /// -1 is the value used when no push protocol version is known.
        /// </summary>
        private static Func<int, bool> IsNullOrDefault = version => version == -1;
        private static Func<int, int, bool> IsSameVersion = (devVersion, curVersion) => devVersion == curVersion;

        /// <summary>
        /// Example: a stored version of 2214 and a reported 2214 give false, a reported 3000 gives
        /// true, and a reported -1 gives false, so an unknown version never forces a rebuild.
        /// </summary>
        private Func<Device, int, bool> PushProtocolVersionHasChanged = (device, curVersion) =>
            HasFound(device) && !IsNullOrDefault(curVersion) && !IsSameVersion(device.PushProtocolVersion, curVersion);

        /// <summary>
        /// The serial is compared with exact, case-sensitive string equality.
        /// </summary>
        private Func<Device, string, bool> ByDeviceSN = (device, serial) => device.DeviceSN == serial;

        internal event NewPushProtocol NewPushProtocolEvent;

        #endregion
        #region Ctor

        public DeviceHandler(SoftwareType software, PetitionLogFiles petitionLogFiles, GetIntValue maxCommandsThresholdLoader)
        {
            m_softwareType = software;
            m_petitionLogFiles = petitionLogFiles;
            m_maxCommandsThresholdLoader = maxCommandsThresholdLoader;
        }

        #endregion Ctor

        #region Get

        /// <summary>
        /// Gets the specified device.
        /// </summary>
        /// <param name="petition">The petition.</param>
        /// <returns></returns>
        public Device GetDevice(HTTPPetition petition)
        {
            var serial = petition.DeviceSN;
            // When no versions are known for the serial, the null-conditional index yields null
            // and -1 is passed, so the current handler is kept.
            var pushVersion = DeviceVersionLocator.GetDeviceVersions(serial)?[VersionType.PushProtocol];
            return GetDevice(serial, pushVersion?.Number ?? -1 );
        }

        /// <summary>
        /// Gets the specified device.
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <param name="PushProtocolVersion"></param>
        /// <returns></returns>
        public Device GetDevice(string serial, int PushProtocolVersion)
        {
            var device = GetDevice(serial);
            if (!HasFound(device))
                return null;
            // When the version is unchanged, the existing handler is refreshed and given the
            // current log files rather than rebuilt.
            if (!PushProtocolVersionHasChanged(device, PushProtocolVersion))
            {
                device.UpdateHandlerData();
                device.Handler.PetitionsLogHandler = m_petitionLogFiles;
                return device;
            }
            // The event is raised before the rebuild, while the device still holds its old handler
            // and old version.
            NewPushProtocolEvent?.Invoke(this, new NewPushProtocolEventArgs(serial, PushProtocolVersion));
            device = LoadHandler(device, PushProtocolVersion);
            // The new version is stored only after the rebuild, so a later lookup with the same
            // version takes the unchanged path.
            device.PushProtocolVersion = PushProtocolVersion;

            return device;
        }

        private Device LoadHandler(Device device, int pushProtocolVersion)
        {
            // The old handler is passed to the manager, and the threshold loader is invoked again
            // for each rebuild.
            device.Handler = PushSDKHandlerManager.GetPushSDKHandler(device.DeviceSN, m_softwareType, device.DeviceLocator.Type, m_petitionLogFiles, pushProtocolVersion, device.Handler, m_maxCommandsThresholdLoader?.Invoke());
            // If the manager returns no handler, no identity is conferred and the device is left
            // with a null Handler.
            device.Handler?.ConferIdentity(device.DeviceSN, device.DeviceID, device.DeviceIP);
            return device;
        }

        /// <summary>
        /// Gets the specified device.
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <returns></returns>
        public Device GetDevice(string serial)
        {
            // The device's current ID and IP are pushed onto its handler on every lookup by
            // serial.
            var dev = SafeSingleOrDefault(x => ByDeviceSN(x, serial));
            if (dev?.Handler != null)
            {
                dev.Handler.ConferIdentity(serial, dev.DeviceID, dev.DeviceIP);
            }

            return dev;
        }

        #endregion

        #region Add

        /// <summary>
        /// Adds the device.
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <param name="utc">The utc.</param>
        /// <param name="isUnknown">if set to <c>true</c> [is unknown].</param>
        public void AddDevice(string serial, float utc, bool isUnknown)
        {
            // Check
            if (string.IsNullOrEmpty(serial))
                throw new ArgumentException(ErrorMessages.SerialCannotBeNulll);
            // A serial that is already present is rejected rather than replaced.
            if (HasFound(GetDevice(serial)))
                throw new ArgumentException(ErrorMessages.TerminalExists);
            // End Check

            var pushVersion = DeviceVersionLocator.GetDeviceVersions(serial)[VersionType.PushProtocol];
            var pushProtocol = pushVersion.Number;
            // An unknown version (-1) is replaced in place by the default, 2214.
            CheckPushProtocolVersion(ref pushProtocol);

            // Devices added through this method are always created with the ZK device type.
            var handler = PushSDKHandlerManager.GetPushSDKHandler(serial, m_softwareType, DeviceType.ZK, m_petitionLogFiles, pushProtocol, utc, 0, false, m_maxCommandsThresholdLoader?.Invoke());
            var dev = new Device(m_softwareType, serial, string.Empty, handler, true, isUnknown);
            SafeAddOrUpdate(dev);
        }

        public void AddOrUpdateDevice(string deviceSN)
        {
            var device = GetDevice(deviceSN);
            if (device == null)
            {
                // For a new serial, the device information is built from its locator before the
                // device is created.
                var loc = DeviceLocator.GetLocator(deviceSN, true);
                var info = DeviceInfo.FromLocator(loc, null);
                AddOrUpdateDevice(info);
            }
            else
            {
                // The second call finds no device and takes the creating branch, which relies on
                // SafeRemove having removed this one.
                SafeRemove(device);
                AddOrUpdateDevice(deviceSN);
            }
        }
        /// <summary>
        /// Ads the or update device.
        /// </summary>
        /// <param name="info">the device information. <see cref="CommonData.PushSDK.DeviceInfo"/></param>
        public void AddOrUpdateDevice(DeviceInfo info)
        {
            IPushSDKHandler handler = null;
            // An existing device is not updated in place; it is removed and rebuilt from info with
            // a new handler.
            var device = GetDevice(info.DeviceSN);
            if (device == null)
            {
                var maxCommandThreshold = m_maxCommandsThresholdLoader?.Invoke();
                handler = PushSDKHandlerManager.GetPushSDKHandler(m_petitionLogFiles, info, maxCommandThreshold);
                device = new Device(info, handler, false);
                SafeAddOrUpdate(device);
                // Logged only when device-operation tracing is switched on.
                if (TestingCommon.TraceDeviceOperations)
                {
                    LogExtensions.LogInfo($"[{nameof(DeviceHandler)}.{nameof(AddOrUpdateDevice)}] => {m_softwareType} - {device.ToString(true, true, true)}");
                }
            }
            else
            {
                SafeRemove(device);
                AddOrUpdateDevice(info);
            }

        }
            /// <summary>
            /// Adds the devices.
            /// </summary>
            /// <param name="terminals">The terminals.</param>
        public void AddDevices(List<DeviceInfo> terminals)
        {
            IPushSDKHandler l_handler = null;
            Device device;
            foreach (var terminal in terminals)
            {
                var pushProtocol = terminal.PushProtocolVersion;

                // The same default as CheckPushProtocolVersion is applied here inline, so a
                // terminal with -1 is stored as 2214.
                if (pushProtocol == -1)
                {
                    pushProtocol = DEFAULT_PUSH_PROTOCOL_VERSION.GetByCriteria(char.IsDigit).ToInt();
                }

                var maxCommandThreshold = m_maxCommandsThresholdLoader?.Invoke();
                l_handler = PushSDKHandlerManager.GetPushSDKHandler(m_petitionLogFiles, terminal, maxCommandThreshold);

                device = new Device(terminal.Software, terminal.DeviceSN, pushProtocol, terminal.DeviceID, l_handler, terminal.EnablePush, false);
                SafeAddOrUpdate(device);
                // Unlike the other add paths, each device added here is logged whether or not
                // tracing is on.
                LogExtensions.LogInfo($"[{nameof(DeviceHandler)}.{nameof(AddDevices)}] => {m_softwareType} - {device}");
            }
        }
        #endregion

        #region Remove

        /// <summary>
        /// Removes the device.
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <param name="disposeAfter">if set to <c>true</c> [dispose after].</param>
        public void RemoveDevice(string serial, bool disposeAfter = true)
        {
            var device = GetDevice(serial);
            // The device may be missing; the options and pending commands are still removed by
            // serial.
            device?.UnsubscribeLocatorEvents();
            SafeRemove(device);
            // disposeAfter is passed straight to the removal of the options.
            OptionsLocator.RemoveOptions(serial, disposeAfter);
            CommandsToSendLocator.RemoveCommandsToSend(serial);
            if (TestingCommon.TraceDeviceOperations)
            {
                LogExtensions.LogInfo($"[{nameof(DeviceHandler)}.{nameof(RemoveDevice)}] => {m_softwareType} - {device}");
            }
        }

        /// <summary>
        /// Removes the unknown device.
        /// </summary>
        public void RemoveUnknownDevices()
        {
            // Count is read again on each pass, and the index steps back after each removal. For
            // example, with [known, unknown, unknown], index 1 is removed, the next check is again
            // at 1, and that item is removed too.
            for (int index = 0; index < Count; index++)
            {
                if (SafeGetAt(index).IsUnknown)
                {
                    LogExtensions.LogInfo($"[{nameof(DeviceHandler)}.RemoveUnknownDevice] =>  {m_softwareType} - {SafeGetAt(index)}");
                    SafeRemoveAt(index);
                    index--;
                }
            }
        }

        #endregion

        #region Auxiliary methods

        /// <summary>
        /// Changes the caller's variable through ref; any value other than -1 is left as it is.
        /// </summary>
        private void CheckPushProtocolVersion(ref int pushProtocolVersion)
        {
            if (pushProtocolVersion == -1)
            {
                pushProtocolVersion = DEFAULT_PUSH_PROTOCOL_VERSION.GetByCriteria(char.IsDigit).ToInt();
            }
        }
        #endregion
    }
}
