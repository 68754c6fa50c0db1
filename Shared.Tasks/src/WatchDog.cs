/*
 * Tracks three thread-safe sets: task holders, the continuous processes (services) they supply,
 * and the mortal subtasks of those processes. Adding a holder attaches its events, starts it and
 * registers each held process through AddProcess; the holder's events then add or remove processes
 * later on. AddProcess records the current tasks of a running process as subtasks and subscribes
 * to its exception events. RemoveProcess stops the process, waits for Stopped, removes each
 * subtask, then drops and unsubscribes it. Most removal failures are captured rather than thrown,
 * and every error ends up in the optional HandleError delegate.
 */
using Shared.Exceptions;
using Shared.Tasks.Core;
using Shared.Tasks.Delegates;
using Shared.Tasks.Enum;
using Shared.Tasks.Exceptions;
using Shared.Tasks.Language;
using System;
using System.Linq;
using Shared.Common.ThreadSafe;
using Shared.Common.Extensions;
using Shared.Common;

namespace Shared.Tasks
{
    /// <summary>
    /// WatchDogCore holders management, services, commitment and contract fufilment
    /// </summary>
    public class WatchDog : TraceableProcess
    {

        /// <summary>
        /// Each holder here has its three events attached in AddHolder, and they are detached again
        /// in DisposeHolder.
        /// </summary>
        internal ThreadSafeHashSet<ContinuousTaskHolder> m_holders;

        internal ThreadSafeHashSet<ContinuousTaskCore> m_services;

        /// <summary>
        /// Filled only from the tasks of a process that is already running when it is registered;
        /// tasks created later are not added here.
        /// </summary>
        internal ThreadSafeHashSet<MortalTask> m_subTasks;

        /// <summary>
        /// Shared by all reports, so it is reconfigured with the current type and process before
        /// every GetExceptionInfo call.
        /// </summary>
        internal ExceptionDataProvider<TaskCoreProviderInfo> m_exceptionProvider;

        public ThreadSafeHashSet<ContinuousTaskHolder> Holders
        {
            get { return m_holders; }
        }

        public ThreadSafeHashSet<ContinuousTaskCore> Services
        {
            get { return m_services; }
        }

        public ThreadSafeHashSet<MortalTask> Subtasks
        {
            get { return m_subTasks; }
        }

        /// <summary>
        /// Function delegate to handle all errors that originate from sources in WatchDog.
        /// </summary>
        internal HandleErrorDelegate HandleError { get; set; }

        /// <summary>
        /// Create a new WatchDog
        /// </summary>
        /// <param name="handleError">Its usage is optional</param>
        public WatchDog(HandleErrorDelegate handleError = null) : base()
        {
            // May be null; every call uses ?., so with no handler the errors routed to it are not
            // reported anywhere.
            HandleError = handleError;
            m_holders = new ThreadSafeHashSet<ContinuousTaskHolder>();
            m_services = new ThreadSafeHashSet<ContinuousTaskCore>();
            m_subTasks = new ThreadSafeHashSet<MortalTask>();
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<TaskCoreExceptionDataProvider, TaskCoreProviderInfo>();
        }

        /// <summary>
        /// Add a ContinuousTaskHolder to the WatchDog
        /// </summary>
        /// <param name="holder">ContinuousTaskHolder instance</param>
        public void AddHolder(ContinuousTaskHolder holder)
        {
            holder.NewContinuousTask += OnNewContinuousTask;
            holder.RemoveContinuousTask += OnRemoveContinuousTask;
            holder.TaskHolderError += OnTaskHolderError;
            // Called after the handlers are attached, so processes the holder announces while
            // starting reach AddProcess; AddProcess skips any process already in m_services, so
            // none is registered twice.
            AddSubTasks(holder);
            m_holders.SafeAdd(holder, true);
        }

        /// <summary>
        /// Add a queue task with all your subtasks
        /// </summary>
        public void AddSubTasks(ContinuousTaskHolder holder)
        {
            // HoldedTasks is read only after holding has started.
            holder.StartHoldingTasks();
            foreach (var task in holder.HoldedTasks)
            {
                AddProcess(task);
            }
        }

        /// <summary>
        /// Remove all ContinuousTaskHolder from watchdogcore
        /// </summary>
        public void RemoveHolders()
        {
            // OrderBy reads the whole set before yielding, so removing holders inside the loop
            // does not disturb it; holders are removed in ascending TaskOrder.
            foreach (var holder in m_holders.OrderBy(h => h.TaskOrder))
            {
                m_holders.SafeApplyAction(holder, DisposeHolder);
                m_holders.SafeRemove(holder);
            }
        }

        public void DisposeHolder(ContinuousTaskHolder holder)
        {
            RemoveSubTasks(holder);
            // Runs after RemoveSubTasks, which reports its failures through RemoveProcess by
            // capturing them instead of throwing.
            base.ProcessCapturedExceptions();
            // Handlers are detached only now, so events the holder raises while stopping are still
            // handled.
            holder.NewContinuousTask -= OnNewContinuousTask;
            holder.RemoveContinuousTask -= OnRemoveContinuousTask;
            holder.TaskHolderError -= OnTaskHolderError;
        }

        /// <summary>
        /// Remove a queue task with all your subtasks
        /// </summary>
        public void RemoveSubTasks(ContinuousTaskHolder holder)
        {
            holder.StopHoldingTasks();
            // Processes are removed in ascending TaskOrder after the holder stops holding them.
            foreach (var service in holder.HoldedTasks.OrderBy(t => t.TaskOrder))
            {
                RemoveProcess(service);
            }
        }

        /// <summary>
        /// Allows add subtask to watchdogcore
        /// </summary>
        public void AddSubTask(MortalTask task)
        {
            // Adding a task that is already present is ignored.
            m_subTasks.SafeAddOrIgnore(task);
        }

        /// <summary>
        /// Allows remove subtask from watchdogcore
        /// </summary>
        public void RemoveSubTask(MortalTask task)
        {
            // A running task is waited for with Join; any other task is cancelled, and
            // RemoveProcess skips an OperationCanceledException this may raise.
            if (task.WithStatus(TaskStatus.Running))
            {
                task.Join();
            }
            else
            {
                task.Cancel();
            }

            m_subTasks.SafeRemove(task);
        }

        /// <summary>
        /// Add a new service in the services of WatchDog
        /// </summary>
        public void AddProcess(ContinuousTaskCore process)
        {
            if (process == null)
            {
                throw new ArgumentNullException(ExceptionTexts.ArgumentNull);
            }

            // A failed process is rejected with an exception and never enters m_services.
            if (process.WithStatus(TaskStatus.Failed))
            {
                throw new InvalidProcessStatusException(string.Format(ExceptionTexts.InvalidProcessStatus, process.ProcessId), ImportanceLevel.Medium, "WatchDogID", null, null);
            }

            try
            {
                // A repeated add is a no-op, so event handlers are never attached twice.
                if (!m_services.Contains(process))
                {
                    
                    // Only a running process contributes subtasks, taken from its task manager at
                    // this moment.
                    if (process.WithStatus(TaskStatus.Running))
                    {
                        foreach (MortalTask task in process.TaskManager.Tasks)
                        {
                            AddSubTask(task);
                        }
                    }

                    m_services.SafeAddOrIgnore(process);
                    SubscribeWatchDogToProcessEvents(process);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Remove a sevice of WatchDog services.
        /// </summary>
        public void RemoveProcess(ContinuousTaskCore process)
        {
            // Null is captured and reported instead of thrown, so holder-driven removal keeps
            // going.
            if (process == null)
            {
                m_exceptionProvider.Configure(new TaskCoreProviderInfo(GetType(), GetType().Name));
                var exception = m_exceptionProvider.GetExceptionInfo(GetType().Name, "RemoveProcess", new ArgumentNullException(ExceptionTexts.ArgumentNull));
                CaptureException(exception);
                return;
            }

            try
            {
                // If stopping fails, removal stops here and the process stays in m_services, still
                // subscribed.
                if (process.WithStatus(TaskStatus.Running))
                {
                    process.StopContinuousTask();
                }
            }
            catch (Exception e)
            {
                m_exceptionProvider.Configure(new TaskCoreProviderInfo(GetType(), process.ProcessId));
                var exception = m_exceptionProvider.GetExceptionInfo(GetType().Name, "StopContinuousTask", e, severity: ImportanceLevel.Medium);
                CaptureException(exception);
                return;
            }

            // A process that ends up Failed is reported and left registered and subscribed.
            if (process.WithStatus(TaskStatus.Failed))
            {
                m_exceptionProvider.Configure(new TaskCoreProviderInfo(GetType(), process.ProcessId));
                var exception = m_exceptionProvider.GetExceptionInfo(GetType().Name, "ProcessFailed", new
                                                                        InvalidProcessStatusException(string.Format(ExceptionTexts.InvalidProcessStatus, process.ProcessId),
                                                                        ImportanceLevel.Medium, "WatchDogID", null, null));
                CaptureException(exception);
                return;
            }

            // A process that is not registered is only stopped; nothing else is touched.
            if (m_services.Contains(process))
            {
                try
                {
                    // Its tasks are handled only once the process has reached Stopped; if the wait
                    // fails, the process stays registered.
                    process.WaitForStatus(TaskStatus.Stopped);
                }
                catch (Exception e)
                {
                    m_exceptionProvider.Configure(new TaskCoreProviderInfo(GetType(), process.ProcessId));
                    var exception = m_exceptionProvider.GetExceptionInfo(GetType().Name, "WaitingForStop", e, severity: ImportanceLevel.Medium);
                    CaptureException(exception);
                    return;
                }

                foreach (MortalTask task in process.TaskManager.Tasks)
                {
                    try
                    {
                        RemoveSubTask(task);
                    }
                    catch (Exception e)
                    {
                        // Cancellation raised by RemoveSubTask is expected and skipped without a
                        // report.
                        if (e is OperationCanceledException) continue;

                        m_exceptionProvider.Configure(new TaskCoreProviderInfo(GetType(), task.ProcessId, task.ProcessInfo));
                        var exception = m_exceptionProvider.GetExceptionInfo(GetType().Name, "RemoveSubTask", e, severity: ImportanceLevel.Low);
                        // Any other failure is logged at Low severity and the loop moves on, so
                        // one bad task does not block the others.
                        CaptureException(exception);
                        continue;
                    }
                }

                // The process is dropped and unsubscribed only after all its tasks were handled,
                // so errors they raise meanwhile still reach HandleError.
                m_services.SafeRemove(process);
                UnsubscribeWatchDogFromProcessEvents(process);
            }
        }

        /// <summary>
        /// Obtains the process by id.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <returns>ContinuousTaskCore</returns>
        /// <exception cref="System.ArgumentException">ExceptionTexts.NullOrEmpty</exception>
        public ContinuousTaskCore GetProcessById(string processId)
        {
            if (string.IsNullOrEmpty(processId))
            {
                throw new ArgumentException(ExceptionTexts.NullOrEmpty);
            }
            // With no matching id, First throws InvalidOperationException.
            return m_services.First(x => x.ProcessId == processId);
        }

        /// <summary>
        /// Starts all tasks of watchdogcore
        /// </summary>
        public void StartAllTasks()
        {
            // Applies to every registered service, running or not.
            m_services.ForEach(x => x.StartContinuousTask());
        }

        /// <summary>
        /// Stop all running tasks in WatchDogCore
        /// </summary>
        public void StopAllTasks()
        {
            m_services.ForEach(x => x.StopContinuousTask());
        }

        private void OnNewContinuousTask(object sender, ContinuousTaskCore process)
        {
            AddProcess(process);
        }

        private void OnRemoveContinuousTask(object sender, ContinuousTaskCore process)
        {
            RemoveProcess(process);
        }

        private void OnTaskHolderError(ContinuousTaskHolder holder, WatchdogException exception)
        {
            HandleError?.Invoke(exception);
        }

        /// <summary>
        /// Subscribes to process events.
        /// </summary>
        /// <param name="process">The process.</param>
        private void SubscribeWatchDogToProcessEvents(ContinuousTaskCore process)
        {
            process.SubthreadExceptionEvent += OnSubthreadException;
            process.ContinuousTaskExceptionEvent += OnContinuousTaskException;
        }

        private void UnsubscribeWatchDogFromProcessEvents(ContinuousTaskCore process)
        {
            process.SubthreadExceptionEvent -= OnSubthreadException;
            process.ContinuousTaskExceptionEvent -= OnContinuousTaskException;
        }

        protected override void ProcessCapturedException(System.Runtime.ExceptionServices.ExceptionDispatchInfo captured)
        {
            // Each captured exception must be a WatchdogException, otherwise the cast throws.
            HandleError?.Invoke((WatchdogException)captured.SourceException);
        }

        private void OnContinuousTaskException(ContinuousTaskCore sender, WatchdogException exception)
        {
            // Null exceptions raised by a process are ignored.
            if (exception != null)
            {
                HandleError?.Invoke(exception);
            }
        }

        private void OnSubthreadException(MortalTask sender, WatchdogException exception)
        {
            if (exception != null)
            {
                HandleError?.Invoke(exception);
            }
        }

        public override void Dispose()
        {
            // Further additions to the captured-exception collection are closed off before base
            // disposal runs.
            m_exceptions.CompleteAdding();
            base.Dispose();
        }
    }
}
