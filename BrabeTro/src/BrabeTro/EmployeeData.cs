namespace BrabeTro
{
    /// <summary>
    /// An employee's data as a terminal keeps it; the kinds of it (Communication.DeviceClasses.EmployeeDeviceInfo)
    /// hold the fields.
    /// </summary>
    public abstract class EmployeeData
    {
        /// <summary>The terminal password (Communication.DeviceClasses.DeviceUtils.GetInvalidPasswords).</summary>
        public abstract string Password { get; set; }

        /// <summary>The employee's code and name (NorreTra.Form.frmBadPassLength lists them).</summary>
        public abstract string Code { get; set; }

        public abstract string Name { get; set; }
    }
}
