using System;

namespace Licences
{
    /// <summary>
    /// A program that is installed and licensed: its id (the number of its Shared.Common
    /// SoftwareType), its name, its folder under Program Files and under the common data folder,
    /// its executable and the name of its installation cabinet and settings.
    /// </summary>
    public class App
    {
        public App(int id, string name, string path, string executable, string cabName)
        {
            Id = id;
            Name = name;
            Path = path;
            Executable = executable;
            CabName = cabName;
            FullPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\" + path;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public string Path { get; private set; }
        public string Executable { get; private set; }
        public string CabName { get; private set; }

        /// <summary>The install folder; the Installer's page 2 changes it.</summary>
        public string FullPath { get; set; }

        /// <summary>Folder of the program's data and licence file, kept apart from the program.</summary>
        public string DataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + Path; }
        }
    }
}
