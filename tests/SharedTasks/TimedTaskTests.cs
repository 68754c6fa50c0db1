/*
 * Runs daily and looped tasks, each with its default task manager, to check when they fire and how
 * they end. A daily task reads its time of day from a delegate, so each test fixes that time from
 * the clock when it starts. A looped task counts its passes and can be told to fail its first one.
 * StopContinuousTask and the base field m_isWorking are the two ways a loop is ended here.
 */
using System;
using System.Threading;
using Shared.Common.Delegates;
using Shared.Exceptions;
using Shared.Tasks.Core;
using Shared.Tasks.Enum;
using Shared.Tasks.Exceptions;
using Xunit;

namespace Tests.SharedTasks
{
    /// <summary>
    /// Daily tasks run in the minute of their time of day; looped tasks run every iteration
    /// interval, go on after a failing pass and end when stopped.
    /// </summary>
    [Collection(TaskSchedulersUse.Name)]
    public class TimedTaskTests
    {
        private class Daily : DailyTaskWithDefaultTaskManager
        {
            /// <summary>
            /// Set by DoWork, so the test can wait for the one run it expects.
            /// </summary>
            public readonly ManualResetEventSlim Ran = new ManualResetEventSlim();

            public Daily(GetTimeInterval timeOfDay)
                : base(new TimerInterval(Intervals.Core, timeOfDay, () => TimeSpan.FromMilliseconds(50))) { }

            public override System.Enum TaskType => CoreTaskType.Domain;
            public override int TaskOrder => 1;
            public override ProcessImportance ProcessImportance => ProcessImportance.Low;
            protected override void DoWork() => Ran.Set();
        }

        private class Looped : LoopedTaskWithDefaultTaskManager
        {
            /// <summary>
            /// Public so the test can read it with Volatile.Read; DoWork increments it with
            /// Interlocked because it runs on another thread.
            /// </summary>
            public int Passes;
            private readonly bool m_firstPassFails;

            public Looped(bool firstPassFails) : base(new LoopedInterval(Intervals.Core, () => TimeSpan.FromMilliseconds(30)))
            {
                m_firstPassFails = firstPassFails;
            }

            /// <summary>
            /// Ends the loop from the test.
            /// </summary>
            public void EndLoop() => m_isWorking = false;

            public override System.Enum TaskType => CoreTaskType.Domain;
            public override int TaskOrder => 1;
            public override ProcessImportance ProcessImportance => ProcessImportance.Low;

            protected override void DoWork()
            {
                // Only the pass that takes the count to 1 throws; every later pass returns
                // normally.
                if (Interlocked.Increment(ref Passes) == 1 && m_firstPassFails)
                    throw new InvalidOperationException("first pass fails");
            }
        }

        [Fact]
        public void DailyTaskRunsInTheMinuteOfItsTimeAndNotBefore()
        {
            // Away from a minute's end, so "now" keeps its minute while the test runs.
            Intervals.WaitUntil(() => DateTime.Now.Second < 55, 10000);
            var now = DateTime.Now.TimeOfDay;
            // With the clock at 10:15:20, for example, due is 10:15:00 and is expected to run
            // within 3 s, while later is 10:17:00.
            var due = new Daily(() => new TimeSpan(now.Hours, now.Minutes, 0));
            var later = new Daily(() => new TimeSpan(now.Hours, now.Minutes, 0).Add(TimeSpan.FromMinutes(2)));

            due.StartContinuousTask();
            later.StartContinuousTask();
            try
            {
                Assert.True(due.Ran.Wait(3000));
                // Half a second without a run is taken as not yet due.
                Assert.False(later.Ran.Wait(500));
            }
            finally
            {
                due.StopContinuousTask();
                later.StopContinuousTask();
            }
        }

        [Fact]
        public void LoopedTaskReportsAFailingPassAndGoesOn()
        {
            var task = new Looped(true);
            WatchdogException reported = null;
            task.ContinuousTaskExceptionEvent += (s, e) => reported = e;

            task.StartContinuousTask();
            try
            {
                Intervals.WaitUntil(() => Volatile.Read(ref task.Passes) >= 3);
                // The status stays Failed from the first pass even though the later passes
                // succeed.
                Assert.True(task.WithStatus(TaskStatus.Failed));
                var failure = Assert.IsType<ContinousTaskException>(reported);
                Assert.Equal("first pass fails", failure.Message);
                Assert.IsType<InvalidOperationException>(failure.InnerException);
                Assert.Equal(task.ProcessId, failure.ProcessId);
                Assert.Equal(ErrorCodes.GeneralMasterOfUniverseException, failure.ErrorCode);
            }
            finally
            {
                // Clearing m_isWorking ends the loop without the stop call that the next test
                // checks.
                task.EndLoop();
            }
        }

        [Fact]
        public void LoopedTaskRunsEveryIntervalUntilStopped()
        {
            var task = new Looped(false);
            task.StartContinuousTask();
            Intervals.WaitUntil(() => Volatile.Read(ref task.Passes) >= 3);

            task.StopContinuousTask();

            Intervals.WaitUntil(() => task.WithStatus(TaskStatus.Stopped));
            int passes = Volatile.Read(ref task.Passes);
            // 150 ms is five 30 ms intervals, so an unchanged count shows that no pass ran after
            // Stopped.
            Thread.Sleep(150);
            Assert.Equal(passes, Volatile.Read(ref task.Passes));
        }
    }
}
