/*
 * Breakdown granularity from None (0) through Yearly (4), explicitly numbered.
 */
namespace ZallaTec
{
    public enum Breakdown
    {
        None = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Yearly = 4,
    }
}
