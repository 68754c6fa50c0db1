using System;
using System.Runtime.CompilerServices;
using Shared.Tasks.Core;

namespace Shared.Tasks.Manager
{
    /// <summary>
    /// Gestiona primero una cola de tareas a ejecutar, se va sirviendo desde la cola por tandas de 
    /// Num elementos, y éstas se asinan a ejecutar al TaskManager, después es TaskManager el que se encarga de gestionarlos
    /// </summary>
    public class BatchedTimedQueuedTaskManager : QueuedTaskManager
    {
        /// <summary>
        /// Queue wait used when the caller passes null for queueWait.
        /// </summary>
        private static TimeSpan DefaulQueueWait = TimeSpan.FromSeconds(2);

        /// <summary>
        /// Grace period used when none is given; at shutdown the remaining queue is spread over
        /// this time.
        /// </summary>
        private static TimeSpan DefaulGraceTime = TimeSpan.FromSeconds(115);

        private int m_numItems;

        private TimeSpan m_graceTime;

        /// <summary>
        /// Constructor que incluye un TaskManagerCore por defecto, un QueueWait por defecto, el Num de items a mover de la cola
        /// al TaskManager al finalizar de servir una tanda, el tiempo de gracia después de la señal de apagado
        /// </summary>
        public BatchedTimedQueuedTaskManager(bool addOrIgnore, int numItems, TimeSpan? queueWait, TimeSpan? graceTime = null) : base(addOrIgnore, queueWait ?? DefaulQueueWait)
        {
            m_numItems = numItems;
            m_graceTime = graceTime ?? DefaulGraceTime;
            // The worker starts from the constructor, so every field it reads must be assigned
            // before this line.
            StartQueueWorker((TimeSpan)m_queueWait);
        }

        protected override void ShutdownHasSignaled()
        {
            //Si no hay items a ejecutar cancelar el token
            if (!HasItemsToConsume())
            {
                // Nothing is left to release, so the token is cancelled at once and the wait
                // shortened.
                CancelToken();
                m_queueWait = TimeSpan.FromSeconds(5);
                return;
            }

            // Number of batches still queued, rounded half away from zero. Example: 25 items in
            // batches of 10 gives 2.5, rounded to 3.
            double rounds = Math.Round(m_queue.Count / (double)m_numItems, MidpointRounding.AwayFromZero);
            // An item count below half a batch rounds to zero rounds; one round keeps the division
            // below finite.
            if (rounds < 1) rounds = 1;
            // Per-round wait in whole seconds. Example: 115 s over 3 rounds gives 38.33, so 38 s
            // between batches.
            int totalSeconds = (int)Math.Round(m_graceTime.TotalSeconds / rounds, MidpointRounding.AwayFromZero);
            m_queueWait = TimeSpan.FromSeconds(totalSeconds);
        }

        protected override void InternalConsumeQueue()
        {
            foreach(MortalTask task in m_queue.SafeDequeue(GetNumItemsToConsume()))
            {
                AddTask(task);
            }
        }

        protected override bool InternalOnMustConsumeQueue()
        {
            // With no predicate set, the queue is always consumed on each tick.
            return m_mustConsumeQueue == null || m_mustConsumeQueue(this);
        }

        protected override int GetNumItemsToConsume()
        {
            return m_numItems;
        }
    }
}
