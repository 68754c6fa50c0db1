using System;

namespace BrabeTro
{

    /// <summary>
    /// Clock-in rules grouped as one value type, so assigning or passing a CheckConf copies every
    /// field and changes to the copy do not reach the original.
    /// </summary>
    public struct CheckConf
    {
        #region Fields

        /// <summary>
        /// The three time limits are plain ints with no unit stated here; all three must be read in
        /// the same unit as wherever they are compared.
        /// </summary>
        public int MaxTime;
        public int MinTime;
        public int MinTimeWithEvent;
        public bool RoundOff;
        public bool DeleteChecksAfter;
        public bool CloseAutomatically;
        public bool OverrideClosure;

        #endregion
    }

    /// <summary>
    /// Field names mix English and Spanish as they stand; rename only together with every place
    /// that sets or reads them.
    /// </summary>
    public struct Company
    {
        public string Id;
        public string Description;
        public string EtiquetaUbicacion;
        public string EtiquetaCentro;
    }

    /// <summary>
    /// Year is a string while Month and Total are ints, so a year compares as text and a month as a
    /// number.
    /// </summary>
    public struct DutyHours
    {
        public string EmployeeId;
        public string Year;
        public int Month;
        public int Total;
    }

    /// <summary>
    /// One change-log entry. Date and Time are kept apart, with Time as a TimeSpan offset rather
    /// than a second DateTime.
    /// </summary>
    public struct Log
    {
        public Guid Id;
        public String EmployeeId;
        public DateTime Date;
        public TimeSpan Time;
        /// <summary>
        /// Tells how OldValue and NewValue are to be read, since both are free text whatever
        /// changed.
        /// </summary>
        public LogMsg MsgType;
        public String OldValue;
        public String NewValue;
        public String Observations;
        public String UserId;
    }

    /// <summary>
    /// Every member has an explicit number, so reordering keeps the values; renumbering or reusing
    /// one would change the meaning of any value already stored as a number.
    /// </summary>
    public enum LogMsg
    {
        ProfileChange = 0,
        BreaksChange = 1,
        PayrollChange = 2,
        NoAccessChange = 3,
        AccessChange = 4,
        OnlyAccessTimeSlotsChange = 5,
        PunchRoundChange = 6,
        AutoEventsChange = 7,
        AbsenceChange = 8,
        AccrualBalanceChange = 9,
        CalendarChange = 10,
        DayInfoChange = 11,
        ScheduleChange = 12,
        PunchChange = 13,
        DeletePunch = 14,
        NewEmployee = 15,
        // The punch forms' names for a changed and a deleted punch.
        UpdatePunch = PunchChange,
        EntryUpdated = PunchChange,
        EntryDeleted = DeletePunch,
        // The workday assignment form's names for an employee's profile and workday changes.
        EmployeeProfileChange = ProfileChange,
        EmployeeWorkdayUpdate = ScheduleChange,
        EditarPase = PunchChange,
        // The employee form's names: a new employee, and its calendar and profile changes.
        CHANGE_EMPLOYEE_INFORMATION = NewEmployee,
        CHANGE_EMPLOYEE_CALENDAR = CalendarChange,
        CHANGE_EMPLOYEE_PROFILES = ProfileChange
    }

    /// <summary>
    /// No explicit values: Vertical is 0 and Horizontal is 1, so inserting a member shifts the ones
    /// after it.
    /// </summary>
    public enum PageOrientation
    {
        Vertical,
        Horizontal
    }

    /// <summary>
    /// Action is typed by the RoundingType in this namespace (Up, Down, Value), not by the
    /// entry/exit RoundingType in TelneBex.Punches.
    /// </summary>
    public struct PayrollItem
    {
        public string Id;
        public string Description;
        public bool AssignRealHours;
        public int Time;
        public RoundingType Action;
        public int ActionMinutes;
        public bool Min;
        public int MinMinutes;
        public int Weight;
    }

    /// <summary>
    /// Shares its name with TelneBex.Punches.RoundingType; a file importing both
    /// namespaces must qualify the name.
    /// </summary>
    public enum RoundingType
    {
        Up,
        Down,
        Value
    }
}
