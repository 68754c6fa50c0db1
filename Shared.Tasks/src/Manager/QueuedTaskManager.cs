/*
 * Manages tasks that can be held in a queue, which a long-running worker drains in batches.
 * ManageTask adds a task directly while no queue exists or when the MustProcess handler approves
 * it, and queues it otherwise. After StartQueueWorker builds the queue, events and token, the
 * worker loops: it consumes when items exist, then waits for the interval, the waiter event or the
 * shutdown event. OnDisposing, reached by StopQueueWorker or the base Disposing event, signals the
 * waiter, waits for the worker and tears the queue down.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using Shared.Tasks.Core;
using Shared.Tasks.Delegates;

namespace Shared.Tasks.Manager
{
    public abstract class QueuedTaskManager : TaskManagerCore
    {
        public ThreadSafeQueue<MortalTask> Queued => m_queue;

        protected TimeSpan? m_queueWait;
        protected ThreadSafeQueue<MortalTask> m_queue;
        protected ManualResetEvent m_queueWaiter;
        protected ManualResetEvent m_shutdown;
        protected CancellationTokenSource m_cancellationTokenSource;
        private Task m_queueWorker;
        private TaskScheduler m_taskScheduler;

        public event MustProcess MustProcess
        {
            add
            {
                // Each add clears any earlier handler first, so the field holds only the delegate
                // given last.
                if (m_mustProcess != null || value.GetInvocationList().Length > 1)
                    m_mustProcess = null;

                m_mustProcess += value;
            }
            remove => m_mustProcess -= value;
        }
        protected MustProcess m_mustProcess;

        public event MustDoQueueAction MustConsumeQueue
        {
            add
            {
                if (m_mustConsumeQueue != null || value.GetInvocationList().Length > 1)
                    m_mustConsumeQueue = null;

                m_mustConsumeQueue += value;
            }
            remove => m_mustConsumeQueue -= value;
        }
        protected MustDoQueueAction m_mustConsumeQueue;

        protected abstract void InternalConsumeQueue();

        protected abstract int GetNumItemsToConsume();

        protected abstract void ShutdownHasSignaled();
        
        protected QueuedTaskManager(bool addOrIgnore)
            : base(addOrIgnore) { }

        protected QueuedTaskManager(bool addOrIgnore, TimeSpan queueWait)
            : this(addOrIgnore) => m_queueWait = queueWait;


        internal override void ManageTask(MortalTask task)
        {
            // No queue exists before StartQueueWorker or after teardown, so tasks then skip
            // queueing.
            if (m_queue == null)
                AddTask(task);

            else if (OnMustProcess(task))
                AddTask(task);

            else Enqueue(task);
        }

        /// <summary>
        /// With no handler attached the result is false, so the task is queued.
        /// </summary>
        protected bool OnMustProcess(MortalTask task) =>
            m_mustProcess?.Invoke(this, task) ?? false;

        protected internal virtual void Enqueue(MortalTask task)
        {
            if (task is null)
                throw new ArgumentNullException(nameof(task));

            m_queue.SafeEnqueue(task, m_addOrIgnore);
        }

        internal override void AwaitTasksInternal(TimeSpan? waitTime = null, params Shared.Tasks.Enum.TaskStatus[] severalStatus)
        {
            // The worker's wait then returns index 0. It cancels once the queue is empty, and
            // otherwise calls ShutdownHasSignaled for the remaining items and waits the interval
            // it sets before the next batch.
            m_shutdown.Set();

            // Unlike the base version, only the worker is awaited; tasks in the set and
            // severalStatus are not used here, and a bounded wait's result is dropped.
            if (waitTime != null)
                m_queueWorker.Wait(waitTime.Value);

            else m_queueWorker.Wait();
        }

        public virtual void StartQueueWorker(TimeSpan queueWait)
        {
            // A running worker is stopped and torn down before new state replaces it.
            if (m_queueWorker?.Status == TaskStatus.Running)
                StopQueueWorker();

            ValidateQueueWait(queueWait);
            // Set before the worker starts, because each worker wait reads this interval.
            m_queueWait = queueWait;
            m_queueWaiter = new ManualResetEvent(false);
            m_shutdown = new ManualResetEvent(false);
            m_cancellationTokenSource = new CancellationTokenSource();
            m_taskScheduler = TaskSchedulers.GetScheduler(GetType(), true);
            m_queue = new ThreadSafeQueue<MortalTask>();
            m_queueWorker = Task.Factory.StartNew(QueueWorker, m_cancellationTokenSource.Token, TaskCreationOptions.LongRunning, m_taskScheduler);
        }

        public virtual void StopQueueWorker() => OnDisposing(this, EventArgs.Empty);

        private void QueueWorker()
        {
            // Clears signals left from a previous run so the first wait is not cut short.
            m_shutdown.Reset();
            m_queueWaiter.Reset();

            while (!m_cancellationTokenSource.IsCancellationRequested)
            {
                // Consumption runs before each wait, so a 5 second interval gives a batch, up to 5
                // seconds of waiting, then the next batch, until the token is cancelled.
                ConsumeQueue();
                WaitForTimeoutOrShutdown();
            }
        }

        protected void ConsumeQueue()
        {
            if (!OnMustConsumeQueue())
                return;

            InternalConsumeQueue();
        }

        private bool OnMustConsumeQueue()
        {
            // The queue check runs first, so the overridable hook is asked only when items are
            // waiting.
            return HasItemsToConsume() && InternalOnMustConsumeQueue();
        }

        protected virtual bool InternalOnMustConsumeQueue() => true;


        private void WaitForTimeoutOrShutdown()
        {
            // WaitAny reports the lowest signalled index, so shutdown wins when both events are
            // set; a null interval becomes zero and the wait only polls.
            int waitResult = WaitHandle.WaitAny(new WaitHandle[] { m_shutdown, m_queueWaiter }, m_queueWait.GetValueOrDefault());

            switch (waitResult)
            {
                case 0:
                    // An empty queue at shutdown cancels the token, which ends the worker loop.
                    if (!HasItemsToConsume())
                        CancelToken();

                    else
                    {
                        // The shutdown event stays set, so the interval ShutdownHasSignaled sets is
                        // waited here; a waiter signal still ends the loop.
                        ShutdownHasSignaled();
                        if (m_queueWaiter.WaitOne(m_queueWait.GetValueOrDefault()))
                            WaiterHasSignaled();
                    }
                    break;

                case 1:
                    // By default this cancels the token, so a waiter signal ends the loop.
                    WaiterHasSignaled();
                    break;

                case WaitHandle.WaitTimeout:
                    // After a timeout the loop goes on to the next batch; the default hook does
                    // nothing.
                    TimeoutHasSignaled();
                    break;
            }
        }

        protected virtual void TimeoutHasSignaled() { }

        protected virtual void WaiterHasSignaled() => CancelToken();

        protected void CancelToken() => m_cancellationTokenSource.Cancel();

        protected override void SubscribeEvents() => Disposing += OnDisposing;

        protected override void UnsubscribeEvents() => Disposing -= OnDisposing;


        private void ValidateQueueWait(TimeSpan queueWait)
        {
            if (queueWait.TotalSeconds <= 0)
                throw new ArgumentOutOfRangeException(nameof(queueWait), queueWait, "QueueWait must be a value greater than 0");
        }

        /// <summary>
        /// False while no queue exists, that is before StartQueueWorker or after teardown, as
        /// then every task is added directly and nothing waits.
        /// </summary>
        public bool HasItemsToConsume() => 0 < (m_queue?.Count ?? 0);


        private void OnDisposing(object sender, EventArgs e)
        {
            // Setting the waiter makes the worker's wait return index 1; the worker then finishes
            // only if WaiterHasSignaled ends the loop, which the default does by cancelling.
            m_queueWaiter?.Set();
            m_queueWorker?.Wait();
            m_queueWorker?.Dispose();

            // Nulled fields make ManageTask add directly and HasItemsToConsume report false.
            m_queueWaiter = null;
            m_queueWorker = null;

            m_cancellationTokenSource?.Dispose();
            m_cancellationTokenSource = null;

            m_queue?.Dispose();
            m_queue = null;
        }

        public override string ToString()
        {
            var baseString = base.ToString();
            // Needs m_queueWait to have a value, set by the second constructor or by
            // StartQueueWorker.
            var thisString = $"{m_addOrIgnore.IfNullAndQuoted(" and consume", "Consume")} " +
                             $"{GetNumItemsToConsume()} items every {m_queueWait.Value.ToFriendlyDuration()}";

            return baseString + thisString;
        }
    }
}
