/*
 * Groups the no-access checkbox and the from and to time editors of one time slot.
 */
using DrasaNix;

namespace ZallaTec
{
	public struct TimeSlotControlTriplet
	{
		public LiteCheckBox chkNoAccess;

		public LiteTimeSpanUpDown udFrom;

		public LiteTimeSpanUpDown udTo;
	}
}
