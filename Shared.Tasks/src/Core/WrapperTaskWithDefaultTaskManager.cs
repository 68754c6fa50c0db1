/*
 * Wrapper task base that builds a DefaultTaskManager over m_addOrIgnore and forwards its StartTask
 * and Scheduled events to the task's StartTask and NotifyScheduled. The constructor passes
 * everything straight to WrapperTask.
 */
using System;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class WrapperTaskWithDefaultTaskManager : WrapperTask<DefaultTaskManager>
    {
        protected WrapperTaskWithDefaultTaskManager(string processId, CoreInterval intervals, Action action, bool synchronous = false)
            : base(processId, intervals, action, synchronous)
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
