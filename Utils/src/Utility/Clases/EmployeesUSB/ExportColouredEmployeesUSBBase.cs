using System;
using System.Collections.Generic;

namespace Utility.Clases.EmployeesUSB
{
    /// <summary>
    /// Base of the USB export to colour-screen terminals: SSR_TUser records numbered from 1 in
    /// the order written, templates named by that number.
    /// </summary>
    public abstract class ExportColouredEmployeesUSBBase : ExportEmployeesUSBBase
    {
        private readonly Dictionary<string, ushort> m_numbers = new Dictionary<string, ushort>();

        protected ExportColouredEmployeesUSBBase(string companyId)
            : base(companyId)
        {
        }

        protected abstract bool GetAccessSettingsFromDevice(SSR_TUser newUser, string deviceId);

        /// <summary>
        /// Writes the employee's record; with no card the card is 0, and a card that is not a
        /// uint makes UInt32.Parse throw. The record is written even if the access lookup fails.
        /// </summary>
        protected override bool WriteEmployeeToFile(string deviceId, EmployeeUSBInfo employee)
        {
            SSR_TUser newUser = new SSR_TUser();

            newUser.Number = (ushort)(m_numbers.Count + 1);
            m_numbers[employee.Code] = newUser.Number;
            newUser.PIN = employee.Code ?? string.Empty;
            newUser.Name = employee.Name ?? string.Empty;
            newUser.Password = employee.Password ?? string.Empty;
            newUser.Card = string.IsNullOrEmpty(employee.Card) ? 0 : UInt32.Parse(employee.Card);
            newUser.Privilege = ParsePrivilegeValue(employee.Privileges);

            bool success = GetAccessSettingsFromDevice(newUser, deviceId);

            m_exportStream.Write(RawSerialize(newUser, typeof(SSR_TUser)));

            return success;
        }

        protected override ushort GetTemplatePin(EmployeeUSBInfo employee)
        {
            return m_numbers[employee.Code];
        }
    }
}
