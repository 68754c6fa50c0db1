using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace SetupUtils
{
    /// <summary>
    /// The file steps of the setup wizards. Each logs what fails (Log) and, where the wizard
    /// checks it, answers false instead of throwing.
    /// </summary>
    public static class Files
    {
        /// <summary>Creates the folder; with clear, an existing one is emptied first.</summary>
        public static bool CreateDirectory(string path, bool clear)
        {
            try
            {
                if (clear && Directory.Exists(path))
                    Directory.Delete(path, true);
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception e)
            {
                Log.Add(e);
                return false;
            }
        }

        /// <summary>
        /// Creates folder\name.lnk pointing at target, through the Windows shell; where there is
        /// none the failure is logged.
        /// </summary>
        public static void CreateShortcut(string folder, string name, string target, string arguments = null)
        {
            try
            {
                Type shellType = Type.GetTypeFromProgID("WScript.Shell");
                if (shellType == null)
                    throw new PlatformNotSupportedException("No Windows shell to create the shortcut " + name + ".");
                object shell = Activator.CreateInstance(shellType);
                object link = shellType.InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { folder + "\\" + name + ".lnk" });
                Type linkType = link.GetType();
                linkType.InvokeMember("TargetPath", BindingFlags.SetProperty, null, link, new object[] { target });
                linkType.InvokeMember("WorkingDirectory", BindingFlags.SetProperty, null, link, new object[] { Path.GetDirectoryName(target) });
                if (arguments != null)
                    linkType.InvokeMember("Arguments", BindingFlags.SetProperty, null, link, new object[] { arguments });
                linkType.InvokeMember("Save", BindingFlags.InvokeMethod, null, link, null);
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }

        /// <summary>The system folder, ending in a backslash.</summary>
        public static string GetSystemPath()
        {
            return Environment.SystemDirectory + "\\";
        }

        /// <summary>Writes the manifest resource of the running program to file.</summary>
        public static bool CopyResourceFile(string resource, string file)
        {
            try
            {
                using (Stream input = Assembly.GetEntryAssembly().GetManifestResourceStream(resource))
                {
                    if (input == null)
                        throw new FileNotFoundException("The setup holds no " + resource + ".");
                    using (Stream output = File.Create(file))
                        input.CopyTo(output);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Add(e);
                return false;
            }
        }

        /// <summary>Unpacks the cabinet into the folder.</summary>
        public static bool ExtractCAB(string cab, string path)
        {
            try
            {
                new Microsoft.Deployment.Compression.Cab.CabInfo(cab).Unpack(path, null);
                return true;
            }
            catch (Exception e)
            {
                Log.Add(e);
                return false;
            }
        }

        /// <summary>The file's version, 0.0.0.0 when it has none.</summary>
        public static Version Version(string file)
        {
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(file);
            return new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
        }

        /// <summary>Deletes the file, or the folder with all it holds.</summary>
        public static void Delete(string path)
        {
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
                else if (Directory.Exists(path))
                    Directory.Delete(path, true);
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }

        /// <summary>Empties and removes the folder.</summary>
        public static void ClearDirectory(string path)
        {
            Delete(path);
        }

        /// <summary>Lets the file take the permissions of its folder.</summary>
        public static void SetInheritance(string file)
        {
            try
            {
                var security = File.GetAccessControl(file);
                security.SetAccessRuleProtection(false, false);
                File.SetAccessControl(file, security);
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }

        /// <summary>Registers the COM library with regsvr32.</summary>
        public static void Register(string file)
        {
            try
            {
                using (Process process = Process.Start(new ProcessStartInfo("regsvr32", "/s \"" + file + "\"") { UseShellExecute = false }))
                    process.WaitForExit();
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }

        /// <summary>
        /// Copies everything under source to destination, telling progress each file's number,
        /// the count and its name.
        /// </summary>
        public static bool Copy(string source, string destination, Action<int, int, string> progress)
        {
            try
            {
                var root = new DirectoryInfo(source.Replace('\\', Path.DirectorySeparatorChar));
                FileInfo[] files = root.GetFiles("*", SearchOption.AllDirectories);
                for (int i = 0; i < files.Length; i++)
                {
                    string relative = files[i].FullName.Substring(root.FullName.TrimEnd(Path.DirectorySeparatorChar).Length + 1);
                    string target = Path.Combine(destination, relative);
                    if (progress != null) progress(i + 1, files.Length, relative);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    files[i].CopyTo(target, true);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Add(e);
                return false;
            }
        }

        /// <summary>Moves the file, replacing one already there.</summary>
        public static void Move(string source, string destination)
        {
            try
            {
                if (File.Exists(destination))
                    File.Delete(destination);
                File.Move(source, destination);
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }
    }
}
