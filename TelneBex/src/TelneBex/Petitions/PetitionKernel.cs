/*
 * Enums describing petitions: the action asked for, its type, its approval state, the kind of key
 * it names, its family and its send status, each numbered from zero in declaration order.
 */
using Library.ExtensionMethods;
using BD;
using Utils;

namespace TelneBex.Petitions
{
    public enum PetitionAction
    {
        AddNew,
        Modify,
        Delete,
        // The punch management form's names for a new and a changed punch.
        New = AddNew,
        Update = Modify
    }

    public enum PetitionType
    {
        PunchModification,
        EmployeeModification
    }

    public enum PetitionState
    {
        Pending,
        Rejected,
        Approved
    }

    public enum PetitionKeyType
    {
        EmployeeId,
        CalendarId,
        WorkdayId,
        ProfileId
    }

    public enum PetitionFamily
    {
        Employee,
        Profile,
        Calendar,
        Workday,
        Payroll,
        Events,
        Punches
    }

    public enum PetitionSendStatus
    {
        NotSend,
        MailSend,
        SMSSend,
        SMSandMailSend
    }
}
