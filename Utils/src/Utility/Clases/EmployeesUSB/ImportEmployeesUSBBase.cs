using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using CommonData.CodeLenghts;

namespace Utility.Clases.EmployeesUSB
{
    /// <summary>
    /// Base of the USB imports of employees: reads the user file (user.dat) and the template
    /// files (template9.dat, template10.dat ...) that the USB exports write (see
    /// ExportEmployeesUSBBase for their plain layout) and hands each user, access setting and
    /// template to the company's database through the derived class.
    /// </summary>
    public abstract class ImportEmployeesUSBBase
    {
        /// <summary>The terminal key of the import screen that leaves access settings out.</summary>
        public const string IgnoreAccessSettings = "Ignore";

        protected string m_companyId;

        /// <summary>Algorithm version of the templates being imported, from their file's name.</summary>
        protected string m_biokeyVersion = "9";

        protected ImportEmployeesUSBBase(string companyId)
        {
            m_companyId = companyId;
        }

        /// <summary>Size in bytes of one record of the user file.</summary>
        protected abstract int RecordSize { get; }

        /// <summary>Saves the user whose record starts at <paramref name="offset"/>.</summary>
        protected abstract bool ImportUser(byte[] data, int offset, string deviceId);

        protected abstract bool InsertFingerprintInDB(int employeeId, int fingerId, string template);

        protected abstract bool WriteAccessSettingsToDatabase(string employeeId, string deviceId, int timeZone1, int timeZone2, int timeZone3, int groupId, AccessType accessType);

        protected abstract bool InsertUserInfo(string code, string card, string name, string password, string privileges);

        /// <summary>
        /// Saves every user of the file, and their access settings on the terminal unless it is
        /// <see cref="IgnoreAccessSettings"/>; stops at the first that fails.
        /// </summary>
        public bool GetEmployees(string fileName, string deviceId)
        {
            bool result = true;
            byte[] data = File.ReadAllBytes(fileName);

            for (int offset = 0; result && offset + RecordSize <= data.Length; offset += RecordSize)
                result = ImportUser(data, offset, deviceId);

            return result;
        }

        /// <summary>
        /// Saves the valid templates of every template file of the folder; stops at the first
        /// that fails.
        /// </summary>
        public bool GetTemplates(string path)
        {
            bool result = true;

            foreach (string file in Directory.GetFiles(path, string.Format(ExportEmployeesUSBBase.TemplateFileName, "*")))
            {
                string version = new string(Path.GetFileNameWithoutExtension(file).Where(char.IsDigit).ToArray());

                if (version.Length == 0)
                    continue;

                m_biokeyVersion = version;

                using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
                {
                    while (result && reader.BaseStream.Length - reader.BaseStream.Position >= 6)
                    {
                        ushort size = reader.ReadUInt16();
                        ushort pin = reader.ReadUInt16();
                        byte fingerId = reader.ReadByte();
                        byte valid = reader.ReadByte();
                        byte[] template = reader.ReadBytes(size);

                        if (valid != 0)
                            result = InsertFingerprintInDB(pin, fingerId, Encoding.ASCII.GetString(template));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Saves one user (code and card padded to their lengths, no card when 0) and, unless the
        /// terminal is ignored, the user's access settings on it.
        /// </summary>
        protected bool SaveUser(string code, uint card, string name, string password, byte devicePrivilege, string deviceId, AccessType accessType, int groupId, int timeZone1, int timeZone2, int timeZone3)
        {
            code = (code ?? string.Empty).PadLeft(CodeLengths.EmployeeId, '0');
            int privilege = Array.IndexOf(ExportEmployeesUSBBase.DevicePrivileges, (PrivilegesInDevice)devicePrivilege);

            bool result = InsertUserInfo(
                code,
                card == 0 ? string.Empty : card.ToString().PadLeft(CodeLengths.BadgeNumber, '0'),
                name,
                password,
                Math.Max(privilege, 0).ToString());

            if (result && !string.IsNullOrEmpty(deviceId) && deviceId != IgnoreAccessSettings)
                result = WriteAccessSettingsToDatabase(code, deviceId, timeZone1, timeZone2, timeZone3, groupId, accessType);

            return result;
        }

        /// <summary>The record of type <typeparamref name="T"/> that starts at <paramref name="offset"/>.</summary>
        protected static T RawDeserialize<T>(byte[] data, int offset)
        {
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);

            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>The ASCII text up to the first zero byte.</summary>
        protected static string BytesToString(byte[] bytes)
        {
            int length = Array.IndexOf(bytes, (byte)0);

            return Encoding.ASCII.GetString(bytes, 0, length < 0 ? bytes.Length : length);
        }

        /// <summary>The value of up to four bytes, lowest first.</summary>
        protected static uint BytesToUInt(byte[] bytes)
        {
            uint value = 0;

            for (int i = 0; i < bytes.Length && i < 4; i++)
                value |= (uint)bytes[i] << (8 * i);

            return value;
        }
    }
}
