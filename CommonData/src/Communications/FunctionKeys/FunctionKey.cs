/*
 * Numbers the nine function keys from 1 (F1) to 9 (F9), and lists the purposes a key can serve,
 * with Undefined as 0, the default.
 */
namespace CommonData.Communications.FunctionKeys
{
    public enum FunctionKey
    {
        F1 = 1,
        F2,
        F3,
        F4,
        F5,
        F6,
        F7,
        F8,
        F9,
    }

    public enum FunctionKeyPurpose
    {
        Undefined = 0,
        StatusKey,
        Workcode,
        ShortMessage,
        Help,
        CheckAttendanceRecord,
        CheckFinalAttendanceRecord
    }
}
