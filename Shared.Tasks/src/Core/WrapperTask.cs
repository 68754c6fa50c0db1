using System;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    /// <summary>
    /// Continuous job that wraps an action of its own as the concrete task, run on the job's
    /// scheduler or, when synchronous, on the thread that starts the job.
    /// </summary>
    public abstract class WrapperTask<TTaskManager> : ContinuousTask<TTaskManager> where TTaskManager : TaskManagerCore
    {
        protected WrapperTask(string processId, CoreInterval intervals, Action action, bool synchronous = false) : base(processId, intervals)
        {
            m_concreteAction = action;
            m_synchronousAction = synchronous;
        }

        protected override void CleanUpOnShutdown()
        {
        }
    }
}
