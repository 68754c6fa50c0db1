/*
 * Defines the watchdog exception used for continuous-task failures. It has three constructors with
 * different error-code handling.
 */
using System;
using Shared.Common;
using Shared.Exceptions;

namespace Shared.Tasks.Exceptions
{
    public class ContinousTaskException : WatchdogException
    {
        public ContinousTaskException(string msg, Exception inner, ImportanceLevel exceptionImportanceLevel,
            string processId, string dbId, string terminalId) : base(msg, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
            // This constructor always sets the error code to the string form of
            // ErrorCodes.GeneralMasterOfUniverseException.
            m_errorCode = ErrorCodes.GeneralMasterOfUniverseException.ToString();
        }

        public ContinousTaskException(string msg, string errorCode, Exception inner, ImportanceLevel exceptionImportanceLevel,
            string processId, string dbId, string terminalId) : base(msg, errorCode, inner, exceptionImportanceLevel, processId, dbId, terminalId)
        {
            // Keeps the caller's code after passing it to the base class as well.
            m_errorCode = errorCode;
        }

        /// <summary>
        /// Passes the enum value of GeneralMasterOfUniverseException and an explicit stack text to
        /// the base class, without setting m_errorCode here.
        /// </summary>
        public ContinousTaskException(string msg, Exception inner, string stack, ImportanceLevel exceptionImportanceLevel,
            string processId, string dbId, string terminalId) : base(
            msg, ErrorCodes.GeneralMasterOfUniverseException, inner, stack, exceptionImportanceLevel, processId, dbId, terminalId)
        {
        }
    }
}
