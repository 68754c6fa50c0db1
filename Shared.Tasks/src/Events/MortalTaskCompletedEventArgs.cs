/*
 * Carries the AsyncTaskResult and the WatchdogException of a finished mortal task to completion
 * handlers.
 */
using Shared.Exceptions;
using Shared.Tasks.Enum;

namespace Shared.Tasks.Events
{
    public class MortalTaskCompletedEventArgs
    {
        public MortalTaskCompletedEventArgs(AsyncTaskResult result, WatchdogException exception)
        {
            Result = result;
            Exception = exception;
        }

        public AsyncTaskResult Result { get; }
        public WatchdogException Exception { get; }
    }
}
