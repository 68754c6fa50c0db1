/*
 * Looped task paired with an on-demand dequeue manager, which asks the abstract MustProcessTask
 * through its MustProcess event. The count of queued tasks is its scheduled info.
 */
using Shared.Common;
using Shared.Exceptions;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class LoopedTaskWithOnDemandDequeueTaskManager : LoopedTask<OnDemandDequeueTaskManager>
    {
        /// <summary>
        /// Decides for each queued task whether the manager processes it; it is called from the
        /// manager's MustProcess event.
        /// </summary>
        protected abstract bool MustProcessTask(MortalTask task);
        protected LoopedTaskWithOnDemandDequeueTaskManager(LoopedInterval intervals)
       : base(intervals)
        {

        }
        protected LoopedTaskWithOnDemandDequeueTaskManager(string processId, LoopedInterval intervals)
       : base(processId, intervals)
        {

        }
        /// <summary>
        /// Builds the manager over m_addOrIgnore and subscribes all three of its events to this
        /// instance.
        /// </summary>
        protected override OnDemandDequeueTaskManager InitTaskManager()
        {
            OnDemandDequeueTaskManager tasks = new OnDemandDequeueTaskManager(m_addOrIgnore);
            tasks.StartTask += (sender, task) => { StartTask(task); };
            tasks.Scheduled += (sender, task) => {
                NotifyScheduled(task);
            };

            tasks.MustProcess += (sender, task) => { return MustProcessTask(task); };

            return tasks;
        }

        protected override string GetScheduledInfo()
        {
            // Stays null for a missing or empty queue, so "0" is never returned.
            string retVal = null;
            if (ConcreteTaskManager().Queued != null &&
                ConcreteTaskManager().Queued.Count > 0)
            {
                retVal = ConcreteTaskManager().Queued.Count.ToString();
            }
            return retVal;
        }
    }
}
