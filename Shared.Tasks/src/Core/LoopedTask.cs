/*
 * Turns the continuous task into a fixed-interval loop: both constructors set the concrete action
 * to ContinuousTaskLoop, which runs a one-time hook and then repeats Initialize, the per-iteration
 * hooks around DoWork and exception processing until the working flag clears. Between iterations
 * it waits for the iteration interval on m_looperWaiter, which CleanUpOnShutdown sets so a
 * shutdown wakes the loop early. When the loop ends, the status is set to Stopped.
 */
using System;
using System.Threading;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;
using Shared.Tasks.Exceptions;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class LoopedTask<TTaskManager> : ContinuousTask<TTaskManager>  where TTaskManager : TaskManagerCore
    {
        protected abstract void DoWork();

        protected LoopedTask(LoopedInterval intervals) : this(null, intervals)
        {
            m_concreteAction = ContinuousTaskLoop;
        }

        protected readonly ManualResetEvent m_looperWaiter = new ManualResetEvent(false);
        
        protected LoopedTask(string processId, LoopedInterval intervals) : base(processId, intervals)
        {
            m_concreteAction = ContinuousTaskLoop;
        }

        protected TimeSpan WaitForIterationMiliseconds => Interval<LoopedInterval>().IterationInterval();

        /// <summary>
        /// The loop action is always assigned, so only the enabled flag decides whether it starts.
        /// </summary>
        protected override bool MustStartConcreteTask()
        {
            return IsTaskEnabled;
        }

        protected override void StartConcreteContinuousTask()
        {
            m_isWorking = true;
            // Clears a signal left by an earlier shutdown so the new loop does not stop after its
            // first wait.
            m_looperWaiter.Reset();
            base.StartConcreteContinuousTask();
        }

        private void ContinuousTaskLoop()
        {
            // A failure here clears the flag, so the loop body never runs and the method goes
            // straight to Stop, leaving the status Stopped after the fault was raised.
            try
            {
                DoInBackgroundBeforeLoop();
            }
            catch (WatchdogException e)
            {
                m_isWorking = false;
                SetServiceAsFaulted(e);
            }
            catch (Exception e)
            {
                m_isWorking = false;
                SetServiceAsFaulted(new ContinousTaskException(e.Message, e, ImportanceLevel.Error, ProcessId, null, null));
            }

            while (m_isWorking)
            {
                // Failures inside an iteration are raised and the loop keeps going; the finally
                // block still waits before the next pass.
                try
                {
                    base.Initialize();
                    InternalDoWork();
                    ManageExceptions();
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

        protected void WaitForIntervalOrShutdown()
        {
            // Returns after the interval, for example five seconds, or as soon as the waiter is
            // set; only the latter ends the loop.
            if (m_looperWaiter.WaitOne(Interval<LoopedInterval>().IterationInterval()))
                m_isWorking = false;
        }

        protected override void CleanUpOnShutdown()
        {
            m_looperWaiter.Set();
        }

        protected virtual void DoInBackgroundBeforeLoop()
        {
        }

        protected virtual bool DoInBackgroundBeforeEachLoop()
        {
            return true;
        }

        protected virtual void DoInBackgroundAfterEachLoop()
        {
        }

        private void InternalDoWork()
        {
            // A false result skips DoWork and the after hook for this iteration only.
            if (!DoInBackgroundBeforeEachLoop())
                return;
            DoWork();
            DoInBackgroundAfterEachLoop();
        }

        private void ManageExceptions()
        {
            m_exceptions.CompleteAdding();
            ProcessCapturedExceptions();
        }

        protected string TaskInfoInternal()
        {
            var duration = Interval<LoopedInterval>().IterationInterval().ToFriendlyDuration();
            return "Loop every " + duration;
        }
        protected override string TaskInfo()
        {
            return TaskInfoInternal();
        }
    }
}
