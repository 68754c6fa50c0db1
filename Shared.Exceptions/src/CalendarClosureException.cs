/*
 * Closure exception for calendar work; both constructors fix the code to CalendarClosureException
 * (1204).
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    public class CalendarClosureException : ClosureException
    {
        /// <summary>
        /// Goes through the ClosureException overload that passes a null stack, so Stack later
        /// falls back to the inner exception's trace or this exception's own.
        /// </summary>
        public CalendarClosureException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.CalendarClosureException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        /// <summary>
        /// Keeps the caller's stack text as given.
        /// </summary>
        public CalendarClosureException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.CalendarClosureException, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
