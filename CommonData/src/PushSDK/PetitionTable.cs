using System.ComponentModel;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Table a device names in its pushes (the "table" query argument), as the description or,
    /// for the access protocol's lower-case tables, the name gives it on the wire.
    /// </summary>
    public enum PetitionTable
    {
        UnknownTable = 0,
        [Description("ATTLOG")] AttendanceLog,
        [Description("ATTLOG")] Punch,
        [Description("OPERLOG")] OperationLog,
        [Description("OPERLOG")] OPERLOG,
        [Description("OPERLOG")] Operation,
        [Description("BIODATA")] BioData,
        [Description("ATTPHOTO")] Photo,
        [Description("USERINFO")] UserInformation,
        [Description("USERINFO")] Employee,
        [Description("FUNCIONARIOS_CODIGOBARRAS")] FuncionariosCodigoBarras,
        options,
        biodatabasic,
        realtime_glog,
        rtlog,
        rtstate,
        user,
        userpic,
    }
}
