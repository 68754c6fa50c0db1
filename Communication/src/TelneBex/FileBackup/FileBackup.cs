/*
 * Abstract base for the backup formats. Each subclass writes and reads a list of
 * EmployeeDeviceInfo at the path given to the constructor and kept in m_filename.
 */
using System.Collections.Generic;
using Communication.DeviceClasses;

namespace TelneBex.FileBackup
{
    public abstract class FileBackup
    {
        #region Atributos

        protected string m_filename;

        #endregion Atributos

        #region Operaciones

        public abstract bool GenerateBackup(List<EmployeeDeviceInfo> data);
        public abstract List<EmployeeDeviceInfo> RestoreBackup();

        #endregion Operaciones

        #region Constructores

        public FileBackup(string fileName)
        {
            m_filename = fileName;
        }

        #endregion Constructores
    }
}
