using Shared.Common;

namespace CommonData.FENVOVIO
{
    /// <summary>
    /// What a stored command (Comandos.Accion) does on a device. The number is the command's key in
    /// the database and in the command keys (two digits); Order decides which commands go first:
    /// employees before their biometrics and photos, deletions of biometrics before the employee's.
    /// </summary>
    public enum CommandTaskType
    {
        [Order(0)] None = 0,
        [Order(0)] Unknown = 1,

        [Order(1)] SaveEmployee = 2,
        [Order(1)] UpdateEmployee = 3,
        [Order(5)] DeleteEmployee = 4,

        [Order(2)] SaveFingerprint = 5,
        [Order(2)] UpdateFingerprint = 6,
        [Order(4)] DeleteFingerprint = 7,
        [Order(2)] EnrollFingerprint = 8,

        [Order(2)] SaveBiometry = 9,
        [Order(2)] UpdateBiometry = 10,
        [Order(4)] DeleteBiometry = 11,

        [Order(3)] UpdateEmployeePhoto = 12,
        [Order(4)] DeleteEmployeePhoto = 13,

        [Order(2)] SaveCard = 14,
        [Order(2)] UpdateCard = 15,
        [Order(4)] DeleteCard = 16,

        [Order(2)] SavePassword = 17,
        [Order(2)] UpdatePassword = 18,
        [Order(4)] DeletePassword = 19,

        [Order(2)] SaveCombinationLogin = 20,
        [Order(2)] UpdateCombinationLogin = 21,
        [Order(4)] DeleteCombinationLogin = 22,

        [Order(1)] SaveEvent = 23,
        [Order(5)] DeleteEvent = 24,

        [Order(6)] SavePunch = 25,
        [Order(6)] Operation = 26,
        [Order(0)] SetDeviceUtc = 27,
        [Order(7)] QueryAttendanceLogs = 28,
        [Order(7)] QueryBioData = 29,
        [Order(7)] QueryInfo = 30,
        [Order(0)] SinchronizeDevice = 31,
        [Order(0)] DeviceOrder = 32,
        [Order(1)] FunctionKey = 33,
        [Order(1)] AccessTimePeriods = 34,
        [Order(1)] AccessGroups = 35,
        [Order(1)] AccessHolidays = 36,

        // The names the command parsers of other editions give the same actions.
        [Order(1)] PushSDKSendUserEmployee = SaveEmployee,
        [Order(1)] DATA_QUERY = SaveEmployee,
        [Order(5)] EliminarUsuario = DeleteEmployee,
        [Order(2)] PushSDKSendFingerprint = SaveFingerprint,
        [Order(2)] MODIFY_BIONWEB_TEMPLATE = SaveFingerprint,
        [Order(4)] EliminarHuella = DeleteFingerprint,
        [Order(3)] PushSDKSendEmployeePhoto = UpdateEmployeePhoto,
        [Order(3)] UPLOAD_USER_PHOTO = UpdateEmployeePhoto,
        [Order(4)] EliminarClave = DeletePassword,
        [Order(1)] EnviarEvento = SaveEvent,
        [Order(6)] PushSDKSendAttendance = SavePunch,
        [Order(6)] GLOBAL_ATT_LOG = SavePunch,
        [Order(6)] PushSDKSendOperation = Operation,
        [Order(6)] QUERY_LOGIN = Operation,
    }
}
