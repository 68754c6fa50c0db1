/*
 * Daily task that runs its work through a batched, timed queue manager built from a batch size and
 * an optional queue wait. It routes the manager's start, scheduled and queue-consumption callbacks
 * back to this task. Its scheduled info is the number of queued items.
 */
#region Using Directives

using System;
using Shared.Tasks.Manager;

#endregion

namespace Shared.Tasks.Core
{
    public abstract class DailyTaskWithBatchedTimedQueuedTaskManager : DailyTask<BatchedTimedQueuedTaskManager>
    {
        /// <summary>
        /// Set by the constructor and read only when InitTaskManager builds the manager.
        /// </summary>
        internal int NumItems;
        internal TimeSpan? QueueWait;
        
        protected DailyTaskWithBatchedTimedQueuedTaskManager(TimerInterval intervals, int numItems,
            TimeSpan? queueWait)
            : base(intervals)
        {
            this.NumItems = numItems;
            this.QueueWait = queueWait;
        }

        protected override BatchedTimedQueuedTaskManager InitTaskManager()
        {
            BatchedTimedQueuedTaskManager tasks =
                new BatchedTimedQueuedTaskManager(this.m_addOrIgnore, NumItems, QueueWait);
            tasks.StartTask += (sender, task) => { this.StartTask(task); };

            tasks.Scheduled += (sender, task) => { this.NotifyScheduled(task); };

            // The manager asks through this event whether to consume its queue, and the virtual
            // MustConsumeQueue answers.
            tasks.MustConsumeQueue += (sender) => { return this.MustConsumeQueue(); };
            return tasks;
        }

        protected override string GetScheduledInfo()
        {
            // Stays null, not "0", when the queue is missing or empty.
            string retVal = null;
            if (this.ConcreteTaskManager().Queued != null &&
                this.ConcreteTaskManager().Queued.Count > 0)
            {
                retVal = this.ConcreteTaskManager().Queued.Count.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// By default the queue is always consumed; override to hold it back.
        /// </summary>
        protected virtual bool MustConsumeQueue()
        {
            return true;
        }
    }
}
