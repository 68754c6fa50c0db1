/*
 * Gives fixed code lengths as static read-only properties, one per kind of identifier plus Date
 * and Time. Each getter returns the same constant, with no state and no setup, so EmployeeId is
 * always 9 and TrainingId always 50.
 */
namespace CommonData.CodeLenghts
{
    public class CodeLengths
    {
        public static int EventId => 4;
        public static int CenterId => 5;
        public static int DepartmentId => 5;
        public static int Breaks => 2;
        public static int EmployeeId => 9;
        public static int CardId => 9;
        public static int DeviceId => 3;
        public static int DayTypeId => 1;
        public static int BadgeNumber => 10;
        public static int TimeSlotId => 2;
        public static int WorkdayId => 4;
        public static int ProfileId => 9;
        public static int PayrollId => 4;
        public static int PayrollItemId => 2;        
        public static int CalendarId => 9;
        public static int AccrualId => 4;
        public static int AreaId => 2;
        public static int TrainingId => 50;
        public static int Date => 8;
        public static int Time => 6;
    }
}
