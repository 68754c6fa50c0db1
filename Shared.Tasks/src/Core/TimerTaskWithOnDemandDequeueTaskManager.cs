/*
 * Timer task base that builds an OnDemandDequeueTaskManager over m_addOrIgnore and forwards its
 * StartTask and Scheduled events. It answers the manager's per-task MustProcess event with the
 * subclass's MustProcessTask. GetScheduledInfo reports how many tasks are queued, or null when
 * none are or the queue is null.
 */
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    /// <summary>
    /// Timer job that dequeues a task only when MustProcessTask returns true.
    /// </summary>
    public abstract class TimerTaskWithOnDemandDequeueTaskManager : TimerTask<OnDemandDequeueTaskManager>
    {
        /// <summary>
        /// Called from the MustProcess handler with the task in question.
        /// </summary>
        protected abstract bool MustProcessTask(MortalTask task);

        protected TimerTaskWithOnDemandDequeueTaskManager(TimerInterval intervals) : base(intervals)
        {
        }

        protected override OnDemandDequeueTaskManager InitTaskManager()
        {
            var manager = new OnDemandDequeueTaskManager(m_addOrIgnore);
            manager.StartTask += (sender, task) => { StartTask(task); };
            manager.Scheduled += (sender, task) => { NotifyScheduled(task); };
            manager.MustProcess += (sender, task) => MustProcessTask(task);
            return manager;
        }

        protected override string GetScheduledInfo()
        {
            var queued = ConcreteTaskManager().Queued;
            return queued != null && queued.Count > 0 ? queued.Count.ToString() : null;
        }
    }
}
