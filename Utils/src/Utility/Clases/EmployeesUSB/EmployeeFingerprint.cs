namespace Utility.Clases.EmployeesUSB
{
    /// <summary>
    /// One stored fingerprint template of an employee, as the USB export writes it.
    /// </summary>
    public class EmployeeFingerprint
    {
        public EmployeeFingerprint(int fingerId, string template, int version)
        {
            FingerId = fingerId;
            Template = template;
            Version = version;
        }

        public int FingerId { get; set; }

        public string Template { get; set; }

        /// <summary>Algorithm version of the template (9, 10 ...).</summary>
        public int Version { get; set; }
    }
}
