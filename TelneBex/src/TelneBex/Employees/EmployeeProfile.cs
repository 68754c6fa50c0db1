/*
 * Data-only struct holding an employee's identifier with the string identifiers of its workday,
 * calendar, profile, center, department, cost and absence incident, plus two flags and a payroll
 * mode.
 */
namespace TelneBex.Employees
{
    public struct EmployeeProfile
    {
        public string EmployeeId;
        public string WorkdayId;
        public string CalendarId;
        public string ProfileId;
        public string CenterId;
        public string DepartmentId;
        public bool CostsAssignment;
        public string AbsenceIncident;
        public string CostId;
        public bool ApplyRoundings;
        public NorreTra.Payroll.PayrollMode PayrollMode;
    }
}
