/*
 * Holds the time intervals that drive a continuous task as delegates: zombie age and collection
 * period in the base, plus a loop period, or an execution time and a sleep wait, in the
 * subclasses. Each Change method swaps a delegate only when its current result differs from the
 * new one's, and reports whether it swapped. TimerInterval's Restore methods go back to the
 * delegates given at construction. Both subclasses can be built from an existing base interval and
 * share its two delegates.
 */
using System;
using Shared.Common.Delegates;

namespace Shared.Tasks.Core
{
    /// <summary>
    /// Intervals are delegates, evaluated on each use, so the values may change at run time without
    /// swapping the object.
    /// </summary>
    public class CoreInterval
    {
        /// <summary>
        /// Neither delegate is checked for null here; a null one throws only when it is first
        /// invoked.
        /// </summary>
        public CoreInterval(GetTimeInterval zombieTimeInterval, GetTimeInterval garbageCollectionInterval)
        {
            ZombieTimeInterval       = zombieTimeInterval;
            GarbageCollectionInterval = garbageCollectionInterval;
        }

        public GetTimeInterval ZombieTimeInterval { get; }
        public GetTimeInterval GarbageCollectionInterval { get; }
    }

    public class LoopedInterval : CoreInterval
    {
        public LoopedInterval(GetTimeInterval zombieTimeInterval, GetTimeInterval garbageCollectionInterval,
                                         GetTimeInterval getIterationInterval) :
            base(zombieTimeInterval, garbageCollectionInterval)
        {
            IterationInterval = getIterationInterval;
        }

        /// <summary>
        /// Copies the two delegate references from the given interval, so both objects evaluate the
        /// same functions; a null interval throws here.
        /// </summary>
        public LoopedInterval(CoreInterval interval, GetTimeInterval getIterationInterval) : 
            this(interval.ZombieTimeInterval, interval.GarbageCollectionInterval, getIterationInterval)
        {
        }

        public GetTimeInterval IterationInterval { get; private set; }

        /// <summary>
        /// Invokes both delegates, so a null argument throws. Example: the current delegate returns
        /// 5 s; a new one returning 5 s gives false and keeps the old delegate, while one returning
        /// 10 s is swapped in and gives true.
        /// </summary>
        public bool ChangeIterationInterval(GetTimeInterval interval)
        {
            // Compares the current results of both delegates; when equal the delegate is not
            // replaced, even if it would return something else later.
            if (IterationInterval().Equals(interval()))
            {
                return false;
            }

            IterationInterval = interval;
            return true;
        }
    }

    public class TimerInterval : CoreInterval
    {
        private static   TimeSpan      OneMinute               = TimeSpan.FromMinutes(1);
        /// <summary>
        /// A null sleep-wait delegate falls back to one minute.
        /// </summary>
        private static   GetTimeInterval DefaultSleepWaitTime = () => OneMinute;

        private GetTimeInterval        initialTimeOfExecutionInterval;
        private GetTimeInterval        initialSleepWaitTimeInterval;

        public TimerInterval(GetTimeInterval zombieTimeInterval, GetTimeInterval garbageCollectionInterval, 
                                      GetTimeInterval          getTimeOfExecution, GetTimeInterval sleepWaitTimeInterval) :
            base(zombieTimeInterval, garbageCollectionInterval)
        {
            // The execution-time delegate may stay null, unlike the sleep wait, so its Change and
            // Restore methods check for null before invoking.
            TimeOfExecutionInterval   = getTimeOfExecution;
            // The first delegates are kept so Restore can return to them after a Change.
            initialTimeOfExecutionInterval = TimeOfExecutionInterval;
            SleepWaitTimeInterval     = sleepWaitTimeInterval ?? DefaultSleepWaitTime;
            initialSleepWaitTimeInterval = SleepWaitTimeInterval;
        }
        
        public TimerInterval(CoreInterval interval, GetTimeInterval timeOfExecution, GetTimeInterval sleepWaitTimeInterval) :
            this(interval.ZombieTimeInterval, interval.GarbageCollectionInterval, timeOfExecution, sleepWaitTimeInterval)
        {
        }

        public GetTimeInterval TimeOfExecutionInterval { get; private set; }

        public GetTimeInterval SleepWaitTimeInterval { get; private set; }

        public bool ChangeTimeOfExecutionInterval(GetTimeInterval interval)
        {
            // Both null counts as unchanged. Exactly one null swaps without invoking anything.
            // Otherwise the results are compared. Example: the current delegate is null and the
            // new one returns 2 h, so it is swapped in and true is returned.
            if (TimeOfExecutionInterval == null
                    ? interval == null
                    : interval != null && TimeOfExecutionInterval().Equals(interval()))
            {
                return false;
            }

            TimeOfExecutionInterval = interval;
            return true;
        }

        public bool RestoreTimeOfExecutionInterval()
        {
            // Same as Change: compares the current values and reports false when nothing was
            // swapped.
            if (TimeOfExecutionInterval == null
                    ? initialTimeOfExecutionInterval == null
                    : initialTimeOfExecutionInterval != null && TimeOfExecutionInterval().Equals(initialTimeOfExecutionInterval()))
            {
                return false;
            }

            TimeOfExecutionInterval = initialTimeOfExecutionInterval;
            return true;
        }

        /// <summary>
        /// Unlike the execution-time methods, this one invokes both delegates without null checks,
        /// so a null argument throws. The current delegate is never null, because of the
        /// constructor's fallback.
        /// </summary>
        public bool ChangeSleepWaitTimeInterval(GetTimeInterval interval)
        {
            if (SleepWaitTimeInterval().Equals(interval()))
            {
                return false;
            }

            SleepWaitTimeInterval = interval;
            return true;
        }

        public bool RestoreSleepWaitTimeInterval()
        {
            // Example: the initial delegate returns one minute and was changed to one returning 30
            // s. Restore compares 30 s with one minute, swaps back and returns true; a second call
            // returns false.
            if (SleepWaitTimeInterval().Equals(initialSleepWaitTimeInterval()))
            {
                return false;
            }

            SleepWaitTimeInterval = initialSleepWaitTimeInterval;
            return true;
        }
    }
}
