using Shared.Common.Extensions;
using Shared.Tasks.Core;
using Shared.Tasks.Events;
using System;

namespace Shared.Tasks.Manager
{
    /// <summary>
    /// Gestiona primero una cola de tareas a ejecutar, se va sirviendo desde la cola cuando una tarea completa su ejecución
    /// Cuando una tarea complete, si el peek de la cola pasa el test, se servirá un tercio de la cola,
    /// o la cola entera si tiene menos de 3 elementos.
    /// Al apagado, la espera de la cola pasa a ser el tiempo de gracia
    /// </summary>
    public class OnDemandDequeueTaskManager : QueuedTaskManager
    {
        private static TimeSpan DefaulQueueWait = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Divisor for the share of the queue released per completion; queues shorter than this are
        /// released whole.
        /// </summary>
        private const int DefaultConsumeFactor = 3;

        protected bool m_removeCompletedTasks;

        private TimeSpan m_graceTime;

        public OnDemandDequeueTaskManager(bool addOrIgnore) : base(addOrIgnore)
        {
            m_queueWait = DefaulQueueWait;
            // Grace period is fixed here and cannot be passed in; it becomes the queue wait at
            // shutdown.
            m_graceTime = TimeSpan.FromSeconds(115);
        }

        protected override void SubscribeEvents()
        {
            ProcessCompleted += OnProcessCompleted;
            // The base subscriptions run after this handler is attached, so both are active
            // together.
            base.SubscribeEvents();
        }

        protected override void UnsubscribeEvents()
        {
            ProcessCompleted -= OnProcessCompleted;
            base.UnsubscribeEvents();
        }

        protected override void InternalInitialize()
        {
            // Completed tasks are removed by default; call RemoveCompletedTasks(false) after
            // initialization to keep them.
            RemoveCompletedTasks(true);
        }

        /// <summary>
        /// Establece si <br />
        /// 
        ///  - True se eliminarán las tareas del TaskManager al completar. <br />
        ///  - False Conserva la información de las tareas completadas, por lo que perdura la memoria ocupada por las instancias de cada Mortal.
        /// </summary>
        public void RemoveCompletedTasks(bool removeCompletedTasks)
        {
            m_removeCompletedTasks = removeCompletedTasks;
        }

        /// <summary>
        /// Each completion both frees the finished task and pulls more work from the queue, so work
        /// is released as earlier jobs finish.
        /// </summary>
        private void OnProcessCompleted(MortalTask sender, MortalTaskCompletedEventArgs args)
        {
            if (m_removeCompletedTasks)
            {
                RemoveTask(sender);
            }

            ConsumeQueue();
        }

        protected override void ShutdownHasSignaled()
        {
            int totalSeconds = (int)m_graceTime.TotalSeconds;
            // Truncates the grace period to whole seconds before it becomes the queue wait.
            m_queueWait = TimeSpan.FromSeconds(totalSeconds);
        }

        protected override void InternalConsumeQueue()
        {
            if (!HasItemsToConsume()) return;

            MortalTask task;

            // Only the head of the queue is tested; if it fails OnMustProcess, nothing is released
            // even when later items would pass.
            if (m_queue.SafeTryPeek(out task))
            {
                if (!OnMustProcess(task)) return;
            }
            else return;

            // The peeked head is not removed separately; it leaves as the first item of this
            // dequeue.
            foreach (MortalTask subTask in m_queue.SafeDequeue(GetNumItemsToConsume()))
            {
                AddTask(subTask);
            }
        }

        protected override int GetNumItemsToConsume()
        {
            if (!HasItemsToConsume()) return 0;

            // Example: 10 queued items release 10 / 3 = 3; 2 queued items release both.
            if (m_queue.Count >= DefaultConsumeFactor)
            {
                return m_queue.Count / DefaultConsumeFactor;
            }
            else return m_queue.Count;
        }

        public override string ToString()
        {
            string txtBase = base.ToString();

            string txtKeepHistory = m_removeCompletedTasks.IfNullAndQuoted(string.Empty, "KeepCompleted");

            return txtBase + " " + txtKeepHistory;
        }
    }
}
