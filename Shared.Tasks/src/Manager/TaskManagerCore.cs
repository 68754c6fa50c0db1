/*
 * Keeps the managed tasks in a thread-safe set and raises internal events as tasks are scheduled,
 * started and completed, or as the manager is disposed. The constructor calls Initialize, which
 * builds the set and then runs the virtual hooks, so a derived override runs before the derived
 * constructor body. ManageTask adds directly here. AddTask schedules a task the set accepts and
 * disposes one it rejects.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using Shared.Tasks.Core;
using Shared.Tasks.Delegates;
using Shared.Tasks.Enum;

namespace Shared.Tasks.Manager
{
    public abstract class TaskManagerCore : IDisposable
    {
        public ThreadSafeHashSet<MortalTask> Tasks => m_tasks;

        internal event MortalTaskEvent Scheduled;
        internal event MortalTaskEvent StartTask;
        internal event ProcessCompleted ProcessCompleted;
        internal event EventHandler Disposing;

        protected bool m_addOrIgnore;
        protected ThreadSafeHashSet<MortalTask> m_tasks;

        protected TaskManagerCore(bool addOrIgnore)
        {
            m_addOrIgnore = addOrIgnore;
            Initialize();
        }

        private void Initialize()
        {
            m_tasks = new ThreadSafeHashSet<MortalTask>();

            InternalInitialize();
            SubscribeEvents();
        }
        protected virtual void InternalInitialize() { }
        protected virtual void SubscribeEvents() { }
        protected virtual void UnsubscribeEvents() { }


        protected internal void CancelTasks()
        {
            try
            {
                // Only tasks not already cancelling are cancelled, in parallel; ForEach returns
                // only after every body has run.
                var loopResult = Parallel.ForEach(Tasks.SafeWhere(t => !t.IsCancelling),
                    t => t.Cancel());

                while (!loopResult.IsCompleted)
                    Task.Delay(TimeSpan.FromSeconds(1)).Wait();
            }
            catch (AggregateException e)
            {
                // Flatten lifts exceptions from nested aggregates into one level before
                // rethrowing.
                throw e.Flatten();
            }
        }
        public void AwaitTasks(params Shared.Tasks.Enum.TaskStatus[] severalStatus) => AwaitTasksInternal(null, severalStatus);

        public void AwaitTasks(TimeSpan waitTime, params Shared.Tasks.Enum.TaskStatus[] severalStatus) => AwaitTasksInternal(waitTime, severalStatus);

        internal virtual void AwaitTasksInternal(TimeSpan? waitTime = default, params Shared.Tasks.Enum.TaskStatus[] severalStatus)
        {
            // Only tasks whose status is among severalStatus are joined, each with the same
            // waitTime.
            var tasks = Tasks.SafeWhere(task => task.WithStatus(severalStatus));
            try
            {
                var loopResult = Parallel.ForEach(tasks, t => t.Join(waitTime));

                while (!loopResult.IsCompleted)
                    Task.Delay(TimeSpan.FromSeconds(1)).Wait();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        protected internal int RemoveWhere(Func<MortalTask, bool> criteria) => Tasks.SafeRemoveWhere(criteria);

        protected internal IEnumerable<TResult> SafeSelectWhere<TResult>(Func<MortalTask, bool> criteria, Func<MortalTask, TResult> projection, bool distinct = false)
        {
            // A null criteria yields null, not an empty sequence, so callers must check for it.
            if (criteria is null) return null;
            // The distinct argument is passed on as given.
            return Tasks.SafeSelectWhere(criteria, projection, distinct);
        }

        protected internal bool ArePendingTasks()
        {
            // An empty set answers false without the SafeAny call.
            if (Tasks.Count <= 0) return false;
            return Tasks.SafeAny(t => t.WithStatus(Shared.Tasks.Enum.TaskStatus.Scheduled, Shared.Tasks.Enum.TaskStatus.Running));
        }

        internal virtual void ManageTask(MortalTask task) => AddTask(task);

        protected void AddTask(MortalTask task)
        {
            // m_addOrIgnore is passed to SafeAdd, which decides whether the task is accepted.
            if (Tasks.SafeAdd(task, m_addOrIgnore))
                InternalScheduled(task);

            else InternalIgnored(task);
        }

        protected void RemoveTask(MortalTask task) => Tasks.SafeRemove(task);
         

        private void InternalScheduled(MortalTask task)
        {
            // The task is marked scheduled before Scheduled and then StartTask are raised, so
            // handlers see the scheduled status.
            task.SetScheduled();
            RaiseScheduled(task);
            RaiseStartTask(task);
        }
        private void InternalIgnored(MortalTask task)
        {
            // A rejected task is marked ignored and disposed here, so the caller must not use it
            // afterwards.
            task.Ignore();
            task.Dispose();
        }


        /// <summary>
        /// The task is passed as sender, with null event data.
        /// </summary>
        internal void RaiseProcessCompleted(MortalTask task) => ProcessCompleted?.Invoke(task, null);

        internal void RaiseScheduled(MortalTask task) => Scheduled?.Invoke(this, task);

        internal void RaiseStartTask(MortalTask task) => StartTask?.Invoke(this, task);

        internal void RaiseDisposing() => Disposing?.Invoke(this, EventArgs.Empty);



        protected void Dispose(bool disposing)
        {
            if (!disposing) return;
            // Disposing is raised before handlers are removed, so a subscriber such as the queued
            // manager's teardown still runs; swapping these steps would skip it.
            RaiseDisposing();
            UnsubscribeEvents();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public override string ToString()
        {
            return $"{m_addOrIgnore.IfNullAndQuoted("AddOrIgnore", "")}";
        }
    }
}
