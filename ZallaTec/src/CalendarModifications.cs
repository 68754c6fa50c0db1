/*
 * Calendar id paired with the list of dates changed in that calendar.
 */
using System;
using System.Collections.Generic;

namespace ZallaTec
{
	public struct CalendarModifications
	{
		public string CalendarId;
		public List<DateTime> ModifiedDays;
	}
}
