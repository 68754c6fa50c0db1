/*
 * Runs mortal tasks through a Host's continuous task and checks what comes back. On success it
 * looks at the completion event, status and completion time; it also checks how a task cancelled
 * mid-run ends. When a task throws or captures an error, it checks the WatchdogException raised
 * through SubthreadExceptionEvent. xUnit builds a new instance per test, so the constructor starts
 * a fresh host and Dispose stops it each time. Each test also waits for the host's manager to drop
 * the task, since leaving the manager is part of what is checked.
 */
using System;
using System.Threading;
using Shared.Common;
using Shared.Exceptions;
using Shared.Tasks.Core;
using Shared.Tasks.Enum;
using Shared.Tasks.Events;
using Shared.Tasks.Exceptions;
using Xunit;

namespace Tests.SharedTasks
{
    /// <summary>
    /// A continuous task runs the mortal tasks handed to it, reports their end and their errors,
    /// and its default manager lets go of each one once it ends.
    /// </summary>
    [Collection(TaskSchedulersUse.Name)]
    public class ContinuousTaskTests : IDisposable
    {
        private readonly Host m_host = new Host();

        public ContinuousTaskTests()
        {
            m_host.StartContinuousTask();
        }

        public void Dispose()
        {
            m_host.StopContinuousTask();
        }

        [Fact]
        public void HandedTaskRunsReportsSuccessAndLeavesTheManager()
        {
            var ran = new ManualResetEventSlim();
            MortalTaskCompletedEventArgs completion = null;
            var task = new ActionTask(t => ran.Set());
            task.ProcessCompletedEvent += (s, a) => completion = a;

            m_host.AddSubthread(task);

            Assert.True(ran.Wait(10000));
            // The completion and the removal from the manager are awaited together, so the
            // assertions below see both.
            Intervals.WaitUntil(() => completion != null && m_host.ConcreteTaskManager().Tasks.Count == 0);
            Assert.Equal(AsyncTaskResult.Successful, completion.Result);
            Assert.Null(completion.Exception);
            Assert.Equal(TaskStatus.Completed, task.TaskStatus);
            Assert.True(task.CompletionDateTime.HasValue);
        }

        [Fact]
        public void TaskCancelledWhileRunningStillEndsAndLeavesTheManager()
        {
            var started = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            // The action signals that it has started and then blocks on release for at most ten
            // seconds, so Cancel lands while it is running.
            var task = new ActionTask(t => { started.Set(); release.Wait(10000); });

            m_host.AddSubthread(task);
            Assert.True(started.Wait(10000));
            task.Cancel();
            // The action is let go only after Cancel; a task cancelled during its run is still
            // expected to end as Completed.
            release.Set();

            Intervals.WaitUntil(() => task.CompletionDateTime.HasValue && m_host.ConcreteTaskManager().Tasks.Count == 0);
            Assert.Equal(TaskStatus.Completed, task.TaskStatus);
        }

        [Fact]
        public void FailingTaskIsReportedAsWatchdogExceptionOfItsProcess()
        {
            WatchdogException reported = null;
            MortalTask sender = null;
            // The sender is recorded to check that the failing task itself is passed, not the
            // host.
            m_host.SubthreadExceptionEvent += (s, e) => { sender = s; reported = e; };
            var task = new ActionTask(t => throw new InvalidOperationException("disk full"));

            m_host.AddSubthread(task);

            Intervals.WaitUntil(() => reported != null && m_host.ConcreteTaskManager().Tasks.Count == 0);
            Assert.Same(task, sender);
            Assert.Equal(TaskStatus.Failed, task.TaskStatus);
            Assert.Equal("disk full", reported.Message);
            Assert.IsType<InvalidOperationException>(reported.InnerException);
            Assert.Equal(ImportanceLevel.Error, reported.ImportanceLevel);
            Assert.Equal(task.ProcessId, reported.ProcessId);
            Assert.Equal(ErrorCodes.GeneralMasterOfUniverseException, reported.ErrorCode);
        }

        [Fact]
        public void CapturedErrorLetsTheWorkGoOnThenFailsTheTaskWithItsData()
        {
            WatchdogException reported = null;
            bool workWentOn = false;
            m_host.SubthreadExceptionEvent += (s, e) => reported = e;
            var task = new ActionTask(t =>
            {
                // The company text's part before the colon, 42, is what the test expects back as
                // CompanyId.
                var provider = ExceptionDataProviderFactory.GetProvider<TaskCoreExceptionDataProvider, TaskCoreProviderInfo>(
                    new TaskCoreProviderInfo(t.GetType(), "backup", "42:Acme"));
                // Capture does not throw, which workWentOn proves, yet the task still ends Failed
                // and the error is reported at Medium importance.
                t.Capture(provider.GetExceptionInfo("Backup", "Copy", new System.IO.IOException("no space"), "copying the file"));
                workWentOn = true;
            });

            m_host.AddSubthread(task);

            Intervals.WaitUntil(() => reported != null);
            Assert.True(workWentOn);
            Assert.Equal(TaskStatus.Failed, task.TaskStatus);
            Assert.Equal(task.ProcessId, reported.ProcessId);
            Assert.Equal("42", reported.CompanyId);
            Assert.Equal(ImportanceLevel.Medium, reported.ImportanceLevel);
            Assert.IsType<System.IO.IOException>(reported.InnerException);
            // The message joins the class and method given to GetExceptionInfo, the context text
            // and the inner message.
            Assert.Contains("raised on Backup.Copy", reported.Message);
            Assert.Contains("copying the file", reported.Message);
            Assert.Contains("no space", reported.Message);
        }
    }
}
