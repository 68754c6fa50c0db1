/*
 * Manages one push-protocol device on the server side. Each HTTP petition from the device goes
 * through an HTTPPetitionParser, which produces punches, employees, biometrics, photos and
 * operations; this class raises events for them and keeps the newest data stamp for the next
 * petition. In the other direction, the Update, Delete, Query and Enroll methods turn requests
 * into raw command texts or CommandRecords and queue them in CommandsToSendLocator under a device
 * serial, for the device to collect later. Identity, UTC/DST offsets and transmission settings are
 * held in fields seeded from a DeviceInfo. Handle and UpdateUTCDST look up the device locator by
 * m_deviceSN, so the serial must be conferred before either is called.
 */
using CommonData;
using static CommonData.ConditionalBehaviours;
using CommonData.Devices;
using CommonData.Devices.DST;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.OperationTypeData;
using ExtensionMethods;
using PushSDK.Homologation;
using PushSDK.Texts;
using Shared.Common;
using Shared.Common.Compression;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using Shared.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using CommDataLabels = CommonData.PushSDK.Labels;
using PushSDKChanges = CommonData.ConditionalBehaviours.PushSDK;

namespace PushSDK
{
    /// <summary>
    /// One instance serves a single device. Inbound work (Handle and the Launch methods) and
    /// outbound work (the command-queuing methods) share only the identity, stamp and DST fields,
    /// plus the per-kind locks that serialize event raising for each kind of parsed data.
    /// </summary>
    internal class PushSDKHandler : TraceableProcess, IPushSDKHandler, IDeviceIdentity<string, string, string>, ISDKDiscoverable, IDaylightSavingTime
    {
        /// <summary>
        /// Passed unchanged to every HTTPPetitionParser built in Handle; it stays null when the
        /// constructor receives no threshold.
        /// </summary>
        protected int? m_maxCommandsThreshold;
        /// <summary>
        /// Shared with each parser built in Handle. Handle rewrites its CanSendCommands flag on
        /// every petition, and the DST methods keep its UTC/DST values in step with m_utc and
        /// m_dstOffset through SetUtcDST.
        /// </summary>
        internal DeviceInfo m_deviceInfo;

        /// <summary>
        /// Transmission settings are kept as strings. Numbers go through ToNumericString and
        /// booleans through ToStringExt, in the constructor and again in the Set* methods.
        /// </summary>
        protected string m_errorDelay;
        protected string m_delay;
        protected string m_transflag;
        protected string m_realTime;
        protected string m_encrypt;
        protected string m_transInterval;
        protected string m_transTimes;

        /// <summary>
        /// The constructor never assigns these identity fields. They are filled only through the
        /// properties or ConferIdentity, so m_deviceSN is null until one of those runs.
        /// </summary>
        protected string m_deviceSN;
        protected string m_deviceID;
        protected string m_deviceIP;
        /// <summary>
        /// Newest data stamp known for this device. Each new parser starts from it, and it is
        /// replaced by the parser's result stamp after every petition.
        /// </summary>
        protected long m_stamp;

        /// <summary>
        /// Device UTC offset and DST offset as floats. The DST methods overwrite them from the Utc
        /// value they receive.
        /// </summary>
        protected float m_utc;
        protected float m_dstOffset;
        protected bool m_applyDST;

        /// <summary>
        /// Only m_supportsBioData changes what the handler does: DeleteEmployeeBioData queues
        /// nothing while it is false. The other two flags are only stored and returned.
        /// </summary>
        protected bool m_supportsBioData;
        protected bool m_canSendCommands;
        protected bool m_mustAskForInfo;

        protected object m_petitionParserLock;

        private PetitionLogFiles m_petitionLogFiles;

        protected SoftwareType m_softwareType;

        /// <summary>
        /// There is one lock per kind of parsed data, so emitting employees cannot block punches or
        /// photos. Each lock is an instance field, so it serializes work only within this handler.
        /// </summary>
        protected object m_employeeLock;
        protected object m_punchLock;
        protected object m_employeePhotosLock;
        protected object m_employeeFingerprintLock;
        protected object m_employeeBiometryLock;
        protected object m_operationsLock;
        protected object m_facesLock;

        /// <summary>
        /// Write-only. The value may stay null, because every use in Handle goes through the
        /// null-conditional operator.
        /// </summary>
        public PetitionLogFiles PetitionsLogHandler
        {
            set => m_petitionLogFiles = value;
        }

        public SoftwareType Software { get => m_softwareType; set => m_softwareType = value; }

        /// <summary>
        /// Registers a command queue for the device serial first, then copies the DeviceInfo values
        /// into fields. The DeviceInfo object itself is kept, not copied, so later changes made
        /// through m_deviceInfo are seen by the caller that supplied it.
        /// </summary>
        public PushSDKHandler(DeviceInfo deviceInfo, int? maxCommandsThreshold = null)
        {
            m_softwareType = deviceInfo.Software;

            // Creates the outgoing command list keyed by deviceInfo.DeviceSN. The command methods
            // and QueryInfo later add to or read from this list.
            CommandsToSendLocator.AddCommandsToSend(deviceInfo.DeviceSN);

            m_maxCommandsThreshold = maxCommandsThreshold;

            m_deviceInfo = deviceInfo;
            m_stamp = deviceInfo.TimeStamp;
            m_applyDST = deviceInfo.ApplyDST;
            m_utc = deviceInfo.Utc;
            m_dstOffset = deviceInfo.Offset;

            // Delays are stored as numeric strings and the realtime and encrypt flags as
            // ToStringExt text, the same forms the Set* methods write later.
            m_errorDelay = deviceInfo.ErrorDelay.ToNumericString();
            m_delay = deviceInfo.Delay.ToNumericString();
            m_transflag = deviceInfo.TransFlag;
            m_realTime = deviceInfo.RealTime.ToStringExt();
            m_encrypt = deviceInfo.Encrypt.ToStringExt();

            // Every lock object is created here, so the lock statements in the Launch methods
            // never see a null monitor.
            m_petitionParserLock = new object();
            m_employeeLock = new object();
            m_employeePhotosLock = new object();
            m_punchLock = new object();
            m_employeeFingerprintLock = new object();
            m_employeeBiometryLock = new object();
            m_operationsLock = new object();
            m_facesLock = new object();
        }

        /// <summary>
        /// Builds a DeviceInfo from a serial and raw UTC/DST values through DeviceInfo.FromUtc,
        /// then runs the main constructor.
        /// </summary>
        public PushSDKHandler(string serial, SoftwareType softwareType, DeviceType deviceType, float utc, float dstOffset, bool applyDST, int? maxCommandsThreshold = null)
            : this(DeviceInfo.FromUtc(serial, softwareType, deviceType, utc, dstOffset, applyDST), maxCommandsThreshold)
        {
        }

        /// <summary>
        /// Reads Utc, Offset and ApplyDST from any IDaylightSavingTime source and forwards them to
        /// the float-based constructor.
        /// </summary>
        public PushSDKHandler(string serial, SoftwareType softwareType, DeviceType deviceType, IDaylightSavingTime dst, int? maxCommandsThreshold = null) :
            this(serial, softwareType, deviceType, dst.Utc, dst.Offset, dst.ApplyDST, maxCommandsThreshold)
        {
        }

        public string DeviceSN
        {
            get => m_deviceSN;
            set => m_deviceSN = value;
        }

        public string DeviceID
        {
            get => m_deviceID;
            set => m_deviceID = value;
        }

        public string DeviceIP
        {
            get => m_deviceIP;
            set => m_deviceIP = value;
        }

        public float Utc => m_utc;

        public bool ApplyDST
        {
            get => m_applyDST;
            set => m_applyDST = value;
        }

        public float Offset => m_dstOffset;

        /// <summary>
        /// Only non-empty arguments replace the stored serial, ID and IP, so a caller can update
        /// one part by passing null or empty for the others. The merged triple is then copied into
        /// m_deviceInfo when that object exists.
        /// </summary>
        public void ConferIdentity(string uniqueId, string applicationId, string networkId)
        {
            if (!string.IsNullOrEmpty(uniqueId))
            {
                m_deviceSN = uniqueId;
            }

            if (!string.IsNullOrEmpty(applicationId))
            {
                m_deviceID = applicationId;
            }

            if (!string.IsNullOrEmpty(networkId))
            {
                m_deviceIP = networkId;
            }

            m_deviceInfo?.ConferIdentity(m_deviceSN, m_deviceID, m_deviceIP);
        }

        /// <summary>
        /// Chooses how a new UTC/DST value is applied from the locator's DSTMode. ManageDSTByClient
        /// takes the client path; every other mode, including unknown ones, takes the server path.
        /// </summary>
        public void UpdateUTCDST(Utc utc)
        {
            var locator = DeviceLocator.GetLocator(m_deviceSN);

            switch (locator.DSTMode)
            {
                case DSTBehaviour.ManageDSTByClient:
                    ManageDSTClientWay(locator, utc);
                    break;

                default:
                    ManageDSTServerWay(locator, utc);
                    break;
            }
        }

        /// <summary>
        /// Acts only while the locator reports the device as connected and approved. A new value
        /// whose offset equals the device's current offset is ignored. Otherwise the fields and
        /// m_deviceInfo are updated, and a check command is queued unless a change is already
        /// pending.
        /// </summary>
        private void ManageDSTServerWay(DeviceLocator locator, Utc utc)
        {
            if (!locator.CurrentStatus.IsConnectedAndApproved())
            {
            }
            else
            {
                // A Utc value without a time span cannot be compared with the device offset, so it
                // is only logged in the else branch below.
                var utcooffset = utc.AsTimeSpan();

                if (utcooffset.HasValue)
                {
                    // GetDeviceUtcOffset(true) is compared with the requested offset. When both
                    // match, nothing changes and no command is queued.
                    var deviceUtcOffset = this.GetDeviceUtcOffset(true);

                    if (deviceUtcOffset.Equals(utcooffset.Value))
                    {
                        return;
                    }

                    var utcdst = this.AsUtcDST(locator.ConnectionType, DSTAction.None);

                    if (!utcdst.Equals(utc))
                    {
                        if (PushSDKChanges.LogDSTChange)
                        {
                            $"{DateTime.Now:G}-{this.GetType().Name}-{m_deviceSN} changes its UTC-DST from {utcdst} to {utc}".HighlightedDST().LogInfo();
                        }
                    }

                    // Worked out before the fields are overwritten. For example, m_utc 1 and
                    // m_dstOffset 0 against DeviceUtc 1 and DeviceDSTOffset 1 gives true, because
                    // the DST offset differs.
                    var sendCheckDevice = (m_utc != utc.DeviceUtc) || (m_dstOffset != utc.DeviceDSTOffset);

                    m_utc = utc.DeviceUtc.Value;
                    m_dstOffset = utc.DeviceDSTOffset.Value;

                    // Keeps the DeviceInfo given to later parsers consistent with the fields just
                    // written.
                    m_deviceInfo.SetUtcDST(utc);

                    if (locator.IsDSTChangePending)
                    {
                        /// Si el dispositivo está elevando la bandera de cambio y
                        /// además es un requerimiento WEB y registró la hora del dispositivo (UTC),
                        /// el MelraVanCloud se pinta de azul (pendiente de cambio)
                        return;
                    }

                    // The flag is raised before the check is queued, so a second call made while
                    // the change is still pending stores the new values but queues nothing more.
                    locator.IsDSTChangePending = true;

                    if (sendCheckDevice)
                    {
                        this.CheckDevice();
                    }
                }
                else
                {
                    // A Utc with no time span leaves all state untouched; at most it writes a log
                    // line.
                    if (PushSDKChanges.LogDSTChange)
                    {
                        var utcdst = this.AsUtcDST(locator.ConnectionType, DSTAction.None);

                        $"{DateTime.Now:G}-{this.GetType().Name}-{m_deviceSN} changes its UTC-DST from {utcdst} to {utc}".HighlightedDST().LogInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Follows the server path with three differences: it does not require an approved
        /// connection, it decides whether to send a check from the UTC value alone, and it pushes
        /// the DST configuration before queuing the check.
        /// </summary>
        private void ManageDSTClientWay(DeviceLocator locator, Utc utc)
        {
            var utcooffset = utc.AsTimeSpan();

            if (utcooffset.HasValue)
            {
                var deviceUtcOffset = this.GetDeviceUtcOffset(true);

                if (deviceUtcOffset.Equals(utcooffset.Value))
                {
                    /// Regreso mientras el usuario no modifique el cambio
                    return;
                }

                var utcdst = this.AsUtcDST(locator.ConnectionType, DSTAction.None);

                if (!utcdst.Equals(utc))
                {
                    if (PushSDKChanges.LogDSTChange)
                    {
                        $"{DateTime.Now:G}-{this.GetType().Name}-{m_deviceSN} changes its UTC-DST from {utcdst} to {utc}".HighlightedDST().LogInfo();
                    }
                }

                // Only the UTC value is compared here. A change limited to the DST offset still
                // updates the fields and the configuration but queues no check command.
                var sendCheckDevice = m_utc != utc.DeviceUtc;

                m_utc = utc.DeviceUtc.Value;
                m_dstOffset = utc.DeviceDSTOffset.Value;

                m_deviceInfo.SetUtcDST(utc);

                if (locator.IsDSTChangePending)
                {
                    /// Si el dispositivo está elevando la bandera de cambio y
                    /// además es un requerimiento WEB y registró la hora del dispositivo (UTC),
                    /// el MelraVanCloud se pinta de azul (pendiente de cambio)
                    return;
                }

                locator.IsDSTChangePending = true;

                // Queues the device-side DST configuration from m_deviceInfo, which SetUtcDST has
                // just updated, so the configuration carries the new values.
                DeviceExtensions.ManageConfigureDeviceDSTInfo(locator, m_deviceInfo);

                if (sendCheckDevice)
                {
                    this.CheckDevice();
                }
            }
            else
            {
                if (PushSDKChanges.LogDSTChange)
                {
                    var utcdst = this.AsUtcDST(locator.ConnectionType, DSTAction.None);

                    $"{DateTime.Now:G}-{this.GetType().Name}-{m_deviceSN} changes its UTC-DST from {utcdst} to {utc}".HighlightedDST().LogInfo();
                }
            }
        }

        /// <summary>
        /// Has an empty body in this class; calling it has no effect.
        /// </summary>
        public void DoModelSpecificLogic() { }

        /// <summary>
        /// Processes one device petition from start to end. It logs on entry, refreshes the command
        /// permission, runs a fresh parser seeded with the last stamp, stores the new stamp, raises
        /// the data events, logs on exit and then handles exceptions captured during parsing. The
        /// parser's result is returned to the caller.
        /// </summary>
        public HTTPPetitionResult Handle(HTTPPetition petition)
        {
            // Paired with the log call after the using block; the boolean tells entry (true) apart
            // from exit (false).
            m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, true, "HANDLE"));

            HTTPPetitionResult petitionResult;

            var deviceLocator = DeviceLocator.GetLocator(m_deviceSN);

            /// Determines if he device is trying to connect for the 
            /// first time or after a long breack. In both caser,
            /// the device will be informed to disable commands send until
            /// it is fully recognized by the Cloud Console.
            m_deviceInfo.CanSendCommands = ((SDKDiscoverable)deviceLocator).CanSendCommands || !deviceLocator.MustClearDeviceData;

            // A new parser is built for every petition. The previous stamp and the biodata flag
            // are passed in, so the parser sees the device state left by the earlier petition.
            HTTPPetitionParser petitionParser = new HTTPPetitionParser
                (m_petitionLogFiles, m_softwareType, petition, m_deviceInfo, m_supportsBioData, m_stamp, m_maxCommandsThreshold);

            // The parser is disposed only after its events are unsubscribed and its result has
            // been read.
            using (petitionParser)
            {
                SubscribeParserEvents(petitionParser);

                petitionParser.Process();

                // The result stamp replaces m_stamp outright, not only when it is larger; this
                // differs from UpdateStampIfNeeded.
                m_stamp = petitionParser.PetitionResult.Stamp;

                // Events are raised synchronously before Handle returns, so slow subscribers delay
                // the answer sent back to the device.
                LaunchPetitionEvents(petitionParser.Petition, petitionParser.PetitionResult);

                petitionResult = petitionParser.PetitionResult;

                // Handlers are detached before disposal so the disposed parser keeps no reference
                // to this handler.
                UnsubscribeParserEvents(petitionParser);
            }

            m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, false, "HANDLE"));

            // Runs after the parser is disposed, so exceptions recorded through CaptureException
            // during parsing are handled once the petition is finished.
            this.ProcessCapturedExceptions();

            return petitionResult;
        }

        /// <summary>
        /// Links the parser's option, exception-capture and exception-building events to this
        /// handler. UnsubscribeParserEvents must detach exactly the same three handlers.
        /// </summary>
        private void SubscribeParserEvents(HTTPPetitionParser petitionParser)
        {
            petitionParser.SetOptions += PetitionParser_OnSetOptions;
            petitionParser.CaptureExceptionEvent += CaptureException;
            petitionParser.BuildExceptionEvent += BuildConcreteException;
        }

        private void UnsubscribeParserEvents(HTTPPetitionParser petitionParser)
        {
            petitionParser.SetOptions -= PetitionParser_OnSetOptions;
            petitionParser.CaptureExceptionEvent -= CaptureException;
            petitionParser.BuildExceptionEvent -= BuildConcreteException;
        }

        /// <summary>
        /// Fixed order: get-request notice, attendance photo, employees, biometrics, punches,
        /// operations, then employee photos. Subscribers of a later event can rely on the earlier
        /// ones having already run for the same petition.
        /// </summary>
        protected void LaunchPetitionEvents(HTTPPetition petition, HTTPPetitionResult petitionResult)
        {
            LaunchNewGetRequestComm(petition, petitionResult);
            LaunchNewPhoto(petitionResult);
            LaunchEmployees(petitionResult);
            LaunchBiometries(petitionResult);
            LaunchPunches(petitionResult);
            LaunchOperations(petitionResult);
            LaunchEmployeesPhotos(petitionResult);
        }

        /// <summary>
        /// Wraps the single attendance photo in a one-item list so it fits PushSDKArgs. Unlike the
        /// other launchers it takes no lock.
        /// </summary>
        protected void LaunchNewPhoto(HTTPPetitionResult petitionResult)
        {
            if (petitionResult.ContainsAttendancePhoto)
            {
                var args = PushSDKArgs<Photo>.CreateArgs(petitionResult, x => new List<Photo> { x.Photo });
                NewPhotoEvent?.Invoke(this, args);
            }
        }

        /// <summary>
        /// The employee event is raised while m_employeeLock is held. A subscriber that waits on
        /// another thread taking the same lock would block this petition.
        /// </summary>
        private void LaunchEmployees(HTTPPetitionResult petitionResult)
        {
            /// Condición añadida el 05/Abril/2021 para transmisiones
            /// Live Scan cuando el evento sólo trae plantillas huella y fotografía (y el tiempo de captura)
            if (petitionResult.ContainsEmployees)
            {
                lock (m_employeeLock)
                {
                    var args = PushSDKArgs<Employee>.CreateArgs(petitionResult, x => x.Employees);
                    LaunchNewEmployee(args);
                    UpdateStampIfNeeded(petitionResult.Stamp);
                }
            }
        }

        /// <summary>
        /// Same pattern as the employees launcher, serialized on m_employeeBiometryLock, with the
        /// biometries as the payload.
        /// </summary>
        private void LaunchBiometries(HTTPPetitionResult petitionResult)
        {
            /// Condición añadida el 05/Abril/2021 para transmisiones
            /// Live Scan cuando el evento sólo trae plantillas huella y fotografía (y el tiempo de captura)
            if (petitionResult.ContainsBiometries)
            {
                lock (m_employeeBiometryLock)
                {
                    var args = PushSDKArgs<UnifiedBioData>.CreateArgs(petitionResult, x => x.EmployeeBiometries);
                    LaunchNewBiometry(args);
                    UpdateStampIfNeeded(petitionResult.Stamp);
                }
            }
        }

        /// <summary>
        /// Only building the arguments and updating the stamp happen under m_punchLock; the event
        /// is raised after the lock is released.
        /// </summary>
        private void LaunchPunches(HTTPPetitionResult petitionResult)
        {
            PushSDKArgs<Punch> args = null;

            if (petitionResult.ContainsPunches)
            {
                lock (m_punchLock)
                {
                    args = PushSDKArgs<Punch>.CreateArgs(petitionResult, x => x.Punches);
                    UpdateStampIfNeeded(petitionResult.Stamp);
                }
            }

            /// Haberlo quitado de adentro del lock estaba creando Deadlock con MelraVanCloud que
            /// esperaba a que este lock liberara para lanzar el newPunch
            if (args != null)
            {
                LaunchNewPunch(args);
            }
        }

        /// <summary>
        /// Employee photos are raised last, under their own lock, after operations.
        /// </summary>
        private void LaunchEmployeesPhotos(HTTPPetitionResult petitionResult)
        {
            if (petitionResult.ContainsEmployeePhotos)
            {
                lock (m_employeePhotosLock)
                {
                    var args = PushSDKArgs<EmployeePhoto>.CreateArgs(petitionResult, x => x.EmployeePhotos);
                    LaunchNewEmployeePhoto(args);
                    UpdateStampIfNeeded(petitionResult.Stamp);
                }
            }
        }

        /// <summary>
        /// Operations are raised under m_operationsLock, after punches and before employee photos.
        /// </summary>
        private void LaunchOperations(HTTPPetitionResult petitionResult)
        {
            if (petitionResult.ContainsOperations)
            {
                lock (m_operationsLock)
                {
                    var args = PushSDKArgs<Operation>.CreateArgs(petitionResult, x => x.Operations);
                    LaunchNewOperation(args);
                    UpdateStampIfNeeded(petitionResult.Stamp);
                }
            }
        }

        /// <summary>
        /// Forwards to the petition-only overload only when the parser flagged that a new
        /// get-request notice is needed.
        /// </summary>
        protected void LaunchNewGetRequestComm(HTTPPetition petition, HTTPPetitionResult petitionResult)
        {
            if (petitionResult.LaunchNewGetRequest)
            {
                LaunchNewGetRequestComm(petition);
            }
        }

        /// <summary>
        /// Keeps the highest stamp seen. For example, with m_stamp 100, a stamp of 90 leaves it at
        /// 100 and a stamp of 120 sets it to 120.
        /// </summary>
        private void UpdateStampIfNeeded(long stamp)
        {
            if (stamp > m_stamp)
            {
                m_stamp = stamp;
            }
        }

        /// <summary>
        /// Exact string comparison with the ZERO label of the command texts; the bracketed and
        /// plain forms are compared as written.
        /// </summary>
        protected bool CardIsZero(string card)
        {
            return card == CommDataLabels.LCommandsToSend.ZERO;
        }

        /// <summary>
        /// Reads a card number. A bracketed hex value has its byte order reversed and is turned
        /// into a 10-digit decimal. For example, "[01020304]" gives bytes 01 02 03 04, reversed to
        /// 04030201, which is 67305985, padded to "0067305985". A plain value is returned as is.
        /// Null, empty or ZERO gives an empty string.
        /// </summary>
        protected string GetCardFromLittleEndian(string number)
        {
            var card = string.Empty;

            if (!string.IsNullOrEmpty(number))
            {
                if (number.StartsWith("["))
                {
                    if (!CardIsZero(number))
                    {
                        // Drops the first and last characters, the brackets, and assumes the inner
                        // text holds an even number of hex digits, since it is read two characters
                        // per byte.
                        number = number.Substring(1, number.Length - 2);

                        int NumberChars = number.Length;
                        byte[] bytes = new byte[NumberChars / 2];

                        for (int i = 0; i < NumberChars; i += 2)
                            bytes[i / 2] = Convert.ToByte(number.Substring(i, 2), 16);

                        Array.Reverse(bytes);

                        var newTypedCard = BitConverter.ToString(bytes).Replace("-", string.Empty);
                        card = long.Parse(newTypedCard, System.Globalization.NumberStyles.HexNumber).ToString().PadLeft(10, '0');
                    }
                }
                else
                {
                    if (!CardIsZero(number))
                    {
                        card = number;
                    }
                }
            }

            return card;
        }
        /// <summary>
        /// Extension point for subclasses. By default it uses the big-endian reading in GetCard.
        /// </summary>
        protected virtual string GetCardFromDevice(string number)
        {
            return GetCard(number);
        }
        /// <summary>
        /// Like the little-endian reader, but the hex digits are read in the order given. For
        /// example, "[1A2B]" becomes 6699 and then "0000006699". A plain value such as "12345" is
        /// only left-padded, giving "0000012345".
        /// </summary>
        protected string GetCard(string number)
        {
            var card = string.Empty;

            if (!string.IsNullOrEmpty(number))
            {
                if (number.StartsWith("["))
                {
                    if (!CardIsZero(number))
                    {
                        number = number.Substring(1, number.Length - 2);

                        card = long.Parse(number, System.Globalization.NumberStyles.HexNumber).ToString().PadLeft(10, '0');
                    }
                }
                else
                {
                    if (!CardIsZero(number))
                        card = number.PadLeft(10, '0');
                }
            }

            return card;
        }
        /// <summary>
        /// Turns a decimal card number into BitConverter byte order written as hex, right-padded to
        /// at least 10 characters. On a little-endian machine "258" gives bytes 02 01 00 00, so
        /// "02010000" becomes "0201000000". Empty input yields the ZERO label, padded the same way.
        /// Text that is not an Int32 makes Convert.ToInt32 throw.
        /// </summary>
        protected string GetHexLittleEndianZKCard(string number)
        {
            string result;

            try
            {
                if (!string.IsNullOrEmpty(number))
                {
                    var n = Convert.ToInt32(number);

                    var bytes = BitConverter.GetBytes(n);

                    result = string.Empty;

                    foreach (var b in bytes) result += b.ToString("X2");
                }
                else
                {
                    result = CommDataLabels.LCommandsToSend.ZERO;
                }
            }
            catch
            {
                throw;
            }

            return result.PadRight(10, '0');
        }
        /// <summary>
        /// Returns the characters of s in reverse order, for example "ABC" becomes "CBA". The
        /// second parameter plays no part in the result.
        /// </summary>
        public string Invertir(string s, int lenght)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
        /// <summary>
        /// Options reported by the parser are sent back to this device's own queue through
        /// UpdateDeviceOptions. Each option is validated, and no reboot follows.
        /// </summary>
        private void PetitionParser_OnSetOptions(object sender, OptionsEventArgs args)
        {
            UpdateDeviceOptions(args.Options, m_deviceSN);
        }

        /// <summary>
        /// Each raise method reads its event once through the null-conditional operator, so a
        /// handler detached at the same moment does not cause a null call.
        /// </summary>
        protected void LaunchNewPunch(PushSDKArgs<Punch> punches)
        {
            NewPunchEvent?.Invoke(this, punches);
        }

        protected void LaunchNewOperation(PushSDKArgs<Operation> op)
        {
            NewOperationEvent?.Invoke(this, op);
        }

        protected void LaunchNewEmployee(PushSDKArgs<Employee> employee)
        {
            NewEmployeeEvent?.Invoke(this, employee);
        }

        protected void LaunchNewFingerprint(PushSDKArgs<Fingerprint> fingerprints)
        {
            NewFingerprintEvent?.Invoke(this, fingerprints);
        }

        protected void LaunchNewBiometry(PushSDKArgs<UnifiedBioData> biometries)
        {
            NewBiometryEvent?.Invoke(this, biometries);
        }

        /// <summary>
        /// The device status is looked up only when someone is subscribed, so no status lookup
        /// happens without a subscriber.
        /// </summary>
        protected void LaunchNewGetRequestComm(HTTPPetition petition)
        {
            if (GetRequestEvent != null)
            {
                var args = PushSDKArgs<DeviceStatus>.CreateArgs(petition, p => DeviceStatusLocator.GetDeviceStatus(m_deviceSN));
                GetRequestEvent(this, args);
            }
        }

        private void LaunchNewEmployeeFace(PushSDKArgs<CommonData.PushSDK.Face> command)
        {
            EmployeeFaceEvent?.Invoke(this, command);
        }

        private void LaunchNewEmployeePhoto(PushSDKArgs<EmployeePhoto> photos)
        {
            EmployeePhotoEvent?.Invoke(this, photos);
        }

        /// <summary>
        /// Reboot and check use the handler's own m_deviceSN, not a serial argument, so they target
        /// only the conferred device.
        /// </summary>
        public void RebootDevice()
        {
            CommandsToSendLocator.AddCommand(m_deviceSN, CommandRecord.ToDevice(CommandType.Invocations, CommandSubject.None));
        }

        public void CheckDevice()
        {
            CommandsToSendLocator.AddCommand(m_deviceSN, CommandRecord.ToDevice(CommandType.Checks, CommandSubject.None));
        }

        /// <summary>
        /// The unlock text is queued with the current UTC tick count as the third argument, where
        /// most other raw texts pass the serial.
        /// </summary>
        public void OpenLockDoor()
        {
            CommandsToSendLocator.AddCommandToSend(m_deviceSN, "AC_UNLOCK" + "\n", HiResDateTime.UtcNowTicks.ToString());
        }

        /// <summary>
        /// The new value is stored only when its format validates; otherwise a FormatException is
        /// thrown and no command is queued. On success a check command is queued.
        /// SetDeviceTransInterval and SetDeviceTransFlag follow the same pattern.
        /// </summary>
        public void SetDeviceTransTimes(string times)
        {
            if (!DefaultValues.ValidateTransTimesFormat(times))
            {
                throw new FormatException(ErrorMessages.BadTransTimesFormat);
            }

            m_transTimes = times;

            CheckDevice();
        }

        public void SetDeviceTransInterval(string interval)
        {
            if (!DefaultValues.ValidateTransInterval(interval))
            {
                throw new FormatException(ErrorMessages.BadTransIntervalsFormat);
            }

            m_transInterval = interval;

            CheckDevice();
        }

        public void SetDeviceTransFlag(string transFlag)
        {
            if (!DefaultValues.ValidateTransFlagFormat(transFlag))
            {
                throw new FormatException(ErrorMessages.BadTransFlagFormat);
            }

            m_transflag = transFlag;

            CheckDevice();
        }

        /// <summary>
        /// This and the three setters below only store the converted value. Unlike the trans-times,
        /// interval and flag setters, they queue no check command.
        /// </summary>
        public void SetDeviceEncryptation(bool encrypt)
        {
            m_encrypt = encrypt.ToStringExt();
        }

        public void SetDeviceTransmissionInRealTime(bool realtime)
        {
            m_realTime = realtime.ToStringExt();
        }

        public void SetDeviceTransmissionDelay(int delay)
        {
            m_delay = delay.ToNumericString();
        }

        public void SetDeviceTransmissionErrorDelay(int errorDelay)
        {
            m_errorDelay = errorDelay.ToNumericString();
        }

        /// <summary>
        /// Raw command text for the device given as the argument, which may differ from m_deviceSN.
        /// The serial is also passed as the third argument.
        /// </summary>
        public void DeactivateAlarm(string deviceSN)
        {
            CommandsToSendLocator.AddCommandToSend(deviceSN, "AC_UNALARM" + "\n", deviceSN);
        }

        public void ReloadOptions(string deviceSN)
        {
            CommandsToSendLocator.AddCommandToSend(deviceSN, "RELOAD OPTIONS" + "\n", deviceSN);
        }

        /// <summary>
        /// A failed validation throws before anything is queued. The order is then handed to the
        /// queue for the given serial.
        /// </summary>
        public void SendOrder(DeviceOrder order, string deviceSN)
        {
            SDKValidationResult<DeviceOrder> isValid = order.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, "Invalid device order");
            }
            CommandsToSendLocator.AddCommandsToSend(deviceSN, order, deviceSN);
        }

        /// <summary>
        /// Virtual so subclasses can change how an employee is sent. By default it validates the
        /// employee and queues it as a data-update record.
        /// </summary>
        public virtual void UpdateEmployeeData(Employee employeeInfo, string deviceSN)
        {
            SDKValidationResult<Employee> isValid = employeeInfo.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, ErrorMessages.UpdateEmployeeEmptyInfo);
            }

            var commandRecord = employeeInfo.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// Same validate-then-queue pattern as employees; any failed validation uses the
        /// empty-employee-info message.
        /// </summary>
        public void UpdateFingerprintData(Fingerprint fingerprint, string deviceSN)
        {
            SDKValidationResult<Fingerprint> isValid = fingerprint.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, ErrorMessages.UpdateEmployeeEmptyInfo);
            }
            
            var commandRecord = fingerprint.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        public void UpdateFaceData(Face face, string deviceSN)
        {
            SDKValidationResult<Face> isValid = face.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, ErrorMessages.UpdateEmployeeEmptyInfo);
            }

            var commandRecord = face.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        public void UpdateBiometryData(UnifiedBioData biometry, string deviceSN)
        {
            SDKValidationResult<UnifiedBioData> isValid = biometry.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, ErrorMessages.UpdateEmployeeEmptyInfo);
            }
            
            var commandRecord = biometry.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// Converts the shortcut key to an update record without validating it first.
        /// </summary>
        public void UpdateShorcutKey(CommonData.Communications.FunctionKeys.SimpleFunctionKeyConfig key, string deviceSN)
        {
            var commandRecord = key.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        #region Section of method for complex configuration via "Clock optioions"

        /// <summary>
        /// Both ids must be non-empty and timezoneId must parse as an int; a failed parse becomes
        /// an ArgumentException. The mode is not checked. The original timezoneId text, not the
        /// parsed number, is placed in the command.
        /// </summary>
        public void UpdateTimezone(string timezoneId, string timeZone, string mode, string deviceSN)
        {
            if (string.IsNullOrEmpty(timezoneId))
                throw new ArgumentNullException("timezoneId");

            if (string.IsNullOrEmpty(timeZone))
                throw new ArgumentNullException("timeZone");

            try
            {
                int.Parse(timezoneId);
            }
            catch (Exception)
            {
                throw new ArgumentException(string.Format(ErrorMessages.BadParameterNumberFormat, timezoneId.ToString()), timezoneId.ToString());
            }

            // Fields are separated by tabs and the command ends with a newline, like the other raw
            // command texts in this class.
            var data = "ACC SetTZInfo" + "\t" + "TZIndex=" + timezoneId + "\t" + "TZ=" + timeZone + "\t" + "TZMode=" + mode + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        #endregion

        /// <summary>
        /// Validates the option, queues it under the given serial, then queues a reboot for
        /// m_deviceSN. The reboot reaches a different queue when the two serials differ.
        /// </summary>
        public void UpdateDeviceOption(Option option, string deviceSN)
        {
            option.ValidateData();

            var commandRecord = option.As(CommandType.Custom, CommandOperation.System);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);

            RebootDevice();

        }

        /// <summary>
        /// Every option is validated before anything is queued, so one invalid option leaves the
        /// queue unchanged, assuming ValidateData throws on bad data.
        /// </summary>
        public void UpdateDeviceOptions(Options options, string deviceSN)
        {
            options.ForEach(o => o.ValidateData());

            var commandRecord = options.As(CommandType.Custom, CommandOperation.System);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        #region SMS
        /// <summary>
        /// Message, tag, uid and min must be non-empty. Min must parse as an int, the tag must be
        /// exactly "253" or "254", and startTime must match the pattern "yyyy-MM-dd HH:mm:ss". Any
        /// failure throws before anything is queued.
        /// </summary>
        public void UpdateSMSData(string message, string tag, string uid, string min, string startTime, string deviceSN)
        {
            if (string.IsNullOrEmpty(message))
                throw new ArgumentNullException("message");

            if (string.IsNullOrEmpty(tag))
                throw new ArgumentNullException("tag");

            if (string.IsNullOrEmpty(uid))
                throw new ArgumentNullException("uid");

            if (string.IsNullOrEmpty(min))
                throw new ArgumentNullException("min");

            try
            {
                int.Parse(min);
            }
            catch (Exception ex)
            {
                throw new FormatException(ErrorMessages.BadMinFormat, ex);
            }

            if (tag != "253" && tag != "254")
                throw new FormatException(ErrorMessages.BadTAGFormat);

            // The parsed value is discarded; the call serves only as a format check. The original
            // text is what goes into the command.
            DateTime.ParseExact(startTime, "yyyy-MM-dd HH:mm:ss", null);

            var data = "DATA UPDATE SMS" + " " + "MSG=" + message + "\t" + "TAG=" + tag + "\t" + "UID=" + uid + "\t" + "MIN=" + min
                        + "\t" + "StartTime=" + startTime + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        /// <summary>
        /// Queues the SMS definition first and then the text that links the user's PIN to the same
        /// uid, so the message is ahead of the link in the queue. If the SMS validation throws, the
        /// link is not queued.
        /// </summary>
        public void UpdateEmployeeSMS(string employeeID, string message, string tag, string uid, string min, string startTime, string deviceSN)
        {
            UpdateSMSData(message, tag, uid, min, startTime, deviceSN);

            var data = "DATA UPDATE USER_SMS" + " " + "PIN=" + employeeID + "\t" + "UID=" + uid + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }
        #endregion

        /// <summary>
        /// After validation, BitmapEncoded is forced to false on the caller's own photo object
        /// before it is converted, so the caller sees the change too.
        /// </summary>
        public void UpdateEmployeePhoto(EmployeePhoto photo, string deviceSN)
        {
            SDKValidationResult<EmployeePhoto> isValid = photo.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, ErrorMessages.UserPhotoSizeNotCorrect);
            }

            /// Agregado el 25 de agosto de 2020 para actualizar lotes desde el bitmap
            photo.BitmapEncoded = false;

            var commandRecord = photo.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// Builds the record by hand with the employee-photo PIN, size and content labels, using
        /// the event id as the PIN.
        /// </summary>
        public void UpdateEventPicture(string eventID, string size, string image, string deviceSN)
        {
            var commandRecord = CommandRecord.ToDevice(CommandType.Data, CommandOperation.Update, CommandSubject.EventPhoto, new[]
                {
                    CommandRecordExtensions.CreatePair(CommDataLabels.LEmployeePhoto.PINLabel, eventID),
                    CommandRecordExtensions.CreatePair(CommDataLabels.LEmployeePhoto.SizeLabel, size),
                    CommandRecordExtensions.CreatePair(CommDataLabels.LEmployeePhoto.ContentLabel, image)
                });

            CommandsToSendLocator.AddCommandToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// The code is written as its parsed integer, so "007" becomes "CODE=7". A non-numeric code
        /// makes int.Parse throw before anything is queued.
        /// </summary>
        public void UpdateEvent(string code, string name, string deviceSN)
        {
            var data = "DATA UPDATE WORKCODE" + " " + string.Format("CODE={0}\t", int.Parse(code))
                + "NAME=" + name + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void UpdateEvent(Event incidence, string deviceSN)
        {
            var commandRecord = incidence.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        #region Zones
        /// <summary>
        /// The three time zones are joined with semicolons into one TZs field. None of the values
        /// are validated.
        /// </summary>
        public void UpdateGroupTimezone(GroupTimeZone groupTZ, string deviceSN)
        {
            var data = "ACC SetGroupTZs" + "\t" +
                "GroupNo=" + groupTZ.GroupNumber + "\t" +
                "TZs=" + groupTZ.TimeZone1 + ";" + groupTZ.TimeZone2 + ";" + groupTZ.TimeZone3 + "\t" +
                "VerifyType=" + groupTZ.VerifyType + "\t" +
                "HolidayValid=" + groupTZ.HolidayValid + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void UpdateHolidayTimezone(string holidayNumber, string startTime, string endTime, string timeZone, string deviceSN)
        {
            var data = "ACC SetHTimeZone" + "\t" +
                "HTNO=" + holidayNumber + "\t" +
                "StartTime=" + startTime + "\t" +
                "EndTime=" + endTime + "\t" +
                "TZ=" + timeZone + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void UpdateEventPic(string eventCode, string size, string content, string deviceSN)
        {
            var data = "DATA UPDATE EVENTPIC" + " " + "Code=" + eventCode + "\t" + "Size="
                        + size + "\t" + "Content=" + content + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        /// <summary>
        /// The five group values are joined with semicolons into UGroups, and no value is
        /// validated.
        /// </summary>
        public void UpdateUnlockGroup(string groupId, string gp1, string gp2, string gp3, string gp4, string gp5, string deviceSN)
        {
            var data = "ACC SetUnlockGroup" + "\t" + "UGID=" + groupId + "\t" + "\t" +
                       "UGroups=" + gp1 + ";" + gp2 + ";" + gp3 + ";" + gp4 + ";" + gp5 + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void UpdateEmployeeTimeZone(string employeeID, string tz1, string tz2, string tz3, string deviceSN)
        {
            var data = "ACC SetUserTZStr" + "\t" +
                "PIN=" + employeeID + "\t" +
                "TZs=" + tz1 + ";" + tz2 + ";" + tz3 + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }
        #endregion

        /// <summary>
        /// Validates the whole object, then queues one update per period through the collection
        /// conversion.
        /// </summary>
        public void UpdateAccessTimePeriods(AccessTimePeriods accessTimePeriods, string deviceSN)
        {
            SDKValidationResult<AccessTimePeriods> isValid = accessTimePeriods.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, "Validation error AccessTimePeriods");
            }

            var receivedCommands = accessTimePeriods.Periods.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, receivedCommands, deviceSN);
        }
        
        /// <summary>
        /// The groups are queued first, then the access combinations derived from the same groups,
        /// so the groups are ahead of the combinations in the queue.
        /// </summary>
        public void UpdateAccessGroups(AccessGroups accessGroups, string deviceSN)
        {
            SDKValidationResult<AccessGroups> isValid = accessGroups.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, "Validation error AccessGroups");
            }

            var receivedCommands = accessGroups.Groups.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, receivedCommands, deviceSN);

            var combinations = accessGroups.ToAccessCombinations();
            var combinationCommands = combinations.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, combinationCommands, deviceSN);
        }

        public void UpdateAccessHolidays(AccessHolidays accessHolidays, string deviceSN)
        {
            SDKValidationResult<AccessHolidays> isValid = accessHolidays.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, "Validation error AccessHolidays");
            }

            var receivedCommands = accessHolidays.Holidays.As(CommandType.Data, CommandOperation.Update);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, receivedCommands, deviceSN);
        }

        #region Remove Commands

        /// <summary>
        /// Converted to a delete record without validation.
        /// </summary>
        public void DeleteEmployee(DeletedEmployee employee, string deviceSN)
        {
            var commandRecord = employee.As(CommandType.Data, CommandOperation.Delete);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// Only EmployeeID is checked. This delete and the two below reject an empty id with the
        /// object's ToString as the parameter name.
        /// </summary>
        public void DeleteFingerprints(DeletedFingerprint finger, string deviceSN)
        {
            if (string.IsNullOrEmpty(finger.EmployeeID))
            {
                throw new ArgumentNullException(finger.ToString(), ErrorMessages.UpdateEmployeeEmptyInfo);
            }

            var commandRecord = finger.As(CommandType.Data, CommandOperation.Delete);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        public void DeleteFace(DeletedFace face, string deviceSN)
        {
            if (string.IsNullOrEmpty(face.EmployeeID))
            {
                throw new ArgumentNullException(face.ToString(), ErrorMessages.UpdateEmployeeEmptyInfo);
            }

            var commandRecord = face.As(CommandType.Data, CommandOperation.Delete);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        public void DeleteBiometries(DeletedBiometry biometry, string deviceSN)
        {
            if (string.IsNullOrEmpty(biometry.EmployeeID))
            {
                throw new ArgumentNullException(biometry.ToString(), ErrorMessages.UpdateEmployeeEmptyInfo);
            }

            var commandRecord = biometry.As(CommandType.Data, CommandOperation.Delete);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// Write-only trigger: assigning true queues a clear-log command for m_deviceSN, and
        /// assigning false does nothing. The next three properties work the same way.
        /// </summary>
        public bool DeleteLogData
        {
            set
            {
                if (value)
                {
                    CommandsToSendLocator.AddCommand(m_deviceSN, CommandRecord.ToDevice(CommandType.ClearLog, CommandSubject.None));
                }
            }
        }

        public bool DeleteEmployeeData
        {
            set
            {
                if (value)
                {
                    CommandsToSendLocator.AddCommand(m_deviceSN, CommandRecord.ToDevice(CommandType.ClearData, CommandSubject.None));
                }
            }
        }

        /// <summary>
        /// Also requires m_supportsBioData. Until SupportsBioData or UpdateDeviceData sets it,
        /// assigning true queues nothing.
        /// </summary>
        public bool DeleteEmployeeBioData
        {
            set
            {
                if (value && m_supportsBioData)
                {
                    CommandsToSendLocator.AddCommand(m_deviceSN, CommandRecord.ToDevice(CommandType.ClearBioData, CommandSubject.None));
                }
            }
        }

        public bool DeletePhotoData
        {
            set
            {
                if (value)
                {
                    CommandsToSendLocator.AddCommand(m_deviceSN, CommandRecord.ToDevice(CommandType.ClearPhotos, CommandSubject.None));
                }
            }
        }

        /// <summary>
        /// Write-only. It affects DeleteEmployeeBioData and the parsers built in Handle.
        /// </summary>
        public bool SupportsBioData
        {
            set
            {
                m_supportsBioData = value;
            }
        }

        public bool CanSendCommands
        {
            get => m_canSendCommands;
            set => m_canSendCommands = value;
        }

        public bool MustAskForInfo
        {
            get => m_mustAskForInfo;
            set => m_mustAskForInfo = value;
        }

        public void DeleteEmployeePhoto(DeletedEmployeePhoto employeePhoto, string deviceSN)
        {
            var commandRecord = employeePhoto.As(CommandType.Data, CommandOperation.Delete);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// Wraps a bare employee id in a DeletedEmployeePhoto and reuses the record-based overload.
        /// </summary>
        public void DeleteEmployeePhoto(string employeeID, string deviceSN)
        {
            DeletedEmployeePhoto deletedPhotos = new DeletedEmployeePhoto()
            {
                EmployeeID = employeeID,
            };

            DeleteEmployeePhoto(deletedPhotos, deviceSN);
        }

        public void DeleteEvent(DeletedEvent deletedEvent, string deviceSN)
        {
            var commandRecord = deletedEvent.As(CommandType.Data, CommandOperation.Delete);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// Keys the event-picture delete by PIN; DeleteEventPic below sends the same command keyed
        /// by CODE.
        /// </summary>
        public void DeleteEventPicture(string eventID, string deviceSN)
        {
            var data = "DATA DELETE EVENTPIC" + " " + "PIN=" + eventID + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void DeleteAttendancePhoto(string userID, string startTime, string endTime, string type, string deviceSN)
        {
            var data = "DATA DELETE ATTPHOTO" + " " + "PIN=" + userID + "\t" + "StartTime="
                        + startTime + "\t" + "EndTime=" + endTime + "\t" + "Type=" + type + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }
        public void DeleteGroupTimezone(string groupTZ, string deviceSN)
        {
            var data = "ACC DelGroupTZs" + "\t" + "GroupNo=" + groupTZ + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void DeleteHolidayTimezone(string holidayNumber, string deviceSN)
        {
            var data = "ACC DelHTimeZone" + "\t" + "HTNO=" + holidayNumber + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void DeleteEventPic(string eventID, string deviceSN)
        {
            var data = "DATA DELETE EVENTPIC" + " " + "CODE=" + eventID + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void DeleteUnlockGroup(string groupId, string deviceSN)
        {
            var data = "ACC DelUnlockGroup" + "\t" + "UGID=" + groupId + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void DeleteUserTimeZone(string userId, string deviceSN)
        {
            var data = "ACC DelUserTZStr" + "\t" + "PIN=" + userId + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void DeleteSMS(string uid, string deviceSN)
        {
            var data = "DATA DELETE SMS" + "\t" +
                "UID=" + uid + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        #endregion

        /// <summary>
        /// Queues the inquiry only when the device's pending commands do not already hold an entry
        /// under its integer id. An entry already there is only logged, decompressed, when command
        /// logging is on. Any exception is logged, not thrown.
        /// </summary>
        public void QueryInfo(string deviceSN)
        {
            var commandRecord = CommandRecord.ToDevice(CommandType.Inquiry, CommandSubject.None);

            try
            {
                string pendingCommand;

                var commands = CommandsToSendLocator.GetCommandsToSend(deviceSN);

                // The inquiry record's id serves as the key, so repeated calls add at most one
                // pending inquiry.
                if (!commands.SafeTryGet(commandRecord.GetIntId().Value, out pendingCommand))
                {
                    CommandsToSendLocator.AddCommandToSend(deviceSN, commandRecord);

                    return;
                }

                if (MelraVanCloud.LogDeviceCMDS)
                {
                    $"El comando '{pendingCommand.Decompress()}' ya ha sido procesado.".LogInfo();
                }
            }
            catch(Exception exception)
            {
                exception.Message.LogInfo();
            }
        }

        /// <summary>
        /// Only null is rejected; an empty id still produces a browse command.
        /// </summary>
        public void QueryEmployeeData(string employeeId, string deviceSN)
        {
            if (employeeId == null)
            {
                throw new ArgumentNullException("employeeId", $"{this.GetType().Name}.QueryEmployeeData");
            }

            var commandRecord = CommandRecord.ToDevice(CommandType.Data, CommandOperation.Browse, CommandSubject.Employee, new[]
                {
                    CommandRecordExtensions.CreatePair(CommDataLabels.LEmployee.PINLabel, employeeId)
                });

            CommandsToSendLocator.AddCommandToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// The employee id must parse as a long and is sent as that number. A finger id is
        /// optional; when given it must map to a FingerType, where -1 marks a failed mapping.
        /// </summary>
        public void QueryEmployeeFingerprint(string employeeId, string fingerId, string deviceSN)
        {
            var commandPairs = new List<KeyValuePair<string, object>>();

            if (string.IsNullOrEmpty(employeeId))
            {
                throw new ArgumentNullException("employeeId", $"{this.GetType().Name}.QueryEmployeeFingerprint");
            }

            long empId;

            if (!long.TryParse(employeeId, out empId))
            {
                throw new ArgumentOutOfRangeException("employeeId", $"EmployeeId must be a valid long number. Value: {employeeId}");
            }

            commandPairs.Add(CommandRecordExtensions.CreatePair(CommDataLabels.LFingerprint.PINLabel, empId));

            if (!string.IsNullOrEmpty(fingerId))
            {
                // ParseEnum is given -1 as its fallback, so the cast check below catches values
                // that do not name a finger.
                FingerType fing = fingerId.ToInt().ParseEnum<FingerType>(-1);

                if ((int)fing == -1)
                {
                    throw new ArgumentOutOfRangeException("employeeId", $"FingerId must be a valid finger type. Value: {fingerId}");
                }

                commandPairs.Add(CommandRecordExtensions.CreatePair(CommDataLabels.LFingerprint.IDLabel, (int)fing));
            }

            var commandRecord = CommandRecord.ToDevice(CommandType.Data, CommandOperation.Browse, CommandSubject.Fingerprints, commandPairs.ToArray());
            CommandsToSendLocator.AddCommandToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// Requires a long employee id, as the fingerprint query does, and keys the face browse
        /// with the fingerprint PIN label.
        /// </summary>
        public void QueryEmployeeFace(string employeeId, string deviceSN)
        {
            if (string.IsNullOrEmpty(employeeId))
            {
                throw new ArgumentNullException("employeeId", $"{this.GetType().Name}.QueryEmployeeFace");
            }

            long empId;

            if (!long.TryParse(employeeId, out empId))
            {
                throw new ArgumentOutOfRangeException("employeeId", $"EmployeeId must be a valid long number. Value: {employeeId}");
            }

            var commandRecord = CommandRecord.ToDevice(CommandType.Data, CommandOperation.Browse, CommandSubject.Faces, new[]
                {
                    CommandRecordExtensions.CreatePair(CommDataLabels.LFingerprint.PINLabel, empId)
                });

            CommandsToSendLocator.AddCommandToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// The query object validates itself and converts itself into browse records.
        /// </summary>
        public void QueryBioData(QueryBioData queryBioData, string deviceSN)
        {
            SDKValidationResult<QueryBioData> isValid = queryBioData.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, ErrorMessages.BadCommand);
            }

            var commandRecord = queryBioData.As(CommandType.Data, CommandOperation.Browse);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// Throws only when all three filters are absent. The PIN pair is always added, even when
        /// employeeId is null or empty, and bio type and number are added only when they have
        /// values.
        /// </summary>
        public void QueryEmployeeBioData(string employeeId, int? bioType, int? bioNumber, string deviceSN)
        {
            if (string.IsNullOrEmpty(employeeId) && !bioType.HasValue && !bioNumber.HasValue)
            {
                throw new ArgumentNullException();
            }
            
            var commandPairs = new List<KeyValuePair<string, object>>();
            
            commandPairs.Add(CommandRecordExtensions.CreatePair(CommDataLabels.LBioData.PINLabel, employeeId));

            if (bioType.HasValue)
            {
                commandPairs.Add(CommandRecordExtensions.CreatePair(CommDataLabels.LBioData.BioTypeLabel, bioType));
            }

            if (bioNumber.HasValue)
            {
                commandPairs.Add(CommandRecordExtensions.CreatePair(CommDataLabels.LBioData.BioNumberLabel, bioNumber));
            }

            var commandRecord = CommandRecord.ToDevice(CommandType.Data, CommandOperation.Browse, CommandSubject.BioData, commandPairs.ToArray());
            CommandsToSendLocator.AddCommandToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// Validation failures throw before anything is queued; the query then becomes browse
        /// records.
        /// </summary>
        public void QueryAttendanceLog(QueryPunches queryPunches, string deviceSN)
        {
            SDKValidationResult<QueryPunches> isValid = queryPunches.Validate();
            if (!isValid.Success)
            {
                throw new ArgumentNullException(isValid, ErrorMessages.BadCommand);
            }

            var commandRecord = queryPunches.As(CommandType.Data, CommandOperation.Browse);
            CommandsToSendLocator.AddCommandsToSend(deviceSN, commandRecord, deviceSN);
        }

        /// <summary>
        /// The time range is placed in the text as given, with no format or order check.
        /// </summary>
        public void QueryAttendancePhoto(string startTime, string endTime, string deviceSN)
        {
            var data = "DATA QUERY ATTPHOTO" + " " + "StartTime=" + startTime + "\t" +
                    "EndTime=" + endTime + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        public void QueryWorkcode(string code, string deviceSN)
        {
            var data = "DATA QUERY WORKCODE" + " " + "Code=" + code + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        /// <summary>
        /// All four values must be non-empty, retry must parse as an int, and overwrite must be "1"
        /// or "2". Any failure throws before anything is queued.
        /// </summary>
        public void EnrollEmployeeFingerprint(string employeeId, string fingerprintId, string retry, string overwrite, string deviceSN)
        {
            if (string.IsNullOrEmpty(employeeId))
            {
                throw new ArgumentNullException("employeeId");
            }

            if (string.IsNullOrEmpty(fingerprintId))
            {
                throw new ArgumentNullException("fingerprintId");
            }

            if (string.IsNullOrEmpty(retry))
            {
                throw new ArgumentNullException("retry");
            }

            if (string.IsNullOrEmpty(overwrite))
            {
                throw new ArgumentNullException("overwrite");
            }

            try
            {
                int.Parse(retry);
            }
            catch (Exception)
            {
                throw new ArgumentException(ErrorMessages.BadRetryParam);
            }

            if (overwrite != "1" && overwrite != "2")
            {
                throw new ArgumentException(ErrorMessages.BadOverwriteParam);
            }

            var data = "ENROLL_FP" + " " + "PIN=" + employeeId + "\t" + "FID=" + fingerprintId + "\t" + "RETRY="
                + retry + "\t" + "OVERWRITE=" + overwrite + "\n";

            CommandsToSendLocator.AddCommandToSend(deviceSN, data, deviceSN);
        }

        /// <summary>
        /// Raised synchronously by the Launch methods during Handle, on the thread that handles the
        /// petition.
        /// </summary>
        public event Delegates.NewErrorOcurred NewErrorOcurredEvent;
        public event Delegates.NewPunch NewPunchEvent;
        public event Delegates.NewOperation NewOperationEvent;
        public event Delegates.NewPhoto NewPhotoEvent;
        public event Delegates.NewEmployee NewEmployeeEvent;
        public event Delegates.NewFingerprint NewFingerprintEvent;
        public event Delegates.NewBiometry NewBiometryEvent;
        public event Delegates.NewConfiguration NewConfigurationEvent;
        public event Delegates.NewGetRequest GetRequestEvent;
        public event Delegates.NewOption DeviceConfig;
        public event Delegates.NewEmployeePhoto EmployeePhotoEvent;
        public event Delegates.NewEmployeeFace EmployeeFaceEvent;
        public event Delegates.NewOption NewDeviceConfigurationEvent;

        /// <summary>
        /// Copies the three capability flags from a Device record. This is how m_supportsBioData
        /// can change after construction.
        /// </summary>
        public void UpdateDeviceData(Device device)
        {
            this.SupportsBioData = device.SupportsBioData;
            this.CanSendCommands = device.CanSendCommands;
            this.MustAskForInfo = device.MustAskForInfo;
        }
    }
}
