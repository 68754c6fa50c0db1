/*
 * Reports calendar generation failures with code CalendarGenerationException (1205); the terminal
 * id is always null because no constructor takes one.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    public class CalendarGenerationException : WatchdogException
    {
        /// <summary>
        /// Reaches the WatchdogException overload that captures a stack text itself and then
        /// applies the code.
        /// </summary>
        public CalendarGenerationException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId)
            : base(msg, ErrorCodes.CalendarGenerationException, inner, exceptionImportanceLevel, processId, dbId, null)
        {
        }

        public CalendarGenerationException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId)
            : base(msg, ErrorCodes.CalendarGenerationException, inner, stack, exceptionImportanceLevel, processId, dbId, null)
        {
        }

        /// <summary>
        /// With no inner exception and no stack text, Stack returns this exception's own
        /// StackTrace, which stays null until the exception is thrown.
        /// </summary>
        public CalendarGenerationException(string msg, ImportanceLevel exceptionImportanceLevel, string processId, string dbId)
            : base(msg, ErrorCodes.CalendarGenerationException, null, null, exceptionImportanceLevel, processId, dbId, null)
        {
        }
    }
}
