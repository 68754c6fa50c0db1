// Stand-in for ParallelExtensionsExtras' SynchronizationContextTaskScheduler (System.Threading.Tasks.Schedulers):
// a task scheduler that runs its tasks through a synchronization context, such as a window's UI thread.
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace System.Threading.Tasks.Schedulers
{
    public sealed class SynchronizationContextTaskScheduler : TaskScheduler
    {
        private readonly SynchronizationContext m_context;

        /// <summary>Runs tasks through the creating thread's context, or the thread pool where it has none.</summary>
        public SynchronizationContextTaskScheduler()
        {
            m_context = SynchronizationContext.Current ?? new SynchronizationContext();
        }

        public override int MaximumConcurrencyLevel => 1;

        protected override void QueueTask(Task task)
        {
            m_context.Post(state => TryExecuteTask((Task)state), task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return SynchronizationContext.Current == m_context && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks() => Enumerable.Empty<Task>();
    }
}
