/*
 * Registers schedulers for a small class hierarchy in TaskSchedulers and checks the lookups. It
 * covers an exact match and the nearest registered base for a derived type. It also covers null or
 * an exception when nothing related is registered, and the refusal to register a type twice.
 */
using System;
using System.Threading.Tasks;
using Shared.Tasks;
using Xunit;

namespace Tests.SharedTasks
{
    /// <summary>
    /// A task takes the scheduler registered for its own type, else the one of the nearest related
    /// type; a type with no related registration has none.
    /// </summary>
    [Collection(TaskSchedulersUse.Name)]
    public class TaskSchedulersTests
    {
        private class Job { }
        private class NightJob : Job { }
        private class BackupJob : NightJob { }
        private class Unrelated { }

        private class Scheduler : TaskScheduler
        {
            /// <summary>
            /// Runs each task inline on the calling thread; the test only needs distinct instances
            /// to compare.
            /// </summary>
            protected override void QueueTask(Task task) => TryExecuteTask(task);
            protected override bool TryExecuteTaskInline(Task task, bool queued) => TryExecuteTask(task);
            protected override System.Collections.Generic.IEnumerable<Task> GetScheduledTasks() => new Task[0];
        }

        [Fact]
        public void ExactThenRelatedRegistrationIsFoundAndNoneThrows()
        {
            var forJobs = new Scheduler();
            var forNightJobs = new Scheduler();
            TaskSchedulers.AddScheduler<Job>(forJobs);
            TaskSchedulers.AddScheduler<NightJob>(forNightJobs);

            Assert.Same(forJobs, TaskSchedulers.GetScheduler(typeof(Job)));
            Assert.Same(forNightJobs, TaskSchedulers.GetScheduler<BackupJob>());
            Assert.Same(forNightJobs, TaskSchedulers.GetScheduler<NightJob, Scheduler>());
            // Unlike the one-type lookup above, this typed form is expected to give null for
            // BackupJob, which has no registration of its own.
            Assert.Null(TaskSchedulers.GetScheduler<BackupJob, Scheduler>());

            Assert.Null(TaskSchedulers.GetScheduler(typeof(Unrelated), false));
            // Without the false flag, a failed lookup throws instead of returning null.
            Assert.Throws<ArgumentNullException>(() => TaskSchedulers.GetScheduler(typeof(Unrelated)));
            Assert.Throws<InvalidOperationException>(() => TaskSchedulers.AddScheduler<Job>(new Scheduler()));
        }
    }
}
