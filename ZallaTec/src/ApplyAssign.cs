/*
 * Two-valued choice, numbered explicitly: Assign is 0 and Apply is 1.
 */
namespace ZallaTec
{
    public enum ApplyAssign
    {
        Assign = 0,
        Apply = 1
    }
}
