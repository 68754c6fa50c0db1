using System;

namespace TelneBex.Punches
{
    /// <summary>
    /// An employee's day whose last punch has no exit. A struct, as the forms fill a local one
    /// field by field and look entries up by value (List.Contains).
    /// </summary>
    public struct MissingExit
    {
        public string EmployeeId;
        public DateTime Date;
    }
}
