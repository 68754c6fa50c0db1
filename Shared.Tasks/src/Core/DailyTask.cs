/*
 * Timer-task base that matches times to the minute and describes itself by its loop interval, an
 * optional end time and an HH:mm check.
 */
using System;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;
using Shared.Tasks.Manager;
using TaskStatus = Shared.Tasks.Enum.TaskStatus;

namespace Shared.Tasks.Core
{
    public abstract class DailyTask<TTaskManager> : TimerTask<TTaskManager> where TTaskManager : TaskManagerCore
    {
        protected DailyTask(TimerInterval interval) : base(interval)
        {
        }

        /// <summary>
        /// Only hour and minute count, so 08:30:05 on one day equals 08:30:59 on another, while
        /// 08:30 and 08:31 differ.
        /// </summary>
        protected override bool Compare(DateTime from, DateTime to)
        {
            return TimeSpan.Compare(TimeSpan.FromHours(from.Hour).Add(TimeSpan.FromMinutes(from.Minute)),
                TimeSpan.FromHours(to.Hour).Add(TimeSpan.FromMinutes(to.Minute))) == 0;
        }

        protected override string TaskInfoInternal()
        {
            string loopInterval = Interval<TimerInterval>().SleepWaitTimeInterval.Invoke().ToFriendlyDuration();
            // Stays null when the interval has no time-of-execution delegate, so IfNullAndQuoted
            // gets the null case.
            string endTime = Interval<TimerInterval>().TimeOfExecutionInterval?.Invoke().ToFriendlyTimeOfDay();
            return 
                $"Loop every {loopInterval}{endTime.IfNullAndQuoted(" until ", null, string.Empty)}";
        }

        protected override string TaskInfo()
        {
            return
                $"{TaskInfoInternal()}. Check HH:mm.";
        }
    }
}
