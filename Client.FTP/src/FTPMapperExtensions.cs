/*
 * Converts FluentFTP listing items and transfer results into the application's FileDescriptor
 * type. Listing items become successful, non-download entries. Transfer results reuse that mapping
 * through FtpResult.ToListItem, then overwrite the outcome fields, and any skipped result is
 * dropped.
 */
using System.Collections.Generic;
using System.Linq;
using Client.Core;
using FluentFTP;
using FtpClient = FluentFTP.FtpClient;

namespace Client.FTP
{
    internal static class FTPMapperExtensions
    {
        internal static List<FileDescriptor> ToFileDescriptors(this IEnumerable<FtpListItem> items)
        {
            // Keeps input order and filters nothing out.
            var list = items.Select(ToFileDescriptor).ToList();
            return list;
        }

        internal static FileDescriptor ToFileDescriptor(this FtpListItem item)
        {
            // Outcome fields are fixed to a successful, non-download state here; the FtpResult
            // overload replaces them afterwards.
            var file = new FileDescriptor
            {
                IsDownload = false,
                RemotePath = item.FullName,
                LocalPath = null,
                Exception = null,
                IsSuccess = true,
                IsSkipped = false,
                IsSkippedByRule = false,
                IsFailed = false,
                GroupPermissions = (Permission) item.GroupPermissions,
                OwnerPermissions = (Permission) item.OwnerPermissions,
                OthersPermissions = (Permission) item.OthersPermissions,
                RawGroup = item.RawGroup,
                Chmod = item.Chmod,
                RawPermissions = item.RawPermissions,
                Size = item.Size,
                RawCreated = item.RawCreated,
                RawModified = item.RawModified,
                Modified = item.Modified,
                RawOwner = item.RawOwner,
                Name = item.Name,
                SubType = item.SubType.ToString().ToUpper(),
                Type = (ObjectType) item.Type,
                Created = item.Created,
                Input = item.Input
            };
            return file;
        }

        internal static List<FileDescriptor> ToFileDescriptors(this IEnumerable<FtpResult> items, bool useLocalPath)
        {
            // Skipped results come back null and are removed here, so the list can be shorter than
            // the input.
            var list = items.Select(i=>i.ToFileDescriptor(useLocalPath)).Where(f => f != null).ToList();
            return list;
        }

        internal static FileDescriptor ToFileDescriptor(this FtpResult result, bool useLocalPath)
        {
            // Both kinds of skip return null, for example a file kept by FtpLocalExists.Skip or
            // one excluded by an extension rule.
            if (result.IsSkipped || result.IsSkippedByRule)
            {
                return null;
            }

            // The result's own fields then override the defaults set by the listing mapper.
            var file = result.ToListItem(useLocalPath).ToFileDescriptor();
            file.IsDownload = result.IsDownload;
            file.RemotePath = result.RemotePath;
            file.LocalPath = result.LocalPath;
            file.Exception = result.Exception;
            file.IsSuccess = result.IsSuccess;
            file.IsSkipped = result.IsSkipped;
            file.IsSkippedByRule = result.IsSkippedByRule;
            file.IsFailed = result.IsFailed;
            return file;
        }
    }
}
