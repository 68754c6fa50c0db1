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
    }
}
