/*
 * Carries the result and metadata of one file operation: status flags, paths, size, times and
 * Unix-style owner, group and permission fields, with ObjectType telling file, directory or link
 * apart. The local client fills it from FileInfo and leaves the owner, group and permission fields
 * empty.
 */
using System;

namespace Client.Core
{
    public class FileDescriptor
    {
        /// <summary>
        /// Builds a failed result that holds only RemotePath. IsFailed stays false, so callers must
        /// test IsSuccess, and the collision probe treats such a result as a free path.
        /// </summary>
        public static FileDescriptor Unsuccess(string remotePath)
        {
            return new FileDescriptor
            {
                IsSuccess = false,
                RemotePath = remotePath
            };
        }

        public bool IsDownload { get; set; }
        public string RemotePath { get; set; }
        public string LocalPath { get; set; }
        public Exception Exception { get; set; }
        public bool IsSuccess { get; set; }
        public bool IsSkipped { get; set; }
        public bool IsSkippedByRule { get; set; }
        public bool IsFailed { get; set; }

        public Permission OthersPermissions { get; set; }
        public Permission GroupPermissions { get; set; }
        public Permission OwnerPermissions { get; set; }
        public string RawGroup { get; set; }
        public int Chmod { get; set; }
        public string RawPermissions { get; set; }
        public long Size { get; set; }
        public DateTime RawCreated { get; set; }
        public DateTime RawModified { get; set; }
        public DateTime Modified { get; set; }
        public string RawOwner { get; set; }
        public string Name { get; set; }
        public string SubType { get; set; }
        public ObjectType Type { get; set; }
        public DateTime Created { get; set; }
        public string Input { get; set; }
    }

    public enum ObjectType
    {
        File,
        Directory,
        Link
    }
}
