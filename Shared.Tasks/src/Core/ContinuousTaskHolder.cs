/*
 * Defines a base holder that keeps a thread-safe set of continuous tasks and starts and stops them
 * as a group. Adding a task raises NewContinuousTask, stores the task and can start it. Removing a
 * task stops it and raises RemoveContinuousTask only if the task reached Stopped or Stopping. Each
 * holder gets a scheduler keyed by its runtime type, a factory bound to that scheduler and a task
 * exception provider. Equality and hashing use TaskType. Ordering uses TaskType first and then the
 * number of held tasks.
 */
using System;
using System.Threading.Tasks;
using Shared.Common.Extensions;
using Shared.Tasks.Delegates;
using Shared.Tasks.Enum;
using Shared.Common.ThreadSafe;
using Shared.Exceptions;
using System.Collections.Generic;
using System.Linq;
using Shared.Common;
using Shared.Tasks.Exceptions;
using TaskStatus = Shared.Tasks.Enum.TaskStatus;
#nullable enable
namespace Shared.Tasks.Core
{
    public abstract class ContinuousTaskHolder : TraceableProcess, IEquatable<ContinuousTaskHolder>, IComparable<ContinuousTaskHolder>, IComparable
    {
        public event NewContinuousTask? NewContinuousTask;
        public event RemovedContinuousTask? RemoveContinuousTask;
        public event ContinuousTaskHolderError? TaskHolderError;
        
        // ReSharper disable once InconsistentNaming
        protected ThreadSafeHashSet<ContinuousTaskCore> m_holdedTasks;
        /// <summary>
        /// Looked up by the holder's runtime type. TaskScheduler.Default is used when no scheduler
        /// is registered for that type.
        /// </summary>
        protected TaskScheduler m_taskScheduler;
        protected TaskFactory m_taskFactory;
        /// <summary>
        /// Obtained from the factory with null provider info.
        /// </summary>
        protected ExceptionDataProvider<TaskCoreProviderInfo> m_exceptionProvider;

        public ThreadSafeHashSet<ContinuousTaskCore> HoldedTasks => m_holdedTasks;
        public abstract System.Enum TaskType { get; }

        /// <summary>
        /// Used by StopTasks, which stops held tasks in ascending TaskOrder.
        /// </summary>
        public abstract int TaskOrder { get; }
        
        protected ContinuousTaskHolder()
        {
            m_holdedTasks = new ThreadSafeHashSet<ContinuousTaskCore>();
            m_taskScheduler = TaskSchedulers.GetScheduler(GetType(), false) ?? TaskScheduler.Default;
            m_taskFactory = new TaskFactory(m_taskScheduler);
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<TaskCoreExceptionDataProvider, TaskCoreProviderInfo>(
                null);
        }

        public virtual void StartHoldingTasks()
        {
            StartTasks();
        }

        public virtual void StopHoldingTasks()
        {
            StopTasks();
        }
        
        protected void AddContinuousTaskToHolder<TTask>(TTask task, bool startTask = false)
        {
            // The generic parameter is unconstrained, so the type is checked at run time. Anything
            // that is not a ContinuousTaskCore throws InvalidOperationException before any event
            // is raised.
            if (!(task is ContinuousTaskCore ctc))
            {
                throw new InvalidOperationException($"Only ContinuousTaskCore can be added to this container, {typeof(TTask).Name} is not.");
            }
            
            // Subscribers are notified before the task enters m_holdedTasks, so during the event
            // the task is not yet in HoldedTasks.
            RaiseNewContinuousTask(this, ctc);
            
            m_holdedTasks.SafeAddOrUpdate(ctc, out _);
            
            // The task is started only after it is stored in the set.
            if (startTask)
                ctc.StartContinuousTask();
        }

        protected void AddHoldedTasksToHolder<THolder>(THolder holder, bool startTask = false)
        {
            if (!(holder is ContinuousTaskHolder c))
            {
                throw new InvalidOperationException($"Only ContinuousTaskHolders tasks can be added to this container, {typeof(THolder).Name} is not.");
            }
            
            // Each task of the other holder goes through AddContinuousTaskToHolder, so every one
            // raises NewContinuousTask on this holder. The other holder keeps its tasks.
            c.HoldedTasks.SafeForEach(task => AddContinuousTaskToHolder(task, startTask));
        }

        protected void RemoveContinuousTaskFromHolder(ContinuousTaskCore task)
        {
            // A null task is ignored with no event and no exception.
            if (task == null)
                return;
            
            task.StopContinuousTask();

            // The removed event depends on the status after the stop call. The task leaves the set
            // even when no event is raised.
            if (task.WithStatus(TaskStatus.Stopped, TaskStatus.Stopping))
                RaiseRemovedContinuousTask(this, task);
            
            m_holdedTasks.SafeRemove(task);
        }
       
        protected void StartTasks()
        {
            // Tasks start in the set's enumeration order. TaskOrder applies only to stopping.
            foreach (var cont in m_holdedTasks)
            {
                cont.StartContinuousTask();
            }
        }

        protected void StopTasks()
        {
            // Example: tasks with TaskOrder 3, 1 and 2 are stopped in the order 1, 2, 3.
            foreach (var c in m_holdedTasks.OrderBy(t => t.TaskOrder))
            {
                c.StopContinuousTask();
            }
        }
        
        protected void RaiseNewContinuousTask(object sender, ContinuousTaskCore continuousTask)
            => NewContinuousTask?.Invoke(sender, continuousTask);
        protected void RaiseRemovedContinuousTask(object sender, ContinuousTaskCore continuousTask)
            => RemoveContinuousTask?.Invoke(sender, continuousTask);
        protected void RaiseTaskHolderError(WatchdogException exception) => 
            TaskHolderError?.Invoke(this, exception);
        
        public virtual bool Equals(ContinuousTaskHolder? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Any two holders with equal TaskType compare equal here, even if they are different
            // classes.
            return EqualityComparer<System.Enum>.Default.Equals(TaskType, other.TaskType);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Unlike the typed overload, this overload also requires the same runtime type before
            // comparing TaskType.
            if (obj.GetType() != GetType()) return false;
            return Equals((ContinuousTaskHolder) obj);
        }

        /// <summary>
        /// The hash uses only TaskType, matching both Equals overloads.
        /// </summary>
        public override int GetHashCode() => EqualityComparer<System.Enum>.Default.GetHashCode(TaskType);

        public virtual int CompareTo(ContinuousTaskHolder? other)
        {
            var c = TaskType.CompareTo(other!.TaskType);
            // Example: for holders with the same TaskType holding 2 and 5 tasks, the result is
            // negative, so the holder with fewer tasks sorts first.
            return c != 0 ? c : m_holdedTasks.Count.CompareTo(other.m_holdedTasks.Count);
        }

        public virtual int CompareTo(object? obj)
        {
            if (obj is null) return 1;
            if (ReferenceEquals(this, obj)) return 0;
            // Any non-null object that is not a ContinuousTaskHolder throws ArgumentException.
            return obj is ContinuousTaskHolder ctc ? CompareTo(ctc) : 
                throw new ArgumentException("Object must be of type ContinuousTaskHolder");
        }
        
        public override string ToString()
        {
            var name = GetType().Name.IfNullAndQuoted();
            // Groups the held tasks by class name. Each task then adds one line with its class
            // name and the number of tasks in its manager.
            var lookupTasks = this.HoldedTasks.AsLookup(h => h.GetType().Name, out var keys);

            var cofingstring = string.Join(Environment.NewLine, keys.SelectMany(p =>
                lookupTasks[p].Select(c =>
                    $"{c.GetType().Name}: {c.TaskManager.Tasks.Count} tasks "))).IfNullAndQuoted("Tasks: " + Environment.NewLine);
            
            return name + cofingstring;
        }
    }
}
