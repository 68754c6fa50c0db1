/*
 * Lists the terminal options, each tagged with a category, the label matched against terminal text
 * and, for some, a data type. Values are grouped by tens: 1–4 identity and network, 10–14 counts,
 * 20–21 biometric versions, 30–42 capabilities and 50–63 daylight saving. Validation reads the
 * OptionValidationAttribute on the data type named here. No value carries a MultiBioAttribute, so
 * ApplyConcreteValidationRules never narrows limits for OptionType values.
 */
using PushSDK.Homologation;
using Shared.Common;

namespace PushSDK
{
    /// <summary>
    /// The terminal options the listener reads, by the label a terminal gives each in its options
    /// and INFO lists. An option whose label is not here stays Unknown.
    /// The platform and device name options carry a label typed with the homologation enum they
    /// are matched against.
    /// </summary>
    public enum OptionType
    {
        /// <summary>
        /// The fallback value has category None and, like other labels without a type, gives
        /// Validation no data type of its own.
        /// </summary>
        [OptionInfo(OptionCategory.None, "Unknown")]
        Unknown = -1,

        /// <summary>
        /// Given without a data type, unlike the counters, so any validation comes only from
        /// OptionInfoAttribute's default data type.
        /// </summary>
        [OptionInfo(OptionCategory.Versions, "FWVersion")]
        FirmwareVersion = 1,
        /// <summary>
        /// Validated through the OptionValidationAttribute placed on OptionDataType.IP, if there is
        /// one.
        /// </summary>
        [OptionInfo(OptionCategory.Network, OptionDataType.IP, "IPAddress")]
        IPAddress = 2,
        /// <summary>
        /// The tilde is part of the label text, so it must match exactly.
        /// </summary>
        [OptionInfo(OptionCategory.General, "~Platform"), Label("~Platform", typeof(CloudDeviceFamily))]
        Platform = 3,
        [OptionInfo(OptionCategory.General, "~DeviceName"), Label("~DeviceName", typeof(CloudDeviceModel))]
        DeviceName = 4,

        /// <summary>
        /// Counter options use the Integer data type, so all five share the validation rule of
        /// OptionDataType.Integer.
        /// </summary>
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "UserCount")]
        UserCount = 10,
        /// <summary>
        /// The member name and the label differ: this option is matched by "TransactionCount", so
        /// renaming the member does not change matching.
        /// </summary>
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "TransactionCount")]
        PunchesCount = 11,
        [OptionInfo(OptionCategory.BioCounters, OptionDataType.Integer, "FPCount")]
        FingerprintCount = 12,
        [OptionInfo(OptionCategory.BioCounters, OptionDataType.Integer, "FaceCount")]
        FaceCount = 13,
        [OptionInfo(OptionCategory.BioCounters, OptionDataType.Integer, "PvCount")]
        PalmVeinCount = 14,

        [OptionInfo(OptionCategory.BioVersions, "FPVersion")]
        FingerprintVersion = 20,
        [OptionInfo(OptionCategory.BioVersions, "FaceVersion")]
        FaceVersion = 21,

        /// <summary>
        /// Capability flags from here to 40 are Boolean options, which all share one validation
        /// rule.
        /// </summary>
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "FingerFunOn")]
        FingerFunction = 30,
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "FaceFunOn")]
        FaceFunction = 31,
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "PvFunOn")]
        PalmVeinFunction = 32,
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "PhotoFunOn")]
        PhotoFunction = 33,
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "BioPhotoFun")]
        BioPhotoFunction = 34,
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "VisilightFun")]
        VisiblelightFunction = 35,
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "BioDataFun")]
        BioDataFunction = 36,
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "RFCardOn")]
        RFCardFunction = 37,
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "MultiCardInterTimeFunOn")]
        MultiCardInterTimeFunction = 38,
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "MaskDetectionFunOn")]
        MaskDetectionFunction = 39,
        [OptionInfo(OptionCategory.BioCapabilities, OptionDataType.Boolean, "IRTempDetectionFunOn")]
        TemperatureDetectionFunction = 40,
        /// <summary>
        /// Both multi-biometric support options have no data type, so Validation looks for a rule
        /// only on the option itself or on the default data type.
        /// </summary>
        [OptionInfo(OptionCategory.BioCapabilities, "MultiBioDataSupport")]
        MultiBioDataSupport = 41,
        [OptionInfo(OptionCategory.BioCapabilities, "MultiBioPhotoSupport")]
        MultiBioPhotoSupport = 42,

        // The daylight-saving options a terminal is sent (CommandRecordExtensionsPushSDK.AsOptions).
        [OptionInfo(OptionCategory.General, OptionDataType.Boolean, "DaylightSavingTimeOn")]
        DaylightSavingTimeOn = 50,
        /// <summary>
        /// The daylight-saving mode is an Integer, while DaylightSavingTimeOn above is a Boolean.
        /// </summary>
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "DLSTMode")]
        DaylightSavingTimeMode = 51,
        /// <summary>
        /// These two start and end values carry no data type argument, unlike the mode and week
        /// options around them.
        /// </summary>
        [OptionInfo(OptionCategory.General, "DaylightSavingTime")]
        DaylightSavingTime = 52,
        [OptionInfo(OptionCategory.General, "StandardTime")]
        StandardTime = 53,
        /// <summary>
        /// The ten week options run from 54 to 63, so each label number is the value minus 53;
        /// WeekOfMonth10 is 63.
        /// </summary>
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "WeekOfMonth1")]
        WeekOfMonth1 = 54,
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "WeekOfMonth2")]
        WeekOfMonth2 = 55,
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "WeekOfMonth3")]
        WeekOfMonth3 = 56,
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "WeekOfMonth4")]
        WeekOfMonth4 = 57,
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "WeekOfMonth5")]
        WeekOfMonth5 = 58,
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "WeekOfMonth6")]
        WeekOfMonth6 = 59,
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "WeekOfMonth7")]
        WeekOfMonth7 = 60,
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "WeekOfMonth8")]
        WeekOfMonth8 = 61,
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "WeekOfMonth9")]
        WeekOfMonth9 = 62,
        [OptionInfo(OptionCategory.General, OptionDataType.Integer, "WeekOfMonth10")]
        WeekOfMonth10 = 63,
    }
}
