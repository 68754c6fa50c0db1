/*
 * Location a client works against: its kind and its root folder path.
 */
namespace Client.Core
{
    public interface IPathConfig
    {
        PathConfigType PathType { get; }
        string FullPath { get; }
    }
}
