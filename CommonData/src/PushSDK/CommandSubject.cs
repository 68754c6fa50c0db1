/*
 * Lists the subjects a device command can be about, each member carrying in its Description the
 * operation name the device uses.
 */
using System.ComponentModel;

namespace CommonData.PushSDK
{
    /// <summary>
    /// What a command is about, as the device names it after the operation ("USERINFO",
    /// "FINGERTMP" ...).
    /// </summary>
    public enum CommandSubject
    {
        /// <summary>
        /// None is zero and has no Description, so it is the value of an unset subject.
        /// </summary>
        None = 0,
        [Description("USERINFO")] User,
        [Description("FINGERTMP")] Fingerprint,
        /// <summary>
        /// Fingerprint and Fingerprints share FINGERTMP, as Face and Faces share FACE, so a device
        /// name alone does not tell such members apart.
        /// </summary>
        [Description("FINGERTMP")] Fingerprints,
        [Description("FACE")] Face,
        [Description("FACE")] Faces,
        [Description("BIODATA")] BioData,
        [Description("BIOPHOTO")] BioPhoto,
        [Description("USERPIC")] UserPhoto,
        [Description("WORKCODE")] Workcode,
        [Description("SHORTCUTKEY")] ShortcutKey,
        [Description("OPTIONS")] Options,
        [Description("OPERLOG")] OperationInfo,
        [Description("ATTPHOTO")] EventPhoto,
        [Description("user")] Employee,
        [Description("userpic")] EmployeePhoto,
        [Description("ACCGROUP")] AccessGroup,
        [Description("TIMEZONE")] AccessTimePeriods,
        [Description("HOLIDAY")] AccessHoliday,
        [Description("UNLOCKCOMB")] AccessCombination,
    }
}
