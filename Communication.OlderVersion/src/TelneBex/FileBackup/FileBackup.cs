/*
 * Abstract base for the backup formats. The constructor stores the file path in m_filename, which
 * subclasses use when generating or restoring employee lists.
 */
using System.Collections.Generic;

namespace TelneBex.FileBackup
{
    public abstract class FileBackup
    {
        protected string m_filename;

        public abstract bool GenerateBackup(List<Communication.DeviceClasses.EmployeeDeviceInfo> data);
        public abstract List<Communication.DeviceClasses.EmployeeDeviceInfo> RestoreBackup();

        public FileBackup(string fileName)
        {
            m_filename = fileName;
        }
    }
}
