/*
 * Wrapper task base that builds an OnDemandDequeueTaskManager and forwards its StartTask and
 * Scheduled events. The manager's MustProcess event is answered for each task by the subclass's
 * MustProcessTask. Unlike the timer variant, it has no queued-count GetScheduledInfo.
 */
using System;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class WrapperTaskWithOnDemandDequeueTaskManager : WrapperTask<OnDemandDequeueTaskManager>
    {
        protected abstract bool MustProcessTask(MortalTask task);

        protected WrapperTaskWithOnDemandDequeueTaskManager(string processId, CoreInterval intervals, Action action, bool synchronous = false)
            : base(processId, intervals, action, synchronous)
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
    }
}
