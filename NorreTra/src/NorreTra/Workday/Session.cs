/*
 * Describes one work session: entry and exit windows as clock strings, plus the concrete start and
 * end instants. Span parses a string into a time of day. GetWithOffSet places that time on a
 * calendar date, moving it a day when the limit lies across midnight from the nominal time. The
 * justified entry and exit times choose one of the computed bounds, or SessionStart or
 * SessionEnding, according to the attached WorkdayData.
 */
#region

using System;
using System.Linq;
using Shared.Common;
using Utils;

#endregion

namespace NorreTra.Workday
{
	public struct Session
	{
		#region Fields

		private WorkdayData m_workday;

		#endregion

		#region Properties

		public string EarlyEntry { get; set; }

		public string EntryTime { get; set; }

		public string LateEntry { get; set; }

		public string EarlyExit { get; set; }

		public string ExitTime { get; set; }

		public string LateExit { get; set; }

		public string ObligatoryFrom { get; set; }

		public string ObligatoryTo { get; set; }

		public int SessionTotal { get; set; }

		public DateTime SessionStart { get; set; }

		public DateTime SessionEnding { get; set; }

		public DateTimeRange Bounds => DateTimeRange.Create(SessionStart, SessionEnding);

		public TimeSpan EarlyEntrySpan => Span(s => s.EarlyEntry);

		public TimeSpan EntryTimeSpan => Span(s => s.EntryTime);

		public TimeSpan LateEntrySpan => Span(s => s.LateEntry);

		public TimeSpan EarlyExitSpan => Span(s => s.EarlyExit);

		public TimeSpan ExitTimeSpan => Span(s => s.ExitTime);

		public TimeSpan LateExitSpan => Span(s => s.LateExit);

		public DateTime SessionEarliestStart
		{
			get
			{
				// An early entry later in the day than EntryTime belongs to the previous day.
				// EntryTime 00:15, EarlyEntry 23:50 and SessionStart at 00:15 on day D give D at
				// 23:50, then D-1 at 23:50.
				Func<TimeSpan, TimeSpan, bool> compare = (ts1, ts2) => ts1 > ts2;
				Func<DateTime, DateTime> trueOperation = date => date.AddDays(-1);
				return GetWithOffSet(EarlyEntrySpan, EntryTimeSpan, compare, new[] { trueOperation },
				    null);
			}
		}

		/// <summary>
		/// If LateEntry is earlier in the day than EntryTime, the comparison is true and the limit is
		/// placed on the day after the session start's date.
		/// </summary>
		public DateTime SessionLatestStart
		{
			get
			{
				Func<TimeSpan, TimeSpan, bool> compare = (ts1, ts2) => ts1 < ts2;
				DateTime startDate = SessionStart.Date;
				// The date is copied to a local because a lambda in a struct cannot capture this;
				// the operation keeps only the time of day it receives.
				Func<DateTime, DateTime> trueOperation = date => startDate.AddDays(1).Add(date.TimeOfDay);
				return GetWithOffSet(LateEntrySpan, EntryTimeSpan, compare, new[] { trueOperation },
				    null);
			}
		}

		public DateTime SessionEarliestEnding
		{
			get
			{
				// With ExitTime 00:30, EarlyExit 23:45, SessionStart at 23:50 on day D and
				// SessionEnding on D+1, the ending date is picked. That gives D+1 at 23:45, moved
				// back to D at 23:45.
				Func<TimeSpan, TimeSpan, bool> compare = (ts1, ts2) => ts1 > ts2;
				Func<DateTime, DateTime> trueOperation = date => date.AddDays(-1);
				return GetWithOffSet(EarlyExitSpan, ExitTimeSpan, compare, new[] { trueOperation },
				    null);
			}
		}

		/// <summary>
		/// Like SessionLatestStart, this one moves forward a day: a late exit earlier in the
		/// day than ExitTime wraps past midnight, e.g. ExitTime 23:45 and LateExit 00:30 gives the
		/// next day at 00:30.
		/// </summary>
		public DateTime SessionLatestEnding
		{
			get
			{
				Func<TimeSpan, TimeSpan, bool> compare = (ts1, ts2) => ts1 < ts2;
				// Adds the day to whichever date GetWithOffSet chose, not to SessionStart's date.
				Func<DateTime, DateTime> trueOperation = date => date.AddDays(1);
				return GetWithOffSet(LateExitSpan, ExitTimeSpan, compare, new[] { trueOperation },
				    null);
			}
		}

		public DateTime JustifiedEntryTime => GetEntryDateTime();

		public DateTime JustifiedExitTime => GetExitDateTime();

		public WorkdayData Workday
		{
			get => m_workday;
			internal set => m_workday = value;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Runs the selector on a copy of this session and parses the resulting string with
		/// Conversor.StringToTime.
		/// </summary>
		internal TimeSpan Span(Func<Session, string> selector) { return Conversor.StringToTime(selector(this)); }

		/// <summary>
		/// The flag comes from comparison(firstLimit, secondLimit). SessionEnding's date is used
		/// when the flag is set and SessionStart's time of day is past firstLimit; otherwise
		/// SessionStart's date is used. trueOperations run in order only when the flag is set, and
		/// postOperations always run, each on the previous result.
		/// </summary>
		internal DateTime GetWithOffSet(TimeSpan firstLimit, TimeSpan secondLimit, Func<TimeSpan, TimeSpan, bool> comparison,
		    Func<DateTime, DateTime>[] trueOperations, Func<DateTime, DateTime>[] postOperations)
		{
			bool secondGreaterThanFirst = comparison(firstLimit, secondLimit);
			DateTime targetDate = (SessionStart.TimeOfDay > firstLimit && secondGreaterThanFirst ? SessionEnding : SessionStart)
			    .Date;
			DateTime result = targetDate.Add(firstLimit);
			if (secondGreaterThanFirst && trueOperations != null && trueOperations.Any())
			{
				trueOperations.ToList().ForEach(operation => { result = operation(result); });
			}

			if (postOperations != null && postOperations.Any())
			{
				postOperations.ToList().ForEach(operation => { result = operation(result); });
			}

			return result;
		}

		private string GetEntryTime()
		{
			string sessionTime = EntryTime;
			if (!Workday.JustifyIncidents)
			{
				return sessionTime;
			}

			switch (m_workday.JustifyIncidentsValue)
			{
				case JustifyIncidentsTypeValue.EarlyEntryLimit:
					sessionTime = EarlyEntry;
					break;
				case JustifyIncidentsTypeValue.LateEntryLimit:
					sessionTime = LateEntry;
					break;
				default:
					sessionTime = EntryTime;
					break;
			}
			return sessionTime;
		}

		/// <summary>
		/// Only the early and late limit settings replace SessionStart; any other value keeps it.
		/// </summary>
		private DateTime GetEntryDateTime()
		{
			DateTime entryTime = SessionStart;
			if (m_workday.JustifyIncidents)
			{
				switch (m_workday.JustifyIncidentsValue)
				{
					case JustifyIncidentsTypeValue.EarlyEntryLimit:
						entryTime = SessionEarliestStart;
						break;
					case JustifyIncidentsTypeValue.LateEntryLimit:
						entryTime = SessionLatestStart;
						break;
				}
			}
			return entryTime;
		}

		private DateTime GetEntryDateTime(DateTime date) { return Conversor.MergeDateTime(date.Date, Conversor.StringToTime(GetEntryTime())); }

		/// <summary>
		/// Exit counterpart of GetEntryTime, driven by the no-exit justification settings.
		/// </summary>
		private string GetExitTime()
		{
			string sessionTime = ExitTime;
			if (!Workday.JustifyEntryEventIfNoExit)
			{
				return sessionTime;
			}

			switch (m_workday.JustifyEntryEventIfNoExitValue)
			{
				case JustifyEntryEventTypeValue.EarlyExitLimit:
					sessionTime = EarlyExit;
					break;
				case JustifyEntryEventTypeValue.LateExitLimit:
					sessionTime = LateExit;
					break;
				default:
					sessionTime = ExitTime;
					break;
			}
			return sessionTime;
		}

		/// <summary>
		/// Returns SessionEnding unless the no-exit setting picks the earliest or latest ending.
		/// </summary>
		private DateTime GetExitDateTime()
		{
			DateTime exitTime = SessionEnding;
			if (m_workday.JustifyEntryEventIfNoExit)
			{
				switch (m_workday.JustifyEntryEventIfNoExitValue)
				{
					case JustifyEntryEventTypeValue.EarlyExitLimit:
						exitTime = SessionEarliestEnding;
						break;
					case JustifyEntryEventTypeValue.LateExitLimit:
						exitTime = SessionLatestEnding;
						break;
				}
			}
			return exitTime;
		}

		private DateTime GetExitDateTime(DateTime date) { return Conversor.MergeDateTime(date.Date, Conversor.StringToTime(GetExitTime())); }

		#endregion
	}
}
