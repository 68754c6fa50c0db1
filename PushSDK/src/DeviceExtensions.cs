/*
 * Extension methods that merge device-reported options and versions into a status's option
 * dictionary, resolve a device's model and platform from its options, decide whether a biometry
 * matches the device's stored biometric version, and drive DST configuration. State is shared
 * through static locators keyed by the device serial number: OptionsLocator supplies options,
 * DeviceVersionLocator supplies versions, and CommandsToSendLocator receives queued commands. For
 * DST, ManageConfigureDeviceDSTInfo computes the mode through GetDSTMode and GetDSTFlags, stores
 * it on the locator, and then queues client configuration through ConfigureDeviceDSTInfo.
 * ConferIdentity copies identity values onto whichever supported type it receives, and
 * ManageIncomingEntities trims outgoing lists for ZPad devices that report an older UTCDST
 * version.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;
using ExtensionMethods;
using PushSDK.Homologation;
using CommonData;
using CommonData.Devices;
using CommonData.PushSDK;
using CommonData.PushSDK.OperationTypeData;
using System.Net;
using CommonData.PushSDK.BioData;
using CommonData.Devices.DST;
using CommonData.PushSDK.Labels;
using DST = CommonData.Devices.DST;
using Version = CommonData.Devices.Version;

namespace PushSDK
{
    public static partial class DeviceExtensions
    {
        #region ANNOTATION ATTRIBUTES

        private const VersionType VersionToCheck = VersionType.UTCDST;

        #endregion

        /// <summary>
        /// Only delegates to AddOptions, so options carry no extra handling here.
        /// </summary>
        public static void AddInfo(this DeviceStatus status, Options options)
        {
            AddOptions(status, options);
        }

        /// <summary>
        /// Adds each option (by its name) to the status' options; none when options is null.
        /// </summary>
        public static void AddOptions(this DeviceStatus status, Options options)
        {
            options?.ForEach(status.AddOption);
        }

        /// <summary>
        /// Adds each known version (by its type) to the status' options; none when versions is null.
        /// </summary>
        public static void AddVersions(this DeviceStatus status, DeviceVersion versions)
        {
            versions?.ForEach(status.AddVersion);
        }

        /// <summary>
        /// The dictionary is created on first use, and an option whose name is already present
        /// overwrites the earlier value, so the last duplicate wins. A null OptionName throws from
        /// Dictionary.
        /// </summary>
        public static void AddOption(this DeviceStatus status, Option option)
        {
            status.DeviceOptions = status.DeviceOptions ?? new Dictionary<string, string>();
            if (status.DeviceOptions.ContainsKey(option.OptionName))
            {
                status.DeviceOptions[option.OptionName] = option.Value;
            }
            else
            {
                status.DeviceOptions.Add(option.OptionName, option.Value);
            }
        }

        /// <summary>
        /// Versions of type Unknown and default versions are skipped. The key is the enum name, and
        /// the value relies on Version converting implicitly to string; a repeated type overwrites
        /// the previous entry.
        /// </summary>
        public static void AddVersion(this DeviceStatus status, Version version)
        {
            if (version.VersionType.Equals(VersionType.Unknown) || version.IsDefault()) return;

            status.DeviceOptions = status.DeviceOptions ?? new Dictionary<string, string>();
            if (status.DeviceOptions.ContainsKey(version.VersionType.ToString()))
            {
                status.DeviceOptions[version.VersionType.ToString()] = version;
            }
            else
            {
                status.DeviceOptions.Add(version.VersionType.ToString(), version);
            }
        }

        /// <summary>
        /// Unlike AddOption, this uses Dictionary.Add, so a key that is already present or repeated
        /// within the tuples throws ArgumentException.
        /// </summary>
        public static void AddFunctions(this DeviceStatus status, params (string key, string version)[] tuples)
        {
            status.DeviceFunctions = status.DeviceFunctions ?? new Dictionary<string, string>();
            foreach ((string key, string version) in tuples)
                status.DeviceFunctions.Add(key, version);
        }

        /// <summary>
        /// Order matters: the model is resolved before the fingerprint version and the
        /// model-specific logic. SupportsBioData is copied to the locator last, so the locator sees
        /// whatever value the earlier steps leave.
        /// </summary>
        public static void UpdateDeviceOptions(this Device device)
        {
            Options options = OptionsLocator.GetOptions(device.DeviceSN);
            UpdateDeviceModel(device, options);
            UpdateBioKeyVersion(device, options);
            device.DoModelSpecificLogic();
            device.DeviceLocator.SupportsBioData = device.SupportsBioData;
        }

        private static void UpdateBioKeyVersion(this Device device, Options options)
        {
            // The FingerprintVersion option is read second, so it wins when both are present. For
            // example, "~ZKFPVersion"=9 with FingerprintVersion=10 gives 10; with neither option,
            // the previous BiokeyVersion is kept.
            Option biokeyVersionOption = options?["~ZKFPVersion"];
            device.BiokeyVersion = biokeyVersionOption?.Value ?? device.BiokeyVersion;
            Option fingerprintVersionOption = options?[OptionType.FingerprintVersion];
            device.BiokeyVersion = fingerprintVersionOption?.Value ?? device.BiokeyVersion;

            // The status and the version store are written even when the value did not change.
            DeviceStatusLocator.UpdateDeviceStatus(
                device.DeviceSN, status => status.FingerprintAlgorithm = device.BiokeyVersion
            );
            DeviceVersionLocator.AddOrUpdateDeviceVersion(device.DeviceSN, Version.CreateFullVersion(BioDataType.Fingerprint, device.BiokeyVersion));
        }

        /// <summary>
        /// Returns without changes when no options exist or when FoundPlatformAndDeviceOptions
        /// rejects them. When it accepts them, deviceNameOption is never null, and the else branch
        /// is reached only when a platform option exists.
        /// </summary>
        internal static void UpdateDeviceModel(this Device device, Options options = null)
        {
            options = options ?? OptionsLocator.GetOptions(device.DeviceSN);
            if (options == null) return;

            if (!FoundPlatformAndDeviceOptions(options, out Option platformOption, out Option deviceNameOption)) { return; }

            // A non-blank trimmed name is mapped through AsSpecificModel and stops further info
            // requests. A blank name falls back to choosing the model from the platform.
            if (IsValidDeviceName(deviceNameOption, out string deviceNameVal))
            {
                device.Model = deviceNameVal.AsSpecificModel();
                device.DeviceLocator.MustAskForInfo = false;
            }
            else
            {
                ChoiceEmptyModelByPlatformStrategy(device, options, platformOption);
            }

            device.ConcretePlatform = platformOption?.Value;
            // Holds the trimmed name, which is an empty string when the supplied name was blank.
            device.ConcreteModel = deviceNameVal;
        }

        /// <summary>
        /// Unlike UpdateDeviceModel, a valid name sets only ConcreteModel and leaves Model and
        /// MustAskForInfo untouched. ConcretePlatform is written before the name check.
        /// </summary>
        private static void UpdateDeviceModelNew(this Device device, Options options = null)
        {
            options = options ?? OptionsLocator.GetOptions(device.DeviceSN);
            if (options == null) return;

            if (!FoundPlatformAndDeviceOptions(options, out Option platformOption, out Option deviceNameOption)) { return; }

            device.ConcretePlatform = platformOption?.Value;

            if (IsValidDeviceName(deviceNameOption, out string deviceNameVal))
            {
                device.ConcreteModel = deviceNameVal;
            }
            else
            {
                ChoiceEmptyModelByPlatformStrategy(device, options, platformOption);
            }
        }

        /// <summary>
        /// Chooses a model when the device gave no usable name. If the platform maps to ZMM,
        /// settings of FaceFunction true and FaceVersion "7" on platform "ZMM220_TFT" give UFace.
        /// The same platform with FaceVersion "8" gives ZMM200_TFT, and any other ZMM value gives
        /// Unknown while leaving MustAskForInfo as it was.
        /// </summary>
        private static void ChoiceEmptyModelByPlatformStrategy(this Device device, Options options, Option platformOption)
        {
            CloudDeviceFamily family = platformOption.Value.AsSpecificPlatform();

            switch (family)
            {
                case CloudDeviceFamily.ZMM:
                {
                    string[] ZMMlegacy = new[] { "ZMM200_TFT", "ZMM220_TFT" };
                    if (options.IsUfaceDevice())
                    {
                        device.Model = CloudDeviceModel.UFace;
                        device.DeviceLocator.MustAskForInfo = false;
                    }
                    else if (AllowedEmptyModelPlatforms(platformOption, ZMMlegacy))
                    {
                        device.Model = CloudDeviceModel.ZMM200_TFT;
                        device.DeviceLocator.MustAskForInfo = false;
                    }
                    else
                    {
                        device.Model = CloudDeviceModel.Unknown;
                    }

                    break;
                }
                // Every ZLM platform without a name is treated as ZLM60.
                case CloudDeviceFamily.ZLM:
                {
                    device.Model = CloudDeviceModel.ZLM60;
                    device.DeviceLocator.MustAskForInfo = false;
                    break;
                }
                default:
                {
                    device.Model = CloudDeviceModel.Unknown;
                    break;
                }
            }
        }

        /// <summary>
        /// string.Equals(string) is ordinal and case-sensitive, so "zmm200_tft" does not match.
        /// </summary>
        private static bool AllowedEmptyModelPlatforms(Option platform, params string[] platforms) => platforms.Any(platform.Value.Equals);

        /// <summary>
        /// Trims surrounding whitespace; a null value throws NullReferenceException, so callers
        /// need a non-null option value.
        /// </summary>
        private static string Sanitize(string value)
        {
            string safeTrimmedValue = value.Trim();
            return safeTrimmedValue;
        }

        internal static bool IsValidDeviceName(this Option deviceNameOpt, out string deviceNameVal)
        {
            deviceNameVal = Sanitize(deviceNameOpt.Value);
            // A name made only of whitespace trims to empty and is therefore invalid.
            bool validName = !string.IsNullOrEmpty(deviceNameVal) && !string.IsNullOrWhiteSpace(deviceNameVal);
            return validName;
        }

        /// <summary>
        /// Picks the options whose type carries a CloudDeviceFamily label and a CloudDeviceModel
        /// label. Returns true for a valid name without a platform, or for a platform together with
        /// any supplied name, even a blank one. A platform alone, a blank name alone, or null
        /// options all return false.
        /// </summary>
        internal static bool FoundPlatformAndDeviceOptions(this Options options, out Option platform, out Option deviceName)
        {
            platform = options?.SafeSingleOrDefault(o => o.Type.Labeled<CloudDeviceFamily>() != null);
            deviceName = options?.SafeSingleOrDefault(o => o.Type.Labeled<CloudDeviceModel>() != null);

            bool foundPlatform = platform != null, suppliedName = deviceName != null, foundName = suppliedName && IsValidDeviceName(deviceName, out _);

            if ((!foundPlatform) && foundName) { return true; }
            return foundPlatform && suppliedName;
        }

        /// <summary>
        /// A model label may hold several comma-separated device names, and each is returned as a
        /// separate entry.
        /// </summary>
        public static IEnumerable<string> DeviceModelLabels(this CloudDeviceModel deviceModel) => deviceModel.Labeled().Label.Split(LCommon.Comma);

        /// <summary>
        /// Requires a model above Undefined with a non-empty label, then matches the name against
        /// its labels case-insensitively.
        /// </summary>
        private static bool IsSupportedDevice(CloudDeviceModel deviceModel, string deviceNameVal) =>
            deviceModel > CloudDeviceModel.Undefined && !string.IsNullOrEmpty(deviceModel.Labeled()?.Label) &&
                        deviceModel.DeviceModelLabels().Contains(deviceNameVal, StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Uses the default comparer, so matching is case-sensitive and the split parts are not
        /// trimmed.
        /// </summary>
        private static bool IsZMMPlatform(Option platform) => CloudDeviceFamily.ZMM.Labeled().Label.Split(LCommon.Comma).Contains(platform.Value);
        private static bool IsUfaceDevice(this Options options)
        {
            // Every condition must hold. FaceFunction is parsed with ToBool, and FaceVersion must
            // equal "7" exactly, so a value such as "7.0" fails.
            Option platform = options[OptionType.Platform], faceFunction = options[OptionType.FaceFunction], faceVersion = options[OptionType.FaceVersion];
            // A ZMM220_TFT with face function on and no FaceVersion option is not treated as a
            // UFACE device.
            return platform.Value == "ZMM220_TFT" && faceFunction != null && faceFunction.Value.ToBool() && faceVersion?.Value == "7";
        }
        private static bool IsZLMPlatform(Option platform) => CloudDeviceFamily.ZLM.Labeled().Label.Split(LCommon.Comma).Contains(platform.Value);


        /// <summary>
        /// The outcomes are as follows. With no version record for the device, the result is false.
        /// With no version for this bio type, it is true because there is nothing to compare. A
        /// default version gives false. Deleted biometries give true, with deviceVersion already
        /// holding the device's version. Any other biometry type gives false, with deviceVersion
        /// reset to null.
        /// </summary>
        private static bool IsCompatibleWith(string deviceSN, IDeviceShippableBiometry biometry, out string deviceVersion)
        {
            deviceVersion = null;

            DeviceVersion versions = DeviceVersionLocator.GetDeviceBioVersions(deviceSN);
            if (versions == null) { return false; }

            Version ver = versions.GetVersion(biometry.BioType);
            if (ver == null) { return true; }
            if (ver.IsDefault()) { return false; }

            // Relies on Version converting implicitly to string.
            deviceVersion = ver;
            Version compatibleVersion = null;
            switch (biometry)
            {
                case UnifiedBioData data: compatibleVersion = data.BioVersion; break;
                // For a fingerprint with BiokeyVersion "10", this builds a full version of type
                // Fingerprint and value "10". That version is then checked against the device's
                // stored fingerprint version.
                case Fingerprint fingerprint: compatibleVersion = Version.CreateFullVersion(biometry.BioType, fingerprint.BiokeyVersion); break;
                case Face face: compatibleVersion = Version.CreateFullVersion(biometry.BioType, face.BiokeyVersion); break;
                case DeletedBiometry _:
                case DeletedFingerprint _:
                case DeletedFace _: return true;
            }

            if ((ver != null) && (compatibleVersion != null)) return ver.IsCompatibleWith(compatibleVersion);
            else
            {
                deviceVersion = null;
                return false;
            }
        }

        /// <summary>
        /// Uses the serial number's string form as the key into DeviceVersionLocator.
        /// </summary>
        public static bool IsCompatibleWith<TUniqueId, TApplicationId, TNetworkId>(this IDeviceIdentity<TUniqueId, TApplicationId, TNetworkId> device, IDeviceShippableBiometry biometry, out string deviceVersion)
            where TUniqueId : class where TApplicationId : class where TNetworkId : class =>
            IsCompatibleWith(device.DeviceSN.ToString(), biometry, out deviceVersion);

        public static bool IsCompatibleWith<TUniqueId, TApplicationId, TNetworkId>(this IDeviceIdentity<TUniqueId, TApplicationId, TNetworkId> device, IDeviceShippableBiometry biometry)
            where TUniqueId : class where TApplicationId : class where TNetworkId : class =>
            IsCompatibleWith<TUniqueId, TApplicationId, TNetworkId>(device, biometry, out _);


        /// <summary>
        /// With DST automation enabled, SDKDiscoverable subjects compute flags from their own
        /// software, family and model. Other subjects delegate to the DeviceLocator for their
        /// serial number; the flags come from that call, but the returned mode is the locator's
        /// stored DSTMode.
        /// </summary>
        public static CommonData.Devices.DST.DSTBehaviour GetDSTMode<TDSTSubject, TUniqueId, TApplicationId, TNetworkId>(this TDSTSubject dstSubject, out bool mustCheck, out bool mustSendDSTClientConfig)

            where TDSTSubject : IDeviceIdentity<TUniqueId, TApplicationId, TNetworkId>, ISDKDiscoverable, IDaylightSavingTime
            where TUniqueId : class where TApplicationId : class where TNetworkId : class
        {
            CommonData.Devices.DST.DSTBehaviour dstBehaviour;
            if (CommonData.ConditionalBehaviours.PushSDK.UseDeviceDSTAutomationLogic)
            {
                if (dstSubject is SDKDiscoverable discoverable)
                {
                    dstBehaviour = GetDSTFlags(dstSubject.DeviceSN.ToString(), discoverable.Software, (CloudDeviceFamily)discoverable.Family, (CloudDeviceModel)discoverable.Model, out mustCheck, out mustSendDSTClientConfig); return dstBehaviour;
                }

                DeviceLocator locator = DeviceLocator.GetLocator(dstSubject.DeviceSN.ToString(), true);
                locator.GetDSTMode<DeviceLocator, string, string, IPAddress>(out mustCheck, out mustSendDSTClientConfig);
                return locator.DSTMode;
            }

            // With automation disabled, devices use their time zone, skip the check, and still
            // require the client configuration to be sent.
            mustCheck = false; mustSendDSTClientConfig = true; dstBehaviour = CommonData.Devices.DST.DSTBehaviour.UsingTimeZone;

            return dstBehaviour;
        }

        /// <summary>
        /// Only the four listed software types choose a mode by platform. For other software the
        /// mode stays null, the configured DSTMode is used, and mustSendDSTClientConfig stays
        /// false. mustCheck is true unless the effective mode is Disabled.
        /// </summary>
        private static CommonData.Devices.DST.DSTBehaviour GetDSTFlags(string deviceSN, SoftwareType software, CloudDeviceFamily platform, CloudDeviceModel model, out bool mustCheck, out bool mustSendDSTClientConfig)
        {
            mustSendDSTClientConfig = false;
            var versions = DeviceVersionLocator.GetDeviceVersions(deviceSN);
            Version version = versions?[VersionType.UTCDST];

            CommonData.Devices.DST.DSTBehaviour? mode = null;
            switch (software)
            {
                case SoftwareType.PushMini:
                case SoftwareType.PushAdmin:
                case SoftwareType.AdminPRO:
                case SoftwareType.ProAdmin:
                    switch (platform)
                    {

                        default: mode = CommonData.Devices.DST.DSTBehaviour.UsingTimeZone; break;
                        case CloudDeviceFamily.ZLM/*400*/: case CloudDeviceFamily.ZAM/*300*/: mode = CommonData.ConditionalBehaviours.PushSDK.DSTMode; break;
                        case CloudDeviceFamily.ZMM/*100*/: mode = CommonData.ConditionalBehaviours.PushSDK.DSTMode; break;
                        // For example, a ZSM reporting UTCDST 1.0 falls below the 2.0 threshold
                        // and keeps UsingTimeZone. A missing version also gives false and
                        // UsingTimeZone.
                        case CloudDeviceFamily.ZSM/*200*/: mustSendDSTClientConfig = version?.IsBetween(ZSMDSTImplementationVersion, Version.MaxVersion) ?? false; mode = mustSendDSTClientConfig ? CommonData.Devices.DST.DSTBehaviour.UsingDST : CommonData.Devices.DST.DSTBehaviour.UsingTimeZone;  break;
                    }
                    // This overwrites the ZSM result with an equivalent value, so every one of
                    // these software types sends the client configuration exactly when the
                    // effective mode is UsingDST.
                    mustSendDSTClientConfig = (mode ?? CommonData.ConditionalBehaviours.PushSDK.DSTMode) == CommonData.Devices.DST.DSTBehaviour.UsingDST; break;
            }
            
            mustCheck = (mode ?? CommonData.ConditionalBehaviours.PushSDK.DSTMode) != CommonData.Devices.DST.DSTBehaviour.Disabled;
            return mode ?? CommonData.ConditionalBehaviours.PushSDK.DSTMode;
        }

        /// <summary>
        /// The UTCDST 2.0 threshold is shared by the ZSM DST decision and the ZPad list trimming.
        /// </summary>
        private static Version ZSMDSTImplementationVersion = Version.CreateFullVersion(VersionType.UTCDST, "2.0");

        /// <summary>
        /// Requires changeable to also implement IDaylightSavingTime, because the casts below throw
        /// otherwise. The utc out value is returned even when launchChange is false; only the call
        /// to ChangeUTCDST depends on that flag.
        /// </summary>
        public static void ConfigureDST(this IDSTChangeable changeable, out Utc utc, DSTInfo dstInfo = null, bool launchChange = false)
        {
            utc = null;
            if (dstInfo != null)
            {
                // With DST applied, the flag is always set, but a utc is produced only when no
                // time zone was set or the new one differs from it.
                if (dstInfo.ApplyDST)
                {
                    TimeZoneInfo dstTimeZone = dstInfo.AsTimeZoneInfo();
                    changeable.ApplyDST = true;
                    if (changeable.TimeZone == null)
                    {
                        utc = dstTimeZone.ConfigureUtc(changeable.ConnectionType);
                        changeable.TimeZone = dstTimeZone;
                    }
                    else
                    {
                        if (!dstTimeZone.Equals(changeable.TimeZone))
                        {
                            utc = dstTimeZone.ConfigureUtc(changeable.ConnectionType);
                            changeable.TimeZone = dstTimeZone;
                        }
                    }
                }
                else
                {
                    // Turning DST off clears the time zone and builds a fixed utc from
                    // dstInfo.Utc.
                    changeable.ApplyDST = false;
                    utc = Utc.Create(changeable.ConnectionType, dstInfo.Utc, 0);
                    changeable.TimeZone = null;
                }
            }
            else
            {
                if (changeable.TimeZone == null)
                {
                    utc = ((IDaylightSavingTime)changeable).AsUtcDST(changeable.ConnectionType);
                }
                else
                {
                    utc = changeable.TimeZone.CalculateUtcFromLocator(DateTime.UtcNow, connectionType: changeable.ConnectionType);
                }
            }

            // A utc that does not apply a time zone and equals the device's current UTC/DST
            // carries no change. It is dropped, which suppresses a redundant ChangeUTCDST.
            if (utc != null) if (!utc.ApplyTimeZone)
            {
                Utc currentUtc = ((IDaylightSavingTime)changeable).AsUtcDST(changeable.ConnectionType);
                if (utc.Equals(currentUtc)) utc = null;
            }

            if (utc == null) return;
            if (launchChange)
            {
                changeable.ChangeUTCDST(changeable, utc);
            }
        }

        /// <summary>
        /// The locator's time zone, when one is set, takes priority over the info's DST values.
        /// Unlike ConfigureDST, the change is always sent without comparing it against the current
        /// value.
        /// </summary>
        public static void ManageConfigureDeviceDSTInfo(this DeviceLocator locator, DeviceInfo info)
        {
            Utc utc;
            TimeZoneInfo compatibleDstTimeZone = locator.TimeZone;
            if (compatibleDstTimeZone == null)
            {
                utc = ((IDaylightSavingTime)info).AsUtcDST(locator.ConnectionType, DSTAction.PollingHTTP);
            }
            else
            {
                utc = compatibleDstTimeZone.ConfigureUtc(locator.ConnectionType, DSTAction.PollingHTTP);
            }

            locator.ChangeUTCDST(locator, utc);
        }

        public static void ManageConfigureDeviceDSTInfo(this DeviceLocator locator)
        {
            // Only connected and approved devices are evaluated; the others keep their stored mode
            // and pending flag.
            bool statusOk = locator.CurrentStatus.IsConnectedAndApproved();
            if (statusOk)
            {
                CommonData.Devices.DST.DSTBehaviour dstMode = locator.GetDSTMode<DeviceLocator, string, string, IPAddress>(out bool mustCheck, out bool mustSendDSTClientConfig);
                // Compared before the assignment below, because afterwards the two values would
                // always match.
                bool modeChanged = locator.DSTMode != dstMode;
                locator.DSTMode = dstMode;
                if (modeChanged && mustCheck) CommandsToSendLocator.AddCommand(locator.DeviceSN, CommandRecord.ToDevice(CommandType.MS_Personalization, CommandSubject.OperationInfo));
                // A pending send survives across calls until it happens, but is cancelled once the
                // mode no longer needs it. For example, unchanged mode, pending true and mustSend
                // true stays true; mustSend false clears it.
                locator.MustSendDSTClientConfig = mustSendDSTClientConfig && (modeChanged || locator.MustSendDSTClientConfig);
                if (locator.MustSendDSTClientConfig) locator.ConfigureDeviceDSTInfo();
            }
        }

        private static void ConfigureDeviceDSTInfo(this DeviceLocator locator)
        {
            // UsingDST queues the full DST info, taken from the locator's time zone or else from
            // the locator itself. The pending flag is cleared in every branch, so UsingTimeZone
            // queues nothing.
            if (locator.DSTMode == CommonData.Devices.DST.DSTBehaviour.UsingDST)
            {

                TimeZoneInfo compatibleDstTimeZone = locator.TimeZone;
                DSTInfo dstInfo = compatibleDstTimeZone?.AsDSTInfo(locator.ConnectionType) ?? DSTInfo.FromLocator(locator);

                CommandRecords dstInfoRecords = dstInfo.ToDevice();
                CommandsToSendLocator.AddCommandsToSend(locator.DeviceSN, dstInfoRecords);

                locator.MustSendDSTClientConfig = false;
            }
            else
            {
                locator.MustSendDSTClientConfig = false;

                if (locator.DSTMode == CommonData.Devices.DST.DSTBehaviour.Disabled)
                {
                    CommandRecords dstInfoRecords = DSTInfo.Disabled(locator).ToDevice();
                    CommandsToSendLocator.AddCommandsToSend(locator.DeviceSN, dstInfoRecords);
                }
            }
        }

        /// <summary>
        /// For direct assignments, a null argument keeps the existing value. A non-null argument
        /// that is not a string becomes null through the as conversion. Types not listed are left
        /// unchanged.
        /// </summary>
        public static void ConferIdentity<TIdentitySubject, TUniqueId, TApplicationId, TNetworkId>(this TIdentitySubject identitySubject, TUniqueId uniqueId, TApplicationId applicationId, TNetworkId networkId)
            where TIdentitySubject : IDeviceIdentity<TUniqueId, TApplicationId, TNetworkId>
            where TUniqueId : class where TApplicationId : class where TNetworkId : class
        {

            switch (identitySubject)
            {
                case Device device:

                    if (uniqueId != null) device.DeviceSN = uniqueId as string;
                    if (applicationId != null) device.DeviceID = applicationId as string;
                    if (networkId != null) device.DeviceIP = networkId as string;

                    break;

                case DeviceInfo deviceInfo:
                    deviceInfo.ConferIdentity(uniqueId as string, applicationId as string, networkId as string);
                    break;

                case DeviceLocator locator:
                    // IPAddress.TryParse leaves parsedAddress null for text it cannot parse, so
                    // the locator then receives a null address.
                    string ipText = networkId as string;
                    IPAddress parsedAddress = null;
                    if (!(ipText is null))
                    {
                        IPAddress.TryParse(ipText, out parsedAddress);
                    }
                    locator.ConferIdentity(uniqueId as string, applicationId as string, parsedAddress);
                    break;

                case HTTPPetition petition:

                    if (uniqueId != null) petition.DeviceSN = uniqueId as string;
                    if (applicationId != null) petition.DeviceID = applicationId as string;
                    if (networkId != null) petition.DeviceIP = networkId as string;

                    break;

                case HTTPPetitionResult petitionResult:

                    if (uniqueId != null) petitionResult.DeviceSN = uniqueId as string;
                    if (applicationId != null) petitionResult.DeviceID = applicationId as string;
                    if (networkId != null) petitionResult.DeviceIP = networkId as string;

                    break;

                case Punch punch:

                    if (uniqueId != null) punch.DeviceSN = uniqueId as string;
                    if (applicationId != null) punch.DeviceID = applicationId as string;
                    if (networkId != null) punch.DeviceIP = networkId as string;

                    break;

                case PushSDKHandler pushsdkHandler:

                    if (uniqueId != null) pushsdkHandler.DeviceSN = uniqueId as string;
                    if (applicationId != null) pushsdkHandler.DeviceID = applicationId as string;
                    if (networkId != null) pushsdkHandler.DeviceIP = networkId as string;

                    // The handler's own device info, when present, receives the same values,
                    // including any nulls.
                    pushsdkHandler.m_deviceInfo?.ConferIdentity(uniqueId as string, applicationId as string, networkId as string);
                    break;
            }
        }

        /// <summary>
        /// Only ZPad locators are handled, and a locator flagged as WasDisconnected returns before
        /// any trimming.
        /// </summary>
        public static void ManageIncomingEntities(this DeviceLocator locator, HTTPPetitionResult petitionResult)
        {
            const CloudDeviceModel implementingCompleteDSTDevice = CloudDeviceModel.ZPad;
            if (((CloudDeviceModel)locator.Model) == implementingCompleteDSTDevice)
            {
                if (locator.WasDisconnected) { return; }

                var deviceVersions = DeviceVersionLocator.GetDeviceVersions(petitionResult.DeviceSN);
                Version pushServiceVersion = deviceVersions?.GetVersion(VersionType.UTCDST);

                PreventZPadCommandStormingForPushServiceVersion(petitionResult, pushServiceVersion);
            }
        }

        /// <summary>
        /// With no version, or a UTCDST version at or above 2.0, the result is left untouched.
        /// Otherwise any list holding more than one entry is emptied entirely through
        /// SafeRemoveAll. For example, version 1.5 with three employees removes all three, while a
        /// single employee is kept.
        /// </summary>
        private static void PreventZPadCommandStormingForPushServiceVersion(this HTTPPetitionResult petitionResult, Version pushServiceVersion)
        {
            if (pushServiceVersion == null) { return; }

            if (pushServiceVersion >= ZSMDSTImplementationVersion) { return; }

            if (petitionResult.ContainsEmployees && petitionResult.Employees.Count > 1) petitionResult.Employees.SafeRemoveAll();
            if (petitionResult.ContainsBiometries && petitionResult.EmployeeBiometries.Count > 1) petitionResult.EmployeeBiometries.SafeRemoveAll();
            if (petitionResult.ContainsEmployeePhotos && petitionResult.EmployeePhotos.Count > 1) petitionResult.EmployeePhotos.SafeRemoveAll();
        }
    }
}
