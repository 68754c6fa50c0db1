/*
 * Validation command failures, with both constructors fixed to the ValidactionException code.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    public class ValidationCommandException : WatchdogException
    {
        /// <summary>
        /// Captures a stack text through the WatchdogException chain.
        /// </summary>
        public ValidationCommandException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.ValidactionException, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }

        /// <summary>
        /// Keeps the caller's stack text instead of capturing one.
        /// </summary>
        public ValidationCommandException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel, string processId, string dbId, string terminalId)
            : base(msg, ErrorCodes.ValidactionException, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
