using System;
using System.Threading;
using System.Threading.Tasks;
using Shared.Common.Delegates;
using Shared.Tasks;
using Shared.Tasks.Core;
using Shared.Tasks.Enum;
using Shared.Tasks.Manager;
using Xunit;

namespace Tests.SharedTasks
{
    /// <summary>
    /// A mortal task whose work is the action it is given. The program registers the schedulers
    /// its tasks run on; these tests register the default one for their own task type and for the
    /// queued managers.
    /// </summary>
    internal class ActionTask : MortalTask
    {
        static ActionTask()
        {
            Intervals.RegisterSchedulers();
        }

        private readonly Action<ActionTask> m_work;

        public ActionTask(Action<ActionTask> work)
        {
            m_work = work;
        }

        protected override string GetProcessInfo() => null;

        protected override void DoWork() => m_work(this);

        public void Capture(Shared.Exceptions.ExceptionData data) => CaptureException(data);
    }

    /// <summary>
    /// The registered schedulers are a plain dictionary that the program fills before its tasks
    /// start; the tests that register or look up schedulers run one at a time.
    /// </summary>
    public static class TaskSchedulersUse
    {
        public const string Name = "Shared.Tasks schedulers";
    }

    internal static class Intervals
    {
        static Intervals()
        {
            Register(typeof(ActionTask));
            Register(typeof(QueuedTaskManager));
        }

        public static void RegisterSchedulers() { }

        private static void Register(Type type)
        {
            try { TaskSchedulers.AddScheduler(type, TaskScheduler.Default); }
            catch (InvalidOperationException) { }
        }

        public static readonly GetTimeInterval Hour = () => TimeSpan.FromHours(1);

        public static CoreInterval Core => new CoreInterval(Hour, Hour);

        public static void WaitUntil(Func<bool> condition, int milliseconds = 10000)
        {
            Assert.True(SpinWait.SpinUntil(condition, milliseconds), "the awaited state never came");
        }
    }

    internal class Host : ContinuousTaskWithDefaultTaskManager
    {
        public Host() : base(Intervals.Core) { }
        public override System.Enum TaskType => CoreTaskType.Domain;
        public override int TaskOrder => 1;
        public override ProcessImportance ProcessImportance => ProcessImportance.Low;
        protected override void CleanUpOnShutdown() { }
    }
}
