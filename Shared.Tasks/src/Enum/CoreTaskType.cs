using Shared.Common;

namespace Shared.Tasks.Enum
{
    /// <summary>
    /// Task types of the continuous tasks; Order gives their TaskOrder.
    /// </summary>
    public enum CoreTaskType
    {
        [Order(1)] Domain,
        [Order(2)] PushSDKRequestManager
    }
}
