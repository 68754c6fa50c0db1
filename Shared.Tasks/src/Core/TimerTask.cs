using System;
using System.Threading;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;
using Shared.Tasks.Exceptions;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    /// <summary>
    /// Continuous job that wakes every SleepWaitTimeInterval and runs DoWork when IsTimeToExecute
    /// says its time has come; by default that is once the local time reaches today's
    /// TimeOfExecutionInterval. Errors of a run are reported and the job waits for the next wake.
    /// </summary>
    public abstract class TimerTask<TTaskManager> : ContinuousTask<TTaskManager> where TTaskManager : TaskManagerCore
    {
        protected readonly ManualResetEvent m_timerWaiter = new ManualResetEvent(false);

        protected abstract void DoWork();

        protected TimerTask(TimerInterval intervals) : this(null, intervals)
        {
        }

        protected TimerTask(string processId, TimerInterval intervals) : base(processId, intervals)
        {
            m_concreteAction = TimerLoop;
        }

        protected override bool MustStartConcreteTask()
        {
            return IsTaskEnabled;
        }

        protected override void StartConcreteContinuousTask()
        {
            m_isWorking = true;
            // Reset so a restarted timer waits out its intervals instead of ending on the set left
            // by the last shutdown.
            m_timerWaiter.Reset();
            base.StartConcreteContinuousTask();
        }

        private void TimerLoop()
        {
            while (m_isWorking)
            {
                try
                {
                    DoInBackgroundBeforeEachLoop();
                    if (m_isWorking && IsTimeToExecute())
                    {
                        Initialize();
                        DoWork();
                        m_exceptions.CompleteAdding();
                        ProcessCapturedExceptions();
                    }
                }
                catch (WatchdogException e)
                {
                    SetServiceAsFaulted(e);
                }
                catch (Exception e)
                {
                    SetServiceAsFaulted(new ContinousTaskException(e.Message, e, ImportanceLevel.Error, ProcessId, null, null));
                }
                finally
                {
                    WaitForIntervalOrShutdown();
                }
            }

            Stop();
        }

        private void WaitForIntervalOrShutdown()
        {
            // True means CleanUpOnShutdown set the waiter; the interval is read again on each pass.
            if (m_timerWaiter.WaitOne(Interval<TimerInterval>().SleepWaitTimeInterval()))
                m_isWorking = false;
        }

        protected override void CleanUpOnShutdown()
        {
            m_timerWaiter.Set();
        }

        protected virtual void DoInBackgroundBeforeEachLoop()
        {
        }

        protected virtual bool IsTimeToExecute()
        {
            return Compare(DateTime.Now, DateTime.Today.Add(Interval<TimerInterval>().TimeOfExecutionInterval()));
        }

        /// <summary>
        /// Whether the time from has reached the time to.
        /// </summary>
        protected virtual bool Compare(DateTime from, DateTime to)
        {
            return DateTime.Compare(from, to) >= 0;
        }

        protected virtual string TaskInfoInternal()
        {
            string loopInterval = Interval<TimerInterval>().SleepWaitTimeInterval().ToFriendlyDuration();
            string time = Interval<TimerInterval>().TimeOfExecutionInterval?.Invoke().ToFriendlyTimeOfDay();
            return $"Check every {loopInterval}{time.IfNullAndQuoted(" from ", null, string.Empty)}";
        }

        protected override string TaskInfo()
        {
            return TaskInfoInternal();
        }
    }
}
