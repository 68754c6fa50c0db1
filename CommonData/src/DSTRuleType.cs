/*
 * Whether a daylight-saving rule is Fixed (0, the default) or Floating (1).
 */
namespace CommonData
{
    public enum DSTRuleType
    {
        Fixed = 0,
        Floating = 1,
    }
}
