/*
 * Implements the client contract over a local folder, where connecting only checks that the folder
 * exists. Listing searches the folder and all its subfolders for each extension and maps each
 * FileInfo to a FileDescriptor; downloading reuses that list and marks each entry as a download.
 * Uploads and moves place the file in the configured folder under a free name chosen by the base
 * class collision check, which calls back into ReadFile. Failures in listing and moving are stored
 * in LastError and signalled by a null return.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Client.Core
{
    public class LocalClient : PathConfigClient
    {
        /// <summary>
        /// The constructor only accepts a LocalPathConfig, so this cast holds.
        /// </summary>
        internal LocalPathConfig Config
        {
            get
            {
                return (LocalPathConfig) m_config;
            }
        }

        /// <summary>
        /// Built once from the root path, but each GetFiles call queries the disk again, so a
        /// folder created later is still found.
        /// </summary>
        private System.IO.DirectoryInfo m_directory;

        internal LocalClient(LocalPathConfig config) : base(config)
        {
            m_directory = new System.IO.DirectoryInfo(Config.FullPath);
        }

        protected override bool Connect()
        {
            return System.IO.Directory.Exists(Config.FullPath);
        }

        protected override bool Disconnect()
        {
            return true;
        }

        public override List<FileDescriptor> ReadFiles(params string[] extensions)
        {
            List<FileDescriptor> returnFiles;
            try
            {
                // An empty extension list gives an empty result, and a file matching two patterns,
                // such as "csv" and "*.csv", is listed twice.
                FileInfo[] items = m_directory.GetFiles(extensions, SearchOption.AllDirectories).ToArray();
                returnFiles = items.ToFileDescriptors();
            }
            catch (System.Exception ex)
            {
                // Null rather than an empty list marks the failure, for example when a missing
                // root folder raises DirectoryNotFoundException.
                returnFiles = null;
                LastError = ex;
            }
            return returnFiles;
        }

        public override FileDescriptor ReadFile(string filePath, bool disconnect)
        {
            // The disconnect flag has no effect here. A missing file gives null and sets
            // LastError, and ApplyPathCollisionCriteria reads that null as a free name.
            FileInfo item = new System.IO.FileInfo(filePath);
            if (item.Exists)
            {
                return item.ToFileDescriptor();
            }
            LastError = new FileNotFoundException("File not exists", filePath);
            return null;
        }

        /// <summary>
        /// A failed ReadFiles returns null, which is passed on; the cause is in LastError.
        /// </summary>
        public override List<FileDescriptor> DownloadFiles(params string[] extensions)
        {
            List<FileDescriptor> files = ReadFiles(extensions);
            // Each descriptor is updated in place: IsDownload becomes true and RemotePath is set
            // to the local path.
            return files == null ? null : files.ToFileDescriptors(true);
        }

        public override FileDescriptor UploadFile(string filePath)
        {
            FileDescriptor result = null;

            filePath = ValidatePath(filePath);
            string fileName = Path.GetFileName(filePath);
            // Only the file name is kept, and a suffix is added if that name is taken; uploading
            // C:\in\a.txt into a folder that already holds a.txt writes a_1.txt.
            string destinationFilePath = ApplyPathCollisionCriteria(Path.Combine(Config.FullPath, fileName));

            // Copy does not overwrite, and this call is not inside a try, so its exceptions reach
            // the caller instead of LastError.
            File.Copy(filePath, destinationFilePath);

            FileInfo item = new FileInfo(destinationFilePath);

            if (item.Exists)
            {
                result = item.ToFileDescriptor();
            }
            return result;
        }

        public override FileDescriptor MoveFile(string source, string destination)
        {
            FileDescriptor result = null;
            try
            {
                // The directory part of destination is discarded, because the collision check
                // rebuilds the path inside the configured folder under a free name.
                destination = ApplyPathCollisionCriteria(destination);
                System.IO.FileInfo sourceFile = new System.IO.FileInfo(source);
                System.IO.FileInfo destFile = new System.IO.FileInfo(destination);

                // If there is no source file, nothing moves, and the existence check below raises
                // the error that ends up in LastError.
                if (sourceFile.Exists)
                {
                    if (destFile.Exists)
                    {
                        // Deleting first keeps MoveTo from failing on an existing target.
                        destFile.Delete();
                    }
                    sourceFile.MoveTo(destination);
                }

                // FileInfo caches its state from the earlier Exists call, so Refresh is needed to
                // see the moved file.
                destFile.Refresh();
                if (destFile.Exists)
                {
                    result = destFile.ToFileDescriptor();
                }
                else
                {
                    throw new FileNotFoundException("There was an error moving the file from " + sourceFile.DirectoryName + " to " + destFile.DirectoryName,
                        destination);
                }

            }
            catch (System.Exception ex)
            {
                // Any failure, including the one thrown above, is kept in LastError and the result
                // stays null.
                LastError = ex;
            }
            return result;
        }

        public override FileDescriptor RenameFile(string source, string destination)
        {
            // A rename is a move, so it also lands in the configured folder under a free name.
            return MoveFile(source, destination);
        }

        public override bool Validate()
        {
            // The client is valid exactly when the root folder exists.
            return Connect();
        }

        /// <summary>
        /// The client holds no resources, so there is nothing to release.
        /// </summary>
        public override void Dispose()
        {
        }
    }

    public static class LocalMapperExtensions
    {
        /// <summary>
        /// Runs one search per pattern and concatenates the results, adding "*." when it is
        /// missing: "csv" becomes "*.csv" while "*.csv" is kept.
        /// </summary>
        internal static IEnumerable<System.IO.FileInfo> GetFiles(this System.IO.DirectoryInfo dir, string[] searchPatterns, System.IO.SearchOption option)
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();
            foreach (string searchPattern in searchPatterns)
            {
                string pattern = searchPattern.StartsWith("*.") ? searchPattern : "*." + searchPattern;
                list.AddRange(dir.GetFiles(pattern, option));
            }
            return list;
        }

        /// <summary>
        /// Copies into dirPath under the same name. An existing target is deleted when overwrite is
        /// set; otherwise nothing is copied and null is returned.
        /// </summary>
        internal static System.IO.FileInfo CopyFile(this System.IO.FileInfo sourceFile, string dirPath, bool overwrite)
        {
            string destFilePath = System.IO.Path.Combine(dirPath, sourceFile.Name);

            if (System.IO.File.Exists(destFilePath))
            {
                if (overwrite)
                {
                    System.IO.File.Delete(destFilePath);
                }
                else
                {
                    return null;
                }
            }
            return sourceFile.CopyTo(destFilePath);
        }

        internal static List<FileDescriptor> ToFileDescriptors(this IEnumerable<System.IO.FileInfo> items)
        {
            return items.Select(ToFileDescriptor).ToList();
        }

        internal static FileDescriptor ToFileDescriptor(this System.IO.FileInfo item)
        {
            // Refresh reloads the size and timestamps from disk, so a FileInfo created before a
            // copy or move reports current values.
            item.Refresh();
            // Local files carry no owner, group or permission data here, so those fields stay null
            // or None, and Modified and Created repeat the raw local times.
            return new FileDescriptor
            {
                IsDownload = false,
                RemotePath = null,
                LocalPath = item.FullName,
                Exception = null,
                IsSuccess = true,
                IsSkipped = false,
                IsSkippedByRule = false,
                IsFailed = false,
                GroupPermissions = Permission.None,
                OwnerPermissions = Permission.None,
                OthersPermissions = Permission.None,
                RawGroup = null,
                Chmod = 0,
                RawPermissions = null,
                Size = item.Length,
                RawCreated = item.CreationTime,
                RawModified = item.LastWriteTime,
                Modified = item.LastWriteTime,
                RawOwner = null,
                Name = item.Name,
                SubType = null,
                Type = ObjectType.File,
                Created = item.CreationTime,
                Input = null
            };
        }

        /// <summary>
        /// Marks each descriptor as a download. The objects are changed in place, so the source
        /// list and the returned list share the same instances.
        /// </summary>
        internal static List<FileDescriptor> ToFileDescriptors(this IEnumerable<FileDescriptor> items, bool useLocalPath)
        {
            return items.Select(i => i.ToFileDescriptor(useLocalPath)).Where(f => f != null).ToList();
        }

        internal static FileDescriptor ToFileDescriptor(this FileDescriptor result, bool useLocalPath)
        {
            result.IsDownload = true;
            // With useLocalPath, RemotePath is overwritten by LocalPath; otherwise it keeps its
            // value.
            result.RemotePath = useLocalPath ? result.LocalPath : result.RemotePath;
            result.LocalPath = result.LocalPath;
            result.Exception = result.Exception;
            result.IsSuccess = result.IsSuccess;
            result.IsSkipped = result.IsSkipped;
            result.IsSkippedByRule = result.IsSkippedByRule;
            result.IsFailed = result.IsFailed;
            return result;
        }
    }
}
