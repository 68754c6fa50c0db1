/*
 * Timer task base whose manager is a BatchedTimedQueuedTaskManager built from NumItems and
 * QueueWait. The manager's StartTask and Scheduled events are forwarded to the task, and its
 * MustConsumeQueue event is answered by the virtual MustConsumeQueue.
 */
using System;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    /// <summary>
    /// Timer job whose manager drains its queue in batches of NumItems, every QueueWait.
    /// </summary>
    public abstract class TimerTaskWithBatchedTimedQueuedTaskManager : TimerTask<BatchedTimedQueuedTaskManager>
    {
        internal int NumItems;
        internal TimeSpan? QueueWait;

        protected TimerTaskWithBatchedTimedQueuedTaskManager(TimerInterval intervals, int numItems, TimeSpan? queueWait) : base(intervals)
        {
            NumItems = numItems;
            QueueWait = queueWait;
        }

        protected override BatchedTimedQueuedTaskManager InitTaskManager()
        {
            var manager = new BatchedTimedQueuedTaskManager(m_addOrIgnore, NumItems, QueueWait);
            manager.StartTask += (sender, task) => { StartTask(task); };
            manager.Scheduled += (sender, task) => { NotifyScheduled(task); };
            manager.MustConsumeQueue += _ => MustConsumeQueue();
            return manager;
        }

        protected override string GetScheduledInfo()
        {
            var queued = ConcreteTaskManager().Queued;
            // The number of queued items as text, e.g. "3"; null when the queue is null or empty.
            return queued != null && queued.Count > 0 ? queued.Count.ToString() : null;
        }

        protected virtual bool MustConsumeQueue()
        {
            // The default answer is always true; overrides change what the manager's
            // MustConsumeQueue event receives.
            return true;
        }
    }
}
