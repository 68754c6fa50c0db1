/*
 * Names two terminal status items with fixed explicit codes: users count and checks count.
 */
namespace Communication
{
    public enum TerminalStatusFlag
    {
        UsersCount = 2,
        ChecksCount = 6
    };

}
