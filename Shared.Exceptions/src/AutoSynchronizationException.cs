/*
 * Wraps auto-synchronization failures in the WatchdogException hierarchy, carrying the process,
 * database and terminal ids along with an error code.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    public class AutoSynchronizationException : WatchdogException
    {
        /// <summary>
        /// Lets the caller pick the code and goes through the WatchdogException overload that
        /// captures its own stack text before that code is applied.
        /// </summary>
        public AutoSynchronizationException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, errorCode, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        /// <summary>
        /// Fixes the code to AutoSynchronizationError (3400) and keeps the given stack text as it
        /// is.
        /// </summary>
        public AutoSynchronizationException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.AutoSynchronizationError, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
