/*
 * Kind of location a config points to; LocalPathConfig reports Local.
 */
namespace Client.Core
{
    public enum PathConfigType : int
    {
        Local = 1,

        Remote = 2
    }
}
