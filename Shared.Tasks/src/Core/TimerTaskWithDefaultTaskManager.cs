/*
 * Timer task base that builds a DefaultTaskManager over m_addOrIgnore and forwards the manager's
 * StartTask and Scheduled events to the task's StartTask and NotifyScheduled, adding no other
 * handlers.
 */
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    /// <summary>
    /// Timer job whose work items go through a DefaultTaskManager.
    /// </summary>
    public abstract class TimerTaskWithDefaultTaskManager : TimerTask<DefaultTaskManager>
    {
        protected TimerTaskWithDefaultTaskManager(TimerInterval intervals) : base(intervals)
        {
        }

        protected override DefaultTaskManager InitTaskManager()
        {
            var manager = new DefaultTaskManager(m_addOrIgnore);
            manager.StartTask += (sender, task) => { StartTask(task); };
            manager.Scheduled += (sender, task) => { NotifyScheduled(task); };
            return manager;
        }
    }
}
