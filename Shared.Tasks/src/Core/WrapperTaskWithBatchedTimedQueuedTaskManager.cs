/*
 * Wrapper task base whose manager is a BatchedTimedQueuedTaskManager sized by NumItems and
 * QueueWait. Only the manager's StartTask and Scheduled events are handled here; its
 * MustConsumeQueue event gets no handler.
 */
using System;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class WrapperTaskWithBatchedTimedQueuedTaskManager : WrapperTask<BatchedTimedQueuedTaskManager>
    {
        internal int NumItems;
        internal TimeSpan? QueueWait;

        /// <summary>
        /// numItems and queueWait are kept for InitTaskManager; the other arguments go straight to
        /// WrapperTask.
        /// </summary>
        protected WrapperTaskWithBatchedTimedQueuedTaskManager(string processId, CoreInterval intervals, Action action, int numItems, TimeSpan? queueWait, bool synchronous = false)
            : base(processId, intervals, action, synchronous)
        {
            NumItems = numItems;
            QueueWait = queueWait;
        }

        protected override BatchedTimedQueuedTaskManager InitTaskManager()
        {
            var manager = new BatchedTimedQueuedTaskManager(m_addOrIgnore, NumItems, QueueWait);
            manager.StartTask += (sender, task) => { StartTask(task); };
            manager.Scheduled += (sender, task) => { NotifyScheduled(task); };
            return manager;
        }
    }
}
