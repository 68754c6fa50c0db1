/*
 * Turns one marshalled TUser record, read at a byte offset, into a SaveUser call. RecordSize gives
 * the base class the marshalled size of a record, so the layout of TUser fixes how far apart
 * records lie.
 */
using System.Runtime.InteropServices;

namespace Utility.Clases.EmployeesUSB
{
    /// <summary>
    /// Base of the USB import from black-and-white terminals: TUser records; the templates name
    /// the employee by the 16-bit PIN.
    /// </summary>
    public abstract class ImportBlackAndWhiteUSBBase : ImportEmployeesUSBBase
    {
        protected ImportBlackAndWhiteUSBBase(string companyId)
            : base(companyId)
        {
        }

        protected override int RecordSize => Marshal.SizeOf(typeof(TUser));

        protected override bool ImportUser(byte[] data, int offset, string deviceId)
        {
            TUser user = RawDeserialize<TUser>(data, offset);
            // A Group equal to UsesUserTimeSlots marks a user with their own time slots rather
            // than group access.
            bool ownTimeSlots = user.Group == ExportBlackAndWhiteEmployeesUSBBase.UsesUserTimeSlots;

            // TimeZones packs three slot numbers into its low three bytes. For example, 0x030201
            // yields 1, 2 and 3. PIN2 is saved as its decimal text.
            return SaveUser(
                user.PIN2.ToString(),
                BytesToUInt(user.Card),
                BytesToString(user.Name),
                BytesToString(user.Password),
                user.Privillege,
                deviceId,
                ownTimeSlots ? AccessType.TimeSlots : AccessType.Groups,
                user.Group,
                (int)(user.TimeZones & 0xFF),
                (int)(user.TimeZones >> 8 & 0xFF),
                (int)(user.TimeZones >> 16 & 0xFF));
        }
    }
}
