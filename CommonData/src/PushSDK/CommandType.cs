using System.ComponentModel;

namespace CommonData.PushSDK
{
    /// <summary>
    /// First word(s) of a push command line, as the description gives them on the wire ("DATA",
    /// "CLEAR LOG" ...). A type with a key is sent with that key as its command id.
    /// </summary>
    public enum CommandType
    {
        None = 0,
        [Description("DATA")] Data,
        [Description("CHECK")] Check,
        [Description("CHECK")] Checks,
        [Description("CLEAR LOG")] ClearLog,
        [Description("CLEAR DATA")] ClearData,
        [Description("CLEAR PHOTO")] ClearPhotos,
        [Description("CLEAR BIODATA")] ClearBioData,
        [Description("INFO")] Info,
        [Description("RELOAD")] Reload,
        [Description("SET")] Set,
        [Description("REBOOT")] Reboot,
        [Description("ENROLL_BIO")] Register,
        [Description("REPLY")] Reply,
        [Description("QUERY")] Inquiry,
        [Description("CONTROL")] DeviceCommand,
        [Description("SHELL")] Custom,
        [Description("GET OPTIONS")] GetConfig,
        [Description("SET OPTIONS")] SetConfig,
        [Description("RESET OPTIONS")] ResetConfig,
        [Description("SELFTEST")] SelfTest,
        [Description("GET")] GetRequest,
        [Description("DATA")] WithTableResponse,
        [Description("DATA")] WithoutTableResponse,
        [Description("UPLOAD")] Invocations,
        [Description("PERSONALIZATION")] MS_Personalization,
        [Description("DATA")] Multiple,
        [Description("HANDSHAKE"), Key(30)] Handshake = 30,
        Unknown = 99,
    }
}
