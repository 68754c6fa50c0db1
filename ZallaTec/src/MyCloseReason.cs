/*
 * Close cause: an accept click (0) or anything else (1).
 */
namespace ZallaTec
{
    public enum MyCloseReason
    {
        AcceptClick,
        Other
    }
}
