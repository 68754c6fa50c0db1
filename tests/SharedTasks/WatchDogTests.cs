/*
 * Checks a WatchDog against continuous tasks wrapped in holders. Adding a holder starts its task,
 * and errors from that task's subtasks reach the handler given to the WatchDog. Removing the
 * holders stops the tasks and empties both lists. FailingHost throws while its preconditions are
 * checked, so starting it leaves it Failed, and the other two tests rely on that.
 */
using System;
using Shared.Common;
using Shared.Exceptions;
using Shared.Tasks;
using Shared.Tasks.Core;
using Shared.Tasks.Enum;
using Shared.Tasks.Exceptions;
using Xunit;

namespace Tests.SharedTasks
{
    /// <summary>
    /// The watchdog starts the continuous tasks of the holders it is given, hands on the errors
    /// of their subtasks and lets them go when the holders are removed.
    /// </summary>
    [Collection(TaskSchedulersUse.Name)]
    public class WatchDogTests
    {
        private class Holder : ContinuousTaskHolder
        {
            /// <summary>
            /// The task is registered in the constructor, so the holder is complete before
            /// AddHolder or StartHoldingTasks sees it.
            /// </summary>
            public Holder(ContinuousTaskCore task) => AddContinuousTaskToHolder(task);
            public override System.Enum TaskType => CoreTaskType.Domain;
            public override int TaskOrder => 1;
        }

        private class FailingHost : Host
        {
            protected override void InitializePreConditions() =>
                throw new WatchdogException("no settings", null, "", ImportanceLevel.High, ProcessId, null, null);
        }

        [Fact]
        public void HeldTasksRunTheirSubtaskErrorsAreHandedOnAndRemovalStopsThem()
        {
            WatchdogException handled = null;
            var watchDog = new WatchDog(e => handled = e);
            var host = new Host();

            watchDog.AddHolder(new Holder(host));

            // Running is asserted with no wait, so AddHolder has started the task by the time it
            // returns.
            Assert.True(host.WithStatus(TaskStatus.Running));
            Assert.Same(host, watchDog.GetProcessById(host.ProcessId));
            host.AddSubthread(new ActionTask(t => throw new TimeoutException("terminal silent")));
            Intervals.WaitUntil(() => handled != null);
            Assert.Equal("terminal silent", handled.Message);

            watchDog.RemoveHolders();

            Assert.True(host.WithStatus(TaskStatus.Stopped));
            Assert.Equal(0, watchDog.Services.Count);
            Assert.Equal(0, watchDog.Holders.Count);
        }

        [Fact]
        public void FailedTaskIsRefusedWithTheStatusText()
        {
            var failed = new FailingHost();
            failed.StartContinuousTask();

            // A task that failed to start is refused by AddProcess with an exception carrying the
            // WatchDog's own process id.
            var refusal = Assert.Throws<InvalidProcessStatusException>(() => new WatchDog().AddProcess(failed));

            Assert.Equal("The Process should have the status Start to complete.", refusal.Message);
            Assert.Equal("WatchDogID", refusal.ProcessId);
        }

        [Fact]
        public void HeldTaskWhoseStartFailedIsStoppedWhenHoldingStops()
        {
            var failed = new FailingHost();
            var holder = new Holder(failed);
            holder.StartHoldingTasks();
            Assert.True(failed.WithStatus(TaskStatus.Failed));

            // Stopping still moves a task whose start failed to Stopped.
            holder.StopHoldingTasks();

            Assert.True(failed.WithStatus(TaskStatus.Stopped));
        }
    }
}
