/*
 * Checks a continuous task whose manager queues subtasks and hands them on in batches only while
 * MustConsumeQueue returns true. The test switches consumption through the MayConsume flag. Every
 * handed task stays blocked on one event, so tasks that have been handed on remain in the
 * manager's Tasks list. That keeps the counts readable at each step.
 */
using System;
using System.Threading;
using Shared.Tasks.Core;
using Shared.Tasks.Enum;
using Shared.Tasks.Extensions;
using Xunit;

namespace Tests.SharedTasks
{
    /// <summary>
    /// A batched queue holds its tasks while it may not consume, then hands them on a batch of
    /// NumItems at each pass; the subtask counts take the queued ones in on demand.
    /// </summary>
    [Collection(TaskSchedulersUse.Name)]
    public class QueueTests
    {
        private class Batched : ContinuousTaskWithBatchedTimedQueuedTaskManager
        {
            /// <summary>
            /// Volatile because the test thread sets it while the task's own thread reads it in
            /// MustConsumeQueue.
            /// </summary>
            public volatile bool MayConsume;

            public Batched() : base(Intervals.Core, 2, TimeSpan.FromMilliseconds(400)) { }

            public override System.Enum TaskType => CoreTaskType.Domain;
            public override int TaskOrder => 1;
            public override ProcessImportance ProcessImportance => ProcessImportance.Low;
            protected override void CleanUpOnShutdown() { }
            protected override bool MustConsumeQueue() => MayConsume;
        }

        [Fact]
        public void QueuedTasksWaitThenGoOnInBatchesAndAreCounted()
        {
            var gate = new ManualResetEventSlim();
            var host = new Batched();
            host.StartContinuousTask();
            var manager = host.ConcreteTaskManager();
            try
            {
                for (int i = 0; i < 5; i++)
                    host.AddSubthread(new ActionTask(t => gate.Wait()));

                Thread.Sleep(1000);
                Assert.Equal(5, manager.Queued.Count);
                Assert.Equal(0, manager.Tasks.Count);

                host.MayConsume = true;
                Intervals.WaitUntil(() => manager.Queued.Count < 5);
                host.MayConsume = false;
                // One pass moved a batch of two, so the 5 queued tasks become 3 queued and 2
                // running.
                Assert.Equal(3, manager.Queued.Count);
                Intervals.WaitUntil(() => manager.Tasks.Count == 2);

                Func<ActionTask, bool> all = t => true;
                Assert.Equal(2, host.CountSubtasks(all, false));
                // With true the queued tasks count too: 2 running plus 3 queued give 5, so the
                // limit of 4 is reached only when they are included.
                Assert.Equal(5, host.CountSubtasks(all, true));
                Assert.True(host.IsReachedLimit(all, 4, true));
                Assert.False(host.IsReachedLimit(all, 4, false));

                host.MayConsume = true;
                // The remaining 3 go on in further batches, so all 5 end up in Tasks.
                Intervals.WaitUntil(() => manager.Queued.Count == 0);
                Assert.Equal(5, manager.Tasks.Count);
            }
            finally
            {
                // The blocked actions are released before the stop so none of the five stays
                // waiting.
                gate.Set();
                host.StopContinuousTask();
            }
        }
    }
}
