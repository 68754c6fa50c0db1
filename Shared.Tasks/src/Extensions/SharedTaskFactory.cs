/*
 * Builds a task and attaches a fault continuation and a success continuation before starting it,
 * so neither misses a fast finish. A cancelled run triggers neither continuation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Shared.Tasks.Extensions
{
    public class SharedTaskFactory
    {
        public static Task StartNew(Action action, CancellationToken token)
        {
            // The fault handler reads Exception, which marks the fault as observed so it is not
            // reported as unobserved; the completion handler does nothing.
            return StartNew(
                action,
                tsk => { var e = tsk.Exception; },
                tsk => { },
                token);
        }

        public static Task StartNew(Action action, Action<Task> exceptionHandler, Action<Task> completionHandler, CancellationToken token)
        {
            var task = new Task(action, token);
            task.ContinueWith(exceptionHandler, TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
            task.ContinueWith(completionHandler, TaskContinuationOptions.ExecuteSynchronously | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.NotOnFaulted);
            task.Start();

            return task;
        }
    }
}
