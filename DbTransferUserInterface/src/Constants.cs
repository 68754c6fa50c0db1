/*
 * Shared string constant; OriginDbId holds a key equal to its own name.
 */
namespace DbTransferUserInterface
{
    internal static class Constants
    {
        public const string OriginDbId = "OriginDbId";
    }
}
