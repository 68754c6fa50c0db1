using Utils;

namespace Utility.Clases.EmployeesUSB
{
    /// <summary>
    /// Base of the USB export to black-and-white terminals: TUser records, templates named by the
    /// 16-bit PIN.
    /// </summary>
    public abstract class ExportBlackAndWhiteEmployeesUSBBase : ExportEmployeesUSBBase
    {
        /// <summary>The group of a user who has own time slots (no access group is 0).</summary>
        public const int UsesUserTimeSlots = 0;

        protected ExportBlackAndWhiteEmployeesUSBBase(string companyId)
            : base(companyId)
        {
        }

        protected abstract bool GetAccessSettingsFromDevice(TUser newUser, string deviceId);

        /// <summary>The three time slots in one value, one byte each from the lowest.</summary>
        protected uint ParseTimeZones(int timeZone1, int timeZone2, int timeZone3)
        {
            return (uint)((timeZone1 & 0xFF) | (timeZone2 & 0xFF) << 8 | (timeZone3 & 0xFF) << 16);
        }

        protected override ushort GetTemplatePin(EmployeeUSBInfo employee)
        {
            return (ushort)Conversor.StringToInt(employee.Code);
        }
    }
}
