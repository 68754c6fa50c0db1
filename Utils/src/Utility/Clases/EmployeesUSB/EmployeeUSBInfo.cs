using System.Collections.Generic;

namespace Utility.Clases.EmployeesUSB
{
    /// <summary>
    /// An employee as the USB export writes it to a terminal's user file.
    /// </summary>
    public class EmployeeUSBInfo
    {
        public string Code { get; set; }

        public string Card { get; set; }

        public string Name { get; set; }

        /// <summary>The employee's terminal privilege as stored (0 user, 1 recorder, 2 administrator, 3 supervisor).</summary>
        public int Privileges { get; set; }

        public string Password { get; set; }

        public List<EmployeeFingerprint> Fingerprints { get; set; }
    }
}
