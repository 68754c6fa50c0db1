/*
 * Fixed character lengths for employee ids, employee cards, device ids and incident ids, exposed
 * as static read-only values.
 */
namespace Utils
{
    public struct LiteCodeLength
    {
        public static readonly int EmployeeId = 9;
        public static readonly int EmployeeCard = 10;
        public static readonly int DeviceId = 3;
        public static readonly int IncidentId = 3;
    }
}
