/*
 * Looped task paired with the default task manager. Both constructors pass through to LoopedTask,
 * and one of them takes an explicit process id.
 */
using Shared.Common;
using Shared.Tasks.Core;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class LoopedTaskWithDefaultTaskManager : LoopedTask<DefaultTaskManager>
    {
        protected LoopedTaskWithDefaultTaskManager(LoopedInterval intervals)
       : base(intervals)
        {

        }
        protected LoopedTaskWithDefaultTaskManager(string processId, LoopedInterval intervals)
       : base(processId, intervals)
        {

        }
        /// <summary>
        /// Routes the manager's start and scheduled events to this task's StartTask and
        /// NotifyScheduled.
        /// </summary>
        protected override DefaultTaskManager InitTaskManager()
        {
            DefaultTaskManager tasks = new DefaultTaskManager(m_addOrIgnore);
            tasks.StartTask += (sender, task) => { StartTask(task); };

            tasks.Scheduled += (sender, task) => {
                NotifyScheduled(task);
            };

            return tasks;
        }
    }
}
