using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using CommonData.CodeLenghts;

namespace Utility.Clases.EmployeesUSB
{
    /// <summary>
    /// Base of the USB import from colour-screen terminals: SSR_TUser records; the templates name
    /// the employee by the record's number, which the equivalence list turns into the code.
    /// </summary>
    public abstract class ImportColouredScreenEmployeesUSBBase : ImportEmployeesUSBBase
    {
        private readonly Dictionary<int, string> m_equivalences = new Dictionary<int, string>();

        protected ImportColouredScreenEmployeesUSBBase(string companyId)
            : base(companyId)
        {
        }

        protected override int RecordSize => Marshal.SizeOf(typeof(SSR_TUser));

        /// <summary>Reads the record numbers and codes of the user file, for the templates alone.</summary>
        public bool GetEquivalenceList(string fileName, string deviceId)
        {
            byte[] data = File.ReadAllBytes(fileName);

            for (int offset = 0; offset + RecordSize <= data.Length; offset += RecordSize)
            {
                SSR_TUser user = RawDeserialize<SSR_TUser>(data, offset);
                m_equivalences[user.Number] = user.PIN;
            }

            return true;
        }

        /// <summary>The code of the employee the templates name by this number, padded to its length.</summary>
        protected string GetFingerCodeFromUser(int employeeId)
        {
            string code;

            if (!m_equivalences.TryGetValue(employeeId, out code))
                code = employeeId.ToString();

            return code.PadLeft(CodeLengths.EmployeeId, '0');
        }

        protected override bool ImportUser(byte[] data, int offset, string deviceId)
        {
            SSR_TUser user = RawDeserialize<SSR_TUser>(data, offset);
            bool ownTimeSlots = user.TimeZones[0] == 1;

            m_equivalences[user.Number] = user.PIN;

            return SaveUser(
                user.PIN,
                user.Card,
                user.Name,
                user.Password,
                user.Privilege,
                deviceId,
                ownTimeSlots ? AccessType.TimeSlots : AccessType.Groups,
                user.Group,
                user.TimeZones[1],
                user.TimeZones[2],
                user.TimeZones[3]);
        }
    }
}
