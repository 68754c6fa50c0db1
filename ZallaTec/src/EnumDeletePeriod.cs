/*
 * Deletion period granularity: daily is 0, weekly 1 and monthly 2.
 */
namespace ZallaTec
{
    public enum EnumDeletePeriod
    {
        daily = 0,
        weekly = 1,
        monthly = 2
    }
}
