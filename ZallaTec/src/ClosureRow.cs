/*
 * Stores closure rows and day breakdown items for an employee. A row's day type is classified by
 * its first letter, and an item is placed in a schedule session. DayBreakdown keeps items in the
 * order they are added and takes its employee id from the first one.
 */
using System;
using System.Collections.Generic;

using NorreTra.Punches;

namespace ZallaTec
{
	using NorreTra.Workday;
	using Shared.Common;
	using static Utils.Conversor;

	struct ClosureRow
	{
		public string EmployeeId; 
		public ClosureDate Date;
		public string IncHorId; 
		public string DayType; 
		
		public bool IsEvent()
		{
			// DayType must not be null, since StartsWith would throw. Only the leading character
			// matters here.
			return (this.DayType.StartsWith("I"));
		}

		public bool IsHoliday()
		{
			return (this.DayType.StartsWith("D"));
		}

		public bool IsWorkday()
		{
			return (this.DayType.StartsWith("H"));
		}
	}

	struct DayBreakdownItem
	{
		public string EmployeeId; 
		public DateTime ValueDate; 
		public TimeSpan StartTime; 
		public TimeSpan EndTime; 
		public string IncidentId; 
		public int DurationMinutes; 
		public DateTime RealDate; 

		public CurrentSession GetSession(WorkdayData schedule)
		{
			if (!schedule.HasTwoSessions)
			{
				return CurrentSession.First;
			}

			// Combines RealDate, not ValueDate, with the start time, and counts both range ends as
			// inside. Any other time falls back to First.
			if (MergeDateTime(this.RealDate, this.StartTime).IsInRange(schedule.Session2.Bounds, true, true))
			{
				return CurrentSession.Second;
			}

			return CurrentSession.First;
		}
	}

	class DayBreakdown
	{
		List<DayBreakdownItem> m_breakdowns;
		string m_szEmployeeId;

		public DayBreakdown() 
		{
			this.m_breakdowns = new List<DayBreakdownItem>();
		}

		public int ItemCount 
		{ 
			get { return this.m_breakdowns.Count; }
		}

		public void AddItem(DayBreakdownItem item) 
		{
			this.m_breakdowns.Add(item);

			// Later items with different ids leave the stored id unchanged.
			if (null == this.m_szEmployeeId && 1 == this.m_breakdowns.Count) 
			{ 
				this.m_szEmployeeId = item.EmployeeId; 
			}
		}

		public DayBreakdownItem GetItem(int i) 
		{
			return this.m_breakdowns[i];
		}
	}
}
