/*
 * Binds the continuous task to a batched, timed queue manager built from a batch size and a queue
 * wait, and routes the manager's start, schedule and queue-consumption callbacks back into this
 * task.
 */
using System;
using Shared.Common.ThreadSafe;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class ContinuousTaskWithBatchedTimedQueuedTaskManager : ContinuousTask<BatchedTimedQueuedTaskManager>
    {
        internal int NumItems;
        internal TimeSpan? QueueWait;

        protected ContinuousTaskWithBatchedTimedQueuedTaskManager(CoreInterval intervals, int numItems, TimeSpan? queueWait) : this(null, intervals, numItems, queueWait)
        {
        }

        protected ContinuousTaskWithBatchedTimedQueuedTaskManager(string processId, CoreInterval intervals, int numItems, TimeSpan? queueWait) : base(processId, intervals)
        {
            NumItems  = numItems;
            QueueWait = queueWait;
        }

        /// <summary>
        /// StartTask starts the sub-task, Scheduled feeds the trace notice, and MustConsumeQueue is
        /// answered by the overridable predicate below.
        /// </summary>
        protected override BatchedTimedQueuedTaskManager InitTaskManager()
        {
            var manager = new BatchedTimedQueuedTaskManager(m_addOrIgnore, NumItems, QueueWait);
            manager.StartTask   += (sender, task) => { StartTask(task); };
            manager.Scheduled   += (sender, task) => { NotifyScheduled(task);   };
            manager.MustConsumeQueue += _ => MustConsumeQueue();
            return manager;
        }

        /// <summary>
        /// Returns the queued count as text, for example "3" with three items queued, or null when
        /// the queue is missing or empty.
        /// </summary>
        protected override string GetScheduledInfo()
        {
            string scheduled = null;
            if (ConcreteTaskManager().Queued != null && ConcreteTaskManager().Queued.Count > 0)
            {
                scheduled = ConcreteTaskManager().Queued.Count.ToString();
            }

            return scheduled;
        }

        /// <summary>
        /// By default the manager is always allowed to consume its queue; override to hold items
        /// back.
        /// </summary>
        protected virtual bool MustConsumeQueue()
        {
            return true;
        }
    }
}
