/*
 * Values match the Unix permission bits, so Read plus Write gives 6.
 */
namespace Client.Core
{
    public enum Permission : int
    {
        None = 0,

        Execute = 1,

        Write = 2,

        Read = 4
    }
}
