/*
 * Data of one time slot: the no-access flag and the from and to times.
 */
using System;

namespace ZallaTec
{
	public struct TimeSlotDataTriplet
	{
		public bool NoAccess;

		public TimeSpan From;

		public TimeSpan To;
	}
}
