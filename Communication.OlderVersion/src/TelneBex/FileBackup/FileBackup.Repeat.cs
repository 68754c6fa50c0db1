using System.Collections.Generic;

namespace TelneBex.FileBackup
{
    /// <summary>
    /// Classe abstrata que salva os dados de usuário.
    /// </summary>
    public abstract class FileBackup
    {
        /// <summary>
        /// Nome do arquivo.
        /// </summary>
        protected string m_filename;

        /// <summary>
        /// Arquivo.
        /// </summary>
        /// <param name="fileName">Nome do arquivo.</param>
        public FileBackup(string fileName)
        {
            // The file is neither opened nor checked here; each subclass opens it when generating
            // or restoring.
            m_filename = fileName;
        }

        /// <summary>
        /// Faz o backup do arquivo.
        /// </summary>
        /// <param name="data">Dados dos usuários.</param>
        /// <returns>Retorna false se ocorrer algum erro durante o processo do carga.</returns>
        public abstract bool GenerateBackup(List<Communication.DeviceClasses.EmployeeDeviceInfo> data);

        /// <summary>
        /// Recupera o arquivo.
        /// </summary>
        /// <returns>Retorna os dados armazenados.</returns>
        public abstract List<Communication.DeviceClasses.EmployeeDeviceInfo> RestoreBackup();
    }
}
