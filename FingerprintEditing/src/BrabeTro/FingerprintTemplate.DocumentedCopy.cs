namespace BrabeTro
{
    /// <summary>
    /// Structure containing a representation of a enrolled finger. Will be used for insert it.
    /// </summary>
    public struct FingerprintTemplate
    {
        /// <summary>
        /// The finger id scanned.
        /// </summary>
        public int FingerId;

        /// <summary>
        /// The finger template scanned.
        /// </summary>
        public string Template;

        /// <summary>
        /// The associated employee to that fingerprint.
        /// </summary>
        public string EmployeeId;

        /// <summary>
        /// The biokey version to that fingerprint.
        /// </summary>
        public string BiokeyVersion;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fingerId"></param>
        /// <param name="template"></param>
        /// <param name="employeeId"></param>
        /// <param name="biokeyVersion"></param>
        public FingerprintTemplate(int fingerId, string template, string employeeId, string biokeyVersion)
        {
            // Being a struct, a default instance has FingerId 0 and null strings, so callers must
            // check Template before inserting.
            FingerId = fingerId;
            // Template holds the string from EncodeTemplate and stays null until an enrollment
            // succeeds.
            Template = template;
            EmployeeId = employeeId;
            BiokeyVersion = biokeyVersion;
        }
    }
}
