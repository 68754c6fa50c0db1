/*
 * Models a push-protocol device whose options, versions, pending commands and status live in
 * shared registries and are looked up by serial number. Each constructor passes the serial and ID
 * to ConferIdentity, seeds a DeviceStatus entry, then attaches the DeviceLocator found for that
 * serial and subscribes to its change event so MustAskForInfo follows it. Setting Model,
 * ConcreteModel or ConcretePlatform updates the status registry and copies the value onto the
 * locator. Setting Model also refreshes the handler and reconfigures DST. Equality and hashing use
 * the serial, while ordering uses the device ID.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using CommonData;
using CommonData.Devices;
using Version = CommonData.Devices.Version;
using CommonData.Devices.DST;
using CommonData.PushSDK;
using Labels = CommonData.PushSDK.Labels;
using CommonData.PushSDK.OperationTypeData;
using ExtensionMethods;
using PushSDK.Homologation;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;

namespace PushSDK
{
    public sealed class Device : SDKDiscoverable, IEquatable<Device>, IComparable<Device>, IDeviceIdentity<string, string, string>
    {
        /// <summary>
        /// The BiokeyVersion setter accepts only values whose integer part is in this set.
        /// </summary>
        private int[] m_validBiokeyVersions = new[] { 9, 10 };

        private IPushSDKHandler m_handler;
        private string m_deviceSN;
        private int m_pushProtocolVersion;
        private string m_deviceID;
        private string m_deviceIP;
        private bool m_pushEnabled;
        private bool m_isUnknown;
        private string m_biokeyVersion;
        private DeviceLocator m_deviceLocator;

        private ReaderWriterLockSlim m_isBusyLock = new ReaderWriterLockSlim();
        private bool m_isBusy;

        #region Version Constants

        private static Version Version240 = Version.CreateFullVersion(VersionType.PushProtocol, "2.4.0");
        private static Version Version241 = Version.CreateFullVersion(VersionType.PushProtocol, "2.4.1");

        #endregion

        #region Properties

        public override bool CanSendCommands
        {
            // False whenever no locator is attached, even if the base allows sending.
            get => (base.CanSendCommands && (m_deviceLocator?.CanSendCommands ?? false));
        }
        public override bool MustAskForInfo
        {
            get => base.MustAskForInfo;
            // The getter defers to the base, but the setter writes the base field directly rather
            // than going through the base setter.
            set => m_mustAskForInfo = value;
        }

        /// <summary>
        /// Read by CanProcess to hold back some requests while the device is busy.
        /// </summary>
        public bool IsBusy { get => m_isBusy; set => m_isBusy = value; }

        /// <summary>
        /// False when no options are registered for this serial.
        /// </summary>
        public bool SupportsBioData => OptionsLocator.GetOptions(m_deviceSN)?.SupportsBioData() ?? false;

        public bool DevelopedByElsaFenEurope => DeviceVersionLocator.GetDeviceVersions(m_deviceSN)?.GetVersion(VersionType.Software)?.IsDevelopedBy(FactoryType.ElsaFenEurope) ?? false;

        public string DeviceSN
        {
            get => m_deviceSN;
            set => m_deviceSN = value;
        }

        public int PushProtocolVersion { get => m_pushProtocolVersion; set => m_pushProtocolVersion = value; }


        public string DeviceID
        {
            get => m_deviceID;
            set => m_deviceID = value;
        }

        public string DeviceIP
        {
            get => m_deviceIP; set => m_deviceIP = value;
        }

        public IPushSDKHandler Handler
        {
            get => m_handler;
            set => m_handler = value;
        }

        public bool PushEnabled
        {
            get => m_pushEnabled; set => m_pushEnabled = value;
        }

        public bool IsUnknown
        {
            get => m_isUnknown;
            set => m_isUnknown = value;
        }

        public string BiokeyVersion
        {
            get
            {
                return m_biokeyVersion;
            }
            set
            {
                // Keeps only digits and dots before parsing with the invariant culture. For
                // example, "v10.2b" becomes "10.2", parses to 10.2, floors to 10, passes the check
                // and is stored as "10". "8.5" floors to 8 and throws. A value with no digits
                // fails to parse and also throws.
                value = value.GetByCriteria(c => char.IsDigit(c) || c.Equals(Labels.LCommon.Dot));
                double res;
                if (!(double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out res)
                      && m_validBiokeyVersions.Contains((int)Math.Floor(res))))
                {
                    throw new ArgumentException($"Invalid BiokeyVersion {value}", nameof(m_biokeyVersion));
                }

                // Only the integer part is kept, so "9.7" is stored as "9".
                m_biokeyVersion = ((int)Math.Floor(res)).ToString();
            }
        }

        public override Enum Model
        {
            get => base.Model;
            // The order matters. The status registry copies CanSendCommands, MustAskForInfo and
            // the new Model through UpdateStatus, then the locator is given the model. The handler
            // and the DST configuration run last, after both already carry the new value.
            set
            {
                base.Model = value;
                DeviceStatusLocator.UpdateDeviceStatus(DeviceSN, UpdateStatus);
                if (m_deviceLocator != null)
                {
                    m_deviceLocator.Model = Model;
                }

                UpdateHandlerData();

                DeviceLocator.ManageConfigureDeviceDSTInfo();
            }
        }

        public override string ConcreteModel
        {
            get => base.ConcreteModel;
            set
            {
                // Same pattern as Model, but without the handler refresh or the DST step.
                base.ConcreteModel = value; DeviceStatusLocator.UpdateDeviceStatus(m_deviceSN, UpdateStatusConcreteModel);
                if (m_deviceLocator != null)
                {
                    m_deviceLocator.ConcreteModel = ConcreteModel;
                }
            }
        }

        private void UpdateStatusConcreteModel(DeviceStatus s) => s.ConcreteModel = ConcreteModel;

        public override string ConcretePlatform
        {
            get => base.ConcretePlatform;
            // Mirrors the ConcreteModel setter for the platform string.
            set { base.ConcretePlatform = value; DeviceStatusLocator.UpdateDeviceStatus(m_deviceSN, UpdateStatusConcretePlatform); if (m_deviceLocator != null) { m_deviceLocator.ConcretePlatform = ConcretePlatform; } }
        }
        private void UpdateStatusConcretePlatform(DeviceStatus s) => s.ConcretePlatform = ConcretePlatform;

        public DeviceLocator DeviceLocator => m_deviceLocator;

        #endregion

        #region Constructors

        /// <summary>
        /// Uses the protocol version supplied by the caller. The status entry is created from Model
        /// before SetLocator runs, so no locator is attached yet at that point.
        /// </summary>
        internal Device(SoftwareType softwareType, string serial, int pushProtocolVersion, string deviceId, IPushSDKHandler handler,
            bool enablePush, bool isUnknown)
            : base(softwareType)
        {
            this.ConferIdentity(serial, deviceId, (string)null);
            m_pushProtocolVersion = pushProtocolVersion;
            m_handler = handler;
            m_pushEnabled = enablePush;
            m_isUnknown = isUnknown;
            // Every constructor starts BiokeyVersion at "10" directly, without the setter's
            // validation.
            m_biokeyVersion = "10";
            DeviceStatusLocator.AddOrUpdateStatus(new DeviceStatus(Model, serial));
            SetLocator(serial);
        }

        internal Device(SoftwareType softwareType, string serial, string deviceId, IPushSDKHandler handler,
            bool enablePush, bool isUnknown)
            : base(softwareType)
        {
            this.ConferIdentity(serial, deviceId, (string)null);
            // Reads the push protocol number from the registered versions for this serial, and
            // falls back to 0 when none are registered.
            m_pushProtocolVersion = DeviceVersionLocator.GetDeviceVersions(serial)?[VersionType.PushProtocol]?.Number ?? 0;
            m_handler = handler;
            m_pushEnabled = enablePush;
            m_isUnknown = isUnknown;
            m_biokeyVersion = "10";
            DeviceStatusLocator.AddOrUpdateStatus(new DeviceStatus(Model, serial));
            SetLocator(serial);
        }

        /// <summary>
        /// Gives the device ID "-1" and protocol version -1 and enables push. No handler is set, so
        /// UpdateHandlerData does nothing until Handler is assigned.
        /// </summary>
        public Device(SoftwareType softwareType, string serial, string utc, bool isUnknown)
            : base(softwareType)
        {
            this.ConferIdentity(serial, "-1", (string)null);
            m_pushProtocolVersion = -1;
            m_pushEnabled = true;
            m_isUnknown = isUnknown;
            m_biokeyVersion = "10";
            DeviceStatusLocator.AddOrUpdateStatus(new DeviceStatus(Model, serial));
            SetLocator(serial);
        }

        /// <summary>
        /// Same as the constructor above, but keeps the protocol version supplied by the caller.
        /// </summary>
        public Device(SoftwareType softwareType, string serial, int pushProtocolVersion, string utc, bool isUnknown)
            : base(softwareType)
        {
            this.ConferIdentity(serial, "-1", (string)null);
            m_pushProtocolVersion = pushProtocolVersion;
            m_pushEnabled = true;
            m_isUnknown = isUnknown;
            m_biokeyVersion = "10";
            DeviceStatusLocator.AddOrUpdateStatus(new DeviceStatus(Model, serial));
            SetLocator(serial);
        }

        /// <summary>
        /// Delegates to the constructor that looks up the protocol version, with push enabled.
        /// </summary>
        public Device(DeviceInfo deviceInfo, IPushSDKHandler handler, bool isUnknown)
            : this(deviceInfo.Software, deviceInfo.DeviceSN, deviceInfo.DeviceID, handler, true, isUnknown)
        {
        }

        /// <summary>
        /// Callback for DeviceStatusLocator.UpdateDeviceStatus. It copies this device's current
        /// values into the stored status.
        /// </summary>
        private void UpdateStatus(DeviceStatus status)
        {
            status.CanSendCommands = CanSendCommands;
            status.MustAskForInfo = MustAskForInfo;
            status.Model = Model;
        }

        #endregion

        /// <summary>
        /// Decides whether more commands may be loaded, and returns in threshold how many still
        /// fit. Pending commands are counted for the deviceSN argument, not this instance's serial.
        /// With no pending commands, or no threshold (including when no loader is given), it
        /// returns true and leaves threshold as loaded. If pending commands meet or exceed the
        /// threshold, it returns false. Otherwise the threshold shrinks to the remaining room: a
        /// threshold of 50 with 20 pending gives true and 30.
        /// </summary>
        public bool MustLoadDBCommands(string deviceSN, Shared.Common.Delegates.GetIntValue maxCommandsThresholdLoader, out int? threshold)
        {
            threshold = maxCommandsThresholdLoader?.Invoke();

            var commandsToSend = CommandsToSendLocator.GetCommandsToSend(deviceSN);
            int currentCommandsToSend = commandsToSend.Count;

            bool hasPending = currentCommandsToSend != 0;
            if (!hasPending)
            {
                return true;
            }

            if (!threshold.HasValue)
            {
                return true;
            }

            if (currentCommandsToSend >= threshold.Value)
            {
                return false;
            }

            threshold -= currentCommandsToSend;
            return true;
        }

        #region Options

        public bool HasOption(Enum option)
        {
            return OptionsLocator.GetOptions(m_deviceSN)?.HasOption(option) ?? false;
        }

        #endregion

        #region DataLocator

        private void SetLocator(string serial)
        {
            // The second argument is false. The locator may be null, which the following calls
            // allow for.
            var locator = DeviceLocator.GetLocator(serial, false);
            SubscribeLocatorEvents(locator);
            m_deviceLocator = locator;
            // Passes only the IP, taken from the locator or null when there is none; serial and ID
            // are given as null.
            this.ConferIdentity((string)null, (string)null, m_deviceLocator?.DeviceIP?.ToString());
        }

        private void SubscribeLocatorEvents(DeviceLocator locator)
        {
            if (locator is null)
            {
                return;
            }

            // The locator's event holds a reference to this device, so UnsubscribeLocatorEvents
            // should be called when the device is discarded.
            locator.DeviceLocatorChanged += LocatorOnDeviceLocatorChanged;
        }

        public void UnsubscribeLocatorEvents()
        {
            if (m_deviceLocator is null)
            {
                return;
            }

            m_deviceLocator.DeviceLocatorChanged -= LocatorOnDeviceLocatorChanged;
        }

        private void LocatorOnDeviceLocatorChanged(object sender, DeviceLocatorChangedEventArgs e)
        {
            // Locator changes that carry no MustAskForInfo value leave the device's flag as it is.
            if (e.MustAskForInfo.HasValue)
            {
                MustAskForInfo = e.MustAskForInfo.Value;
            }
        }

        #endregion

        protected override Enum GetFamily()
        {
            // Reads the family from the model's CloudDeviceModelInfoAttribute. It falls back to
            // the default when the model is null or lacks the attribute.
            return Model?.Configuration<Enum, CloudDeviceModelInfoAttribute>()?.DeviceFamily ?? default;
        }

        public bool CanProcess(HTTPPetition petition)
        {
            CommonData.PushSDK.LocalPath[] notStoppable = { CommonData.PushSDK.LocalPath.GetOption };
            // While busy, GetOption requests are refused; every other path, and every request when
            // not busy, may proceed.
            bool canProcessSubsequent = !IsBusy || !notStoppable.Contains(petition.Path);
            return canProcessSubsequent;
        }

        public void UpdateHandlerData()
        {
            Handler?.UpdateDeviceData(this);
        }

        private void UpdateLocatorStatus(DeviceStatus status)
        {
            DeviceLocator.CurrentStatus = status;
        }

        public void UpdateInfo()
        {
            this.UpdateDeviceOptions();
        }

        public void UpdateInfo(Options options, DeviceVersion versions, DeviceStatus status)
        {
            this.UpdateDeviceOptions();
        }

        public override string ToString()
        {
            // The default text leaves out company info but includes supports and counters in the
            // status part.
            var res = ToString(false, true, true);
            return res;
        }

        public string ToString(bool includeCompanyInfo, bool includeSupports, bool includeCounters)
        {
            // Each segment is built through IfNullAndQuoted, and a segment that yields null
            // becomes an empty string. This lets absent locator data drop out of the result
            // instead of failing.
            var company = includeCompanyInfo.IfNullAndQuoted((DeviceLocator?.GetCompanyInfo()).IfNullAndQuoted(), "", null, null, null, false) ?? "";
            var deviceType = ((Enum)DeviceLocator?.Type).IfNullAndQuoted(-1) ?? "";
            var zktMark = DevelopedByElsaFenEurope.IfNullAndQuoted("ELNENOR") ?? "";
            var platform = DeviceSN.IfNullAndQuoted() + DeviceID.IfNullAndQuoted() + DeviceIP.IfNullAndQuoted();
            var os = string.Concat
            (
                (!Family.Equals(default(CloudDeviceFamily))).IfNullAndQuoted
                (
                    $"֍ Platform:{Family}{ConcretePlatform.IfNullAndQuoted("(", ")", "", false).TrimEnd()}",
                    "", null, null, null, false
                )
                ,
                (!Model.Equals(default(CloudDeviceModel))).IfNullAndQuoted
                (
                    $" ֍ Model:{Model}{ConcreteModel.IfNullAndQuoted("(", ")", "", false).TrimEnd()} ֍",
                    "Undefined", null, null, null, false
                )
            )
            .IfNullAndQuoted() ?? "";
            // The tag is SYNC or UNSYNC only when the locator reports a synchronization value.
            var sync = (DeviceLocator?.IsSynchronized).HasValue.IfNullAndQuoted((DeviceLocator?.IsSynchronized ?? false) ? "SYNC" : "UNSYNC") ?? "";
            var filling = ((DeviceLocator?.IsFillingDevice).HasValue && (DeviceLocator?.IsFillingDevice ?? false)).IfNullAndQuoted("FILLING") ?? "";
            var biodataSupported = SupportsBioData.IfNullAndQuoted("BioDataSupported") ?? "";
            var dsfMode = (DeviceLocator?.ApplyDST).HasValue.IfNullAndQuoted((DeviceLocator?.ApplyDST ?? false) ? DeviceLocator?.DSTMode.ToDescription() : string.Empty) ?? "";
            var dstData = (DeviceLocator?.AsUtcDST(ConnectionType.PushSDK) is not null).IfNullAndQuoted(DeviceLocator?.AsUtcDST(ConnectionType.PushSDK)?.ToString()) ?? "";
            // Counts are recomputed from the registries on each call, not cached.
            var options = (OptionsLocator.GetOptions(DeviceSN)?.Count == null).IfNullAndQuoted("", $"{(OptionsLocator.GetOptions(DeviceSN)?.Count ?? 0)} options") ?? "";
            var versions = (DeviceVersionLocator.GetDeviceVersions(DeviceSN)?.SafeCount(v => !v.IsDefault()) == null).IfNullAndQuoted("", $"{(DeviceVersionLocator.GetDeviceVersions(DeviceSN)?.SafeCount(v => !v.IsDefault()) ?? 0)} versions") ?? "";
            var connections = $"{(DeviceLocator?.FirstConnection != null).IfNullAndQuoted(DeviceLocator?.FirstConnection?.ToString("g"), "", null, null, null, false)} - {(DeviceLocator?.LastConnection != null).IfNullAndQuoted(DeviceLocator?.LastConnection?.ToString("g"), "", null, null, null, false)}".IfNullAndQuoted() ?? "";
            var status = (DeviceLocator?.CurrentStatus?.ToString(includeSupports, includeCounters)).IfNullAndQuoted(null, null, null, false) ?? "";

            // Segments are joined without separators in this fixed order, so any spacing comes
            // from IfNullAndQuoted.
            var res = string.Concat(company, platform, deviceType, zktMark, os, sync, filling, biodataSupported, dsfMode, dstData, connections, options, versions, status);
            return res;
        }

        #region IEquatable, IComparable

        public bool Equals(Device other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Devices are equal when their serials match, whatever their IDs or IPs.
            return m_deviceSN == other.m_deviceSN;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type before comparing serials.
            if (obj.GetType() != GetType()) return false;
            return Equals((Device)obj);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals, since both use only the serial.
            return m_deviceSN.GetHashCode();
        }


        public int CompareTo(Device other)
        {
            if (ReferenceEquals(this, other)) return 0;
            if (ReferenceEquals(null, other)) return 1;
            // Orders by device ID using ordinal comparison, so two devices that are equal by
            // serial can still compare non-zero. A null other sorts before this device.
            return String.Compare(m_deviceID, other.m_deviceID, StringComparison.Ordinal);
        }

        #endregion
    }
}
