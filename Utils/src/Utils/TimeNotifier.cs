/*
 * Raises TimeChanged each time a boundary computed by dateTimeFunc is reached, by default each
 * midnight. A timer first fires after ten seconds. Each tick raises the event with the tracked
 * time and its next boundary, re-arms the timer for the gap from now to the next boundary, then
 * advances the tracked time. A system clock change only re-arms the timer.
 */
using System;
using System.Timers;
using Microsoft.Win32;

namespace Utils
{
	public class TimeChangedEventArgs : EventArgs
	{
		private DateTime fromTime;
		private DateTime toTime;
		private DateTime signalTime;

		public TimeChangedEventArgs(DateTime fromTime, DateTime toTime, DateTime signalTime)
		{
			this.fromTime = fromTime;
			this.toTime = toTime;
			this.signalTime = signalTime;
		}

		public DateTime FromTime
		{
			get { return fromTime; }
		}
		public DateTime ToTime
		{
			get { return toTime; }
		}
		public DateTime SignalTime
		{
			get { return signalTime; }
		}
		public override string ToString()
		{
			return string.Format("Cambio de hora de {0:d} a {1:d}. SignalTime : {2:G}", FromTime, ToTime, SignalTime);
		}

	}

	public class TimeNotifier
	{
		readonly System.Timers.Timer timer;
		DateTime dateTime;
		Func<DateTime, DateTime> dateTimeFunc;
		object lockObject;

		/// <summary>
		/// Default boundary, used when no function is passed: the start of tomorrow.
		/// </summary>
		static Func<DateTime> NextMidnight = () => DateTime.Today.AddDays(1);

		public TimeNotifier(Func<DateTime, DateTime> dateTimeFunc = null)
		{
			this.dateTimeFunc = dateTimeFunc ?? (dt => NextMidnight());

			lockObject = new object();
			dateTime = DateTime.Now;

			timer = new System.Timers.Timer(TimeSpan.FromSeconds(10).TotalMilliseconds);
			timer.Elapsed += (sender, args) =>
			{
				OnTimeChanged(sender, args);
				timer.Interval = GetSleepTime();
				// Runs after the event, so FromTime in the first event is the construction time
				// and later events start from the previous boundary.
				dateTime = this.dateTimeFunc(dateTime);
			};
			timer.Start();

			SystemEvents.TimeChanged += OnSystemTimeChanged;
		}

		public event EventHandler<TimeChangedEventArgs> TimeChanged;

		double GetSleepTime()
		{
			var now = DateTime.Now;
			// At 23:00 with the default function this is 3,600,000 ms, one hour to midnight.
			return (dateTimeFunc(now) - now).TotalMilliseconds;
		}

		void OnTimeChanged(object sender, System.Timers.ElapsedEventArgs args)
		{
			lock (lockObject)
			{
				// The local copy keeps a handler removed on another thread from leaving null
				// between the check and the call.
				var tempEvent = TimeChanged;

				if (tempEvent == null)
					return;

				tempEvent(sender, new TimeChangedEventArgs(dateTime, dateTimeFunc(dateTime), args.SignalTime));
			}
		}

		void OnSystemTimeChanged(object sender, EventArgs e)
		{
			// After a clock jump the old interval would fire at the wrong moment, so the wait is
			// measured again from the new time.
			timer.Interval = GetSleepTime();
		}
	}
}
