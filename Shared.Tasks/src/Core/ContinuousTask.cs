/*
 * Defines a base for continuous tasks that own a typed task manager and start mortal tasks through
 * it. Initialization creates the manager through the abstract InitTaskManager before the
 * InitializePreConditions hook runs, so that hook and later calls can use m_taskManager. StartTask
 * subscribes to a task's completion and state events before starting it. On completion, the
 * handler reports failures, runs the subclass hook, notifies the manager and then unsubscribes.
 * Shutdown cancels the manager's tasks.
 */
#nullable enable
using System;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Tasks.Events;
using Shared.Tasks.Enum;
using Shared.Exceptions;
using Shared.Tasks.Manager;

namespace Shared.Tasks.Core
{
    public abstract class ContinuousTask<TTaskManager> : ContinuousTaskCore where TTaskManager: TaskManagerCore
    {
        #region Fields

        protected bool m_addOrIgnore;

        #endregion

        protected ContinuousTask(CoreInterval intervals) : this(null, intervals)
        {}

        protected ContinuousTask(string? processId, CoreInterval intervals) : base(processId, intervals)
        {}

        internal override void InternalInitializePreconditions()
        {
            // The manager must exist before InitializePreConditions runs, because subclass
            // overrides of that hook may touch m_taskManager.
            m_taskManager = InitTaskManager();
            InitializePreConditions();
        }
        
        protected override void InitializePreConditions() {}

        protected override void ShutdownStrategy()
        {
            m_taskManager.CancelTasks();
        }

        protected override void PrintScheduledInfo(MortalTask task)
        {
            var scheduledInfo = GetScheduledInfo();
            // The count is the manager's current task total. The scheduled text from
            // GetScheduledInfo goes through IfNullAndQuoted with a " Queued: " prefix.
            LogExtensions.LogInfo(($"{task} Added to {GetType().Name}. Count: {m_taskManager.Tasks.SafeCount()}" +
                                  $"{scheduledInfo.IfNullAndQuoted(" Queued: ", null, null, false)}").HighlightedFull());
        }

        /// <summary>
        /// Returns null by default. Subclasses can override it to add queue details to the log
        /// line.
        /// </summary>
        protected virtual string? GetScheduledInfo() => null;
        
        protected void StartTask(MortalTask task)
        {
            // Handlers are attached before Start, so a task that finishes at once still reaches
            // OnProcessCompleted.
            task.ProcessCompletedEvent += OnProcessCompleted;
            task.UpdateTaskState += OnUpdateTaskState;
            
            task.Start();
        }

        protected override void OnProcessCompleted(MortalTask? sender, MortalTaskCompletedEventArgs args)
        {
            // A failed task's exception is raised as a subthread exception before the subclass
            // hook and the manager notification run.
            if (sender.WithStatus(TaskStatus.Failed))
            {
                RaiseSubthreadException(sender, args.Exception);
            }

            OnProcessCompletedInternal(sender, args);
            m_taskManager.RaiseProcessCompleted(sender);
            
            // Detaching both handlers after the manager is notified means a finished task no
            // longer calls back into this instance.
            sender.ProcessCompletedEvent -= OnProcessCompleted;
            sender.UpdateTaskState -= OnUpdateTaskState;
        }

        protected virtual void OnProcessCompletedInternal(MortalTask? sender, MortalTaskCompletedEventArgs args)
        {
        }

        protected override void OnUpdateTaskState(object sender, MortalTask? task){}
        protected abstract override void CleanUpOnShutdown();

        protected abstract TTaskManager InitTaskManager();

        /// <summary>
        /// The cast relies on m_taskManager holding the object returned by InitTaskManager.
        /// </summary>
        public TTaskManager ConcreteTaskManager() => (TTaskManager) m_taskManager;
    }
}
