using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/
    /// <summary>  
    /// A helper class to create and manage the lifetime of a periodically executed System.Threading.Tasks.Task.  
    /// </summary>  
    public static class PeriodicTaskFactory
    {
        /// <summary>
        /// Runs action first after delayInMilliseconds, then every intervalInMilliseconds. With the
        /// default infinite interval it runs once. A maxIterations of zero never runs the action,
        /// and a negative value sets no limit. Unless synchronous, the loop does not wait for a run
        /// to finish, so runs can overlap when the action takes longer than the interval.
        /// </summary>
        public static Task Start(Action action,
            int intervalInMilliseconds = Timeout.Infinite,
            int delayInMilliseconds = 0,
            int duration = Timeout.Infinite,
            int maxIterations = -1,
            bool synchronous = false,
            CancellationToken cancelToken = new CancellationToken(),
            TaskCreationOptions periodicTaskCreationOptions = TaskCreationOptions.None)
        {
            // One stopwatch is shared across all iterations, so duration is compared with the
            // total time spent in waits, not with wall-clock time.
            var stopWatch = new Stopwatch();

            // Wrap the action to check if we have been cancelled  
            Action wrapperAction = () =>
            {
                // Checking again inside the task stops a run that was queued before cancellation
                // from executing.
                CheckIfCancelled(cancelToken);
                action();
            };

            // Perform a task action wrapper that does the scheduling  
            Action mainPeriodicTaskAction = () =>
                MainPeriodicTaskAction(intervalInMilliseconds, delayInMilliseconds, duration, maxIterations, cancelToken, stopWatch, synchronous, wrapperAction, periodicTaskCreationOptions);

            return Task.Factory.StartNew(mainPeriodicTaskAction, cancelToken, TaskCreationOptions.LongRunning, TaskScheduler.Current);
        }

        /// <summary>
        /// Action tasks are attached to this outer task, so the outer task completes only after
        /// every run has finished.
        /// </summary>
        static void MainPeriodicTaskAction(int intervalInMilliseconds, int delayInMilliseconds, int duration, int maxIterations, CancellationToken cancelToken, Stopwatch stopWatch, bool synchronous, Action wrapperAction, TaskCreationOptions periodicTaskCreationOptions)
        {
            // Always attach child tasks to the parent
            var innerTaskCreationOptions = TaskCreationOptions.AttachedToParent | periodicTaskCreationOptions;

            CheckIfCancelled(cancelToken);

            // Should we delay the periodical scheduler?  
            if(0 < delayInMilliseconds)
            {
                Thread.Sleep(delayInMilliseconds);
            }

            // The check comes after the delay, so a zero limit still sleeps first and then returns
            // without running the action.
            if(maxIterations == 0)
            {
                return;
            }

            // Create the manual reset event - We use the event, because we can cancel the wait time  
            using(var resetEvent = new ManualResetEventSlim(false))
            {
                // This is our periodical loop  
                var iterations = 0;
                // A duration of zero or less means no time limit. Example: interval 1000 ms and
                // duration 5000 ms, not synchronous, gives about five runs, because each wait adds
                // about 1000 ms.
                do
                {
                    CheckIfCancelled(cancelToken);

                    // Perform the task  
                    var actionTask = Task.Factory.StartNew(wrapperAction, cancelToken, innerTaskCreationOptions, TaskScheduler.Current);

                    // Since a periodical task always has the same task-ID, it is easier and more robust to measure the time from within the task than using actionTask.Wait(xx)  
                    if(synchronous)
                    {
                        stopWatch.Start();
                        try
                        {
                            // Exceptions and cancellation from the run are caught here so that the
                            // loop continues with the next interval.
                            actionTask.Wait(cancelToken);
                        }
                        catch { }

                        stopWatch.Stop();
                    }

                    // Our intention was really NOT to make a periodical task scheduler for TPL  
                    if(intervalInMilliseconds == Timeout.Infinite)
                    {
                        break;
                    }

                    // Increment the iterations  
                    iterations++;
                    // The count goes up after each run, so maxIterations 3 means exactly three
                    // runs.
                    if(maxIterations > 0 && iterations >= maxIterations)
                    {
                        break;
                    }

                    // Wait for timeout OR cancel event  
                    try
                    {
                        stopWatch.Start();
                        // Waiting on the event rather than sleeping lets cancellation end the wait
                        // at once, by throwing OperationCanceledException.
                        resetEvent.Wait(intervalInMilliseconds, cancelToken);
                        stopWatch.Stop();
                    }
                    finally
                    {
                        // Reset so the next iteration waits for the full interval again.
                        resetEvent.Reset();
                    }
                    CheckIfCancelled(cancelToken);
                } while (duration <= 0 || stopWatch.ElapsedMilliseconds < duration);
            }
        }
        static void CheckIfCancelled(CancellationToken cancellationToken) => cancellationToken.ThrowIfCancellationRequested();
    }

    /*--------------------------------------------------------------------------*/
}
