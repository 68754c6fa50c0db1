/*
 * Pairs the continuous task with an on-demand dequeue manager whose MustProcess callback is
 * answered by the abstract MustProcessTask, so derived types decide per task whether it is
 * processed; start and schedule callbacks are routed back to this task.
 */
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class ContinuousTaskWithOnDemandDequeueTaskManager : ContinuousTask<OnDemandDequeueTaskManager>
    {
        /// <summary>
        /// Invoked through the manager's MustProcess callback, and its result is returned to the
        /// manager unchanged.
        /// </summary>
        protected abstract bool MustProcessTask(MortalTask task);

        protected ContinuousTaskWithOnDemandDequeueTaskManager(CoreInterval intervals) : this(null, intervals)
        {
        }

        protected ContinuousTaskWithOnDemandDequeueTaskManager(string processId, CoreInterval intervals) : base(processId, intervals)
        {
        }

        protected override OnDemandDequeueTaskManager InitTaskManager()
        {
            var manager = new OnDemandDequeueTaskManager(m_addOrIgnore);
            manager.StartTask   += (sender, task) => { StartTask(task); };
            manager.Scheduled   += (sender, task) => { NotifyScheduled(task);   };
            manager.MustProcess +=  (sender, task) =>  MustProcessTask(task) ;
            return manager;
        }

        /// <summary>
        /// Returns the queued count as text, or null when there is no queue or it is empty.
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
    }
}
