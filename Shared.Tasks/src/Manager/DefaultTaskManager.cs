/*
 * A task manager that drops each task from its list once that task raises ProcessCompleted, by
 * attaching the handler in SubscribeEvents and detaching it in UnsubscribeEvents.
 */
using Shared.Tasks.Core;
using Shared.Tasks.Events;

namespace Shared.Tasks.Manager
{
    /// <summary>
    /// Quita de la lista las tareas al completar su ejecución
    /// </summary>
    public class DefaultTaskManager : TaskManagerCore
    {
        public DefaultTaskManager(bool addOrIgnore = false) : base(addOrIgnore)
        {

        }

        protected override void SubscribeEvents()
        {
            ProcessCompleted += OnProcessCompleted;
        }

        protected override void UnsubscribeEvents()
        {
            ProcessCompleted -= OnProcessCompleted;
        }
        private void OnProcessCompleted(MortalTask sender, MortalTaskCompletedEventArgs args)
        {
            // The sender is the finished task itself, so completed tasks do not pile up in the
            // manager.
            RemoveTask(sender);
        }
    }
}
