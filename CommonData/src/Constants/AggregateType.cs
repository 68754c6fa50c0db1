/*
 * The aggregate a query applies: none (0, the default) or a count.
 */
namespace CommonData.Constants
{
    public enum AggregateType
    {
        None = 0,
        Count = 1,
    }
}
