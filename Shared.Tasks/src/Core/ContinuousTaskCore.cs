/*
 * Runs a long-lived background process that owns a task manager and a periodic collector of zombie
 * sub-tasks, moving through Running, Stopping, Stopped and Failed states. StartContinuousTask sets
 * the working flag and the Running state, runs the derived preconditions, starts the collector
 * loop on the chosen scheduler and then launches the concrete action, either inline or as a
 * long-running task. StopContinuousTask clears the flag, lets the subclass clean up and signals
 * the shutdown event that the collector waits on, ending in Stopped. Failures are raised through
 * ContinuousTaskExceptionEvent rather than thrown, and identity, equality and ordering rest on
 * ProcessId.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.GuidGeneration;
using Shared.Exceptions;
using Shared.Tasks.Contract;
using Shared.Tasks.Enum;
using Shared.Tasks.Events;
using Shared.Tasks.Exceptions;
using Shared.Tasks.Manager;
using TaskStatus = Shared.Tasks.Enum.TaskStatus;

namespace Shared.Tasks.Core
{
    public abstract class ContinuousTaskCore : TraceableProcess, IIdentificableProcess, IEquatable<ContinuousTaskCore>, IComparable<ContinuousTaskCore>, IComparable
    {
        protected CoreInterval m_intervals;
        /// <summary>
        /// Placeholders are operation, id, creation time, extra text, status, task info and manager
        /// info; the extra text sits directly after the date and the last two directly after the
        /// status, so callers supply their own leading spaces and labels.
        /// </summary>
        public const string TraceInfoFormat = "{0} Id : {1} Creation : {2}{3} Status : {4}{5}{6}";
        protected TaskManagerCore                                     m_taskManager;
        /// <summary>
        /// Signalled by Shutdown to wake the collector's wait early so it exits; reset on each
        /// start so a signal left from an earlier stop does not end the new collector.
        /// </summary>
        protected internal readonly ManualResetEvent m_shutdownEvent = new ManualResetEvent(false);
        /// <summary>
        /// Read by the collector loop on another thread and cleared by Shutdown, hence volatile; it
        /// must be true before the collector starts or that loop exits at once.
        /// </summary>
        protected volatile bool                                       m_isWorking;
        protected         global::Shared.Tasks.Enum.TaskStatus        m_status;
        private           string                                      m_processId;
        protected         Action                                      m_concreteAction;
        /// <summary>
        /// Null counts as false, so the concrete action runs as a long-running task unless this is
        /// explicitly true.
        /// </summary>
        protected         bool?                                       m_synchronousAction;
        protected         ExceptionDataProvider<TaskCoreProviderInfo> m_exceptionProvider;
        protected         bool                                        m_traceTasks;
        protected         bool                                        m_traceScheduled;

        protected ContinuousTaskCore(CoreInterval intervals) : this(null, intervals)
        {
        }

        protected ContinuousTaskCore(string processId, CoreInterval intervals)
        {
            m_intervals                = intervals;
            m_status                   = TaskStatus.Stopped;
            // Tasks begin enabled; a derived type must clear IsTaskEnabled before
            // StartContinuousTask to keep it from starting.
            IsTaskEnabled              = true;
            // A null id is replaced by one from CreateProcessId.
            m_processId                = processId ?? CreateProcessId();
            CreationDateTime           = DateTimeOffset.UtcNow;
            m_exceptionProvider        = ExceptionDataProviderFactory.GetProvider<TaskCoreExceptionDataProvider, TaskCoreProviderInfo>();
            // Uses a scheduler registered for the concrete runtime type when one exists, otherwise
            // the default scheduler; the collector and any asynchronous concrete action both run
            // on it.
            m_taskScheduler = TaskSchedulers.GetScheduler(GetType(), false) ?? TaskScheduler.Default;
        }
        
        public TaskStatus TaskStatus => m_status;
        internal TaskManagerCore TaskManager => m_taskManager;

        public string ProcessId
        {
            get => m_processId;
            protected set => m_processId = value;
        }

        public DateTimeOffset CreationDateTime { get; }

        public bool IsTaskEnabled { get; protected set; }

        public abstract System.Enum TaskType { get; }

        public abstract int TaskOrder { get; }

        public abstract ProcessImportance ProcessImportance { get; }

        public event Delegates.SubthreadException SubthreadExceptionEvent;
        public event Delegates.ContinuousTaskException ContinuousTaskExceptionEvent;

        protected virtual string CreateProcessId()
        {
            var time = HiResDateTime.UtcNow;
            // The GUID is derived from a high-resolution UTC timestamp and formatted with "D",
            // giving 32 hex digits in 8-4-4-4-12 hyphenated groups.
            var guid = GuidGenerator.GenerateTimeBasedGuid(time);
            return guid.ToString("D");
        }

        private bool MustStartTask()
        {
            // Starting twice while Running or Failed does nothing; a disabled task never starts.
            return !WithStatus(TaskStatus.Running, TaskStatus.Failed) && IsTaskEnabled;
        }

        public void StartContinuousTask()
        {
            if (MustStartTask())
            {
                // Flag and status are set before anything else runs so the collector loop and the
                // concrete action see a working, Running task.
                m_isWorking = true;
                m_status    = TaskStatus.Running;
                try
                {
                    // Only ContinousTaskException and WatchdogException are caught here: they mark
                    // the task Failed and raise the event, and startup then continues, so the
                    // collector and concrete action still start with status Failed. Any other
                    // exception reaches the caller after the flag and status were already set.
                    InternalInitializePreconditions();
                }
                catch (ContinousTaskException e)
                {
                    SetServiceAsFaulted(e);
                }
                catch (WatchdogException e)
                {
                    SetServiceAsFaulted(e);
                }

                StartGarbageCollection();
                // Clears any signal left by an earlier Shutdown so the collector's WaitOne times
                // out normally instead of breaking out at once.
                m_shutdownEvent.Reset();
                if (HasConcreteTask())
                {
                    // Base behaviour starts the concrete action only when one is assigned; derived
                    // types may replace this test.
                    if (MustStartConcreteTask())
                    {
                        StartConcreteContinuousTask();
                    }
                }

                var info = TaskInfo().IfNullAndQuoted(" Info: ");
                var manager = ManagerInfo().IfNullAndQuoted(" TaskManager: ");
                PrintTraceInfo("START", $"{GetType().Name}.{ProcessId}", CreationDateTime, string.Empty, TaskStatus, info, manager);
            }
        }

        private bool HasConcreteTask()
        {
            return m_concreteAction != null;
        }

        protected virtual bool MustStartConcreteTask()
        {
            return HasConcreteTask();
        }

        protected         TaskScheduler                        m_taskScheduler;
        protected virtual void StartConcreteContinuousTask()
        {
            // A synchronous run blocks StartContinuousTask until the action returns, so the START
            // trace comes only afterwards; this trace is written before the run, whereas the
            // asynchronous one is written after the task is queued.
            if (m_synchronousAction ?? false)
            {
                if (m_traceTasks)
                    PrintTraceInfo("SYNCRUN", $"{GetType().Name}.{ProcessId}.{m_concreteAction.Method.Name}", CreationDateTime, string.Empty, TaskStatus);
                m_concreteAction();
            }
            else
            {
                Task.Factory.StartNew(m_concreteAction, CancellationToken.None, TaskCreationOptions.LongRunning, m_taskScheduler);
                if (m_traceTasks)
                    PrintTraceInfo("ASYNCRUN", $"{GetType().Name}.{ProcessId}.{m_concreteAction.Method.Name}", CreationDateTime, string.Empty, TaskStatus);
            }
        }

        private void StartGarbageCollection()
        {
            Task.Factory.StartNew(GarbageCollection, CancellationToken.None, TaskCreationOptions.LongRunning, m_taskScheduler);
        }

        /// <summary>
        /// Calls Collect once per GarbageCollectionInterval until the working flag clears or the
        /// shutdown event fires. Errors in either step are wrapped by the exception provider and
        /// raised through ContinuousTaskExceptionEvent instead of ending the loop.
        /// </summary>
        internal void GarbageCollection()
        {
            while (m_isWorking)
            {
                try
                {
                    Collect();
                }
                catch (Exception e)
                {
                    m_exceptionProvider.Configure(new TaskCoreProviderInfo(GetType(), ProcessId));
                    var concreteException = m_exceptionProvider.GetExceptionInfo(GetType().Name, "GarbageCollection.Collect", e);
                    RaiseServiceException((WatchdogException) concreteException.BuildConcreteException());
                }

                try
                {
                    // WaitOne returns true only when the event is set, which ends the loop at
                    // once; a timeout returns false, and the loop rechecks the flag and collects
                    // again.
                    if (m_shutdownEvent.WaitOne(m_intervals.GarbageCollectionInterval()))
                        break;
                }
                catch (Exception e)
                {
                    m_exceptionProvider.Configure(new TaskCoreProviderInfo(GetType(), ProcessId));
                    var concreteException = m_exceptionProvider.GetExceptionInfo(GetType().Name, "GarbageCollection.ManualResetEvent.WaitOne", e);
                    RaiseServiceException((WatchdogException) concreteException.BuildConcreteException());
                }
            }
        }

        protected virtual void Collect()
        {
            // A managed task matches when its IsZombie check against this interval is true; the
            // predicate is handed to RemoveWhere.
            var zombieTime = m_intervals.ZombieTimeInterval();
            Func<MortalTask, bool> criteria = t => t.IsZombie(zombieTime);
            RemoveWhere(criteria);
        }

        protected virtual void RemoveWhere(Func<MortalTask, bool> criteria)
        {
            // Names are read before the removal call, and only when either trace flag is on, so
            // the log line can list what was removed.
            var removedTasks = string.Empty;
            if (m_traceTasks || m_traceScheduled)
            {
                var selection = m_taskManager.SafeSelectWhere(criteria, t => t.GetType());
                if (selection != null)
                {
                    removedTasks = string.Join(",", selection.Select(t => t.Name));
                }
            }

            // Nothing is logged when the count is zero. Example: two matching tasks of a type
            // named Foo log "2 Foo,Foo removed from" followed by this task's type name.
            var removed = m_taskManager.RemoveWhere(criteria);
            if ((m_traceTasks || m_traceScheduled) && removed > 0)
            {
                $"{removed} {removedTasks} removed from {GetType().Name}".LogInfo();
            }
        }

        public virtual void StopContinuousTask()
        {
            // Shutdown does the state change; the STOPPED trace below is written on every call,
            // even when the task was already Stopped or Stopping.
            Shutdown();
            var stopped  = DateTimeOffset.UtcNow;
            // Total time is measured from construction, not from the last start.
            var duration = (stopped - CreationDateTime).ToFriendlyDuration();
            var stoppinginfo = $" Stopped : {stopped.Convert().ToStringDefault()} Total : {duration.ToString()}";
            var info = TaskInfo().IfNullAndQuoted(" Info: ");
            PrintTraceInfo("STOPPED", $"{GetType().Name}.{ProcessId}", CreationDateTime, stoppinginfo, TaskStatus, info);
        }

        private void Shutdown()
        {
            // From Running or Failed the order is: mark Stopping, stop the loops, clean up, run the
            // strategy, wake the collector, then mark Stopped. Stopping does nothing
            // here.
            if (WithStatus(TaskStatus.Running, TaskStatus.Failed))
            {
                m_status    = TaskStatus.Stopping;
                // The flag is cleared before CleanUpOnShutdown and the shutdown event signal, so
                // loops woken by them see it false and exit.
                m_isWorking = false;
                CleanUpOnShutdown();
                ShutdownStrategy();
                m_shutdownEvent.Set();
                Stop();
            }
            else if (WithStatus(TaskStatus.Stopped))
            {
                m_isWorking = false;
                CleanUpOnShutdown();
            }
        }

        public void AddSubthread(MortalTask task)
        {
            m_taskManager.ManageTask(task);
        }

        protected virtual void Fault()
        {
            m_status = TaskStatus.Failed;
        }

        protected void Stop()
        {
            m_status = TaskStatus.Stopped;
        }

        /// <summary>
        /// The status becomes Failed before the event is raised, so handlers see the faulted state.
        /// </summary>
        protected virtual void SetServiceAsFaulted(WatchdogException exception)
        {
            Fault();
            RaiseServiceException(exception);
        }

        /// <summary>
        /// With no subscribers the exception is dropped without notice.
        /// </summary>
        protected virtual void RaiseServiceException(WatchdogException exception)
        {
            ContinuousTaskExceptionEvent?.Invoke(this, exception);
        }

        internal void RaiseSubthreadException(MortalTask sender, WatchdogException exception)
        {
            SubthreadExceptionEvent?.Invoke(sender, exception);
        }

        protected abstract void  InitializePreConditions();
        /// <summary>
        /// Only this internal variant is called by StartContinuousTask; InitializePreConditions is
        /// not called anywhere in this class.
        /// </summary>
        internal abstract   void InternalInitializePreconditions();
        protected abstract  void ShutdownStrategy();
        protected abstract  void CleanUpOnShutdown();
        protected abstract  void OnProcessCompleted(MortalTask sender, MortalTaskCompletedEventArgs args);
        protected abstract  void OnUpdateTaskState(object sender, MortalTask task);

        /// <summary>
        /// Scheduling notices are printed only when m_traceScheduled is on, and the default
        /// PrintScheduledInfo prints nothing.
        /// </summary>
        protected void NotifyScheduled(MortalTask task)
        {
            if (m_traceScheduled)
                PrintScheduledInfo(task);
        }

        protected virtual void PrintScheduledInfo(MortalTask task)
        {
        }

        /// <summary>
        /// Positions 0, 1, 2 and 4 are required and position 2 must be a DateTimeOffset; fewer than
        /// five arguments or another type at position 2 throws. Positions 3, 5 and 6 may be missing
        /// or null and then leave their placeholders empty.
        /// </summary>
        protected void PrintTraceInfo(params object[] infos)
        {
            var op     = infos.ElementAt(0).ToString();
            var id     = infos.ElementAt(1).ToString();
            var date   = ((DateTimeOffset) infos.ElementAt(2)).Convert().ToStringDefault();
            var extra  = infos.ElementAtOrDefault(3)?.ToString();
            var status = infos.ElementAt(4).ToString();
            var info   = infos.ElementAtOrDefault(5)?.ToString();
            var other  = infos.ElementAtOrDefault(6)?.ToString();
            string.Format(TraceInfoFormat, op, id, date, extra, status, info, other).HighlightedContinuous().LogInfo();
        }

        protected void PrintTraceModify()
        {
            var info    = TaskInfo().IfNullAndQuoted(" Info: ");
            var manager = ManagerInfo().IfNullAndQuoted(" TaskManager: ");
            PrintTraceInfo("MODIFY", $"{GetType().Name}.{ProcessId}", CreationDateTime, string.Empty, TaskStatus, info, manager);
        }

        /// <summary>
        /// The cast throws InvalidCastException when the intervals given at construction are not of
        /// the requested type.
        /// </summary>
        public TInterval Interval<TInterval>() where TInterval : CoreInterval
        {
            return (TInterval) m_intervals;
        }

        /// <summary>
        /// Null or an empty list matches any status, so WithStatus() is always true; otherwise it
        /// is true when the current status is among those given.
        /// </summary>
        public bool WithStatus(params TaskStatus[] status)
        {
            return status == null || !status.Any() || status.Contains(TaskStatus);
        }

        /// <summary>
        /// Polls once per delay, one second by default, with no timeout, blocking the calling
        /// thread until the status matches.
        /// </summary>
        public void WaitForStatus(TaskStatus status, TimeSpan? delay = default)
        {
            while (!WithStatus(status))
            {
                Task.Delay(delay ?? TimeSpan.FromSeconds(1)).Wait();
            }
        }

        /// <summary>
        /// Equality rests only on ProcessId; this typed overload does not compare runtime types,
        /// unlike Equals(object).
        /// </summary>
        public bool Equals(ContinuousTaskCore other)
        {
            if (other is null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return ProcessId == other.ProcessId;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((ContinuousTaskCore) obj);
        }

        /// <summary>
        /// Hashes the same id that Equals compares; because ProcessId has a protected setter,
        /// changing it while the instance is in a hashed collection leaves it filed under its old
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            // ReSharper disable once NonReadonlyMemberInGetHashCode
            return m_processId.GetHashCode();
        }

        /// <summary>
        /// Orders by ProcessId with ordinal comparison, then by creation time; null sorts before
        /// any instance.
        /// </summary>
        public int CompareTo(ContinuousTaskCore other)
        {
            if (ReferenceEquals(this, other))
                return 0;
            if (other is null)
                return 1;
            var idComparison = string.Compare(ProcessId, other.ProcessId, StringComparison.Ordinal);
            if (idComparison != 0)
                return idComparison;
            return CreationDateTime.CompareTo(other.CreationDateTime);
        }

        /// <summary>
        /// Any object that is not a ContinuousTaskCore throws ArgumentException instead of
        /// comparing as unequal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is null)
                return 1;
            if (ReferenceEquals(this, obj))
                return 0;
            if (!(obj is ContinuousTaskCore))
                throw new ArgumentException($"Object must be of type {nameof(ContinuousTaskCore)}");
            return CompareTo((ContinuousTaskCore) obj);
        }

        public override string ToString()
        {
            // HasErrors forces the reported status to Failed even while the task is still Running.
            var status  = (HasErrors || WithStatus(TaskStatus.Failed) ? TaskStatus.Failed.ToString() : TaskStatus.ToString()).IfNullAndQuoted(null, null, null, true);
            var task    = GetType().Name.IfNullAndQuoted(null, null, null, true);
            var id      = ProcessId.IfNullAndQuoted(null, null, null, true);
            var created = CreationDateTime.ToString("G").IfNullAndQuoted("CreatedAt: ", null, null, true);
            var running = (DateTime.Now - CreationDateTime).ToFriendlyDuration().IfNullAndQuoted("RunningTime :", null, null, true);
            var info    = TaskInfo().IfNullAndQuoted("TaskInfo: ", null, null, true);
            return $"{status}{id}{task}{created}{running}{info}";
        }

        protected virtual string TaskInfo()
        {
            return null;
        }

        /// <summary>
        /// For the three known manager types the manager's own ToString is appended after its type
        /// name; any other manager yields only the type name.
        /// </summary>
        protected string ManagerInfo()
        {
            var name = m_taskManager.GetType().Name;
            switch (m_taskManager)
            {
                case DefaultTaskManager manager:
                    name += $" {manager}";
                    break;
                case OnDemandDequeueTaskManager manager:
                    name += $" {manager}";
                    break;
                case BatchedTimedQueuedTaskManager manager:
                    name += $" {manager}";
                    break;
            }

            return name;
        }
    }
}
