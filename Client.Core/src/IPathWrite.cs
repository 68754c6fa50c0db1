/*
 * Write side of a client: copying a file in, moving it and renaming it, each returning a
 * descriptor.
 */
namespace Client.Core
{
    public interface IPathWrite
    {
        FileDescriptor UploadFile(string filePath);

        FileDescriptor MoveFile(string source, string destination);

        FileDescriptor RenameFile(string source, string destination);
    }
}
