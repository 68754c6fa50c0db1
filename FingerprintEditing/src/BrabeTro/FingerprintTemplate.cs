/*
 * Bundles a finger number and template string with an employee id and biokey version into one
 * mutable value-type record.
 */
namespace BrabeTro
{
    public struct FingerprintTemplate
    {
        public int FingerId;
        public string Template;
        public string EmployeeId;
        public string BiokeyVersion;
        /// <summary>
        /// Sets all four fields straight from the arguments, with no checks.
        /// </summary>
        public FingerprintTemplate(int fingerId, string template, string employeeId, string biokeyVersion)
        {
            this.FingerId = fingerId;
            this.Template = template;
            this.EmployeeId = employeeId;
            this.BiokeyVersion = biokeyVersion;
        }

    }

}
