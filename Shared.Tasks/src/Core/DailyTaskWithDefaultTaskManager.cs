/*
 * Daily task paired with the default task manager, whose start and scheduled events are routed to
 * this task's StartTask and NotifyScheduled.
 */
using Shared.Tasks.Core;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class DailyTaskWithDefaultTaskManager : DailyTask<DefaultTaskManager>
    {
        protected DailyTaskWithDefaultTaskManager(TimerInterval interval) : base(interval)
        {
        }

        protected override DefaultTaskManager InitTaskManager()
        {
            DefaultTaskManager tasks = new DefaultTaskManager(m_addOrIgnore);
            tasks.StartTask += (sender, task) => { this.StartTask(task); };

            tasks.Scheduled += (sender, task) => { this.NotifyScheduled(task); };
            return tasks;
        }
    }
}
