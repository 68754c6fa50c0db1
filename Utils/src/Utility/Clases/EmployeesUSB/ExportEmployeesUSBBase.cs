using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Utility.Classes.EmployeesUSB;

namespace Utility.Clases.EmployeesUSB
{
    /// <summary>
    /// Base of the USB exports of employees: writes the chosen employees to the user file
    /// (user.dat) of a folder, one record each, and their fingerprint templates to one file per
    /// algorithm version (template9.dat, template10.dat ...), one IClockFingerprintTemplate each
    /// (Size, PIN, FingerID, Valid, then Size bytes of the template text in ASCII). The terminals'
    /// own file layouts are not in the code: these are plain ones, which the USB imports read back.
    /// </summary>
    public abstract class ExportEmployeesUSBBase
    {
        public const string UserFileName = "user.dat";

        /// <summary>The template file of an algorithm version; {0} is the version.</summary>
        public const string TemplateFileName = "template{0}.dat";

        /// <summary>The app's privileges 0 to 3, by index, as the terminal file holds them.</summary>
        internal static readonly PrivilegesInDevice[] DevicePrivileges =
            { PrivilegesInDevice.Regular, PrivilegesInDevice.Recorder, PrivilegesInDevice.Administrator, PrivilegesInDevice.Supervisor };

        protected string m_companyId;

        protected BinaryWriter m_exportStream;

        protected ExportEmployeesUSBBase(string companyId)
        {
            m_companyId = companyId;
        }

        /// <summary>
        /// Writes the employees to the folder. False when a record's access settings could not be
        /// read (the record is written all the same).
        /// </summary>
        public bool ExportEmployees(string path, string deviceId, ExportationType exportationType, List<EmployeeUSBInfo> employees)
        {
            bool result = true;

            using (m_exportStream = new BinaryWriter(File.Create(Path.Combine(path, UserFileName))))
            {
                foreach (EmployeeUSBInfo employee in employees)
                    result = WriteEmployeeToFile(deviceId, employee) && result;
            }

            if (exportationType != ExportationType.UserInfoOnly)
                WriteTemplates(path, employees);

            return result;
        }

        protected abstract bool WriteEmployeeToFile(string deviceId, EmployeeUSBInfo employee);

        /// <summary>The number by which the template file names the employee.</summary>
        protected abstract ushort GetTemplatePin(EmployeeUSBInfo employee);

        private void WriteTemplates(string path, List<EmployeeUSBInfo> employees)
        {
            var fingerprints = employees.SelectMany(
                e => (e.Fingerprints ?? new List<EmployeeFingerprint>()).Select(f => new { Employee = e, Fingerprint = f })).ToList();

            foreach (var version in fingerprints.GroupBy(f => f.Fingerprint.Version))
            {
                using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(path, string.Format(TemplateFileName, version.Key)))))
                {
                    foreach (var item in version)
                    {
                        byte[] data = Encoding.ASCII.GetBytes(item.Fingerprint.Template ?? string.Empty);
                        IClockFingerprintTemplate record = new IClockFingerprintTemplate
                        {
                            Size = (ushort)data.Length,
                            PIN = GetTemplatePin(item.Employee),
                            FingerID = (byte)item.Fingerprint.FingerId,
                            Valid = 1,
                            Template = data
                        };

                        writer.Write(record.Size);
                        writer.Write(record.PIN);
                        writer.Write(record.FingerID);
                        writer.Write(record.Valid);
                        writer.Write(record.Template);
                    }
                }
            }
        }

        /// <summary>The value's lowest <paramref name="length"/> bytes, lowest first.</summary>
        protected byte[] ConvertIntToBytes(uint value, int length)
        {
            byte[] bytes = new byte[length];

            for (int i = 0; i < length && i < 4; i++)
                bytes[i] = (byte)(value >> (8 * i));

            return bytes;
        }

        /// <summary>The text in ASCII, cut or padded with zeros to <paramref name="length"/> bytes.</summary>
        protected byte[] ConvertStringToBytes(string value, int length)
        {
            byte[] bytes = new byte[length];
            byte[] text = Encoding.ASCII.GetBytes(value ?? string.Empty);

            Array.Copy(text, bytes, Math.Min(text.Length, length));

            return bytes;
        }

        /// <summary>The app's privilege (0 to 3) as the terminal file holds it; any other is a regular user.</summary>
        protected byte ParsePrivilegeValue(int privileges)
        {
            return (byte)(privileges >= 0 && privileges < DevicePrivileges.Length ? DevicePrivileges[privileges] : PrivilegesInDevice.Regular);
        }

        /// <summary>The record's bytes as its sequential layout gives them.</summary>
        protected byte[] RawSerialize(object record, Type type)
        {
            int size = Marshal.SizeOf(type);
            byte[] bytes = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);

            try
            {
                Marshal.StructureToPtr(record, buffer, false);
                Marshal.Copy(buffer, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }

            return bytes;
        }
    }
}
