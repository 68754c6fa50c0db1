using System;
using Microsoft.Win32;

namespace SetupUtils
{
    /// <summary>
    /// A program's entry in the system's list of installed programs: the Installer writes it,
    /// the Uninstaller reads the install folder from it and removes it.
    /// </summary>
    public class UninstallRegistry
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        private readonly Licences.App app;
        private readonly bool writable;

        public UninstallRegistry(Licences.App app, bool writable)
        {
            this.app = app;
            this.writable = writable;
        }

        public bool Exists
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UninstallKey + app.Name))
                    return key != null;
            }
        }

        /// <summary>The folder the program was installed in, or an empty text.</summary>
        public string InstallPath
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UninstallKey + app.Name))
                    return key == null ? string.Empty : (string)key.GetValue("InstallLocation", string.Empty);
            }
        }

        public void Delete()
        {
            try
            {
                if (!writable)
                    throw new InvalidOperationException("The uninstall entry of " + app.Name + " was opened read-only.");
                Registry.LocalMachine.DeleteSubKeyTree(UninstallKey + app.Name, false);
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }

        /// <summary>Writes the entry of the program installed in app.FullPath.</summary>
        public static void Install(Licences.App app)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UninstallKey + app.Name))
                {
                    key.SetValue("DisplayName", app.Name);
                    key.SetValue("InstallLocation", app.FullPath);
                    key.SetValue("DisplayIcon", app.FullPath + "\\" + app.Executable);
                    key.SetValue("UninstallString", "\"" + Files.GetSystemPath() + "ZKUninstaller.exe\" " + app.Id + " \"" + app.FullPath + "\"");
                }
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }
    }
}
