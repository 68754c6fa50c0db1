/*
 * A read-only view of a daylight-saving rule: the apply flag, the UTC and offset values, and the
 * month, week, day and hour strings for the forward and backward transitions. DSTInfo implements
 * it.
 */
namespace CommonData.Devices
{
    public partial interface IAdjustableDST
    {
        bool ApplyDST { get; }
        float Utc { get; }
        float Offset { get; }

        string ForwardMonth { get; }
        string ForwardWeek { get; }
        string ForwardDay { get; }
        string ForwardHour { get; }
        string BackwardMonth { get; }
        string BackwardWeek { get; }
        string BackwardDay { get; }
        string BackwardHour { get; }
    }
}
