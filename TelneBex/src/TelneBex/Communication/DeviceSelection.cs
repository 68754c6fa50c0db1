/*
 * Enum with explicit values 0 and 1, NotCommunicate and Communicate.
 */
namespace TelneBex.Communication
{
    public enum DeviceSelection
    {
        NotCommunicate = 0,
        Communicate = 1
    }
}
