/*
 * Pairs the continuous task with a DefaultTaskManager, routing the manager's StartTask and
 * Scheduled callbacks back to this task's StartTask and NotifyScheduled.
 */
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class ContinuousTaskWithDefaultTaskManager : ContinuousTask<DefaultTaskManager>
    {
        protected ContinuousTaskWithDefaultTaskManager(CoreInterval intervals) : base(intervals)
        {
        }

        protected ContinuousTaskWithDefaultTaskManager(string processId, CoreInterval intervals) : base(processId, intervals)
        {
        }

        /// <summary>
        /// m_addOrIgnore is passed straight through to the manager's constructor.
        /// </summary>
        protected override DefaultTaskManager InitTaskManager()
        {
            var manager = new DefaultTaskManager(m_addOrIgnore);
            manager.StartTask += (sender, task) => { StartTask(task); };
            manager.Scheduled += (sender, task) => { NotifyScheduled(task); };
            return manager;
        }
    }
}
