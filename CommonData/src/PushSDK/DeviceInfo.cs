namespace CommonData.PushSDK
{
    using CommonData.Devices;
    using CommonData.Language;
    using CommonData.PushSDK.OperationTypeData;
    using ExtensionMethods;
    using global::PushSDK.Homologation;
    using Shared.Common;
    using Shared.Common.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents access control device.
    /// </summary>
    public class DeviceInfo : ISDKDiscoverable, IDaylightSavingTime, IDeviceIdentity<string, string, string>
    {
        private string m_dbId;
        private string m_serial;
        private string m_deviceId;
        private string m_deviceIp;
        private long m_timeStamp;
        private int m_pushProtocolVersion;
        private float m_utc;
        private float m_offset;
        private bool m_applyDST;
        private bool m_enablePush;
        private int m_errorDelay;
        private int m_delay;
        private string m_transFlag;
        private bool m_realTime;
        private bool m_encrypt;
        private string m_transTimes;
        private string m_transInterval;
        private EventPunchType m_eventPunchType;
        private Enum m_deviceModel;
        private bool m_isSynchronized;
        private bool m_canSendCommands;
        private bool m_mustAskForInfo;
        private SoftwareType m_softwareType;
        private DeviceType m_deviceType;

        #region Properties

        /// <summary>
        /// Gets the database identifier.
        /// </summary>
        public string DbId
        {
            get
            {
                return this.m_dbId;
            }
        }

        /// <summary>
        /// Gets the type of the event punch.
        /// </summary>
        public EventPunchType EventPunchType
        {
            get
            {
                return this.m_eventPunchType;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is synchronized.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return this.m_isSynchronized;
            }

            set
            {
                this.m_isSynchronized = value;
            }
        }

        /// <summary>
        /// Gets or sets the device serial number.
        /// </summary>
        public string DeviceSN
        {
            get
            {
                return this.m_serial;
            }

            set
            {
                this.m_serial = value;
            }
        }

        /// <summary>
        /// Gets or sets the device identifier.
        /// </summary>
        public string DeviceID
        {
            get
            {
                return this.m_deviceId;
            }

            set
            {
                this.m_deviceId = value;
            }
        }

        /// <summary>
        /// Gets or sets the device ip.
        /// </summary>
        public string DeviceIP
        {
            get
            {
                return this.m_deviceIp;
            }

            set
            {
                this.m_deviceIp = value;
            }
        }

        /// <summary>
        /// Gets or sets the device internal clock timestamp
        /// </summary>
        public long TimeStamp
        {
            get
            {
                return this.m_timeStamp;
            }

            set
            {
                this.m_timeStamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the push protocol for this device.
        /// </summary>
        public int PushProtocolVersion
        {
            get
            {
                // The push protocol version is read from the shared version registry keyed by
                // serial, not from m_pushProtocolVersion, so it changes when DeviceSN changes; -1
                // means no version is registered.
                var pushProtocolVersion =
                    Devices.DeviceVersionLocator.GetDeviceVersions(this.DeviceSN)?[VersionType.PushProtocol];

                return pushProtocolVersion?.Number ?? -1;
            }

            set
            {
                // Setting the version writes to the shared registry under the current serial, so
                // DeviceSN must be set first or the version lands under the wrong key.
                Devices.Version pushProtocolVersion =
                    Devices.Version.CreateFullVersion(VersionType.PushProtocol, value.ToString());

                DeviceVersionLocator.AddOrUpdateDeviceVersion(this.DeviceSN, pushProtocolVersion);
            }
        }

        /// <summary>
        /// Gets or sets whether apply daylight saving time.
        /// </summary>
        public bool ApplyDST
        {
            get
            {
                return this.m_applyDST;
            }

            set
            {
                this.m_applyDST = value;
            }
        }

        /// <summary>
        /// Gets the country UTC.
        /// </summary>
        public float Utc
        {
            get
            {
                return this.m_utc;
            }
        }

        /// <summary>
        /// Gets the DST offset.
        /// </summary>
        public float Offset
        {
            get
            {
                return this.m_offset;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable push].
        /// </summary>
        public bool EnablePush
        {
            get
            {
                return this.m_enablePush;
            }

            set
            {
                this.m_enablePush = value;
            }
        }

        /// <summary>
        /// Gets or sets the error delay.
        /// </summary>
        public int ErrorDelay
        {
            get
            {
                return this.m_errorDelay;
            }

            set
            {
                this.m_errorDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the delay.
        /// </summary>
        public int Delay
        {
            get
            {
                return this.m_delay;
            }

            set
            {
                this.m_delay = value;
            }
        }

        /// <summary>
        /// Gets or sets the trans flag.
        /// </summary>
        public string TransFlag
        {
            get
            {
                return this.m_transFlag;
            }

            set
            {
                // The setter throws FormatException on a bad format and leaves the old value in
                // place.
                if (!DefaultValues.ValidateTransFlagFormat(value))
                {
                    throw new FormatException(ExceptionTexts.BadTransFlagFormat);
                }

                this.m_transFlag = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [real time].
        /// </summary>
        public bool RealTime
        {
            get
            {
                return this.m_realTime;
            }

            set
            {
                this.m_realTime = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [encrypt].
        /// </summary>
        public bool Encrypt
        {
            get
            {
                return this.m_encrypt;
            }

            set
            {
                this.m_encrypt = value;
            }
        }

        /// <summary>
        /// Gets or sets the trans times.
        /// </summary>
        public string TransTimes
        {
            get
            {
                return this.m_transTimes;
            }

            set
            {
                // The setter throws FormatException on a bad format and leaves the old value in
                // place.
                if (!DefaultValues.ValidateTransTimesFormat(value))
                {
                    throw new FormatException(ExceptionTexts.BadTransTimesFormat);
                }

                this.m_transTimes = value;
            }
        }

        /// <summary>
        /// Gets or sets the trans interval.
        /// </summary>
        public string TransInterval
        {
            get
            {
                return this.m_transInterval;
            }

            set
            {
                // The setter throws FormatException on a bad format and leaves the old value in
                // place.
                if (!DefaultValues.ValidateTransInterval(value))
                {
                    throw new FormatException(ExceptionTexts.BadTransIntervalsFormat);
                }

                this.m_transInterval = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the model.
        /// </summary>
        public Enum Model
        {
            get
            {
                return this.m_deviceModel;
            }

            set
            {
                this.m_deviceModel = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can send commands.
        /// </summary>
        public bool CanSendCommands
        {
            get
            {
                return this.m_canSendCommands;
            }

            set
            {
                this.m_canSendCommands = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the SDK must ask for device info.
        /// </summary>
        public bool MustAskForInfo
        {
            get
            {
                return this.m_mustAskForInfo;
            }

            set
            {
                this.m_mustAskForInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the software.
        /// </summary>
        public SoftwareType Software
        {
            get
            {
                return this.m_softwareType;
            }

            set
            {
                this.m_softwareType = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the device.
        /// </summary>
        public DeviceType Type
        {
            get
            {
                return this.m_deviceType;
            }

            set
            {
                this.m_deviceType = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInfo"/> class.
        /// </summary>
        public DeviceInfo() { }

        /// <summary>
        /// Only reached through Create, which runs Validate first; the fields are assigned
        /// directly, so the property format checks do not run here.
        /// </summary>
        private DeviceInfo(
            SoftwareType softwareType,
            DeviceType deviceType,
            Enum model,
            string dbId,
            string serial,
            string deviceId,
            int pushProtocolVersion,
            float utc,
            float dstOffset,
            bool applyDST,
            bool enablePush,
            long timeStamp,
            int errorDelay,
            int delay,
            string transFlag,
            bool realTime,
            bool encrypt,
            string transInterval,
            string transTimes,
            bool isSynchronized,
            EventPunchType eventPunchType
        )
        {
            this.m_deviceType = deviceType;
            this.m_dbId = dbId;
            // ConferIdentity ignores null or empty values, so an empty serial or device id leaves
            // the field null rather than empty.
            this.ConferIdentity(serial, deviceId, null);
            this.m_timeStamp = timeStamp;
            this.m_pushProtocolVersion = pushProtocolVersion;
            if (pushProtocolVersion != -1 && !string.IsNullOrEmpty(this.DeviceSN))
            {
                this.PushProtocolVersion = pushProtocolVersion;
            }
            // These zeros are only placeholders; UpdateUTCDST below replaces them with the values
            // carried by the Utc record.
            this.m_utc = 0;
            this.m_offset = 0;
            this.m_applyDST = applyDST;
            this.m_enablePush = enablePush;
            this.m_errorDelay = errorDelay;
            this.m_delay = delay;
            this.m_realTime = realTime;
            this.m_encrypt = encrypt;
            this.m_transInterval = transInterval;
            this.m_transTimes = transTimes;
            this.m_transFlag = transFlag;
            this.m_deviceModel = model;
            this.m_isSynchronized = isSynchronized;
            this.m_eventPunchType = eventPunchType;
            this.m_canSendCommands = false;
            this.m_mustAskForInfo = true;
            this.m_softwareType = softwareType;

            // The connection type is derived from EnablePush, so m_enablePush must already be
            // assigned before this call.
            this.UpdateUTCDST(
                OperationTypeData.Utc.Create(
                    this.EnablePush ? ConnectionType.Push : ConnectionType.Pull,
                    utc,
                    dstOffset,
                    DSTAction.None
            ));
        }

        #endregion
        #region Creators

        /// <summary>
        /// Creates information about a particular device.
        /// </summary>
        /// <param name="softwareType">Type of the software.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="model">The device model.</param>
        /// <param name="dbId">The database identifier.</param>
        /// <param name="serial">The serial number.</param>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="pushProtocolVersion">The push protocol version.</param>
        /// <param name="utc">The UTC.</param>
        /// <param name="dstOffset">The DST offset.</param>
        /// <param name="applyDST">if set to <c>true</c> [apply DST].</param>
        /// <param name="enablePush">if set to <c>true</c> [enable push].</param>
        /// <param name="timeStamp">The timestamp.</param>
        /// <param name="errorDelay">The error delay.</param>
        /// <param name="delay">The delay.</param>
        /// <param name="transFlag">The trans flag.</param>
        /// <param name="realTime">if set to <c>true</c> [real time].</param>
        /// <param name="encrypt">if set to <c>true</c> [encrypt].</param>
        /// <param name="transInterval">The trans interval.</param>
        /// <param name="transTimes">The trans times.</param>
        /// <param name="isSynchronized">if set to <c>true</c> [is synchronized].</param>
        /// <param name="eventPunchType">Type of the event punch.</param>
        /// <returns>The device information instance.</returns>
        /// <exception cref="AggregateException"></exception>
        public static DeviceInfo Create(
            SoftwareType softwareType,
            DeviceType deviceType,
            Enum model,
            string dbId,
            string serial,
            string deviceId,
            int pushProtocolVersion,
            float utc,
            float dstOffset,
            bool applyDST,
            bool enablePush,
            long timeStamp,
            int errorDelay,
            int delay,
            string transFlag,
            bool realTime,
            bool encrypt,
            string transInterval,
            string transTimes,
            bool isSynchronized,
            EventPunchType eventPunchType
        )
        {
            // Validation only checks format when enablePush is true; a pull device may be created
            // with any flag strings, including null.
            try
            {
                // VALIDATING FLAGS //
                Validate(enablePush, serial, transFlag, transInterval, transTimes);
            }
            catch (AggregateException ae)
            {
                // The inner exceptions are rewrapped so a caller gets one AggregateException
                // listing every bad flag at once, not just the first.
                throw new AggregateException(
                    "Invalid flags for DeviceInfo", ae.InnerExceptions
                );
            }

            return new DeviceInfo(
                softwareType,
                deviceType,
                model,
                dbId,
                serial,
                deviceId,
                pushProtocolVersion,
                utc,
                dstOffset,
                applyDST,
                enablePush,
                timeStamp,
                errorDelay,
                delay,
                transFlag,
                realTime,
                encrypt,
                transInterval,
                transTimes,
                isSynchronized,
                eventPunchType
            );
        }

        /// <summary>
        /// Creates information about a particular device.
        /// </summary>
        /// <param name="softwareType">>Type of the software.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="model">The device model.</param>
        /// <param name="dbId">The database identifier.</param>
        /// <param name="serial">The serial number.</param>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="utc">UTC.</param>
        /// <param name="dstOffset">The DST offset.</param>
        /// <param name="applyDST">if set to <c>true</c> [apply DST].</param>
        /// <param name="enablePush">if set to <c>true</c> [enable push].</param>
        /// <param name="timeStamp">The timestamp.</param>
        /// <param name="isSynchronized">if set to <c>true</c> [is synchronized].</param>
        /// <param name="eventPunchType">Type of the event punch.</param>
        /// <returns>The device information instance.</returns>
        public static DeviceInfo Create(
            SoftwareType softwareType,
            DeviceType deviceType,
            Enum model,
            string dbId,
            string serial,
            string deviceId,
            float utc,
            float dstOffset,
            bool applyDST,
            bool enablePush,
            long timeStamp,
            bool isSynchronized,
            EventPunchType eventPunchType
        )
        {
            // Delegates with the default schedule: error delay 30, delay 20, real time on,
            // encryption off, interval "1", and times "00:00;14:05".
            return DeviceInfo.Create(
                softwareType,
                deviceType,
                model,
                dbId,
                serial,
                deviceId,
                -1, //unknown push protocol version
                utc,
                dstOffset,
                applyDST,
                enablePush,
                timeStamp,
                "30".ToInt(), //default ErrorDelay
                "20".ToInt(), //default Delay
                "11111111110", //default TransFlag
                "1".ToBool(), //default RealTime
                "0".ToBool(), //default Encrypt
                "1", //default TransInterval
                "00:00;14:05", //default TransTimes
                isSynchronized,
                eventPunchType
            );
        }

        /// <summary>
        /// Creates information about a particular device.
        /// </summary>
        /// <param name="softwareType">Type of the software.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="model">The device model.</param>
        /// <param name="companyId">The database identifier.</param>
        /// <param name="serial">The serial number.</param>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="pushProtocolVersion">The push protocol version.</param>
        /// <param name="utc">UTC.</param>
        /// <param name="dstOffset">The DST offset.</param>
        /// <param name="applyDST">if set to <c>true</c> [apply DST].</param>
        /// <param name="enablePush">if set to <c>true</c> [enable push].</param>
        /// <param name="timeStamp">The timestamp.</param>
        /// <param name="isSynchronized">if set to <c>true</c> [is synchronized].</param>
        /// <param name="eventPunchType">Type of the event punch.</param>
        /// <returns>The device information instance.</returns>
        public static DeviceInfo Create(
            SoftwareType softwareType,
            DeviceType deviceType,
            DeviceModel model,
            string companyId,
            string serial,
            string deviceId,
            int pushProtocolVersion,
            float utc,
            float dstOffset,
            bool applyDST,
            bool enablePush,
            long timeStamp,
            bool isSynchronized,
            EventPunchType eventPunchType
        )
        {
            // Same defaults as the other short overload, but this one takes a known push protocol
            // version instead of -1.
            return DeviceInfo.Create(
                softwareType,
                deviceType,
                model,
                companyId,
                serial,
                deviceId,
                pushProtocolVersion,
                utc,
                dstOffset,
                applyDST,
                enablePush,
                timeStamp,
                "30".ToInt(), //default ErrorDelay
                "20".ToInt(), //default Delay
                "11111111110", //default TransFlag
                "1".ToBool(), //default RealTime
                "0".ToBool(), //default Encrypt
                "1", //default TransInterval
                "00:00;14:05", //default TransTimes
                isSynchronized,
                eventPunchType
            );
        }

        /// <summary>
        /// Creates a lighter device instance from device locator instance.
        /// </summary>
        /// <param name="locator">The device locator (basic device info).</param>
        /// <param name="pushProtocolVersion">The push protocol version.</param>
        /// <returns>A DeviceInfo instance.</returns>
        public static DeviceInfo FromLocator(DeviceLocator locator, Devices.Version pushProtocolVersion = null)
        {
            int errorDelay = "30".ToInt();
            int delay = "20".ToInt();
            bool realTime = "1".ToBool();
            bool encrypt = "0".ToBool();

            Enum model;
            // Only the two model enums are accepted; any other model type throws, naming the type
            // in the exception.
            switch (locator.Model)
            {
                case CloudDeviceModel cloudDeviceMode:
                    model = cloudDeviceMode;
                    break;
                case DeviceModel deviceModel:
                    model = deviceModel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(locator.Model.GetType().Name);
            }

            // Built as a push device, so the default flags pass through Validate; a null serial
            // from the locator would raise an AggregateException.
            DeviceInfo devInfo = Create(
                locator.Software,
                locator.Type,
                model,
                locator.DbId,
                locator.DeviceSN,
                locator.DeviceID,
                pushProtocolVersion?.Number ?? -1,
                locator.Utc,
                locator.Offset,
                locator.ApplyDST,
                true, //enablePush
                locator.TimeStamp,
                errorDelay,
                delay,
                "11111111110", //TransFlag
                realTime,
                encrypt,
                "1", //TransInterval
                "00:00;14:05", //TransTimes
                locator.IsSynchronized,
                locator.PunchType
            );

            // The IP is set directly after creation because Create has no parameter for it; a null
            // DeviceIP on the locator throws here.
            devInfo.m_deviceIp = locator.DeviceIP.ToString();

            // A version is registered only when one is given; otherwise any version already stored
            // for this serial is kept.
            if (pushProtocolVersion != null)
            {
                DeviceVersionLocator.AddOrUpdateDeviceVersion(locator.DeviceSN, pushProtocolVersion);
            }

            return devInfo;
        }

        /// <summary>
        /// Creates a lighter device instance from a UTC.
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <param name="softwareType">Type of the software.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="utc">The UTC.</param>
        /// <param name="dstOffset">The DST offset.</param>
        /// <param name="applyDST">if set to <c>true</c> [apply DST].</param>
        /// <returns>
        /// A DeviceInfo instance.
        /// </returns>
        public static DeviceInfo FromUtc(
            string serial,
            SoftwareType softwareType,
            DeviceType deviceType,
            float utc,
            float dstOffset,
            bool applyDST
        )
        {
            // An empty device id is skipped by ConferIdentity, so DeviceID stays null.
            string deviceId = string.Empty;

            int errorDelay = "30".ToInt();
            int delay = "20".ToInt();
            bool realTime = "1".ToBool();
            bool encrypt = "0".ToBool();

            // The timestamp of 1 is used as a placeholder, so ToString shows a date instead of
            // treating it as unset like 0.
            return DeviceInfo.Create(
                softwareType,
                deviceType,
                CloudDeviceModel.NotFound,
                null,
                serial,
                deviceId,
                -1, //Push protocol version unknown
                utc,
                dstOffset,
                applyDST,
                true, //enablePush
                1, //Anticipated timestamp
                errorDelay,
                delay,
                "11111111110",
                realTime,
                encrypt,
                "1",
                "00:00;14:05",
                false, //not synchronized,
                EventPunchType.Workcode
            );
        }

        /// <summary>
        /// Creates a lighter device instance from a UTC.
        /// </summary>
        /// <param name="softwareType">Type of the software.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="dst">The DST.</param>
        /// <returns>
        /// A DeviceInfo instance.
        /// </returns>
        public static DeviceInfo FromUtc(
            SoftwareType softwareType,
            DeviceType deviceType,
            IDaylightSavingTime dst
        )
        {
            // An empty serial passes the null check in Validate but leaves DeviceSN null, since
            // ConferIdentity skips empty values.
            string deviceSn = string.Empty;
            string deviceId = string.Empty;

            int errorDelay = "30".ToInt();
            int delay = "20".ToInt();
            bool realTime = "1".ToBool();
            bool encrypt = "0".ToBool();

            return DeviceInfo.Create(
                softwareType,
                deviceType,
                CloudDeviceModel.NotFound,
                null,
                deviceSn,
                deviceId,
                -1, //Push protocol version unknown
                dst.Utc,
                dst.Offset,
                dst.ApplyDST,
                true, //enablePush
                1, //Anticipated timestamp
                errorDelay,
                delay,
                "11111111110",
                realTime,
                encrypt,
                "1",
                "00:00;14:05",
                false, //not synchronized,
                EventPunchType.Workcode
            );
        }

        #endregion

        /// <summary>
        /// Confers the identity to the device.
        /// </summary>
        /// <param name="uniqueId">Unique device identifier.</param>
        /// <param name="applicationId">Application device identifier (in case of SDK).</param>
        /// <param name="networkId">Network device identifier.</param>
        public void ConferIdentity(string uniqueId, string applicationId, string networkId)
        {
            // Each part is updated only when non-empty, so a partial call keeps the identity parts
            // already stored.
            if (!string.IsNullOrEmpty(uniqueId))
            {
                this.m_serial = uniqueId;
            }

            if (!string.IsNullOrEmpty(applicationId))
            {
                this.m_deviceId = applicationId;
            }

            if (!string.IsNullOrEmpty(networkId))
            {
                this.m_deviceIp = networkId;
            }
        }

        /// <summary>
        /// Updates the UTC DST.
        /// </summary>
        /// <param name="utc"></param>
        public void UpdateUTCDST(Utc utc)
        {
            // Value is read without a check, so the Utc record must carry both the device UTC and
            // the DST offset.
            this.m_utc = utc.DeviceUtc.Value;
            this.m_offset = utc.DeviceDSTOffset.Value;
        }

        /// <summary>
        /// Does specific logic based on device model (usefull for time-attendance
        /// purposes and UI data-loader).
        /// </summary>
        public void DoModelSpecificLogic()
        {
            //Not applied!
        }

        /// <summary>
        /// Determines whether this instance must accept device data.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance must accept device data; otherwise, <c>false</c>.
        /// </returns>
        public bool MustAcceptDeviceData()
        {
            // Looks up the locator with a flag argument that may create it; the device accepts
            // data when it can send commands or when its data is not marked for clearing.
            bool isInLocator =
                DeviceLocator.GetLocator(this.DeviceSN, true).MustClearDeviceData is false;

            return this.CanSendCommands || isInLocator;
        }

        #region Validations

        /// <summary>
        /// Collects every format error before throwing, so a single call reports all bad fields
        /// together.
        /// </summary>
        private static void Validate(
            bool enablePush,
            string serial,
            string transFlag,
            string transInterval,
            string transTimes
        )
        {
            var exceptions = new List<Exception>();

            if (enablePush)
            {
                // Only null is rejected here; an empty serial is accepted.
                if (serial == null)
                {
                    exceptions.Add(new ArgumentNullException(nameof(serial)));
                }

                if (!DefaultValues.ValidateTransFlagFormat(transFlag))
                {
                    exceptions.Add(new ArgumentException(ExceptionTexts.BadTransFlagFormat));
                }

                if (!DefaultValues.ValidateTransInterval(transInterval))
                {
                    exceptions.Add(new ArgumentException(ExceptionTexts.BadTransIntervalsFormat));
                }

                if (!DefaultValues.ValidateTransTimesFormat(transTimes))
                {
                    exceptions.Add(new ArgumentException(ExceptionTexts.BadTransTimesFormat));
                }
            }

            if (exceptions.Any())
            {
                throw new AggregateException(exceptions);
            }
        }

        #endregion

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string[] device = new[]
            {
                $"{this.GetType().Name.IfNullAndQuoted()}",
                $"{this.IsSynchronized.IfNullAndQuoted("SYNC", "UNSYNC")}",
                $"{this.Model.ToString().IfNullAndQuoted()}",
                $"{this.PushProtocolVersion.IfNullAndQuoted()}",
                $@"{this.DeviceID.IfNullAndQuoted()}{this.DeviceSN.IfNullAndQuoted()}",
                $"{(this.TimeStamp == 0 ? (DateTime?)null : new DateTime(this.TimeStamp)).IfNullAndQuoted("ddd dd/MM/yyyy HH:mm:ss")}{this.Utc.IfNullAndQuoted()}"
            };

            return string.Concat(device);
        }
    }
}
