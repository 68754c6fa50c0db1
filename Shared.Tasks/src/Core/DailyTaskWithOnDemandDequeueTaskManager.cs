/*
 * Daily task paired with an on-demand dequeue manager. The manager's MustProcess event is answered
 * by the abstract MustProcessTask. The count of queued tasks serves as scheduled info.
 */
using Shared.Exceptions;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class DailyTaskWithOnDemandDequeueTaskManager : DailyTask<OnDemandDequeueTaskManager>
    {
        /// <summary>
        /// Subclasses decide for each task whether the manager should process it.
        /// </summary>
        protected abstract bool MustProcessTask(MortalTask task);
        protected DailyTaskWithOnDemandDequeueTaskManager(TimerInterval intervals) : base(intervals)
        {

        }

        protected override OnDemandDequeueTaskManager InitTaskManager()
        {
            OnDemandDequeueTaskManager tasks = new OnDemandDequeueTaskManager(m_addOrIgnore);
            
            tasks.StartTask += (sender, task) => { this.StartTask(task); };
            tasks.Scheduled += (sender, task) => { this.NotifyScheduled(task); };
            tasks.MustProcess += (sender, task) => { return MustProcessTask(task); };

            return tasks;
        }
        protected override string GetScheduledInfo()
        {
            // Stays null, not "0", for a missing or empty queue.
            string retVal = null;
            if (this.ConcreteTaskManager().Queued != null &&
                this.ConcreteTaskManager().Queued.Count > 0)
            {
                retVal = this.ConcreteTaskManager().Queued.Count.ToString();
            }
            return retVal;
        }
    }
}
